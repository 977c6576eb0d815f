/*
 * Moves the player from input each frame and drives its Animator. Update applies raw-axis movement
 * at moveSpeed and sets the animator parameters. Move then adds a second translation at speed from
 * the smoothed axes and plays the run clips directly.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    private Animator anim;

    public Transform player;

    public float speed;

    public float moveSpeed;

    private bool playerMoving;
    private Vector2 lastMove;

    void Start()
    {
        anim = GetComponent<Animator>();
    }

    void Update()
    {
        playerMoving = false;

        // Raw input must pass ±0.5 to count, so small stick tilts neither move the player nor flag
        // movement.
        if (Input.GetAxisRaw("Horizontal") > 0.5f || Input.GetAxisRaw("Horizontal") < -0.5f)
        {
            transform.Translate(new Vector3(Input.GetAxisRaw("Horizontal") * moveSpeed * Time.deltaTime, 0f, 0f));
            playerMoving = true;
            lastMove = new Vector2(Input.GetAxisRaw("Horizontal"), 0f);
        }
        if (Input.GetAxisRaw("Vertical") > 0.5f || Input.GetAxisRaw("Vertical") < -0.5f)
        {
            transform.Translate(new Vector3(0f, Input.GetAxisRaw("Vertical") * moveSpeed * Time.deltaTime, 0f));
            playerMoving = true;
            // This is set after the horizontal case, so with both axes held the last direction
            // stored is vertical.
            lastMove = new Vector2(0f, Input.GetAxisRaw("Vertical"));
        }

        anim.SetFloat("MoveX", Input.GetAxisRaw("Horizontal"));
        anim.SetFloat("MoveY", Input.GetAxisRaw("Vertical"));
        anim.SetBool("PlayerMoving", playerMoving);

        // lastMove keeps its value while idle, letting the animator face the last direction.
        anim.SetFloat("LastMoveX", lastMove.x);
        anim.SetFloat("LastMoveY", lastMove.y);

        Move();
    }

    void Move()
    {
        //Animations only used when the player is moving.
        if (Input.GetAxis("Horizontal") > 0)
        {
            // Uses smoothed GetAxis, so this translation can continue briefly after the keys are
            // released.
            transform.Translate(Vector2.right * speed * Time.deltaTime);
            anim.Play("Runright");
        }

        if (Input.GetAxis("Horizontal") < 0)
        {
            transform.Translate(Vector2.left * speed * Time.deltaTime);
            anim.Play("Runleft");
        }

        if (Input.GetAxis("Vertical") > 0)
        {
            transform.Translate(Vector2.up * speed * Time.deltaTime);
            anim.Play("Runup");

        }

        if (Input.GetAxis("Vertical") < 0)
        {
            transform.Translate(Vector2.down * speed * Time.deltaTime);
            anim.Play("Rundown");

        }
    }

}
