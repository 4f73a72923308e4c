using UnityEngine;

public class ObjectiveRotate : MonoBehaviour {

    public SimpleRotate target;
    public float speed;

    private bool triggered;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	    
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player" && !triggered)
        {
            // This hands speed to the SimpleRotate once. Later player entries change nothing.
            target.speed = speed;
            triggered = true;
        }
    }
}
