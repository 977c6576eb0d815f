using UnityEngine;

/// <summary>
/// Faces the player every frame and moves towards them only while they are within minDistance.
/// </summary>
public class NPCFollow : MonoBehaviour
{
    public float moveSpeed;
    private Animator anim;

    Transform target;

    float range;
    public float minDistance;

    // Start is called before the first frame update
    void Start()
    {
        target = GameObject.FindWithTag("Player").transform;
    }

    // Update is called once per frame
    void Update()
    {
        // Vector2.Distance leaves out z, so depth differences have no effect on the range.
        range = Vector2.Distance(transform.position, target.position);
        transform.LookAt(target.position, Vector3.back);
        transform.Rotate(new Vector3(0, 90, 0), Space.Self);//correcting the original rotation

        if (range < minDistance)//only runs if player is at a certain distance
        {
            // Vector2.MoveTowards returns a vector with z set to 0, so the NPC's z is reset to 0
            // while it moves.
            transform.position = Vector2.MoveTowards(this.transform.position, target.position, moveSpeed * Time.deltaTime);
        }

    }
}
