/*
 * Eases the camera toward the current entry of a list of position and orthographic-size pairs,
 * starting snapped to the first entry; nextPosition advances the index.
 */
using UnityEngine;
using System.Collections.Generic;

public class WorldCamera : MonoBehaviour {

    [System.Serializable]
    public struct CameraPosition
    {
        public Vector2 position;
        public float size;
    }

    public float moveSpeed;
    public float scaleSpeed;
    public List<CameraPosition> positions;

    private int currentPosition;

	// Use this for initialization
	void Start () {
        transform.position = new Vector3(positions[0].position.x, positions[0].position.y, transform.position.z);
        camera.orthographicSize = positions[0].size;
	}
	
	// Update is called once per frame
	void Update () {
	    
	}

    void FixedUpdate()
    {
        Vector3 distance = positions[currentPosition].position - (Vector2)transform.position;
        // Moving a fixed fraction of the remaining gap each step gives an exponential ease: with
        // moveSpeed 0.1, a 10-unit gap becomes 9, then 8.1; z stays unchanged.
        transform.position += distance * moveSpeed;
        float sizeDistance = positions[currentPosition].size - camera.orthographicSize;
        camera.orthographicSize += sizeDistance * scaleSpeed;
    }

    public void nextPosition()
    {
        currentPosition++;
    }
}
