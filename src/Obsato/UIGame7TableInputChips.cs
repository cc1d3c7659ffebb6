/*
 * Numeric keypad panel for entering a chip amount. Digit buttons build a long value in mNowNum,
 * the delete button drops its last digit, and the value is shown in mNumText. Init wires the
 * button listeners and OpenPage resets the value to zero. OK hides the panel and passes a positive
 * amount to onInputOk, while close hides it and passes 0 to onInputClose. Every button press first
 * plays the same click sound.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
namespace Obsato
{
	public class UIGame7TableInputChips : MonoBehaviour
	{
		
			/// <summary>
			/// Raised by HandOKEvent with the entered amount, and only when that amount is greater
			/// than zero.
			/// </summary>
			public UIGame7TableInputChips.InputOk_Delegate onInputOk;
			/// <summary>
			/// Raised by HandCloseEvent, always with 0 as its argument.
			/// </summary>
			public UIGame7TableInputChips.InputOk_Delegate onInputClose;

		
			[SerializeField]
			private Button mCloseBtn;
	
			[SerializeField]
			private Button mOkBtn;
	
			[SerializeField]
			private Button mDeleteBtn;
	
			[SerializeField]
			private Button[] mNumberButton;
	
			[SerializeField]
			private Text mNumText;
	
			/// <summary>
			/// Value entered so far. 0 means nothing has been entered, and it shows as empty text.
			/// </summary>
			private long mNowNum;

		
			
				/// <summary>
				/// Detaches every listener added in Init and drops the references, so no callback
				/// reaches this panel after it is destroyed.
				/// </summary>
				private void OnDestroy()
				{
					this.mCloseBtn.onClick.RemoveAllListeners();
					this.mOkBtn.onClick.RemoveAllListeners();
					this.mDeleteBtn.onClick.RemoveAllListeners();
					for (int i = 0; i < this.mNumberButton.Length; i++)
					{
						EventTriggerListener.GetOrCreate(this.mNumberButton[i].gameObject).onClick = null;
					}
					this.onInputOk = null;
					this.onInputClose = null;
					this.mCloseBtn = null;
					this.mOkBtn = null;
					this.mDeleteBtn = null;
					this.mNumberButton = null;
					this.mNumText = null;
				}

			
				private void Start()
				{
				}

				private void Update()
				{
				}

			
				private void HandNumberEvent(GameObject go, PointerEventData e)
				{
					Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetCasinoRouletteSFX(SFXRoulette.ROULETTE_CLICK2));
					// Digits are appended only while the displayed text is shorter than 18
					// characters. Further presses only play the sound.
					if (this.mNumText.text.Length < 18)
					{
						int num = int.Parse(go.name);
						// Shifts left and appends in decimal. With 12 entered, pressing the "3"
						// button gives 12*10+3 = 123.
						this.mNowNum = this.mNowNum * 10L + (long)num;
						this.SetNumShow();
					}
				}

			
				private void HandOKEvent()
				{
					Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetCasinoRouletteSFX(SFXRoulette.ROULETTE_CLICK2));
					// Zero means nothing was entered, so a tip is shown for 2 seconds and the
					// panel stays open.
					if (this.mNowNum > 0L)
					{
						// The panel is hidden before the callback runs.
						base.gameObject.SetActive(false);
						UIGame7TableInputChips.InputOk_Delegate inputOk = this.onInputOk;
						if (inputOk != null)
						{
							inputOk(this.mNowNum);
						}
					}
					else
					{
						UIGame7Root.Instance.ShowTips(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_INPUT_ERROR), 2f);
					}
				}

			
				private void HandCloseEvent()
				{
					Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetCasinoRouletteSFX(SFXRoulette.ROULETTE_CLICK2));
					base.gameObject.SetActive(false);
					UIGame7TableInputChips.InputOk_Delegate inputClose = this.onInputClose;
					if (inputClose != null)
					{
						inputClose(0L);
					}
				}

			
				private void HandDeleteEvent()
				{
					Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetCasinoRouletteSFX(SFXRoulette.ROULETTE_CLICK2));
					// Integer division drops the last digit. 123 becomes 12, and 5 becomes 0,
					// which clears the display.
					this.mNowNum /= 10L;
					this.SetNumShow();
				}

			
				private void SetNumShow()
				{
					// Zero is shown as empty text, and grouped formatting is applied only to
					// non-zero values.
					if (this.mNowNum == 0L)
					{
						this.mNumText.text = string.Empty;
						return;
					}
					this.mNumText.text = CoinFormat.Grouped(this.mNowNum);
				}

			
				/// <summary>
				/// Clears the entry. The listeners added by Init stay attached.
				/// </summary>
				public void OpenPage()
				{
					this.mNowNum = 0L;
					this.SetNumShow();
				}

				/// <summary>
				/// Subscribes the button handlers. No button has any effect until this has run.
				/// </summary>
				public void Init()
				{
					for (int i = 0; i < this.mNumberButton.Length; i++)
					{
						EventTriggerListener.GetOrCreate(this.mNumberButton[i].gameObject).onClick += this.HandNumberEvent;
					}
					this.mCloseBtn.onClick.AddListener(this.HandCloseEvent);
					this.mOkBtn.onClick.AddListener(this.HandOKEvent);
					this.mDeleteBtn.onClick.AddListener(this.HandDeleteEvent);
					this.mNumText.text = string.Empty;
				}

		public delegate void InputOk_Delegate(long num);
	}
}
