/*
 * Edge indicator like OffScreenIndicator, but with no dialogue-stage checks. The image shows
 * whenever the player-to-object vector exceeds the world offsets found in Awake, and it is then
 * clamped inside the screen and rotated toward the object.
 */
using UnityEngine;
using UnityEngine.UI;

public class OffScreenIndicator2 : MonoBehaviour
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

    private bool SetToWait;

    void Awake()
    {

        width = new Vector2(0, Screen.width);
        widthconv = mainCamera.ScreenToWorldPoint(width) - mainCamera.transform.position;


        height = new Vector2(0, Screen.height);
        heightconv = mainCamera.ScreenToWorldPoint(height) - mainCamera.transform.position;

        // With integer division, a 1280 pixel wide screen gives a 71 pixel margin.
        m_edgeBuffer = Screen.width / 18;

    }

    // Update is called once per frame
    void Update()
    {
        newPos = transform.position;
        newPos = mainCamera.WorldToViewportPoint(newPos);

        playerToNPC = transform.position - player.transform.position;

        // Compares distances in world units with the screen's half extents worked out in Awake.
        if (Mathf.Abs(playerToNPC.x) > Mathf.Abs(widthconv.x) || Mathf.Abs(playerToNPC.y) > Mathf.Abs(heightconv.y))
        {
            statusImg.enabled = true;            
            newPos = mainCamera.ViewportToScreenPoint(newPos);

            newPos.x = Mathf.Clamp(newPos.x, m_edgeBuffer, Screen.width - m_edgeBuffer);
            // Clamping keeps the image at least the margin away from every edge, however far away
            // the object is.
            newPos.y = Mathf.Clamp(newPos.y, m_edgeBuffer, Screen.height - m_edgeBuffer);

            newPos.z = 0f;

            statusImg.transform.position = newPos;

            float angle = Mathf.Atan2(playerToNPC.y, playerToNPC.x) * Mathf.Rad2Deg;
            // Atan2 gives degrees counterclockwise from +x; an object straight above the player
            // gives 90, so the rotation is zero.
            statusImg.transform.rotation = Quaternion.AngleAxis(angle - 90, Vector3.forward);


        }
        else
        {
            statusImg.enabled = false;
        }
    }
}
