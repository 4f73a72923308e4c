using UnityEngine;

public class ObjectiveShowText : MonoBehaviour {

    public GameObject target;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	    
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        // There is no once-only flag, so every player entry activates the target again.
        if (other.tag == "Player")
        {
            target.SetActive(true);
        }
    }
}
