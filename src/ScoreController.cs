using UnityEngine;

public class ScoreController : MonoBehaviour
{
    /// <summary>
    /// Static, so the count is kept across scenes whichever object holds it.
    /// </summary>
    public static int coins;
    // Start is called before the first frame update
    void Start()
    {
        // Start runs again for each new instance, and each one resets coins to 0.
        DontDestroyOnLoad(this.gameObject);
        coins = 0;
    }
}
