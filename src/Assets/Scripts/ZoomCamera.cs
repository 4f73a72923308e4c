/*
 * While Zoom is held, shows this camera in a viewport 0.4 of the screen wide and high, centered on
 * the player's main-camera screen position.
 */
using UnityEngine;

public class ZoomCamera : MonoBehaviour {

    public Transform player;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	    if (Input.GetAxis("Zoom") > 0)
        {
            camera.enabled = true;
        }
        else
        {
            camera.enabled = false;
        }
        Vector3 point = Camera.main.WorldToScreenPoint(player.position);
        point.x = point.x / Camera.main.pixelWidth;
        point.y = point.y / Camera.main.pixelHeight;
        Rect rect = new Rect(point.x - 0.2f, point.y - 0.2f, 0.4f, 0.4f);
        // Clamping to 0.6 keeps the 0.4-wide rectangle inside the screen.
        rect.x = Mathf.Clamp(rect.x, 0f, 0.6f);
        rect.y = Mathf.Clamp(rect.y, 0f, 0.6f);
        camera.rect = rect;
	}
}
