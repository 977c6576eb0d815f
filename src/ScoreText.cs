using UnityEngine;
using UnityEngine.UI;

public class ScoreText : MonoBehaviour
{
    Text text;
    // Start is called before the first frame update
    void Start()
    {
        text = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        // The text is rebuilt every frame from the static counter.
        text.text = "Correct: " + ScoreController.coins;
    }
}
