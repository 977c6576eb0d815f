/*
 * Drags a box icon in the dispenser menu and snaps it back to origTransform on release. Dropping
 * it over the player's inventory panel passes its name and sprite to DraggableImage and opens the
 * swap confirmation.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SwapImage : MonoBehaviour, IDragHandler, IDropHandler, IEndDragHandler
{
    public static bool draggable;
    public GameObject origTransform;
    public GameObject invPanel;
    public GameObject playerInvPanel;
    public DraggableImage dragImage;
    public string mystring;
    public Sprite Imagei;

    private void Awake()
    {
        draggable = true;
    }

    public void OnDrag(PointerEventData eventData)
    {
        transform.position = eventData.position;
    }

    public void OnDrop(PointerEventData eventData)
    {
        RectTransform player = playerInvPanel.transform as RectTransform;

        // The name and sprite are set before the hit test, so any drop updates DraggableImage,
        // even one outside the player panel.
        dragImage.newitemstring = mystring;
        dragImage.img = Imagei;

        if (RectTransformUtility.RectangleContainsScreenPoint(player, Input.mousePosition))
        { //Dragging a box into the player's inventory.
            dragImage.SwapBoxPrompt();
            draggable = false;
        }


    }
    public void OnEndDrag(PointerEventData eventData)
    {
        transform.position = origTransform.transform.position;

    }
}
