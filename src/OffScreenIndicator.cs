/*
 * Shows a screen-edge image pointing toward this object while it is far from the player, unless
 * its DialogueTrig stage is 6. Awake turns screen extents into world offsets from the camera once.
 * Update compares the player-to-object vector with those offsets, pins the image inside the screen
 * and turns it along that vector.
 */
using UnityEngine;
using UnityEngine.UI;

public class OffScreenIndicator : MonoBehaviour
{
    public Camera mainCamera;
    private Vector2 width;
    private Vector2 height;

    private Vector3 playerToNPC;

    public GameObject player;

    private Vector2 widthconv;
    private Vector2 heightconv;

    public Image statusImg;
    private float m_edgeBuffer;

    private Vector3 newPos;

    DialogueTrig diaTrig;

    private bool SetToWait;

    void Awake()
    {
        diaTrig = gameObject.GetComponent<DialogueTrig>();

        width = new Vector2(0, Screen.width);
        // Computed once, so a window resize or camera change after Awake is not picked up.
        widthconv = mainCamera.ScreenToWorldPoint(width) - mainCamera.transform.position;


        height = new Vector2(0, Screen.height);
        heightconv = mainCamera.ScreenToWorldPoint(height) - mainCamera.transform.position;

        // Uses integer division, so a 1920 pixel wide screen gives a 106 pixel margin.
        m_edgeBuffer = Screen.width / 18;

    }

    // Update is called once per frame
    void Update()
    {
        newPos = transform.position;
        newPos = mainCamera.WorldToViewportPoint(newPos);

        playerToNPC = transform.position - player.transform.position;

        if (diaTrig.npcStage != 6)
        {
            // Uses the player-to-NPC distance compared against the screen's half extents in world
            // units, not the NPC's own viewport position.
            if (Mathf.Abs(playerToNPC.x) > Mathf.Abs(widthconv.x) || Mathf.Abs(playerToNPC.y) > Mathf.Abs(heightconv.y))
            {
                statusImg.enabled = true;            
                // Turns the viewport point back into pixels, giving the object's screen position
                // to clamp.
                newPos = mainCamera.ViewportToScreenPoint(newPos);

                newPos.x = Mathf.Clamp(newPos.x, m_edgeBuffer, Screen.width - m_edgeBuffer);
                newPos.y = Mathf.Clamp(newPos.y, m_edgeBuffer, Screen.height - m_edgeBuffer);

                newPos.z = 0f;

                statusImg.transform.position = newPos;

                float angle = Mathf.Atan2(playerToNPC.y, playerToNPC.x) * Mathf.Rad2Deg;
                // Subtracting 90 degrees aims the image's up side along the vector; an object due
                // right gives angle 0 and rotation -90.
                statusImg.transform.rotation = Quaternion.AngleAxis(angle - 90, Vector3.forward);

                // SetToWait is never cleared here, so the tint is applied only once.
                if (diaTrig.npcStage == 4 && !SetToWait)
                {
                    statusImg.color = new Color(1f, 0f, 1f, 1f);
                    SetToWait = true;
                }
            }
            else
            {
                statusImg.enabled = false;
            }
        }
        else
        {
            statusImg.enabled = false;
        }
    }
}
