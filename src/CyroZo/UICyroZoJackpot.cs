/*
 * Drives a card-picking jackpot grid kept in two parallel layouts, the H and V sets, and updates
 * both sets identically. MyStart must run first: it sizes every per-card array from m_ItemRootH,
 * finds each card's children and wires its button to OnCardClick. A click asks UICyroZoRoot to
 * turn a card and blocks further clicks until TurnCard records the revealed value in
 * _positionWithOpen and animates it. Cards that share that value then get a particle highlight.
 * SetWinDragon, ShowWin and HighlightWinCards present the winning value, and ResetView and
 * ResetData clear the round.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace CyroZo
{
    internal sealed class UICyroZoJackpot : MonoBehaviour
    {
        [Header("Res")]
        [SerializeField] private Sprite[] m_JackpotSpts;

        [SerializeField] private Sprite[] m_WinTitleTextSpt;
        [Header("Item")]
        [SerializeField] private GameObject[] m_ItemRootH;
        [SerializeField] private GameObject[] m_ItemRootV;
        private Image[] m_JackpotImgsH;
        private Button[] m_JackpotBtnH;
        private ParticleSystem[] m_SelectPSH;
        private UISpriteAnimation[] m_TurnAniH;

        private Image[] m_JackpotImgsV;
        private Button[] m_JackpotBtnV;
        private ParticleSystem[] m_SelectPSV;
        private UISpriteAnimation[] m_TurnAniV;

        [Header("win")] 
        [SerializeField] private GameObject m_WinRootH;
        [SerializeField] private Image m_WinTitleTextImgH;
        [SerializeField] private Image m_WinLeftIconImgH;
        [SerializeField] private GameObject m_WinRootV;
        [SerializeField] private Image m_WinTitleTextImgV;
        [SerializeField] private Image m_WinLeftIconImgV;
        private int _totalChoice;
        private int[] _curJackpotValue;
        /// <summary>
        /// Holds the revealed value for each card index, with 0 meaning unopened; OnCardClick
        /// relies on this to reject open cards. ResetView and ResetData resize it to the card
        /// count.
        /// </summary>
        private int[] _positionWithOpen = new int[12];
        private int _iWillWinDragon = -1;
        /// <summary>
        /// Counts the cards turned this round, clamped to 0..12. OnCardClick sends this count plus
        /// one as the step.
        /// </summary>
        private int _iCurHaveBeenTurnedCard;
        private float _WAITE_CARD_TURN_TIME_ = 1f;
        private string _TURN_ANIMATION_NAME_ = "DragonsTurnCard";
        private Coroutine _curShowWinCor;
        private Coroutine _curShowSelectCor;
        /// <summary>
        /// Set by SetWinDragon to block all clicks until ResetView, ResetData or the next TurnCard
        /// clears it.
        /// </summary>
        private bool _bCurIsWinAndCanNotClick;
        /// <summary>
        /// Set while a turn request is pending, so repeated clicks send nothing. TurnCard and
        /// ResetView clear it.
        /// </summary>
        private bool _bIsClickAndWait;
        
        internal void StopEffects()
        {
            if (_curShowWinCor != null)
            {
                StopCoroutine(_curShowWinCor);
                _curShowWinCor = null;
            }
            
            if (_curShowSelectCor != null)
            {
                StopCoroutine(_curShowSelectCor);
            }
            
            // Depends on the particle arrays that MyStart builds.
            HideSelectEffects();
        }

        internal void ResetView()
        {
            StopEffects();
            m_WinRootH.SetActive(false);
            m_WinRootV.SetActive(false);
            for (int i = 0; i < _totalChoice; ++i)
            {
                // The turn animation object stays active but stopped, so it covers the card again
                // while the face image is hidden.
                m_TurnAniH[i].gameObject.SetActive(true);
                m_TurnAniH[i].Stop();
                m_SelectPSH[i].gameObject.SetActive(false);
                m_JackpotImgsH[i].gameObject.SetActive(false);
                
                m_TurnAniV[i].gameObject.SetActive(true);
                m_TurnAniV[i].Stop();
                m_SelectPSV[i].gameObject.SetActive(false);
                m_JackpotImgsV[i].gameObject.SetActive(false);
            }
            
            _iWillWinDragon = -1;
            _iCurHaveBeenTurnedCard = 0;
            _bIsClickAndWait = false;
            _bCurIsWinAndCanNotClick = false;
            // Reallocating the array returns every card to unopened (0).
            _positionWithOpen = new int[_totalChoice];
        }

        /// <summary>
        /// Clears round state without touching card visuals, except for the effects that
        /// StopEffects hides. Unlike ResetView, it also drops the stored jackpot values.
        /// </summary>
        internal void ResetData()
        {
            StopEffects();
            _bCurIsWinAndCanNotClick = false;
            _positionWithOpen = new int[_totalChoice];
            _curJackpotValue = null;
            _iCurHaveBeenTurnedCard = 0;
            _iWillWinDragon = -1;
            _curShowWinCor = null;
            _curShowSelectCor = null;
        }

        internal void HideSelectEffects()
        {
            // Uses the H array's length for both sets, so the V array must be at least as long.
            for (int i = 0; i < m_SelectPSH.Length; ++i)
            {
                m_SelectPSH[i].gameObject.SetActive(false);
                m_SelectPSV[i].gameObject.SetActive(false);
            }
        }

        internal void SetJackpotValues(int[] values)
        {
            _curJackpotValue = values;
        }

        /// <summary>
        /// Hides the face image while the turn animation plays. After 0.8 seconds it reveals the
        /// face and compares it with the other open cards.
        /// </summary>
        private IEnumerator ShowTurnCard(int curChoice, int jackpotValue)
        {
            m_JackpotImgsH[curChoice].gameObject.SetActive(false);
            m_JackpotImgsH[curChoice].sprite = m_JackpotSpts[jackpotValue];
            m_JackpotImgsV[curChoice].gameObject.SetActive(false);
            m_JackpotImgsV[curChoice].sprite = m_JackpotSpts[jackpotValue];

            m_TurnAniH[curChoice].Play_FromAToBToBTransform(true);
            m_TurnAniV[curChoice].Play_FromAToBToBTransform(true);
            
            yield return new WaitForSeconds(0.8f);
            
            m_JackpotImgsH[curChoice].gameObject.SetActive(true);
            m_JackpotImgsV[curChoice].gameObject.SetActive(true);
            HighlightMatches(jackpotValue);
        }
        
        /// <summary>
        /// Reveals a card at once, with no animation or sound, and leaves the click-wait flag
        /// unchanged. The step argument is not read.
        /// </summary>
        internal void OpenCard(int index, int step, int dragon)
        {
            if (index < 0 || index >= _totalChoice)
            {
                return;
            }

            m_JackpotImgsH[index].gameObject.SetActive(true);
            m_JackpotImgsH[index].sprite = m_JackpotSpts[dragon];
            m_JackpotImgsV[index].gameObject.SetActive(true);
            m_JackpotImgsV[index].sprite = m_JackpotSpts[dragon];
            
            _positionWithOpen[index] = dragon;
            _iCurHaveBeenTurnedCard = Mathf.Clamp(_iCurHaveBeenTurnedCard + 1, 0, 12);
            HighlightMatches(dragon);
        }

        internal void TurnCard(int index, int step, int dragon)
        {
            if (index < 0 || index >= _totalChoice)
            {
                return;
            }

            // A repeated result for the same card only shows its face again; it is not counted a
            // second time and the turn does not replay.
            if (_positionWithOpen[index] == dragon)
            {
                m_JackpotImgsH[index].gameObject.SetActive(true);
                m_JackpotImgsV[index].gameObject.SetActive(true);
                return;
            }

            _positionWithOpen[index] = dragon;
            _bCurIsWinAndCanNotClick = false;
            
            // Stopping first restarts the turn sound if an earlier one is still playing.
            Singleton<SoundManager>.GetInstance().StopSound<SFXFiveDragon>(SFXFiveDragon.FIVEDRAGON_GAMBLE_TURN);
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume<SFXFiveDragon>(SFXFiveDragon.FIVEDRAGON_GAMBLE_TURN);
            
            _bIsClickAndWait = false;
            _iCurHaveBeenTurnedCard = Mathf.Clamp(_iCurHaveBeenTurnedCard + 1, 0, 12);
            // Only the latest turn coroutine is kept, and that is the one StopEffects stops.
            _curShowSelectCor = StartCoroutine(ShowTurnCard(index, dragon));
        }

        internal void SetWinDragon(int dragon)
        {
            // Only the title sprite array bounds this check, so m_JackpotSpts must have at least
            // as many entries.
            if (dragon < 0 || dragon >= m_WinTitleTextSpt.Length)
            {
                return;
            }
            
            _bCurIsWinAndCanNotClick = true;
            m_WinTitleTextImgH.sprite = m_WinTitleTextSpt[dragon];
            m_WinTitleTextImgV.sprite = m_WinTitleTextSpt[dragon];
            
            m_WinLeftIconImgH.sprite = m_JackpotSpts[dragon];
            
            m_WinLeftIconImgV.sprite = m_JackpotSpts[dragon];
            
            _iWillWinDragon = dragon;
        }

        internal void ShowWin()
        {
            m_WinRootH.SetActive(true);
            m_WinRootV.SetActive(true);
        }

        internal void HighlightWinCards()
        {
            for (int i = 0; i < _totalChoice; i++)
            {
                // Every open card that holds the winning value is highlighted.
                if (_positionWithOpen[i] == _iWillWinDragon)
                {
                    PlaySelectEffect(i, _iWillWinDragon);
                }
            }
        }
        
        private void PlaySelectEffect(int index, int dragon)
        {
            // Skips a card whose effect is already playing, so highlighting it again does not
            // restart the effect.
            if (m_SelectPSH[index].gameObject.activeSelf && m_SelectPSH[index].isPlaying)
            {
                return;
            }

            Color color = OgUtils.ParticleColors[dragon];
            ParticleSystem.MainModule mainH = m_SelectPSH[index].main;
            mainH.startColor = color;
            // With playOnAwake set, the system starts again whenever its object is reactivated.
            mainH.playOnAwake = true;
            
            ParticleSystem.MainModule mainV = m_SelectPSV[index].main;
            mainV.startColor = color;
            mainV.playOnAwake = true;
            
            m_SelectPSH[index].gameObject.SetActive(true);
            m_SelectPSH[index].Play();
            
            m_SelectPSV[index].gameObject.SetActive(true);
            m_SelectPSV[index].Play();
        }

        internal void MyStart()
        {
            // The card count comes from m_ItemRootH alone, so m_ItemRootV must have at least as
            // many entries.
            _totalChoice = m_ItemRootH.Length;
            
            m_JackpotBtnH = new Button[_totalChoice];
            m_TurnAniH = new UISpriteAnimation[_totalChoice];
            m_JackpotImgsH = new Image[_totalChoice];
            m_SelectPSH = new ParticleSystem[_totalChoice];
            
            for (int i = 0; i < _totalChoice; ++i)
            {
                // Copying the loop variable gives each listener its own index instead of the final
                // loop value.
                var index = i;
                m_JackpotBtnH[i] = m_ItemRootH[i].GetComponent<Button>();
                m_JackpotBtnH[i].onClick.AddListener(() => OnCardClick(index));
                
                // Each card root needs children named image_mask, image_show and select_particle
                // that carry these components.
                m_TurnAniH[i] = m_ItemRootH[i].transform.Find("image_mask").GetComponent<UISpriteAnimation>();
                m_JackpotImgsH[i] = m_ItemRootH[i].transform.Find("image_show").GetComponent<Image>();
                m_SelectPSH[i] = m_ItemRootH[i].transform.Find("select_particle").GetComponent<ParticleSystem>();
            }

            
            m_JackpotBtnV = new Button[_totalChoice];
            m_TurnAniV = new UISpriteAnimation[_totalChoice];
            m_JackpotImgsV = new Image[_totalChoice];
            m_SelectPSV = new ParticleSystem[_totalChoice];
            
            for (int i = 0; i < _totalChoice; ++i)
            {
                var index = i;
                m_JackpotBtnV[i] = m_ItemRootV[i].GetComponent<Button>();
                m_JackpotBtnV[i].onClick.AddListener(() => OnCardClick(index));
                
                m_TurnAniV[i] = m_ItemRootV[i].transform.Find("image_mask").GetComponent<UISpriteAnimation>();
                m_JackpotImgsV[i] = m_ItemRootV[i].transform.Find("image_show").GetComponent<Image>();
                m_SelectPSV[i] = m_ItemRootV[i].transform.Find("select_particle").GetComponent<ParticleSystem>();
            }
            
            m_WinRootH.SetActive(false);
            m_WinRootV.SetActive(false);
            _iCurHaveBeenTurnedCard = 0;
        }

        private void OnCardClick(int index)
        {
            if (_bIsClickAndWait)
            {
                return;
            }

            if (_bCurIsWinAndCanNotClick)
            {
                return;
            }

            // Only cards still marked 0 can be requested.
            if (_positionWithOpen[index] != 0)
            {
                return;
            }

            // The wait flag is set only when the send reports success, so a refused send leaves
            // clicks enabled.
            if (UICyroZoRoot.GetInstance().SendTurnoverDragon(_iCurHaveBeenTurnedCard + 1, index))
            {
                _bIsClickAndWait = true;
            }
        }

        private void HighlightMatches(int curGet)
        {
            List<int> list = new List<int>();
            for (int i = 0; i < _totalChoice; i ++)
            {
                if (_positionWithOpen[i] == curGet)
                {
                    list.Add(i);
                }
            }

            // A lone card is not highlighted. If cards 2 and 5 both hold 3, revealing either one
            // highlights both.
            if (list.Count > 1)
            {
                list.ForEach(index => { PlaySelectEffect(index, curGet); });
            }
        }
    }
}
