/*
 * Drives the betting table of one game screen. It picks which of three chip layouts (24, 36 or 50)
 * is live and passes bet, highlight and bet-status calls through to that layout. It turns clicks
 * on the layout into bet requests on UIGame7Root and animates the table between a flat pose and a
 * tilted 3D pose with DOTween. Init or ChangeTableType must run first, because nearly every other
 * public method goes through CurTableChipsItem, which those two set. The 3D switch moves four rect
 * transforms together and keeps their tweens in four three-slot arrays so the next switch can kill
 * them.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace Obsato
{
    public class UIGame7TableChips : MonoBehaviour
    {
        /// <summary>
        /// 桌面盖子
        /// </summary>
        [SerializeField]
        private GameObject mTableMaskGo;

        /// <summary>
        /// 水平稀牌盖子
        /// </summary>
        [SerializeField]
        private GameObject mTableFrameGoH;

        /// <summary>
        /// 垂直稀牌盖子
        /// </summary>
        [SerializeField]
        private GameObject mTableFrameGoV;

        /// <summary>
        /// 桌面阴影部分
        /// </summary>
        [SerializeField]
        private GameObject mTableShaodwGo;

        /// <summary>
        /// 24个筹码
        /// </summary>
        [SerializeField]
        private UIGame7TableChipsItem mTableChipsItem24;

        /// <summary>
        /// 36个筹码
        /// </summary>
        [SerializeField]
        private UIGame7TableChipsItem mTableChipsItem36;

        /// <summary>
        /// 50个筹码
        /// </summary>
        [SerializeField]
        private UIGame7TableChipsItem mTableChipsItem50;

        /// <summary>
        /// 水平稀牌盖子
        /// </summary>
        [SerializeField]
        private RectTransform mTableImgH;

        /// <summary>
        /// 垂直稀牌盖子
        /// </summary>
        [SerializeField]
        private RectTransform mTableImgV;

        /// <summary>
        /// Object handed to the live layout's SetHighLightImage to mark a value; see
        /// ShowValueHighLight and SetValueHighLight.
        /// </summary>
        [SerializeField]
        private GameObject mHighLightGo;

        /// <summary>
        /// Chip faces ordered by the ranges in UIGame7Root.CurAllBlind: index i is used for totals
        /// in [CurAllBlind[i], CurAllBlind[i+1]). Index 0 is used for a zero total. The last entry
        /// is used for totals below the smallest blind and whenever the one-chip value is not among
        /// the lower blinds.
        /// </summary>
        [SerializeField]
        private Sprite[] mChipsSprite;

        /// <summary>
        /// Returned in place of any chip face when a bet is flagged as an error.
        /// </summary>
        [SerializeField]
        private Sprite mErrorBetSprite;

        /// <summary>
        /// 蓝色背景板
        /// </summary>
        [SerializeField]
        private Sprite mBlueBkgSprite;

        /// <summary>
        /// 完整盖子
        /// </summary>
        [SerializeField]
        private Sprite mBorderFullSprite;

        /// <summary>
        /// 残缺-横
        /// </summary>
        [SerializeField]
        private Sprite mBorderTornHSprite;

        /// <summary>
        /// 残缺-纵
        /// </summary>
        [SerializeField]
        private Sprite mBorderTornVSprite;

        /// <summary>
        /// Layout chosen by Init or ChangeTableType; every pass-through method calls into it, so it
        /// must be set before they run.
        /// </summary>
        private UIGame7TableChipsItem CurTableChipsItem;

        /// <summary>
        /// 水平桌面动画
        /// </summary>
        private Tweener[] TableTweenersH = new Tweener[3];

        /// <summary>
        /// 垂直桌面动画
        /// </summary>
        private Tweener[] TableTweenersV = new Tweener[3];

        /// <summary>
        /// 水平筹码动画
        /// </summary>
        private Tweener[] TableChipsTweenersH = new Tweener[3];

        /// <summary>
        /// 垂直筹码动画
        /// </summary>
        private Tweener[] TableChipsTweenersV = new Tweener[3];

        // Use this for initialization
        void Start()
        {

        }

        //普通筹码值
        public Sprite GetChipsImg(long _betChipsFullValue, long _curChips, Image _curImage, bool _isErrorBet = false)
        {
            // The error flag wins over every value check and is tested before the blind table is
            // looked at.
            if (_isErrorBet)
            {
                return mErrorBetSprite;
            }

            //默认值
            int _defaultIndex = 0;
            // Finds the slot of the image's current sprite in mChipsSprite; _defaultIndex stays 0
            // when the image shows none of them, and the loop stops at the first match.
            for (int i = 0; i < mChipsSprite.Length; i++)
            {
                if (_curImage.sprite == mChipsSprite[i])
                {
                    _defaultIndex = i;
                    break;
                }
            }

            // -1 means no range has matched yet. Without loaded blind values there is nothing to
            // compare against, so the first chip face is returned.
            int _imageIndex = -1;
            //全部筹码值未加载
            if (UIGame7Root.Instance.CurAllBlind == null)
            {
                return mChipsSprite[0];
            }
            // -1 counts as an empty amount, so a missing full value or current amount adds nothing
            // to the total.
            _betChipsFullValue = _betChipsFullValue == -1L ? 0 : _betChipsFullValue;
            _curChips = _curChips == -1L ? 0 : _curChips;
            // Example: a full value of 30 and current chips of -1 give a total of 30.
            long _tempHalfBetValue = _betChipsFullValue + _curChips;
            //查询步长是2
            if (_tempHalfBetValue == 0)
            {
                return mChipsSprite[0];
            }
            //比Min还小，展示Min
            if (_tempHalfBetValue < UIGame7Root.Instance.CurAllBlind[0])
            {
                // Totals above zero but under the smallest blind get the last chip face.
                return mChipsSprite[mChipsSprite.Length - 1];
            }
            // Starts true and is cleared if CurOneChips equals any blind from index 0 to Length-2;
            // while it stays true the last chip face is returned whatever range was found.
            bool _isMaxOne = true;
            if (UIGame7Root.Instance.CurAllBlind != null)
            {
                // Only ranges starting at index 0 to Length-3 are tested. Example with blinds {10,
                // 50, 100, 500}: i runs over 0 and 1, so a total of 60 hits i = 1 (50 <= 60 <
                // 100), while a total of 200 matches nothing.
                for (int i = 0; i < UIGame7Root.Instance.CurAllBlind.Length - 2; i++)
                {
                    if (UIGame7Root.Instance.CurAllBlind[i] <= _tempHalfBetValue && _tempHalfBetValue < UIGame7Root.Instance.CurAllBlind[i + 1])
                    {
                        _imageIndex = i;
                    }
                    if (UIGame7Root.Instance.CurOneChips == UIGame7Root.Instance.CurAllBlind[i])
                    {
                        _isMaxOne = false;
                    }
                }
                // With no match the index falls back to Length-2; in the example above, a total of
                // 200 gets index 2, and so does any total of 100 or more.
                _imageIndex = _imageIndex == -1 ? UIGame7Root.Instance.CurAllBlind.Length - 2 : _imageIndex;
                // The loop stops before index Length-2, so that blind is compared to the one-chip
                // value here.
                if (UIGame7Root.Instance.CurOneChips == UIGame7Root.Instance.CurAllBlind[UIGame7Root.Instance.CurAllBlind.Length - 2])
                {
                    _isMaxOne = false;
                }
            }

            //最小筹码值为1M 展示片为25M
            if (_isMaxOne)
            {
                // Example: blinds {10, 50, 100, 500} with CurOneChips 500, or with a value not in
                // the table, keep _isMaxOne true and show the last face.
                return mChipsSprite[mChipsSprite.Length - 1];
            }
            // The fallback above makes the index non-negative; reaching Length-2 means
            // mChipsSprite needs at least Length-1 entries.
            return mChipsSprite[_imageIndex];
        }

        /// <summary>
        /// Returns the same sprite as GetBlueChipsImg.
        /// </summary>
        public Sprite GetBlueSprite()
        {
            return mBlueBkgSprite;
        }

        /// <summary>
        /// Only raises the table cover; the tilt itself is done by TableTo3D or SwitchTableTo3D.
        /// </summary>
        public void Set3D()
        {
            mTableMaskGo.SetActive(true);
        }

        /// <summary>
        /// Same call as RemoveHighLight on the live layout.
        /// </summary>
        public void DisAllRemoveHighLight()
        {
            CurTableChipsItem.RemoveAllHighLight();
        }

        /// <summary>
        /// Applies one pose to a rect. With _needTween the three tweens go into _batch slots 0
        /// (move), 1 (rotate) and 2 (scale), so StopTween can kill them and callers can hook slot
        /// 2. Without it the pose is set at once and _batch keeps whatever it held before.
        /// </summary>
        private void TableTo3DTween(RectTransform _rect, Vector2 _position, Vector3 _angle, Vector3 _scale, Tweener[] _batch, bool _needTween)
        {
            if (_needTween)
            {
                _batch[0] = _rect.DOLocalMove(_position, UIGame7Config.TweenTime);
                _batch[1] = _rect.DOLocalRotate(_angle, UIGame7Config.TweenTime);
                _batch[2] = _rect.DOScale(_scale, UIGame7Config.TweenTime);
            }
            else
            {
                _rect.localPosition = _position;
                // Euler angles in degrees, the same form DOLocalRotate takes in the tween path.
                _rect.localRotation = Quaternion.Euler(_angle.x, _angle.y, _angle.z);
                _rect.localScale = _scale;
            }
        }

        /// <summary>
        /// 防止对象已经被销毁，但是Tween还在读取
        /// </summary>
        void OnDestroy()
        {
            // After these assignments the pass-through methods and StopTween can no longer be used
            // on this component.
            mTableChipsItem24 = null;
            mTableChipsItem36 = null;
            mTableChipsItem50 = null;
            mTableImgH = null;
            mTableImgV = null;
            mChipsSprite = null;
            mErrorBetSprite = null;
            CurTableChipsItem = null;
            TableTweenersH = null;
            TableTweenersV = null;
            TableChipsTweenersH = null;
            TableChipsTweenersV = null;
            mHighLightGo = null;
            mTableMaskGo = null;
            mTableFrameGoH = null;
            mTableFrameGoV = null;
            mTableShaodwGo = null;
        }

        /// <summary>
        /// 桌面动画进入3D
        /// </summary>
        /// <param name="_isTo3d"></param>
        /// <param name="_needTween"></param>
        public void TableTo3D(bool _isTo3d, bool _needTween)
        {
            // Kills the running table tweens first so a switch started mid-animation does not
            // fight the previous one.
            StopTween();

            // Leaving 3D sends every rect back to the origin with zero rotation and unit scale.
            Vector2 _postion = _isTo3d ? UIGame7Config.Table3DPositionH : Vector2.zero;
            Vector2 _postion2 = _isTo3d ? UIGame7Config.Table3DPositionV : Vector2.zero;
            // This Vector2 becomes a Vector3 with z = 0 when passed on. Only the horizontal parts
            // are rotated; the vertical ones always get zero rotation.
            Vector2 _roate = _isTo3d ? UIGame7Config.Table3DRotationH : Vector2.zero;
            Vector3 _scale = _isTo3d ? UIGame7Config.Table3DScaleH : Vector3.one;
            Vector3 _scale2 = _isTo3d ? UIGame7Config.Table3DScaleV : Vector3.one;
            // Each table image shares its pose with the matching chip layout rect, so the chips
            // stay on top of their table half.
            TableTo3DTween(mTableImgH, _postion, _roate, _scale, TableTweenersH, _needTween);
            TableTo3DTween(CurTableChipsItem.GetHorizontalRect(), _postion, _roate, _scale, TableChipsTweenersH, _needTween);
            TableTo3DTween(mTableImgV, _postion2, Vector3.zero, _scale2, TableTweenersV, _needTween);
            TableTo3DTween(CurTableChipsItem.GetVerticalRect(), _postion2, Vector3.zero, _scale2, TableChipsTweenersV, _needTween);

            if (_needTween)
            {
                // All four tweens use UIGame7Config.TweenTime, so the end of the vertical chips'
                // scale tween marks the end of the switch. Frames, shadow and cover are swapped
                // only then, so they never show over a half-moved table. Frames and shadow are
                // shown in 3D, and the cover only when flat.
                TableChipsTweenersV[2].OnComplete(() => {
                    mTableFrameGoH.gameObject.SetActive(_isTo3d);
                    mTableFrameGoV.gameObject.SetActive(_isTo3d);
                    mTableShaodwGo.gameObject.SetActive(_isTo3d);
                    mTableMaskGo.gameObject.SetActive(!_isTo3d);
                });
            }
            else
            {
                mTableFrameGoH.gameObject.SetActive(_isTo3d);
                mTableFrameGoV.gameObject.SetActive(_isTo3d);
                mTableShaodwGo.gameObject.SetActive(_isTo3d);
                mTableMaskGo.gameObject.SetActive(!_isTo3d);
            }

            // Runs at once, not after the tween.
            CurTableChipsItem.Set3DSpecialTransform(_isTo3d);
        }

        public void DisableErrorBetImg()
        {
            // Clears the blue backgrounds on the live layout, the same call RemoveAllBlueImg
            // makes.
            CurTableChipsItem.RemoveAllBlueImg();
        }

        /// <summary>
        /// DisFalse_Bet, StopBet and StopGame all switch betting off on the live layout; StartBet
        /// switches it back on.
        /// </summary>
        public void DisFalse_Bet()
        {
            CurTableChipsItem.SetBetStatus(false);
        }

        public void ShowTableMask()
        {
            mTableMaskGo.SetActive(true);
        }

        public void StopBet()
        {
            CurTableChipsItem.SetBetStatus(false);
        }

        /// <summary>
        /// Picks the layout for the table type: T24 and T36 pick their own, and any other value
        /// picks the 50 layout. T36 gets the torn border sprites and has its shadow image disabled;
        /// this class only ever disables that image. The two other layouts are hidden, and the
        /// chosen one is reset to unit scale, shown and initialised.
        /// </summary>
        public void Init(enTableType _tableType)
        {
            UIGame7TableChipsItem _needCloseItem = null;
            UIGame7TableChipsItem _notOpenItem = null;
            //根据桌面类型使用不同的表
            if (null != mTableFrameGoH && null != mTableFrameGoV)
            {
                // Frame images are optional; a frame object without an Image keeps its current
                // sprite.
                Image frame1 = mTableFrameGoH.transform.GetComponent<Image>();
                Image frame2 = mTableFrameGoV.transform.GetComponent<Image>();
                Sprite frame1_sprite = mBorderFullSprite;
                Sprite frame2_sprite = mBorderFullSprite;
                if (_tableType == enTableType.T36)
                {
                    frame1_sprite = mBorderTornHSprite;
                    frame2_sprite = mBorderTornVSprite;
                }

                if (frame1)
                {
                    frame1.sprite = frame1_sprite;
                }
                if (frame2)
                {
                    frame2.sprite = frame2_sprite;
                }
            }

            if (_tableType == enTableType.T24)
            {
                CurTableChipsItem = mTableChipsItem24;
                _needCloseItem = mTableChipsItem36;
                _notOpenItem = mTableChipsItem50;
            }
            else if (_tableType == enTableType.T36)
            {
                CurTableChipsItem = mTableChipsItem36;
                _needCloseItem = mTableChipsItem24;
                _notOpenItem = mTableChipsItem50;

                if (mTableShaodwGo)
                {
                    Image tableShadow1 = mTableShaodwGo.transform.GetComponent<Image>();
                    if (tableShadow1)
                    {
                        tableShadow1.enabled = false;
                    }
                }
            }
            else
            {
                CurTableChipsItem = mTableChipsItem50;
                _needCloseItem = mTableChipsItem36;
                _notOpenItem = mTableChipsItem24;
            }

            if (_needCloseItem != null)
            {
                _needCloseItem.gameObject.SetActive(false);
            }

            if (_notOpenItem != null)
            {
                _notOpenItem.gameObject.SetActive(false);
            }

            if (CurTableChipsItem != null)
            {
                // The scale is reset before Init so a layout left scaled by an earlier 3D pose
                // starts from 1.
                CurTableChipsItem.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
                CurTableChipsItem.gameObject.SetActive(true);

                CurTableChipsItem.Init();
                // Plain assignment rather than +=, so calling this again replaces the handlers
                // instead of stacking them.
                CurTableChipsItem.onNumberClickEvent = HandleNumberBetClick;
                CurTableChipsItem.onExternClickEvent = HanldeExternBetClick;
            }
        }

        public Sprite GetBlueChipsImg()
        {
            return mBlueBkgSprite;
        }

        public void SetCurChips(int _betIndex, long _betChipsFullValue, long _betChipsValue, long _othersChipsValue, bool highLight = false)
        {
            // Same call as SetOneBet.
            CurTableChipsItem.SetOneBetCount(_betIndex, _betChipsFullValue, _betChipsValue, _othersChipsValue, highLight);
        }

        /// <summary>
        /// 数字点击
        /// </summary>
        /// <param name="_index"></param>
        void HandleNumberBetClick(int _index)
        {
            // Negative indexes are logged and dropped instead of being sent to UIGame7Root.
            if (_index < 0)
            {
                Debug.LogError("bet index error : " + _index);
                return;
            }
            UIGame7Root.Instance.SendNumberClickBet(_index);
        }


        /// <summary>
        /// 关闭桌面盖子
        /// </summary>
        public void HideTableMask()
        {
            // EndMask does the same.
            mTableMaskGo.SetActive(false);
        }

        public void EndMask()
        {
            mTableMaskGo.SetActive(false);
        }

        /// <summary>
        /// Same steps as Init, including the T36 shadow change and the handler reassignment.
        /// </summary>
        public void ChangeTableType(enTableType _tableType)
        {
            UIGame7TableChipsItem _needCloseItem = null;
            UIGame7TableChipsItem _notOpenItem = null;
            //根据桌面类型使用不同的表
            if (null != mTableFrameGoH && null != mTableFrameGoV)
            {
                Image frame1 = mTableFrameGoH.transform.GetComponent<Image>();
                Image frame2 = mTableFrameGoV.transform.GetComponent<Image>();
                Sprite frame1_sprite = mBorderFullSprite;
                Sprite frame2_sprite = mBorderFullSprite;
                if (_tableType == enTableType.T36)
                {
                    frame1_sprite = mBorderTornHSprite;
                    frame2_sprite = mBorderTornVSprite;
                }

                if (frame1)
                {
                    frame1.sprite = frame1_sprite;
                }
                if (frame2)
                {
                    frame2.sprite = frame2_sprite;
                }
            }

            if (_tableType == enTableType.T24)
            {
                CurTableChipsItem = mTableChipsItem24;
                _needCloseItem = mTableChipsItem36;
                _notOpenItem = mTableChipsItem50;
            }
            else if (_tableType == enTableType.T36)
            {
                CurTableChipsItem = mTableChipsItem36;
                _needCloseItem = mTableChipsItem24;
                _notOpenItem = mTableChipsItem50;

                if (mTableShaodwGo)
                {
                    Image tableShadow1 = mTableShaodwGo.transform.GetComponent<Image>();
                    if (tableShadow1)
                    {
                        tableShadow1.enabled = false;
                    }
                }
            }
            else
            {
                CurTableChipsItem = mTableChipsItem50;
                _needCloseItem = mTableChipsItem36;
                _notOpenItem = mTableChipsItem24;
            }

            if (_needCloseItem != null)
            {
                _needCloseItem.gameObject.SetActive(false);
            }

            if (_notOpenItem != null)
            {
                _notOpenItem.gameObject.SetActive(false);
            }

            if (CurTableChipsItem != null)
            {
                CurTableChipsItem.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
                CurTableChipsItem.gameObject.SetActive(true);

                CurTableChipsItem.Init();
                CurTableChipsItem.onNumberClickEvent = HandleNumberBetClick;
                CurTableChipsItem.onExternClickEvent = HanldeExternBetClick;
            }
        }

        public void StartBet()
        {
            CurTableChipsItem.SetBetStatus(true);
        }

        void HanldeExternBetClick(int _index)
        {
            // Same guard as HandleNumberBetClick, but valid indexes go to SendExternClickBet.
            if (_index < 0)
            {
                Debug.LogError("bet index error : " + _index);
                return;
            }
            UIGame7Root.Instance.SendExternClickBet(_index);
        }
        
        //普通筹码值
        public Sprite GetChipsSprite(long _betChipsFullValue, long _curChips, Image _curImage, bool _isErrorBet = false)
        {
            // Repeats the selection in GetChipsImg step for step: error flag first, then the blind
            // range lookup.
            if (_isErrorBet)
            {
                return mErrorBetSprite;
            }

            //默认值
            int _defaultIndex = 0;
            for (int i = 0; i < mChipsSprite.Length; i++)
            {
                if (_curImage.sprite == mChipsSprite[i])
                {
                    _defaultIndex = i;
                    break;
                }
            }

            int _imageIndex = -1;
            //全部筹码值未加载
            if (UIGame7Root.Instance.CurAllBlind == null)
            {
                return mChipsSprite[0];
            }
            // -1 again counts as an empty amount before the two values are added.
            _betChipsFullValue = _betChipsFullValue == -1L ? 0 : _betChipsFullValue;
            _curChips = _curChips == -1L ? 0 : _curChips;
            long _tempHalfBetValue = _betChipsFullValue + _curChips;
            //查询步长是2
            if (_tempHalfBetValue == 0)
            {
                return mChipsSprite[0];
            }
            //比Min还小，展示Min
            if (_tempHalfBetValue < UIGame7Root.Instance.CurAllBlind[0])
            {
                return mChipsSprite[mChipsSprite.Length - 1];
            }
            bool _isMaxOne = true;
            if (UIGame7Root.Instance.CurAllBlind != null)
            {
                // Ranges from index 0 to Length-3 only; the one-chip value is compared along the
                // way.
                for (int i = 0; i < UIGame7Root.Instance.CurAllBlind.Length - 2; i++)
                {
                    if (UIGame7Root.Instance.CurAllBlind[i] <= _tempHalfBetValue && _tempHalfBetValue < UIGame7Root.Instance.CurAllBlind[i + 1])
                    {
                        _imageIndex = i;
                    }
                    if (UIGame7Root.Instance.CurOneChips == UIGame7Root.Instance.CurAllBlind[i])
                    {
                        _isMaxOne = false;
                    }
                }
                // Unmatched totals fall back to index Length-2, as in GetChipsImg.
                _imageIndex = _imageIndex == -1 ? UIGame7Root.Instance.CurAllBlind.Length - 2 : _imageIndex;
                if (UIGame7Root.Instance.CurOneChips == UIGame7Root.Instance.CurAllBlind[UIGame7Root.Instance.CurAllBlind.Length - 2])
                {
                    _isMaxOne = false;
                }
            }

            //最小筹码值为1M 展示片为25M
            if (_isMaxOne)
            {
                // A one-chip value not found among the lower blinds forces the last face.
                return mChipsSprite[mChipsSprite.Length - 1];
            }
            return mChipsSprite[_imageIndex];
        }

        /// <summary>
        /// 取消移入移除过程中的Tween
        /// </summary>
        void StopTween()
        {
            // Kills all twelve slots; they are filled by TableTo3DTween whenever a switch runs
            // with _needTween.
            TableTweenersH[0].Kill();
            TableTweenersH[1].Kill();
            TableTweenersH[2].Kill();

            TableTweenersV[0].Kill();
            TableTweenersV[1].Kill();
            TableTweenersV[2].Kill();

            TableChipsTweenersH[0].Kill();
            TableChipsTweenersH[1].Kill();
            TableChipsTweenersH[2].Kill();

            TableChipsTweenersV[0].Kill();
            TableChipsTweenersV[1].Kill();
            TableChipsTweenersV[2].Kill();
        }

        public void RemoveHighLight()
        {
            CurTableChipsItem.RemoveAllHighLight();
        }

        /// <summary>
        /// Same steps as TableTo3D.
        /// </summary>
        public void SwitchTableTo3D(bool _isTo3d, bool _needTween)
        {
            StopTween();

            Vector2 _postion = _isTo3d ? UIGame7Config.Table3DPositionH : Vector2.zero;
            Vector2 _postion2 = _isTo3d ? UIGame7Config.Table3DPositionV : Vector2.zero;
            Vector2 _roate = _isTo3d ? UIGame7Config.Table3DRotationH : Vector2.zero;
            Vector3 _scale = _isTo3d ? UIGame7Config.Table3DScaleH : Vector3.one;
            Vector3 _scale2 = _isTo3d ? UIGame7Config.Table3DScaleV : Vector3.one;
            TableTo3DTween(mTableImgH, _postion, _roate, _scale, TableTweenersH, _needTween);
            TableTo3DTween(CurTableChipsItem.GetHorizontalRect(), _postion, _roate, _scale, TableChipsTweenersH, _needTween);
            TableTo3DTween(mTableImgV, _postion2, Vector3.zero, _scale2, TableTweenersV, _needTween);
            TableTo3DTween(CurTableChipsItem.GetVerticalRect(), _postion2, Vector3.zero, _scale2, TableChipsTweenersV, _needTween);

            if (_needTween)
            {
                TableChipsTweenersV[2].OnComplete(() => {
                    mTableFrameGoH.gameObject.SetActive(_isTo3d);
                    mTableFrameGoV.gameObject.SetActive(_isTo3d);
                    mTableShaodwGo.gameObject.SetActive(_isTo3d);
                    mTableMaskGo.gameObject.SetActive(!_isTo3d);
                });
            }
            else
            {
                mTableFrameGoH.gameObject.SetActive(_isTo3d);
                mTableFrameGoV.gameObject.SetActive(_isTo3d);
                mTableShaodwGo.gameObject.SetActive(_isTo3d);
                mTableMaskGo.gameObject.SetActive(!_isTo3d);
            }

            CurTableChipsItem.Set3DSpecialTransform(_isTo3d);
        }

        public void StopGame()
        {
            // Betting is turned off here.
            CurTableChipsItem.SetBetStatus(false);
        }

        /// <summary>
        /// Same call as SetValueHighLight, passing true as the third argument.
        /// </summary>
        public void ShowValueHighLight(int _highLightValueIndex)
        {
            CurTableChipsItem.SetHighLightImage(mHighLightGo, _highLightValueIndex, true);
        }

        public void SetOneBet(int _betIndex, long _betChipsFullValue, long _betChipsValue, long _othersChipsValue, bool highLight = false)
        {
            CurTableChipsItem.SetOneBetCount(_betIndex, _betChipsFullValue, _betChipsValue, _othersChipsValue, highLight);
        }

        public void SetValueHighLight(int _highLightValueIndex)
        {
            CurTableChipsItem.SetHighLightImage(mHighLightGo, _highLightValueIndex, true);
        }

        public void RemoveAllBlueImg()
        {
            CurTableChipsItem.RemoveAllBlueImg();
        }

        /// <summary>
        /// Same call as ClearSceneBetData.
        /// </summary>
        public void ClearAllChips()
        {
            CurTableChipsItem.ClearAllBet();
        }

        public void ClearSceneBetData()
        {
            CurTableChipsItem.ClearAllBet();
        }
    }
}
