/*
 * Each frame writes CompletionTracker's static score and finish threshold into the attached Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreDisplayText : MonoBehaviour
{
    Text text;

    void Awake()
    {
        text = GetComponent<Text>();
    }

    void Update()
    {
        text.text = "Points " + CompletionTracker.CompletionScore + "/" + CompletionTracker.finishThreshold;
    }
}
