/*
 * Drives a 2D platformer character: Update reads input, sets the Rigidbody2D velocity, handles
 * restart and animation, while FixedUpdate refreshes the ground and side contact flags that Update
 * reads. Touching an Objective-tagged trigger stores it as the checkpoint; a Harmful one sends the
 * player back to that checkpoint or the start position and counts a death.
 */
using UnityEngine;

public class Player : MonoBehaviour {

    public float speed;
    public float jumpSpeed;
    public Transform groundCheck;
    public Transform leftSideCheck;
    public Transform rightSideCheck;
    public LayerMask whatIsGround;
    public Transform sprite;
    public int deaths = 0;

    private bool grounded;
    private bool leftSide;
    private bool rightSide;
    private Transform checkpoint;
    private Vector3 start;
    private bool checkpointSet = false;
    private Animator animator;
    private bool jumpDown = false;
    private bool resetDown = false;

	// Use this for initialization
	void Start () {
        animator = sprite.GetComponent<Animator>();
        start = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
        float horizontal = Input.GetAxis("Horizontal");
        // Input toward a side that is touching ground is dropped, so the player does not push into
        // walls.
        if ((horizontal < 0 && leftSide) || (horizontal > 0 && rightSide))
        {
            horizontal = 0;
        }

        float vertical = rigidbody2D.velocity.y;

        if (Input.GetAxis("Jump") > 0)
        {
            // jumpDown limits jumping to the first frame Jump is held, and only while grounded;
            // holding the button does not jump again on landing.
            if (!jumpDown && grounded)
            {
                vertical = jumpSpeed;
            }
            jumpDown = true;
        }
        else
        {
            jumpDown = false;
        }

        rigidbody2D.velocity = new Vector2(horizontal * speed, vertical);

        if (Input.GetAxis("Restart") > 0)
        {
            // Restart responds only on the press edge and only after a checkpoint is set.
            if (!resetDown && checkpointSet)
            {
                restart();
            }
            resetDown = true;
        }
        else
        {
            resetDown = false;
        }

        if (rigidbody2D.velocity.x > 0)
        {
            animator.SetInteger("direction", 1);
            sprite.localScale = new Vector3(1, sprite.localScale.y, sprite.localScale.z);
        }
        else if (rigidbody2D.velocity.x < 0)
        {
            animator.SetInteger("direction", -1);
            sprite.localScale = new Vector3(-1, sprite.localScale.y, sprite.localScale.z);
        }
        else
        {
            animator.SetInteger("direction", 0);
        }
	}

    void FixedUpdate()
    {
        // Each check transform's scale serves as the size of its overlap box, centered on its
        // world position.
        grounded = Physics2D.OverlapArea(groundCheck.position - groundCheck.localScale / 2, groundCheck.position + groundCheck.localScale / 2, whatIsGround);
        animator.SetBool("jumping", !grounded);
        leftSide = Physics2D.OverlapArea(leftSideCheck.position - leftSideCheck.localScale / 2, leftSideCheck.position + leftSideCheck.localScale / 2, whatIsGround);
        rightSide = Physics2D.OverlapArea(rightSideCheck.position - rightSideCheck.localScale / 2, rightSideCheck.position + rightSideCheck.localScale / 2, whatIsGround);
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Objective")
        {
            checkpointSet = true;
            checkpoint = other.transform;
        }
        else if (other.tag == "Harmful")
        {
            restart();
        }
    }

    void restart()
    {
        if (checkpointSet)
        {
            transform.position = checkpoint.position;
        }
        else
        {
            transform.position = start;
        }
        // Restarts from input are counted as deaths too.
        deaths++;
    }

    public void resetCheckPoint()
    {
        // Afterwards a death returns the player to the start position, and the Restart key does
        // nothing until another Objective is touched.
        checkpoint = null;
        checkpointSet = false;
    }
}
