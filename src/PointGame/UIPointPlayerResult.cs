/*
 * Drives one player's win display. The win methods switch on the win label, the glow background
 * and the particle effect. They also turn a numeric hand type into localized text and pass it to
 * ShowSpecialWinText, which lights the matching image in mWinTextImg and plays its sound. The
 * images are picked by comparing whole strings against LocManager's current texts, so the lookups
 * in the show methods and the matches in ShowSpecialWinText must use the same keys. The hide
 * methods switch the same objects off, and two static helpers map a pot type from 1 to 7 onto the
 * TYPE_WIN_ labels. Several public methods come in pairs with identical bodies: boai and okk, boaj
 * and okl, boah and okj, oko and boam.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
namespace PointGame {
    public class UIPointPlayerResult : MonoBehaviour {
        /// <summary>
        /// Display labels returned by oko and boam; these constants hold literal strings, not
        /// localization keys.
        /// </summary>
        public const string TYPE_WIN_SINGLE = "Winner";
        public const string TYPE_WIN_SPLIT_POT = "Split Pot Winner";
        public const string TYPE_WIN_BIG_CHIP = "Big Chip Winner";
        public const string TYPE_WIN_SIDE_POT = "Side Pot Winner";
        public const string TYPE_WIN_SPLIT_SIDE_POT = "Split Side Pot Winner";
        public const string TYPE_WIN_MAIN = "Main Pot Winner";
        public const string TYPE_WIN_SPLIT_MAIN_POT = "Split Main Pot Winner";

        [SerializeField]
        private GameObject[] mWinTextImg;
        [SerializeField]
        private GameObject mWinTextGameObject;

        [SerializeField]
        private GameObject mWinParticale;
        [SerializeField]
        private GameObject mSpecialWinTextGo;
        [SerializeField]
        private GameObject mLightBgGo;

        private void OnEnable () {
        }

        /// <summary>
        /// Shows the full win state. winType 2 to 5 picks the big series, small series, twin series
        /// or six god text, and any other value gives an empty string, which hides the special
        /// text. Example: winType 4 loads the twin-series text, then ShowSpecialWinText shows
        /// mWinTextImg[3] and plays the twin-series sound.
        /// </summary>
        public void boai (int winType, string winText = null) {
            if (mWinTextGameObject != null) {
                mWinTextGameObject.SetActive (true);
            }
            if (mLightBgGo != null) {
                mLightBgGo.SetActive (true);
            }
            string _result = string.Empty;
            switch (winType) {
                case 2:
                    _result = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_WIN_TYPE_BIG_SERIES);
                    break;
                case 3:
                    _result = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_WIN_TYPE_SMALL_SERIES);
                    break;
                case 4:
                    _result = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_WIN_TYPE_TWIN_SERIES);
                    break;
                case 5:
                    _result = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_WIN_TYPE_SIX_GOD);
                    break;
                default:
                    _result = string.Empty;
                    break;
            }
            ShowSpecialWinText (_result);
            if (mWinParticale != null) {
                mWinParticale.SetActive (true);
                // The particle object is activated first, and Play is called only if it carries a
                // ParticleSystem; without one the object is just shown.
                ParticleSystem _mEffGo = mWinParticale.GetComponent<ParticleSystem> ();
                if (_mEffGo != null) {
                    _mEffGo.Play ();
                }
            }
        }

        /// <summary>
        /// Hides the label, background, particle and special text; unlike boaj(false), it also
        /// turns off the particle object.
        /// </summary>
        public void boah () {
            if (mWinTextGameObject != null) {
                mWinTextGameObject.SetActive (false);
            }
            if (mLightBgGo != null) {
                mLightBgGo.SetActive (false);
            }
            if (mWinParticale != null) {
                mWinParticale.SetActive (false);
            }
            if (mSpecialWinTextGo != null) {
                mSpecialWinTextGo.SetActive (false);
            }
        }

        /// <summary>
        /// Null or empty text hides the special-text parent and plays nothing. Otherwise every
        /// image is hidden first so that only one stays visible, then the image whose LocManager
        /// text equals winTypeText is shown. Text that matches none leaves all images hidden but is
        /// still passed to PlayWinTypeSound.
        /// </summary>
        private void ShowSpecialWinText (string winTypeText) {
            if (!string.IsNullOrEmpty (winTypeText)) {
                if (mSpecialWinTextGo != null) {
                    mSpecialWinTextGo.SetActive (true);
                    for (int _mIndex = 0; _mIndex < mWinTextImg.Length; _mIndex++) {
                        mWinTextImg[_mIndex].gameObject.SetActive (false);
                    }

                    // The QIUQIU text can only arrive through boaj or okl, since the switch in
                    // boai and okk never produces it. PlayWinTypeSound has no branch for it, so
                    // image 0 shows without a sound.
                    if (winTypeText == Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_WIN_TYPE_QIUQIU)) {
                        mWinTextImg[0].gameObject.SetActive (true);
                    } else if (winTypeText == Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_WIN_TYPE_BIG_SERIES)) {
                        mWinTextImg[1].gameObject.SetActive (true);
                    } else if (winTypeText == Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_WIN_TYPE_SMALL_SERIES)) {
                        mWinTextImg[2].gameObject.SetActive (true);
                    } else if (winTypeText == Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_WIN_TYPE_TWIN_SERIES)) {
                        mWinTextImg[3].gameObject.SetActive (true);
                    } else if (winTypeText == Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_WIN_TYPE_SIX_GOD)) {
                        mWinTextImg[4].gameObject.SetActive (true);
                    }
                    PlayWinTypeSound (winTypeText);
                }

            } else {
                if (mSpecialWinTextGo != null) {
                    mSpecialWinTextGo.SetActive (false);
                }
            }
        }

        private void OnDisable () {
        }

        private int mOriginalWinTextSize = -1;

        private int mOriginalSpecialWinTextSize = -1;

        /// <summary>
        /// Shows or hides the win label, background and special text without touching the particle.
        /// With show true, winTypeText must already be a LocManager text because it is compared as
        /// a whole string; null or empty hides the special text.
        /// </summary>
        public void boaj (bool show, string winTypeText = null) {
            if (show) {
                ShowSpecialWinText (winTypeText);
                if (mWinTextGameObject != null) {
                    mWinTextGameObject.SetActive (true);
                }
                if (mLightBgGo != null) {
                    mLightBgGo.SetActive (true);
                }
            } else {
                if (mWinTextGameObject != null) {
                    mWinTextGameObject.SetActive (false);
                }
                if (mLightBgGo != null) {
                    mLightBgGo.SetActive (false);
                }
                if (mSpecialWinTextGo != null) {
                    mSpecialWinTextGo.SetActive (false);
                }
            }
        }

        /// <summary>
        /// Plays one domino effect per matched text through SoundManager's volume-aware call; texts
        /// that match no branch, including QIUQIU, play nothing.
        /// </summary>
        private void PlayWinTypeSound (string winTypeText) {
            if (winTypeText == Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_WIN_TYPE_SMALL_SERIES)) {
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_SMALL_SERIES));
            } else if (winTypeText == Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_WIN_TYPE_BIG_SERIES)) {
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_BI_SERIES));
            } else if (winTypeText == Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_WIN_TYPE_TWIN_SERIES)) {
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_TWIN_SERIES));
            } else if (winTypeText == Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_WIN_TYPE_SIX_GOD)) {
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_SIX_GOD));
            }
        }

        /// <summary>
        /// Same steps as boah.
        /// </summary>
        public void okj () {
            if (mWinTextGameObject != null) {
                mWinTextGameObject.SetActive (false);
            }
            if (mLightBgGo != null) {
                mLightBgGo.SetActive (false);
            }
            if (mWinParticale != null) {
                mWinParticale.SetActive (false);
            }
            if (mSpecialWinTextGo != null) {
                mSpecialWinTextGo.SetActive (false);
            }
        }

        /// <summary>
        /// Maps a pot win type to its label: 7 split main, 6 main, 5 split side, 4 side, 3 big
        /// chip, 2 split pot, 1 single. Any other value, such as 0 or 8, also falls back to
        /// TYPE_WIN_SINGLE.
        /// </summary>
        public static string oko (int potWinType) {
            if (potWinType == 7) {
                return UIPointPlayerResult.TYPE_WIN_SPLIT_MAIN_POT;
            } else if (potWinType == 6) {
                return UIPointPlayerResult.TYPE_WIN_MAIN;
            } else if (potWinType == 5) {
                return UIPointPlayerResult.TYPE_WIN_SPLIT_SIDE_POT;
            } else if (potWinType == 4) {
                return UIPointPlayerResult.TYPE_WIN_SIDE_POT;
            } else if (potWinType == 3) {
                return UIPointPlayerResult.TYPE_WIN_BIG_CHIP;
            } else if (potWinType == 2) {
                return UIPointPlayerResult.TYPE_WIN_SPLIT_POT;
            } else if (potWinType == 1) {
                return UIPointPlayerResult.TYPE_WIN_SINGLE;
            }
            return UIPointPlayerResult.TYPE_WIN_SINGLE;
        }

        /// <summary>
        /// Same steps as boai, including the winType 2 to 5 table and the ParticleSystem check.
        /// </summary>
        public void okk (int winType, string winText = null) {
            if (mWinTextGameObject != null) {
                mWinTextGameObject.SetActive (true);
            }
            if (mLightBgGo != null) {
                mLightBgGo.SetActive (true);
            }
            string _result = string.Empty;
            switch (winType) {
                case 2:
                    _result = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_WIN_TYPE_BIG_SERIES);
                    break;
                case 3:
                    _result = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_WIN_TYPE_SMALL_SERIES);
                    break;
                case 4:
                    _result = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_WIN_TYPE_TWIN_SERIES);
                    break;
                case 5:
                    _result = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_WIN_TYPE_SIX_GOD);
                    break;
                default:
                    _result = string.Empty;
                    break;
            }
            ShowSpecialWinText (_result);
            if (mWinParticale != null) {
                mWinParticale.SetActive (true);
                ParticleSystem _mEffGo = mWinParticale.GetComponent<ParticleSystem> ();
                if (_mEffGo != null) {
                    _mEffGo.Play ();
                }
            }
        }

        /// <summary>
        /// Same steps as boaj.
        /// </summary>
        public void okl (bool show, string winTypeText = null) {
            if (show) {
                ShowSpecialWinText (winTypeText);
                if (mWinTextGameObject != null) {
                    mWinTextGameObject.SetActive (true);
                }
                if (mLightBgGo != null) {
                    mLightBgGo.SetActive (true);
                }
            } else {
                if (mWinTextGameObject != null) {
                    mWinTextGameObject.SetActive (false);
                }
                if (mLightBgGo != null) {
                    mLightBgGo.SetActive (false);
                }
                if (mSpecialWinTextGo != null) {
                    mSpecialWinTextGo.SetActive (false);
                }
            }
        }

        /// <summary>
        /// Drops the four serialized object references on destroy; mWinTextImg is left as it is.
        /// </summary>
        void OnDestroy () {
            mWinTextGameObject = null;
            mLightBgGo = null;
            mWinParticale = null;
            mSpecialWinTextGo = null;
        }

        void Start () {

        }

        /// <summary>
        /// Same mapping as oko, with the same fallback to TYPE_WIN_SINGLE.
        /// </summary>
        public static string boam (int potWinType) {
            if (potWinType == 7) {
                return UIPointPlayerResult.TYPE_WIN_SPLIT_MAIN_POT;
            } else if (potWinType == 6) {
                return UIPointPlayerResult.TYPE_WIN_MAIN;
            } else if (potWinType == 5) {
                return UIPointPlayerResult.TYPE_WIN_SPLIT_SIDE_POT;
            } else if (potWinType == 4) {
                return UIPointPlayerResult.TYPE_WIN_SIDE_POT;
            } else if (potWinType == 3) {
                return UIPointPlayerResult.TYPE_WIN_BIG_CHIP;
            } else if (potWinType == 2) {
                return UIPointPlayerResult.TYPE_WIN_SPLIT_POT;
            } else if (potWinType == 1) {
                return UIPointPlayerResult.TYPE_WIN_SINGLE;
            }
            return UIPointPlayerResult.TYPE_WIN_SINGLE;
        }
    }
}
