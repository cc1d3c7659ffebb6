/*
 * Runs a four-page rules panel. Start wires each page's left and right arrow and the close button
 * to handlers, and OnDestroy removes the same listeners. Each arrow handler plays the click sound
 * and calls SetPagesActive with one true flag, so one of the four page objects is shown. When a
 * second rules page is linked through mAnotherRulePageForVertical, the handler also sets that
 * page's visible page. The close handler plays the sound and passes the rules page prefab to
 * UGUIHelper.ReturnToPool.
 */
using UnityEngine;
using UnityEngine.UI;

namespace PointGame
{
	public class UIPointRulesPage : MonoBehaviour
	{
		[SerializeField]
		private Button mPage1RightBtn;

		[SerializeField]
		private Button mPage2LeftBtn;

		[SerializeField]
		private Button mPage2RightBtn;

		[SerializeField]
		private Button mPage3LeftBtn;

		[SerializeField]
		private Button mPage3RightBtn;

		[SerializeField]
		private Button mPage4LeftBtn;

		[SerializeField]
		private Button mCloseButton;

		[SerializeField]
		private GameObject mPg1;

		[SerializeField]
		private GameObject mPg2;

		[SerializeField]
		private GameObject mPg3;

		[SerializeField]
		private GameObject mPg4;

		/// <summary>
		/// Optional second instance of this component, driven through its SetPagesActive; each
		/// handler checks it for null, so leaving it unassigned is allowed.
		/// </summary>
		[SerializeField]
		private UIPointRulesPage mAnotherRulePageForVertical;

		void Start()
		{
			// Every button field must be assigned in the inspector, because each line here reads
			// onClick on it without a null check.
			mPage1RightBtn.onClick.AddListener(_OnGoToPage2BtnClicked);
			mPage2LeftBtn.onClick.AddListener(_OnGoToPage1BtnClicked);
			mPage2RightBtn.onClick.AddListener(_OnGoToPage3Clicked);
			mPage3LeftBtn.onClick.AddListener(_OnGoToPage2Clicked);
			mPage3RightBtn.onClick.AddListener(_OnGoToPage4Clicked);
			mPage4LeftBtn.onClick.AddListener(_OnGoToPage3BtnClicked);
			mCloseButton.onClick.AddListener(_OnCloseBtnClicked);
		}

		private void _OnGoToPage1BtnClicked()
		{
			// Each handler plays the click sound first, then changes which page is visible.
			SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
			// Arguments are flags for pages 1 to 4 in order; true here shows page 1 and hides the
			// other three.
			SetPagesActive(true, false, false, false);
			if (mAnotherRulePageForVertical != null)
			{
				mAnotherRulePageForVertical.SetPagesActive(false, true, false, false);
			}
		}

		private void _OnGoToPage2BtnClicked()
		{
			SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
			SetPagesActive(false, true, false, false);
			if (mAnotherRulePageForVertical != null)
			{
				mAnotherRulePageForVertical.SetPagesActive(false, true, false, false);
			}
		}

		private void _OnGoToPage2Clicked()
		{
			SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
			SetPagesActive(false, true, false, false);
			if (mAnotherRulePageForVertical != null)
			{
				mAnotherRulePageForVertical.SetPagesActive(false, true, false, false);
			}
		}

		private void _OnGoToPage3Clicked()
		{
			SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
			SetPagesActive(false, false, true, false);
			if (mAnotherRulePageForVertical != null)
			{
				mAnotherRulePageForVertical.SetPagesActive(false, true, false, false);
			}
		}

		private void _OnGoToPage4Clicked()
		{
			SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
			SetPagesActive(false, false, false, true);
			if (mAnotherRulePageForVertical != null)
			{
				mAnotherRulePageForVertical.SetPagesActive(false, true, false, false);
			}
		}

		private void _OnCloseBtnClicked()
		{
			SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
			// Closing changes no page state, so the page objects keep whatever active state they
			// had when the panel was closed.
			UGUIHelper.ReturnToPool(Singleton<UGUIHelper>.GetInstance().PointGameRulesPagePrefab);
		}

		private void _OnGoToPage3BtnClicked()
		{
			SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
			SetPagesActive(false, false, true, false);
			if (mAnotherRulePageForVertical != null)
			{
				mAnotherRulePageForVertical.SetPagesActive(false, true, false, false);
			}
		}

		/// <summary>
		/// Removes the same method groups added in Start; each RemoveListener must name the same
		/// handler as its AddListener, or that listener stays registered on the button.
		/// </summary>
		void OnDestroy()
		{
			mPage1RightBtn.onClick.RemoveListener(_OnGoToPage2BtnClicked);
			mPage2LeftBtn.onClick.RemoveListener(_OnGoToPage1BtnClicked);
			mPage2RightBtn.onClick.RemoveListener(_OnGoToPage3Clicked);
			mPage3LeftBtn.onClick.RemoveListener(_OnGoToPage2Clicked);
			mPage3RightBtn.onClick.RemoveListener(_OnGoToPage4Clicked);
			mPage4LeftBtn.onClick.RemoveListener(_OnGoToPage3BtnClicked);
			mCloseButton.onClick.RemoveListener(_OnCloseBtnClicked);
		}

		/// <summary>
		/// 设置那个page页显示
		/// </summary>
		/// <param name="pg1Show">Pg1 show.</param>
		/// <param name="pg2Show">Pg2 show.</param>
		/// <param name="pg3Show">Pg3 show.</param>
		/// <param name="pg4Show">Pg4 show.</param>
		internal void SetPagesActive(bool pg1Show, bool pg2Show, bool pg3Show, bool pg4Show)
		{
			// Each page object is set on its own, with no check that exactly one flag is true;
			// passing all false hides every page.
			mPg1.SetActive(pg1Show);
			mPg2.SetActive(pg2Show);
			mPg3.SetActive(pg3Show);
			mPg4.SetActive(pg4Show);
		}
	}
}
