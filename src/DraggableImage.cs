/*
 * Runs the confirmation dialog for a dragged box. SwapImage sets newitemstring and img, then calls
 * SwapBoxPrompt. The Yes and No buttons call YesIWantSwap or NoINoSwap, and Close ends the
 * interaction. The inventory is read at index 0 as a single box, so each message branches on
 * whether it is empty. Close clears Dispensary.inPick and re-enables the player, undoing what
 * Dispensary.Update set.
 */
using UnityEngine;
using UnityEngine.UI;

public class DraggableImage : MonoBehaviour
{
    public GameObject invPanel, playerInvPanel;
    GameObject AreYouSureTextGO;
    Text AreYouSureText;
    GameObject SwapPrompt;
    GameObject yesButton;
    GameObject noButton;
    GameObject closeButton;
    GameObject closeButton2;
    public Image playerboxImage;
    Animator swapAnim;
    public Animator otherAnim;
    public string newitemstring;
    public Sprite img;
    private PlayerController playerController;
    private bool inRange, inPick;

    /// <summary>
    /// The lookups need each tagged object to be active at load. Otherwise FindWithTag returns null
    /// and the GetComponent calls on AreYouSureTextGO and SwapPrompt throw.
    /// </summary>
    private void Awake()
    {
        inRange = false;
        inPick = false;
        AreYouSureTextGO = GameObject.FindWithTag("AreYouSureText");
        AreYouSureText = AreYouSureTextGO.GetComponent<Text>();
        SwapPrompt = GameObject.FindWithTag("SwapPanel");
        swapAnim = SwapPrompt.GetComponent<Animator>();
        yesButton = GameObject.FindGameObjectWithTag("SwapBoxText");
        noButton = GameObject.FindGameObjectWithTag("DoNotSwapBoxText");
        closeButton = GameObject.FindGameObjectWithTag("CloseButton");
        closeButton2 = GameObject.FindGameObjectWithTag("CloseButton2");
        playerController = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>();
    }

    public void SwapBoxPrompt()
    {
        // Hides the second close button, which Dispensary.Update showed, while the confirmation is
        // open.
        closeButton2.SetActive(false);
        swapAnim.SetBool("IsOpen", true);
        if (Inventory.boxes.Count == 0)
        {
            AreYouSureText.text = "Are you sure you want to pick up a " + newitemstring + "?";
        }
        else
        {
            AreYouSureText.text = "Are you sure you want to swap your your current " + Inventory.boxes[0].boxType + " for a " + newitemstring + "? You will lose your current item.";
        }
    }

    public void YesIWantSwap()
    {
        swapAnim.SetBool("IsOpen", true);
        if (Inventory.boxes.Count == 0)
        {
            AreYouSureText.text = "You now are in possession of a " + newitemstring + ".";
        }
        else
        {
            // The message is built before AddToInventory runs, so boxes[0] still names the old
            // box.
            AreYouSureText.text = "You have swapped your " + Inventory.boxes[0].boxType + " for a " + newitemstring + ".";
        }
        AddToInventory(newitemstring);
        playerboxImage.sprite = img;

        GetReadyToClose();
    }

    public void NoINoSwap()
    {
        if (Inventory.boxes.Count == 0)
        {
            AreYouSureText.text = "As of right now, you currently have no box. Press EXIT to exit.";
        }
        else
        {
            AreYouSureText.text = "You currently are still in possesion of a " + Inventory.boxes[0].boxType;
        }
        GetReadyToClose();
    }

    void AddToInventory(string boxname)
    {

        Inventory.boxes.Clear();
        Inventory.boxes.Add(new InventoryConstructor(boxname));
    }

    /// <summary>
    /// Replaces the Yes and No buttons with the close button after either answer.
    /// </summary>
    void GetReadyToClose()
    {
        yesButton.SetActive(false);
        noButton.SetActive(false);
        closeButton.SetActive(true);

    }

    public void Close()
    {
        swapAnim.SetBool("IsOpen", false);
        otherAnim.SetBool("IsOpen", false);
        Dispensary.inPick = false;
        playerController.enabled = true;
    }

}
