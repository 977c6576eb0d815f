/*
 * Selects firstSelectedObject in the shared EventSystem whenever this menu is enabled. It skips
 * this when EventSystemChecker has not stored an EventSystem yet.
 */
using UnityEngine;

public class MenuObject : MonoBehaviour
{

    public GameObject firstSelectedObject;

    public void SetFirstSelected()
    {
        EventSystemChecker.menuEventSystem.SetSelectedGameObject(firstSelectedObject);
    }

    public void OnEnable()
    {
        if (EventSystemChecker.menuEventSystem != null)
        {
            SetFirstSelected();
        }
    }

}
