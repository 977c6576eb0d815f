/*
 * Quits the built player when Quit is called. The editor ignores Application.Quit.
 */
using UnityEngine;

public class QuitApplication : MonoBehaviour
{
    public void Quit()
    {
        Application.Quit();
    }
}
