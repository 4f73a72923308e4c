/*
 * When a Player-tagged collider enters this trigger, slides the target transform in local space
 * toward moveTo by at most speed per axis each physics step and stops once it arrives. With
 * onlyOnce set, every later entry is ignored.
 */
using UnityEngine;

public class ObjectiveMove : MonoBehaviour {

    public Transform target;
    public Vector2 moveTo;
    public float speed;
    public bool onlyOnce;

    private bool triggered = false;
    private bool noMore = false;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	    
	}

    void FixedUpdate()
    {
        if (triggered)
        {
            // Each axis is clamped on its own, so with speed 0.5 and distance (2, -0.2) the step
            // is (0.5, -0.2).
            Vector2 distance = moveTo - (Vector2)target.localPosition;
            Vector2 move = new Vector2();
            if (distance.x > 0)
            {
                move.x = Mathf.Min(distance.x, speed);
            }
            else if (distance.x < 0)
            {
                move.x = Mathf.Max(distance.x, -speed);
            }
            if (distance.y > 0)
            {
                move.y = Mathf.Min(distance.y, speed);
            }
            else if (distance.y < 0)
            {
                move.y = Mathf.Max(distance.y, -speed);
            }
            target.localPosition += (Vector3)move;
            // Unity's Vector2 equality tolerates tiny float error, so the final step that adds the
            // remaining distance ends the move.
            if (((Vector2)target.localPosition) == moveTo)
            {
                triggered = false;
            }
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player" && !noMore)
        {
            triggered = true;
            if (onlyOnce)
            {
                noMore = true;
            }
        }
    }
}
