/*
 * Toggles the clipboard's open animation. Each Openboard call flips the isOpen2 Animator bool, and
 * the local open flag tracks that state from false.
 */
using UnityEngine;

public class OpenCloseButtonScript : MonoBehaviour //For anims
{
    public GameObject clipBoardTotal;
    private Animator anim;
    private bool open;
    // Start is called before the first frame update
    void Start()
    {
        // Start caches the Animator, so Openboard depends on Start having run.
        anim = clipBoardTotal.GetComponent<Animator>();
        open = false;
    }
    public void Openboard()
    {
        if (!open)
        {
            anim.SetBool("isOpen2", true);
            open = true;
            Debug.Log("Open!");
        }
        else if (open)
        {
            anim.SetBool("isOpen2", false);
            open = false;
            Debug.Log("Close!");
        }
    }
}
