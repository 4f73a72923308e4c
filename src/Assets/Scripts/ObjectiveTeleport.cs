using UnityEngine;

public class ObjectiveTeleport : MonoBehaviour {

    public Vector2 moveTo;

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
            // Clearing the checkpoint sends later restarts to the player's start position and
            // blocks manual restart.
            other.transform.position = moveTo;
            other.GetComponent<Player>().resetCheckPoint();
            triggered = true;
        }
    }
}
