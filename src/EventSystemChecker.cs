/*
 * Makes sure each loaded scene has an EventSystem and stores it in a static field for MenuObject.
 * The sceneLoaded handler is registered once, before the first scene loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class EventSystemChecker : MonoBehaviour
{
    public static EventSystem menuEventSystem;


    [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.BeforeSceneLoad)]
    public static void InitSceneCallback()
    {
        SceneManager.sceneLoaded += SceneWasLoaded;
    }

    public static void SceneWasLoaded(Scene scene, LoadSceneMode mode)
    {
        menuEventSystem = FindObjectOfType<EventSystem>();

        // When none exists, it builds one with a StandaloneInputModule forced active so UI input
        // works.
        if (menuEventSystem == null)
        {

            GameObject eventSystemObj = new GameObject("EventSystem");
            menuEventSystem = eventSystemObj.AddComponent<EventSystem>();
            StandaloneInputModule input = eventSystemObj.AddComponent<StandaloneInputModule>();
            input.forceModuleActive = true;
        }
    }
}
