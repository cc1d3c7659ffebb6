/*
 * Spins its object about its local z axis at 15.5 degrees per second, scaled by frame time.
 */
using UnityEngine;

public class TurnLightBDQ : MonoBehaviour
{
	private float RotationSpeed;

	private void Start()
	{
		this.RotationSpeed = 15.5f;
	}

	private void Update()
	{
		base.transform.Rotate(new Vector3(0f, 0f, 1f) * this.RotationSpeed * Time.deltaTime);
	}
}
