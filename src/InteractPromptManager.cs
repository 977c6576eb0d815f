using UnityEngine;

public class InteractPromptManager : MonoBehaviour
{
    private GameObject thisObject;

    private void Awake()
    {

        thisObject = this.gameObject;
    }

    /// <summary>
    /// Works while the object is inactive, since it only uses the reference cached in Awake.
    /// </summary>
    public void PromptToInteract()
    {
        thisObject.SetActive(true);
    }
}
