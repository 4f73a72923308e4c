using UnityEngine;

public class SimpleRotate : MonoBehaviour {

    public float speed;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	   
	}

    void FixedUpdate()
    {
        // This turns speed degrees about z per physics step, so the turn rate follows the fixed
        // timestep.
        transform.Rotate(0, 0, speed);
    }
}
