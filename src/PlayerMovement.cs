/*
 * Moves the player with WASD at speeds scaled by frame time, then clamps the position in
 * LateUpdate, after every Update, to bounds fixed at Start and set in the inspector.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour 
{
	float xBoundLeft;
	float xBoundRight;
	float posX;
	float posY;

	public Vector3 horizontalMovementSpeed = new Vector3 (1f, 0, 0);
	public Vector3 verticalMovementSpeed = new Vector3 (0, 1f, 0);
	public float yBoundDown = -1f;
	public float yBoundUp = 6f;

	void Start () 
	{
		xBoundLeft = Camera.main.ScreenToWorldPoint (Vector3.zero).x + 1f;
		// For example, a camera at x 0 with the left screen edge at -20 gives xBoundLeft -19 and
		// xBoundRight 9.5.
		xBoundRight = Camera.main.transform.position.x - xBoundLeft * 0.5f;
	}

	void Update () 
	{
		if (Input.GetKey (KeyCode.A)) 
		{
			transform.position -= horizontalMovementSpeed * Time.deltaTime;
		}

		if (Input.GetKey (KeyCode.D)) 
		{
			transform.position += horizontalMovementSpeed * Time.deltaTime;
			this.posY += 1;
		}

		if (Input.GetKey (KeyCode.S)) 
		{
			transform.position -= verticalMovementSpeed * Time.deltaTime;
		}

		if (Input.GetKey (KeyCode.W)) 
		{
			transform.position += verticalMovementSpeed * Time.deltaTime;
			this.posY += 1;
		}
	}

	void LateUpdate () 
	{
		posX = Mathf.Clamp (transform.position.x, xBoundLeft, xBoundRight);
		posY = Mathf.Clamp (transform.position.y, yBoundDown, yBoundUp);
		// The new vector sets z to 0.
		transform.position = new Vector3 (posX, posY);
	}
}
