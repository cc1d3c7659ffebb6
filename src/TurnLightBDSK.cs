using UnityEngine;
using DG.Tweening;

/// <summary>
/// Spins its transform about the local z axis.
/// </summary>
public class TurnLightBDSK : MonoBehaviour {

	private float mRotateSpeed;

	// Update is called once per frame
	void Update () {
		// Scaled by deltaTime, so the spin rate is frame-rate independent at 15.5 degrees per
		// second.
		transform.Rotate(new Vector3(0,0,1)*mRotateSpeed*Time.deltaTime);
	}

	// Use this for initialization
	void Start () {
		mRotateSpeed = 15.5f;
	}
}
