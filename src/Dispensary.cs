/*
 * Opens the box dispenser menu. The trigger callbacks show an interact prompt while a collider is
 * inside. An E press plays the open animation, disables player movement and shows the swap
 * buttons. The static inPick flag blocks reopening until DraggableImage.Close clears it.
 */
using UnityEngine;

public class Dispensary : MonoBehaviour
{
    private bool inRange;
    public static bool inPick;
    public Animator anim;
    public GameObject interactPrompt;
    GameObject yesButton;
    GameObject noButton;
    GameObject closeButton;
    GameObject closeButton2;

    private PlayerController playerController;

    /// <summary>
    /// FindGameObjectWithTag returns only active objects, so the tagged buttons and the player must
    /// be active when the scene loads.
    /// </summary>
    private void Awake()
    {
        yesButton = GameObject.FindGameObjectWithTag("SwapBoxText");
        noButton = GameObject.FindGameObjectWithTag("DoNotSwapBoxText");
        closeButton = GameObject.FindGameObjectWithTag("CloseButton");
        closeButton2 = GameObject.FindGameObjectWithTag("CloseButton2");
        // Resets the static flag, because statics keep their value across scene loads.
        inPick = false;
        playerController = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>();
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        inRange = true;
        Debug.Log("In range of mailbox");
        interactPrompt.SetActive(true);
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        inRange = false;
        Debug.Log("Not in range of mailbox");
        interactPrompt.SetActive(false);
    }

    private void Update()
    {
        if (Input.GetKeyDown("e") && inRange && !inPick) {

            anim.SetBool("IsOpen", true);
            inPick = true;
            interactPrompt.SetActive(false);
            playerController.enabled = false;
            yesButton.SetActive(true);
            noButton.SetActive(true);
            closeButton.SetActive(false);
            closeButton2.SetActive(true);
        }
    }
}
