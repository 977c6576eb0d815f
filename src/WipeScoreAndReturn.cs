/*
 * Button handler that loads build index 0 and zeroes the static coin count.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class WipeScoreAndReturn : MonoBehaviour
{
    public void WipeScoreAndReturnButton()
    {
        SceneManager.LoadScene(0);
        ScoreController.coins = 0;
    }
}
