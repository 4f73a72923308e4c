using UnityEngine;

public class ObjectiveResetRotation : MonoBehaviour {

    public Transform target;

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
            // This sets the identity rotation, only on the player's first entry.
            target.rotation = new Quaternion(0, 0, 0, 1);
            triggered = true;
        }
    }
}
