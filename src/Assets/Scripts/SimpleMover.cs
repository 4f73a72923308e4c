/*
 * Moves the object back and forth between two local positions by at most speed per axis each
 * physics step, pausing at each endpoint for a count of steps before turning around.
 */
using UnityEngine;

public class SimpleMover : MonoBehaviour {

    public Vector2 position1;
    public Vector2 position2;
    public float speed;
    public int waitDuration;
    public int initialWait;

    /// <summary>
    /// Steps left to wait at the current endpoint; the first stop, at position1, uses initialWait
    /// instead of waitDuration.
    /// </summary>
    private int waitCountdown;
    private int target = 1;

	// Use this for initialization
	void Start () {
        waitCountdown = initialWait;
	}
	
	// Update is called once per frame
	void Update () {
	    
	}

    void FixedUpdate()
    {
        Vector2 position;
        if (target == 1)
        {
            position = position1;
        }
        else
        {
            position = position2;
        }
        Vector2 distance = position - (Vector2)transform.localPosition;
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
        transform.localPosition += (Vector3)move;
        if (((Vector2)transform.localPosition) == position)
        {
            // Arrival with the countdown at 0 reloads waitDuration and switches target; with
            // waitDuration 3, the arrival step and three more pass at the endpoint before it moves
            // off.
            if (waitCountdown == 0)
            {
                waitCountdown = waitDuration;
                if (target == 1)
                {
                    target = 2;
                }
                else
                {
                    target = 1;
                }
            }
            else
            {
                waitCountdown--;
            }
        }
    }
}
