using UnityEngine;

public class InteractPromptManager : MonoBehaviour
{
    private GameObject thisObject;

    private void Awake()
    {

        thisObject = this.gameObject;
    }

    /// <summary>
    /// Works while the object is inactive: Awake has not run then, so it uses gameObject itself.
    /// </summary>
    public void PromptToInteract()
    {
        gameObject.SetActive(true);
    }
}
