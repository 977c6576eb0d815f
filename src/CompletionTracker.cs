/*
 * Keeps a static score shared by every tracker. When the score reaches the threshold, it shows the
 * completion object and loads the next scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class CompletionTracker : MonoBehaviour
{
    public static int finishThreshold = 3;
    public static int CompletionScore = 0;
    public int nextScene;
    public GameObject Completed;

    public void AddScore(int num)
    {
        CompletionScore += num;
    }

    public void CheckScore()
    {
        if (CompletionScore >= finishThreshold)
        {
            StartCoroutine(LoadNextScene());
        }
    }

    /// <summary>
    /// Resets the score after the delays so the next scene starts from zero.
    /// </summary>
    IEnumerator LoadNextScene()
    {
        yield return new WaitForSeconds(3f);
        Completed.SetActive(true);
        yield return new WaitForSeconds(3f);
        CompletionScore = 0;
        SceneManager.LoadScene(nextScene);

    }

}
