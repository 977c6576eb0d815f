using UnityEngine;

public class DontDestroy : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Keeps this object and its children alive across later scene loads.
        DontDestroyOnLoad(gameObject);
    }
}
