/*
 * Holds serialized references to the local player's play, pass and hint buttons and related
 * display objects. Start and Update are empty, so nothing here acts on them.
 */
using UnityEngine;
using UnityEngine.UI;

public class OwnBehavior : MonoBehaviour
{
	[SerializeField]
	private Button play;

	[SerializeField]
	private Button pass;

	[SerializeField]
	private Button hint;

	[SerializeField]
	private GameObject head;

	[SerializeField]
	private GameObject frame;

	[SerializeField]
	private GameObject passActive;

	[SerializeField]
	private GameObject nameSelf;

	[SerializeField]
	private GameObject coin;

	private void Start()
	{
	}

	private void Update()
	{
	}
}
