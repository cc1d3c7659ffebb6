/*
 * Shows the detail rows of a betting history page for games keyed "7", "12" and "13".
 * ShowHistoryDetail must run first: it picks win mode or bet mode from a label, stores the period
 * number, clears the title and wires the close buttons. BuildDetailList then fills the title from
 * the result numbers and clones one row prefab per bet. Each row is drawn by AddOnePoint, which
 * uses a per-game helper for the bet column. HidePage unwires the buttons, destroys the rows and
 * hides the page.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
   
using DG.Tweening;



namespace Game13
{
	public class UIGame13PayHistroyItem : MonoBehaviour
	{
		/// <summary>
		/// Shown only in win mode, and switched on or off together with IsShowWinValue in
		/// ShowHistoryDetail.
		/// </summary>
		[SerializeField] private GameObject mTextWinGo;
		/// <summary>
		/// Cloned once per shown bet; each clone is placed under mValueContent, and its children
		/// are found by name.
		/// </summary>
		[SerializeField] private GameObject mOneTiaoPrefab;
		[SerializeField] private GameObject mValueContent;
		[SerializeField] private Button mCloseButton;
		[SerializeField] private Button mBkgCloseButton;
		[SerializeField] private Text mTitleText;
		/// <summary>
		/// m_CardTypeSpt is read 1-based through GetCardSpriteByRank, while m_CardTypeSpt13 is read
		/// 0-based through GetCardSprite13.
		/// </summary>
		[SerializeField] private Sprite[] m_CardTypeSpt;
		[SerializeField] private Sprite[] m_CardTypeSpt13;


        /// <summary>
        /// Set by ShowHistoryDetail and written unchanged into the period column of every row.
        /// </summary>
        private int CurProide;

		/// <summary>
		/// Starts true, then is reset on each ShowHistoryDetail call. It chooses the title, whether
		/// losing bets are skipped, which timestamp is shown and whether the win/lose column is
		/// visible.
		/// </summary>
		private bool IsShowWinValue = true;

		// Use this for initialization
		void Start()
		{
		}
		   

		void OnDestroy()
		{
			mOneTiaoPrefab = null;
			mValueContent = null;
			mCloseButton = null;
			mBkgCloseButton = null;
			mTitleText = null;
		}

        /// <summary>
        /// Clears old rows first, then sets the title, then adds one row per entry of mHistoryBet,
        /// which must not be null. In win mode a null numbers array returns right after the clear,
        /// so no rows are built. A type or length that matches no branch leaves the title as
        /// ShowHistoryDetail left it.
        /// </summary>
        public void BuildDetailList(RouletteProto.HistoryBet[] mHistoryBet,
                           int[] numbers,
                           string type)
        {
            this.ClearPoint();
            if (mTitleText)
            {
                if (this.IsShowWinValue)
                {
                    if (numbers == null)
                    {
                        return;
                    }                    
                    // Each branch assumes mTitleText has at least three Image components among
                    // itself and its children, since indexes 0 to 2 are read.
                    if (type.Equals("7") && numbers.Length == 1)
                    {
                        mTitleText.text = string.Format(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_HISTORY_DETAIL_WINTITLE), numbers[0]);

                        this.mTitleText.GetComponentsInChildren<Image>()[0].enabled = (false);
                        this.mTitleText.GetComponentsInChildren<Image>()[1].enabled = (false);
                        this.mTitleText.GetComponentsInChildren<Image>()[2].enabled = (false);
                    }
                    else if (type.Equals("12") && numbers.Length == 3)
                    {
                        mTitleText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME12_HISTORY_DETAIL_WINTITLE);

                        // For game "12" the numbers are already 1-based ranks for
                        // GetCardSpriteByRank.
                        this.mTitleText.GetComponentsInChildren<Image>()[0].sprite = this.GetCardSpriteByRank(numbers[0]);
                        this.mTitleText.GetComponentsInChildren<Image>()[1].sprite = this.GetCardSpriteByRank(numbers[1]);
                        this.mTitleText.GetComponentsInChildren<Image>()[2].sprite = this.GetCardSpriteByRank(numbers[2]);

                        this.mTitleText.GetComponentsInChildren<Image>()[0].enabled = (true);
                        this.mTitleText.GetComponentsInChildren<Image>()[1].enabled = (true);
                        this.mTitleText.GetComponentsInChildren<Image>()[2].enabled = (true);
                    }
                    else if (type.Equals("13") && numbers.Length == 3)
                    {
                        mTitleText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME12_HISTORY_DETAIL_WINTITLE);

                        // For game "13" one is subtracted because GetCardSprite13 is 0-based, so a
                        // result of 3 shows m_CardTypeSpt13[2].
                        this.mTitleText.GetComponentsInChildren<Image>()[0].sprite = this.GetCardSprite13(numbers[0] - 1);
                        this.mTitleText.GetComponentsInChildren<Image>()[1].sprite = this.GetCardSprite13(numbers[1] - 1);
                        this.mTitleText.GetComponentsInChildren<Image>()[2].sprite = this.GetCardSprite13(numbers[2] - 1);

                        this.mTitleText.GetComponentsInChildren<Image>()[0].enabled = (true);
                        this.mTitleText.GetComponentsInChildren<Image>()[1].enabled = (true);
                        this.mTitleText.GetComponentsInChildren<Image>()[2].enabled = (true);
                    }
                }
                else
                {
                    mTitleText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_HISTORY_DETAIL_BETTITLE);
                    this.mTitleText.GetComponentsInChildren<Image>()[0].enabled = (false);
                    this.mTitleText.GetComponentsInChildren<Image>()[1].enabled = (false);
                    this.mTitleText.GetComponentsInChildren<Image>()[2].enabled = (false);
                }
            }
            
            for (int i = 0; i < mHistoryBet.Length; i++)
            {
                this.AddOnePoint(mHistoryBet[i],
                                 type);
            }
        }
          
        /// <summary>
        /// 添加一个引用
        /// </summary>
        void AddOnePoint(RouletteProto.HistoryBet point,
                         string game)
        {

            // Both references are cleared in OnDestroy, so this guard also catches calls made
            // after the object is destroyed.
            if (mValueContent == null || mOneTiaoPrefab == null)
            {
                Debug.LogError("misssing gameObject perfab at history detail page.");
                return;
            }

            // In win mode, bets with zero or negative win get no row. In bet mode, every bet gets
            // a row.
            if (point.win <= (long)0 && IsShowWinValue == true)
            {
                return;
            }
            GameObject go = GameObject.Instantiate(mOneTiaoPrefab) as GameObject;
            if (go == null)
            {
                return;
            }
            // The local scale, position and rotation are reset after parenting, so the clone takes
            // the layout of mValueContent.
            go.transform.parent = mValueContent.transform;
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = Vector3.zero;
            go.transform.localRotation = Quaternion.Euler(Vector3.zero);

			try
			{
				// Win mode shows when the bet was settled; bet mode shows when it was placed.
				long time = (IsShowWinValue == true)?point.winTime:point.time;

				// The value is treated as milliseconds since 1970-01-01 and integer-divided to
				// whole seconds, so 1,500 becomes 1 s. Seven hours are then added before
				// formatting as day/month/year and 24-hour time.
				SetText(go.transform.Find("text_time").GetComponent<Text>(), (new System.DateTime(1970, 1, 1)).AddSeconds(time / 1000).AddHours(7).ToString("dd/MM/yyyy  HH:mm:ss"));
				SetText(go.transform.Find("text_periode").GetComponent<Text>(), this.CurProide + "");
				SetText(go.transform.Find("text_odds").GetComponent<Text>(),point.odds + "");
				SetText(go.transform.Find("text_amount").GetComponent<Text>(), CoinFormat.Grouped(point.bet.betCount));
				
				// The "12" check and the "13"/"7" chain are separate ifs, but the game strings
				// cannot match both.
				if (game.Equals("12"))
				{
					UpdateBetTypeList(go.transform.Find("text_bet"), go.transform.Find("image_bet_prefab").gameObject, point.bet);
				}

				if (game.Equals("13"))
				{
					UpdateBetTypeList13(go.transform.Find("text_bet"), go.transform.Find("image_bet_prefab").gameObject, point.bet);
				}
				else if(game.Equals("7"))
				{
					go.transform.Find("text_bet").GetComponent<Text>().text = Obsato.UIGame7DataHistroyItem.GetBetTypeNameByOneBet(point.bet);
				}
				
				SetText(go.transform.Find("text_winlose").GetComponent<Text>(), GetWinLoseText(point.win));
				// The text is always written, even when the column is hidden in bet mode.
				go.transform.Find("text_winlose").GetComponent<Text>().gameObject.SetActive(IsShowWinValue);
				
				go.SetActive(true);
			}
			catch (System.Exception ex)
			{
				// The exception is logged and rethrown, so a row whose named children are missing
				// stops the rest of BuildDetailList's loop.
				Debug.LogError("<color=09FF00FF>" + ex.Message + "</color>");
				throw;
			}
		}

        /// <summary>
        /// A null Text is only logged. Otherwise the string is set and then shrunk with a limit of
        /// 16 to fit.
        /// </summary>
        void SetText(Text text, string str)
        {
            if(text == null)
            {
                Debug.LogError("<color=09FF00>no text now</color>");
                return;
            }

            text.text = str;

            NumberFormat.ShrinkTextToFit(text, 16);
        }
        /// <summary>
        /// Builds the bet column for game "12". It empties the text, then either writes a label or
        /// clones MaskPrefab under Target once per card image. A null bet leaves whatever the
        /// prefab already held.
        /// </summary>
        private void UpdateBetTypeList(Transform Target, GameObject MaskPrefab, RouletteProto.oneBet OneBet)
        {
            if (OneBet == null)
            {
                return;
            }

            Target.GetComponent<Text>().text = string.Empty;

            switch (OneBet.betType)
            {
                case 0://单
                    {
                        InstantiateImage(Target, MaskPrefab, this.GetCardSpriteByRank(OneBet.betStart));
                        break;
                    }
                case 1://任意对
                    {
                        Target.GetComponent<Text>().text = "any triple";
                        break;
                    }
                case 2://任意组合
                    {
                        InstantiateImage(Target, MaskPrefab, this.GetCardSpriteByRank(OneBet.betStart));
                        InstantiateImage(Target, MaskPrefab, this.GetCardSpriteByRank(OneBet.betStart));
                        InstantiateImage(Target, MaskPrefab, this.GetCardSpriteByRank(OneBet.betStart));
                        break;
                    }
                case 3://组合双押
                    {
                        InstantiateImage(Target, MaskPrefab, this.GetCardSpriteByRank(OneBet.betStart));
                        InstantiateImage(Target, MaskPrefab, this.GetCardSpriteByRank(OneBet.betStart));
                        break;
                    }
                case 4:// 大小
                    {
                        // betStart packs four digit ranks; 1234 shows ranks 1, 2, 3 and 4 in that
                        // order.
                        InstantiateImage(Target, MaskPrefab, this.GetCardSpriteByRank(OneBet.betStart/1000));
                        InstantiateImage(Target, MaskPrefab, this.GetCardSpriteByRank(OneBet.betStart/100 % 10));
                        InstantiateImage(Target, MaskPrefab, this.GetCardSpriteByRank(OneBet.betStart/10 % 10));
                        InstantiateImage(Target, MaskPrefab, this.GetCardSpriteByRank(OneBet.betStart % 10));
                        break;
                    }
                case 5:// 单双
                    {
                        // betStart packs two digit ranks; 35 shows rank 3, then rank 5.
                        InstantiateImage(Target, MaskPrefab, this.GetCardSpriteByRank(OneBet.betStart / 10));
                        InstantiateImage(Target, MaskPrefab, this.GetCardSpriteByRank(OneBet.betStart % 10));
                        break;
                    }
                // Unknown bet types leave the column blank, because the text was already emptied.
                default:
                    break;
            }
        }
	    
        /// <summary>
        /// Works the same way as UpdateBetTypeList, but uses the 0-based game "13" sprites, so each
        /// stored value has one subtracted before lookup.
        /// </summary>
        private void UpdateBetTypeList13(Transform Target, GameObject MaskPrefab, RouletteProto.oneBet OneBet)
		{
			if (OneBet == null)
			{
				return;
			}

			Target.GetComponent<Text>().text = string.Empty;

			switch (OneBet.betType)
			{
				case 0://四红
					{
						InstantiateImage(Target, MaskPrefab, this.GetCardSprite13(OneBet.betStart - 1));
						break;
					}
				case 1://任意四白
					{
						Target.GetComponent<Text>().text ="Any triple";
						break;
					}
				case 2://1红3白
					{
						InstantiateImage(Target, MaskPrefab, this.GetCardSprite13(OneBet.betStart - 1));

						InstantiateImage(Target, MaskPrefab, this.GetCardSprite13(OneBet.betStart - 1));

						InstantiateImage(Target, MaskPrefab, this.GetCardSprite13(OneBet.betStart - 1));
						break;
					}
				case 3://1白3红
					{
						// betStart packs two 1-based values; 25 shows sprite indexes 1 and 4.
						InstantiateImage(Target, MaskPrefab, this.GetCardSprite13(OneBet.betStart/10 - 1));

						InstantiateImage(Target, MaskPrefab, this.GetCardSprite13(OneBet.betStart%10 - 1));
						break;
					}
				case 4:// 大小
					{
						// Only 4 and 17 get a label. Any other betStart leaves the column empty.
						if (OneBet.betStart == 4)
						{
							Target.GetComponent<Text>().text =  "Small";
						}
						else if (OneBet.betStart == 17)
						{
							Target.GetComponent<Text>().text = "Big";
						}
						break;
					}
				case 5:// 单双
					{
						if (OneBet.betStart == 5)
						{
							Target.GetComponent<Text>().text ="Odd";
						}
						else if (OneBet.betStart == 6)
						{
							Target.GetComponent<Text>().text ="Even";
						}
						break;
					}
				case 6:// 两红
					{
						InstantiateImage(Target, MaskPrefab, this.GetCardSprite13(OneBet.betStart - 1));
						InstantiateImage(Target, MaskPrefab, this.GetCardSprite13(OneBet.betStart - 1));
						break;
					}
				default:
					{
						// Types 7 to 20 show the raw betStart number. Anything else stays blank.
						if (7 <= OneBet.betType && OneBet.betType <= 20)
						{
							Target.GetComponent<Text>().text = OneBet.betStart.ToString();
						}
						break;
					}
			}
		}



		// 显示面板
		public void ShowHistoryDetail(int proide, string type)
		{
            // BetLabel and PendingLabel select bet mode, WinLabel and VoidLabel select win mode,
            // and any other label falls back to bet mode.
            if (type.CompareTo(NumberFormat.BetLabel) == 0 || type.CompareTo(NumberFormat.PendingLabel) == 0)
			{
				IsShowWinValue = false;
				mTextWinGo.SetActive(false);
			}
            else if (type.CompareTo(NumberFormat.WinLabel) == 0 || type.CompareTo(NumberFormat.VoidLabel) == 0)
			{
				IsShowWinValue = true;
				mTextWinGo.SetActive(true);
			}
			else
			{
				IsShowWinValue = false;
				mTextWinGo.SetActive(false);
			}

			// The title is blanked and its three images hidden, so a BuildDetailList call that
			// matches no branch shows an empty title.
			if (mTitleText)
			{
				mTitleText.text = string.Empty;
				mTitleText.GetComponentsInChildren<Image>()[0].enabled = (false);
				mTitleText.GetComponentsInChildren<Image>()[1].enabled = (false);
				mTitleText.GetComponentsInChildren<Image>()[2].enabled = (false);
			}

            // A listener is added on every call, and HidePage removes one per call, so the two are
            // meant to be called in pairs.
            mCloseButton.onClick.AddListener(HidePage);
            mBkgCloseButton.onClick.AddListener(HidePage);

			
			
			// Stored before the page is shown, and read later by AddOnePoint for each row.
			this.CurProide = proide;
			base.gameObject.SetActive(true);
		}

		public void HidePage()
		{
            mCloseButton.onClick.RemoveListener(HidePage);
            mBkgCloseButton.onClick.RemoveListener(HidePage);
            // Rows are destroyed before the page is hidden, so the next show starts empty.
            ClearPoint();
            base.gameObject.SetActive(false);
		}
	
		/// <summary>
		/// 清理引用
		/// </summary>
		void ClearPoint()
		{
			// Unity's Destroy takes effect at the end of the frame, so childCount stays fixed
			// during this loop and every child is reached.
			for (int i = 0; i < this.mValueContent.transform.childCount; i++)
			{
				GameObject.Destroy(mValueContent.transform.GetChild(i).gameObject);
			}
		}

	    
		/// <summary>
		/// 实例化图片
		/// </summary>
		/// <param name="parent">父物体</param>
		/// <param name="obj">实例化的物体</param>
		/// <param name="sprite">实例化对象的图片</param>
		void InstantiateImage(Transform parent, GameObject obj, Sprite sprite)
		{
			// The clone is created directly under parent, so it follows that parent's layout.
			GameObject tmp = GameObject.Instantiate(obj, parent) as GameObject;
			tmp.GetComponent<Image>().sprite = sprite;
			tmp.SetActive(true);
		}
		

	    
		internal Sprite GetCardSpriteByRank(int type)
		{
			// Out-of-range ranks are clamped, not rejected: 0 maps to the first sprite, and
			// anything above the array length maps to the last one.
			type = Mathf.Clamp(type, 1, m_CardTypeSpt.Length);
			return m_CardTypeSpt[type - 1];
		}

		internal Sprite GetCardSprite13(int type)
		{
			// Clamping to 0..Length-1 means a stored value of 0, which becomes -1 after the
			// subtraction, shows the first sprite.
			type = Mathf.Clamp(type, 0, m_CardTypeSpt13.Length - 1);
			return m_CardTypeSpt13[type];
		}
		
		/// <summary>
		/// Negative amounts use the lose text; zero and positive amounts use the win text. In both,
		/// "{WIN}" is replaced by the grouped amount and the coloured "({NUM})" fragment is
		/// removed.
		/// </summary>
		private string GetWinLoseText(long v)
		{
			string str = null;
			if (v < 0)
			{
				str = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_HISTORY_STR_LOSE).Replace("{WIN}", CoinFormat.Grouped(v)).Replace("<color=#f5e100>({NUM})</color>", string.Empty);
			}
			else
			{
				str = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_HISTORY_STR_WIN).Replace("{WIN}", CoinFormat.Grouped(v)).Replace("<color=#f5e100>({NUM})</color>", string.Empty);
			}
			return str;
		}
	}
}
