/*
 * Shows one row of a move list from a slash-separated string: a first field of "*" shows only the
 * header text, and any other value shows a head sprite and move text. The two public methods have
 * identical bodies.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIBig2GameMoveItem : MonoBehaviour
{
	[SerializeField]
	private Text gameStart;

	[SerializeField]
	private Text playMove;

	[SerializeField]
	private Image head;

	[SerializeField]
	private GameObject infoParent;

	[HideInInspector]
	public string mFixPlayInfo;

	[HideInInspector]
	public int mCurNum;

	public void edj(string info, int index)
	{
		base.transform.name = index.ToString();
		mCurNum = index;
		mFixPlayInfo = info;
		// For example, "3/pair" and "*1/3/pair" both load sprite 3 with text "pair". int.Parse
		// throws on a non-integer id, and too few fields throw an index error.
		string[] array = info.Split('/');
		// This is an exact comparison, so "*1" does not match here and falls through to the next
		// check.
		if (array[0] == "*")
		{
			infoParent.SetActive(false);
			gameStart.gameObject.SetActive(true);
			gameStart.text = array[1];
			return;
		}
		infoParent.SetActive(true);
		gameStart.gameObject.SetActive(false);
		if (array[0] == "*1")
		{
			head.sprite = PageManager.baz(int.Parse(array[1]));
			playMove.text = array[2];
			return;
		}
		head.sprite = PageManager.baz(int.Parse(array[0]));
		playMove.text = array[1];
	}

	/// <summary>
	/// This has the same effects as edj, including renaming the object and storing mCurNum and
	/// mFixPlayInfo.
	/// </summary>
	public void zlg(string info, int index)
	{
		base.transform.name = index.ToString();
		mCurNum = index;
		mFixPlayInfo = info;
		string[] array = info.Split('/');
		if (array[0] == "*")
		{
			infoParent.SetActive(false);
			gameStart.gameObject.SetActive(true);
			gameStart.text = array[1];
			return;
		}
		infoParent.SetActive(true);
		gameStart.gameObject.SetActive(false);
		if (array[0] == "*1")
		{
			head.sprite = PageManager.baz(int.Parse(array[1]));
			playMove.text = array[2];
			return;
		}
		head.sprite = PageManager.baz(int.Parse(array[0]));
		playMove.text = array[1];
	}
}
