/*
 * On the first 2D trigger entry, from any collider, reveals two renderers and advances the main
 * camera's WorldCamera to its next stored view.
 */
using UnityEngine;

public class Objective : MonoBehaviour {

    public Renderer whiteBox1;
    public Renderer whiteBox2;

    private bool triggered = false;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	    
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        if (!triggered)
        {
            triggered = true;
            whiteBox1.enabled = true;
            whiteBox2.enabled = true;
            Camera.main.GetComponent<WorldCamera>().nextPosition();
        }
    }
}
