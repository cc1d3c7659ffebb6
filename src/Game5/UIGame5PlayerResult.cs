/*
 * Drives a seat's win highlight in Game5. It turns on the win text, the light background and a
 * particle effect, and picks one of the special-hand banners either from a card-type code or from
 * an already localized win-type string. The show calls (bcgo, fyw, and fyx or bcgp with true)
 * activate these pieces, and the hide calls (fyv, bcgn, and fyx or bcgp with false) deactivate
 * them. Special hands are matched by comparing strings with LocManager's localized texts, so the
 * banner image and the sound depend on those texts being distinct. Two static helpers turn a
 * numeric pot-win code into one of the English label constants.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Game5
{
    public class UIGame5PlayerResult : MonoBehaviour
    {
        /// <summary>
        /// Labels returned by bcgs and fza. These are fixed English strings and are not fetched
        /// through LocManager.
        /// </summary>
        public const string TYPE_WIN_SINGLE = "Winner";
        public const string TYPE_WIN_SPLIT_POT = "Split Pot Winner";
        public const string TYPE_WIN_BIG_CHIP = "Big Chip Winner";
        public const string TYPE_WIN_SIDE_POT = "Side Pot Winner";
        public const string TYPE_WIN_SPLIT_SIDE_POT = "Split Side Pot Winner";
        public const string TYPE_WIN_MAIN = "Main Pot Winner";
        public const string TYPE_WIN_SPLIT_MAIN_POT = "Split Main Pot Winner";

        /// <summary>
        /// Banner images, indexed by ShowSpecialWinText as 0 qiuqiu, 1 big series, 2 small series,
        /// 3 twin series, 4 six god. At least five entries are needed or a match indexes past the
        /// end. Every entry is hidden before one is shown.
        /// </summary>
        [SerializeField]
        private Image[] mWinTextImg;
        [SerializeField]
        private GameObject mWinTextGameObject;
        /// <summary>
        /// Must carry a ParticleSystem, because the hide paths call Stop on GetComponent's result
        /// without checking it.
        /// </summary>
        [SerializeField]
        private GameObject mWinParticale;
        /// <summary>
        /// Parent of the banner images. When it is unassigned, ShowSpecialWinText does nothing,
        /// including the sound.
        /// </summary>
        [SerializeField]
        private GameObject mSpecialWinTextGo;
        [SerializeField]
        private GameObject mLightBgGo;

        private int mOriginalWinTextSize = -1;
        private int mOriginalSpecialWinTextSize = -1;

        private void Start()
        {
        }

        /// <summary>
        /// Clears the references on destruction, so any later call on this instance skips every
        /// null-guarded step.
        /// </summary>
        private void OnDestroy()
        {
            mWinTextGameObject = null;
            mLightBgGo = null;
            mWinParticale = null;
            mSpecialWinTextGo = null;
        }

        /// <summary>
        /// Hides every part of the win display. Each field is null-checked, so a partly wired
        /// prefab still hides what it has. The particle system is stopped before its object is
        /// deactivated.
        /// </summary>
        public void fyv()
        {
            if (mWinTextGameObject != null)
            {
                mWinTextGameObject.SetActive(false);
            }

            if (mLightBgGo != null)
            {
                mLightBgGo.SetActive(false);
            }

            if (mWinParticale != null)
            {
                mWinParticale.GetComponent<ParticleSystem>().Stop();
                mWinParticale.SetActive(false);
            }

            if (mSpecialWinTextGo != null)
            {
                mSpecialWinTextGo.SetActive(false);
            }
        }

        private void OnDisable()
        {
        }

        /// <summary>
        /// Maps a pot-win code to its label: 7 split main pot, 6 main pot, 5 split side pot, 4 side
        /// pot, 3 big chip, 2 split pot, 1 single winner. Any other value, including 0 or a
        /// negative, also yields the single-winner label, so the result is never null.
        /// </summary>
        public static string bcgs(int winType)
        {
            if (winType == 7)
            {
                return UIGame5PlayerResult.TYPE_WIN_SPLIT_MAIN_POT;
            }
            else if (winType == 6)
            {
                return UIGame5PlayerResult.TYPE_WIN_MAIN;
            }
            else if (winType == 5)
            {
                return UIGame5PlayerResult.TYPE_WIN_SPLIT_SIDE_POT;
            }
            else if (winType == 4)
            {
                return UIGame5PlayerResult.TYPE_WIN_SIDE_POT;
            }
            else if (winType == 3)
            {
                return UIGame5PlayerResult.TYPE_WIN_BIG_CHIP;
            }
            else if (winType == 2)
            {
                return UIGame5PlayerResult.TYPE_WIN_SPLIT_POT;
            }
            else if (winType == 1)
            {
                return UIGame5PlayerResult.TYPE_WIN_SINGLE;
            }

            return UIGame5PlayerResult.TYPE_WIN_SINGLE;
        }

        /// <summary>
        /// Plays the domino sound whose localized text equals winType. The qiuqiu text has no
        /// branch here, so that banner shows without a sound, and any unmatched string plays
        /// nothing.
        /// </summary>
        private void PlaySpecialWinSound(string winType)
        {
            if (winType == Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_WIN_TYPE_SMALL_SERIES))
            {
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_SMALL_SERIES));
            }
            else if (winType == Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_WIN_TYPE_BIG_SERIES))
            {
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_BI_SERIES));
            }
            else if (winType == Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_WIN_TYPE_TWIN_SERIES))
            {
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_TWIN_SERIES));
            }
            else if (winType == Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_WIN_TYPE_SIX_GOD))
            {
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_SIX_GOD));
            }
        }

        /// <summary>
        /// A null or empty winType hides the banner parent. Otherwise it shows the parent, hides
        /// all banner images, enables the one whose localized text equals winType, then plays the
        /// matching sound. A non-empty string that matches no text leaves the parent visible with
        /// every image hidden.
        /// </summary>
        private void ShowSpecialWinText(string winType)
        {
            if (!string.IsNullOrEmpty(winType))
            {
                if (mSpecialWinTextGo != null)
                {
                    mSpecialWinTextGo.SetActive(true);
                    for (int i = 0; i < mWinTextImg.Length; i++)
                    {
                        mWinTextImg[i].gameObject.SetActive(false);
                    }

                    // The comparison text is fetched at call time, so if the language changes
                    // between producing winType and showing it, no branch matches.
                    if (winType == Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_WIN_TYPE_QIUQIU))
                    {
                        mWinTextImg[0].gameObject.SetActive(true);
                    }
                    else if (winType == Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_WIN_TYPE_BIG_SERIES))
                    {
                        mWinTextImg[1].gameObject.SetActive(true);
                    }
                    else if (winType == Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_WIN_TYPE_SMALL_SERIES))
                    {
                        mWinTextImg[2].gameObject.SetActive(true);
                    }
                    else if (winType == Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_WIN_TYPE_TWIN_SERIES))
                    {
                        mWinTextImg[3].gameObject.SetActive(true);
                    }
                    else if (winType == Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_WIN_TYPE_SIX_GOD))
                    {
                        mWinTextImg[4].gameObject.SetActive(true);
                    }

                    PlaySpecialWinSound(winType);
                }
            }
            else
            {
                if (mSpecialWinTextGo != null)
                {
                    mSpecialWinTextGo.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Uses the same code-to-label mapping as bcgs, returning the single-winner label for every
        /// unlisted code.
        /// </summary>
        public static string fza(int winType)
        {
            if (winType == 7)
            {
                return UIGame5PlayerResult.TYPE_WIN_SPLIT_MAIN_POT;
            }
            else if (winType == 6)
            {
                return UIGame5PlayerResult.TYPE_WIN_MAIN;
            }
            else if (winType == 5)
            {
                return UIGame5PlayerResult.TYPE_WIN_SPLIT_SIDE_POT;
            }
            else if (winType == 4)
            {
                return UIGame5PlayerResult.TYPE_WIN_SIDE_POT;
            }
            else if (winType == 3)
            {
                return UIGame5PlayerResult.TYPE_WIN_BIG_CHIP;
            }
            else if (winType == 2)
            {
                return UIGame5PlayerResult.TYPE_WIN_SPLIT_POT;
            }
            else if (winType == 1)
            {
                return UIGame5PlayerResult.TYPE_WIN_SINGLE;
            }

            return UIGame5PlayerResult.TYPE_WIN_SINGLE;
        }

        /// <summary>
        /// Shows the win display for a hand-type code: 2 big series, 3 small series, 4 twin series,
        /// 5 six god. Any other code gives an empty string, so ShowSpecialWinText hides the banner
        /// and only the text, light and particle effect appear.
        /// </summary>
        public void bcgo(int cardType, string text = null)
        {
            if (mWinTextGameObject != null)
            {
                mWinTextGameObject.SetActive(true);
            }

            if (mLightBgGo != null)
            {
                mLightBgGo.SetActive(true);
            }

            string type = string.Empty;

            // The code is turned into the localized label because ShowSpecialWinText matches by
            // text. For example, cardType 4 yields the twin-series text, which selects image 3 and
            // the twin-series sound.
            switch (cardType)
            {
                case 2:
                    type = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_WIN_TYPE_BIG_SERIES);
                    break;
                case 3:
                    type = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_WIN_TYPE_SMALL_SERIES);
                    break;
                case 4:
                    type = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_WIN_TYPE_TWIN_SERIES);
                    break;
                case 5:
                    type = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_WIN_TYPE_SIX_GOD);
                    break;

                default:
                    type = string.Empty;
                    break;
            }

            ShowSpecialWinText(type);

            // The object is activated before Play so the system runs in an active hierarchy. Play
            // is skipped when the object has no ParticleSystem.
            if (mWinParticale != null)
            {
                mWinParticale.SetActive(true);

                var ps = mWinParticale.GetComponent<ParticleSystem>();
                if (ps != null)
                {
                    ps.Play();
                }
            }
        }

        /// <summary>
        /// Hides the display with the same steps and order as fyv, stopping the particle system
        /// before deactivating it.
        /// </summary>
        public void bcgn()
        {
            if (mWinTextGameObject != null)
            {
                mWinTextGameObject.SetActive(false);
            }

            if (mLightBgGo != null)
            {
                mLightBgGo.SetActive(false);
            }

            if (mWinParticale != null)
            {
                mWinParticale.GetComponent<ParticleSystem>().Stop();
                mWinParticale.SetActive(false);
            }

            if (mSpecialWinTextGo != null)
            {
                mSpecialWinTextGo.SetActive(false);
            }
        }

        /// <summary>
        /// Follows the same steps as bcgo: code to localized label, then banner and sound, then the
        /// particle effect.
        /// </summary>
        public void fyw(int cardType, string text = null)
        {
            if (mWinTextGameObject != null)
            {
                mWinTextGameObject.SetActive(true);
            }

            if (mLightBgGo != null)
            {
                mLightBgGo.SetActive(true);
            }

            string type = string.Empty;

            switch (cardType)
            {
                case 2:
                    type = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_WIN_TYPE_BIG_SERIES);
                    break;
                case 3:
                    type = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_WIN_TYPE_SMALL_SERIES);
                    break;
                case 4:
                    type = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_WIN_TYPE_TWIN_SERIES);
                    break;
                case 5:
                    type = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_WIN_TYPE_SIX_GOD);
                    break;

                default:
                    type = string.Empty;
                    break;
            }

            ShowSpecialWinText(type);

            if (mWinParticale != null)
            {
                mWinParticale.SetActive(true);

                var ps = mWinParticale.GetComponent<ParticleSystem>();
                if (ps != null)
                {
                    ps.Play();
                }
            }
        }

        /// <summary>
        /// Shows or hides the win text and light without touching the particle effect. When
        /// showing, winType must already be the localized label; for example, the qiuqiu text can
        /// only arrive this way because bcgo never produces it. A null or empty winType hides the
        /// banner.
        /// </summary>
        public void fyx(bool isShow, string winType = null)
        {
            if (isShow)
            {
                ShowSpecialWinText(winType);

                if (mWinTextGameObject != null)
                {
                    mWinTextGameObject.SetActive(true);
                }

                if (mLightBgGo != null)
                {
                    mLightBgGo.SetActive(true);
                }
            }
            else
            {
                // Hiding here leaves the particle effect running; fyv or bcgn stop it.
                if (mWinTextGameObject != null)
                {
                    mWinTextGameObject.SetActive(false);
                }

                if (mLightBgGo != null)
                {
                    mLightBgGo.SetActive(false);
                }

                if (mSpecialWinTextGo != null)
                {
                    mSpecialWinTextGo.SetActive(false);
                }
            }
        }

        private void OnEnable()
        {
        }

        /// <summary>
        /// Behaves the same as fyx, including leaving the particle effect untouched.
        /// </summary>
        public void bcgp(bool isShow, string winType = null)
        {
            if (isShow)
            {
                ShowSpecialWinText(winType);

                if (mWinTextGameObject != null)
                {
                    mWinTextGameObject.SetActive(true);
                }

                if (mLightBgGo != null)
                {
                    mLightBgGo.SetActive(true);
                }
            }
            else
            {
                if (mWinTextGameObject != null)
                {
                    mWinTextGameObject.SetActive(false);
                }

                if (mLightBgGo != null)
                {
                    mLightBgGo.SetActive(false);
                }

                if (mSpecialWinTextGo != null)
                {
                    mSpecialWinTextGo.SetActive(false);
                }
            }
        }
    }
}
