/*
 * Turns a click on a record row into a request for that row's details. It reads the sibling "time"
 * label, keeps the text before its first space, plays a sound, then asks LobbyManager for a bank
 * or game transaction record, depending on the stored source.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

internal sealed class UIBankRecordPageWlClick : MonoBehaviour, IPointerClickHandler
{
	/// <summary>
	/// Same effect as SetSource.
	/// </summary>
	internal void SetRecordSource(UIBankRecordPageWlClick.RecordSource source)
	{
		this.recordSource = source;
	}

	/// <summary>
	/// Runs the same steps as OnPointerClick but can be called directly.
	/// </summary>
	public void HandleClick(PointerEventData eventData)
	{
		if (eventData.pointerEnter != null)
		{
			string text = base.gameObject.transform.parent.Find("time").GetComponent<Text>().text;
			Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
			// For "A B", only "A" is sent; text with no space is sent whole.
			text = text.Split(new char[]
			{
				' '
			})[0];
			// A source value other than these two sends no request, though the sound has already
			// played.
			switch (this.recordSource)
			{
			case UIBankRecordPageWlClick.RecordSource.Lobby:
				Singleton<LobbyManager>.GetInstance().ReqBankTransactionRecord(70, text, 1);
				break;
			case UIBankRecordPageWlClick.RecordSource.NumberGame:
				Debug.Log("cur is number game 。。。。 ");
				Singleton<LobbyManager>.GetInstance().ReqGameTransactionRecord(89, text, 1);
				break;
			}
		}
	}

	internal void SetSource(UIBankRecordPageWlClick.RecordSource source)
	{
		this.recordSource = source;
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		// A click with a null pointerEnter does nothing.
		if (eventData.pointerEnter != null)
		{
			string text = base.gameObject.transform.parent.Find("time").GetComponent<Text>().text;
			Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
			text = text.Split(new char[]
			{
				' '
			})[0];
			switch (this.recordSource)
			{
			case UIBankRecordPageWlClick.RecordSource.Lobby:
				Singleton<LobbyManager>.GetInstance().ReqBankTransactionRecord(70, text, 1);
				break;
			case UIBankRecordPageWlClick.RecordSource.NumberGame:
				Debug.Log("cur is number game 。。。。 ");
				Singleton<LobbyManager>.GetInstance().ReqGameTransactionRecord(89, text, 1);
				break;
			}
		}
	}

	/// <summary>
	/// Stays Lobby, the enum's first value, until a setter runs.
	/// </summary>
	private UIBankRecordPageWlClick.RecordSource recordSource;

	internal enum RecordSource
	{
		Lobby,
		NumberGame
	}
}
