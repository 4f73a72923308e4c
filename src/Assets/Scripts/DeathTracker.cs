using UnityEngine;

public class DeathTracker : MonoBehaviour {

    public Player player;

    private TextMesh mesh;

	// Use this for initialization
	void Start () {
        mesh = GetComponent<TextMesh>();
	}
	
	// Update is called once per frame
	void Update () {
        mesh.text = "You died " + player.deaths;
        // Only a count of exactly one reads "time."; zero and every larger count read "times."
        if (player.deaths == 1)
        {
            mesh.text += " time.";
        }
        else
        {
            mesh.text += " times.";
        }
	}
}
