using UnityEngine;

public class CameraScript : MonoBehaviour
{

    public Transform player;

    public Vector3 offset;
    private Vector3 targetPos;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void LateUpdate()
    {
        // Only x follows the player; y and z keep the camera's current values.
        targetPos = new Vector3(player.position.x + offset.x, transform.position.y, transform.position.z);

        // Frame-rate-dependent smoothing: at 60 fps it moves 10% of the remaining gap each frame.
        transform.position = Vector3.Lerp(transform.position, targetPos, 6f*Time.deltaTime);


    }
}
