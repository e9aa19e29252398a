/*
 * Slides the object left from its start by Time.time * scrollSpeed wrapped into [0, tileSizeZ), so
 * it snaps back after each tile.
 */
using UnityEngine;

public class Done_BGScroller : MonoBehaviour
{
	public float scrollSpeed;
	public float tileSizeZ;
	
	private Vector3 startPosition;

	void Start ()
	{
		startPosition = transform.position;
	}	
	void Update ()
	{
		float newPosition = Mathf.Repeat (Time.time * scrollSpeed, tileSizeZ);
		transform.position = startPosition + Vector3.left * newPosition;
	}
}
