/*
 * Drives a five-card display drawn twice, once in the H layout and once in the S layout, and
 * styles it either as playing cards or as fruit pictures. Update starts delayTime once after the
 * first second. Each delayTime pass flips all animation cards and then starts a new pass with the
 * opposite flag, so the idle loop runs until StopAllCoroutines stops it. refreshImage stores dealt
 * card codes and swaps to the game panels, where changeModel maps each code onto sprites.
 * switchFruit toggles the mode and then reapplies changeModel and playInit, so both panel pairs
 * match the new mode; the last awakened instance is reachable statically.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UIGame30SitchFruits : MonoBehaviour
{

    #region 定义



    /// <summary>
    /// Mode toggle buttons. Start subscribes switchFruit to both and OnDestroy removes it, so
    /// either button flips the mode for both layouts at once.
    /// </summary>
    [SerializeField] private Button switchPicH;
    [SerializeField] private Button switchPicS;
    /// <summary>
    /// In fruit mode changeModel picks fruits[code / 16] for a face. Element 4 is the face for code
    /// 66 and the neutral face playInit puts on the animation cards.
    /// </summary>
    [SerializeField] private Sprite[] fruits;
    /// <summary>
    /// Indexed by code % 16 - 1 in fruit mode, so a low part of 1 selects element 0.
    /// </summary>
    [SerializeField] private Sprite[] cardNums;
    /// <summary>
    /// Element 0 is the card-mode back and element 1 the fruit-mode back, for both animation and
    /// game cards.
    /// </summary>
    [SerializeField] private Sprite[] backGlx;
    /// <summary>
    /// Element 0 is shown on both buttons after switching into fruit mode, and element 1 after
    /// switching into card mode.
    /// </summary>
    [SerializeField] private Sprite[] btnImg;
    /// <summary>
    /// Sprite for each game card's ImageC badge: element 0 in card mode, element 1 in fruit mode.
    /// </summary>
    [SerializeField] private Sprite[] holdImg;

    /// <summary>
    /// Every loop here indexes elements 0 to 4, so each array needs at least five entries. Each
    /// animation card needs children named "Card_back", "poker" and "ImageA".
    /// </summary>
    [SerializeField] private GameObject[] animCardH;
    [SerializeField] private GameObject[] animCardS;
    /// <summary>
    /// Game cards also need "ImageC" with a "Text" child, because changeModel restyles that badge.
    /// </summary>
    [SerializeField] private GameObject[] gameCardH;
    [SerializeField] private GameObject[] gameCardS;
    [SerializeField] private GameObject imgTitleH;
    [SerializeField] private GameObject cardAnimaH;
    [SerializeField] private GameObject cardGameH;
    [SerializeField] private GameObject imgTitleS;
    [SerializeField] private GameObject cardAnimaS;
    [SerializeField] private GameObject cardGameS;

    /// <summary>
    /// Card codes of the current hand. changeModel reads indexes 0 to 4, so any array later
    /// assigned here must hold at least five codes.
    /// </summary>
    private int[] myCardNum = { 1, 1, 1, 1, 1 };
    /// <summary>
    /// Starts at the first enum value, so the switchFruit call in Start flips it and the display
    /// opens in fruit mode.
    /// </summary>
    private cardMod cardM;
    private int animIndex;
    private static UIGame30SitchFruits _instance;
    public enum cardMod
    {
        cardMod,
        fruitMod
    }

    public enum modelOrder
    {
       fiveJoker,
        AAWAA
    }
    /// <summary>
    /// One-shot guard, so Update starts the idle flip loop only once per component.
    /// </summary>
    private bool setCard = true;
    #endregion


    void Awake()
    {
        // A later Awake on another instance replaces this reference.
        _instance = this;
    }

    /// <summary>
    /// switchFruit runs first so the buttons, card backs and faces are styled before the animation
    /// panels appear. The game panels stay hidden until refreshImage.
    /// </summary>
    private void Start()
    {
        switchFruit();
        switchPicH.onClick.AddListener(switchFruit);
        switchPicS.onClick.AddListener(switchFruit);
        cardGameH.SetActive(false);
        cardAnimaH.SetActive(true);

        cardGameS.SetActive(false);
        cardAnimaS.SetActive(true);
    }

    private void Update()
    {
        // Time.time counts from game start, not from this object's creation. The first pass uses
        // false, so it hides the card backs and reveals the faces.
        if (setCard && Time.time > 1f)
        {
            setCard = false;
            StartCoroutine(delayTime(false));
        }
    }

    #region API

    /// <summary>
    /// Shows the game panels even when cards is null or empty. In that case the previous hand stays
    /// and nothing is restyled. The idle loop keeps running on the hidden animation panels.
    /// </summary>
    public void refreshImage(int[] cards)
    {
        cardGameH.SetActive(true);
        cardAnimaH.SetActive(false);
        cardGameS.SetActive(true);
        cardAnimaS.SetActive(false);

        if (cards != null && cards.Length > 0) {
            myCardNum = cards;
            changeModel();
        }
       
    }

    /// <summary>
    /// Same steps as refreshImage.
    /// </summary>
    public void refreshImage1(int[] cards)
    {
        cardGameH.SetActive(true);
        cardAnimaH.SetActive(false);
        cardGameS.SetActive(true);
        cardAnimaS.SetActive(false);

        if (cards != null && cards.Length > 0)
        {
            myCardNum = cards;
            changeModel();
        }

    }


    /// <summary>
    /// Stops every coroutine on this component, which ends the flip loop. setCard is already false,
    /// so Update does not restart it. DOTween tweens already started are not coroutines and finish
    /// on their own. The game panels are left as they were.
    /// </summary>
    public void cancelSelect()
    {

        StopAllCoroutines();
        cardAnimaH.SetActive(false);
        cardAnimaS.SetActive(false);

    }


    public void cancelSelect1()
    {

        StopAllCoroutines();
        cardAnimaH.SetActive(false);
        cardAnimaS.SetActive(false);

    }

    /// <summary>
    /// Shows the animation panels again but starts no coroutine, so after cancelSelect the cards
    /// stay in whatever pose the last tweens left.
    /// </summary>
    public void switchTab()
    {
        cardAnimaH.SetActive(true);
        cardAnimaS.SetActive(true);
        cardGameH.SetActive(false);
        cardGameS.SetActive(false);
    }

    public void switchTab1()
    {
        cardAnimaH.SetActive(true);
        cardAnimaS.SetActive(true);
        cardGameH.SetActive(false);
        cardGameS.SetActive(false);
    }

    /// <summary>
    /// Returns null until some instance has run Awake.
    /// </summary>
    public static UIGame30SitchFruits GetInstance()
    {
        return _instance;
    }

    public static UIGame30SitchFruits getInstance1()
    {
        return _instance;
    }

    //切换模式
    private void switchFruit()
    {
        // Restyles only the animation card backs here. Fruit backs are square and raised (200×200
        // at y 35 for H), card backs are portrait (150.8×222.3 for H). changeModel and playInit
        // then bring game cards and animation faces in line with the new mode.
        if (cardM == cardMod.cardMod)
        {
            cardM = cardMod.fruitMod;
            switchPicH.transform.Find("Image").GetComponent<Image>().sprite = btnImg[0];
            switchPicS.transform.Find("Image").GetComponent<Image>().sprite = btnImg[0];
            for (int i = 0; i < 5; i++)
            {
                animCardH[i].transform.Find("Card_back").GetComponent<Image>().sprite = backGlx[1];
                animCardH[i].transform.Find("Card_back").localPosition = new Vector3(0, 35f, 0);
                animCardH[i].transform.Find("Card_back").GetComponent<RectTransform>().sizeDelta = new Vector2(200f, 200f);
                animCardS[i].transform.Find("Card_back").GetComponent<Image>().sprite = backGlx[1];
                animCardS[i].transform.Find("Card_back").localPosition = new Vector3(0, 25f, 0);
                animCardS[i].transform.Find("Card_back").GetComponent<RectTransform>().sizeDelta = new Vector2(232f, 232f);

            }
        }
        else
        {
            cardM = cardMod.cardMod;
            switchPicH.transform.Find("Image").GetComponent<Image>().sprite = btnImg[1];
            switchPicS.transform.Find("Image").GetComponent<Image>().sprite = btnImg[1];
            for (int i = 0; i < 5; i++)
            {
                animCardH[i].transform.Find("Card_back").GetComponent<Image>().sprite = backGlx[0];
                animCardH[i].transform.Find("Card_back").localPosition = new Vector3(0, 3.6f, 0);
                animCardH[i].transform.Find("Card_back").GetComponent<RectTransform>().sizeDelta = new Vector2(150.8f, 222.3f);
                animCardS[i].transform.Find("Card_back").GetComponent<Image>().sprite = backGlx[0];
                animCardS[i].transform.Find("Card_back").localPosition = new Vector3(0, 0, 0);
                animCardS[i].transform.Find("Card_back").GetComponent<RectTransform>().sizeDelta = new Vector2(200f, 296f);

            }
        }
        changeModel();
        playInit();

    }
   

    /// <summary>
    /// Performs the same flip pass as delayTime with the same per-card angles. When it ends, it
    /// hands off to delayTime rather than to itself.
    /// </summary>
    private IEnumerator playAnima(bool bo)
    {
        for (int n = 0; n < 5; n++)
        {
            // The for variable n is shared by every closure created in the loop, so each card's
            // tween callbacks capture this per-iteration copy. Without it, all of them would read
            // n after the loop has finished.
            int i = n;
            int num = 0;
            // Angle at which the card is halfway, for the visibility swap. Card 0 turns 0 → -125
            // in the first 0.25 s, then -125 → -180 in the second.
            switch (i)
            {
                case 4:
                    num = 54;
                    break;
                case 3:
                    num = 70;
                    break;
                case 2:
                    num = 90;
                    break;
                case 1:
                    num = 110;
                    break;
                case 0:
                    num = 125;
                    break;
            }
            // The first tween turns the card to the swap angle. Its callback rotates the poker and
            // Card_back children by -180 and shows or hides the back. Parent -180 plus child -180
            // makes a full turn, so the face is not mirrored at the end. The final callback zeroes
            // all three rotations so the next pass starts flat.
            animCardH[i].GetComponent<RectTransform>().DOLocalRotate(new Vector3(0, num * -1, 0), 0.25f).SetEase(Ease.Linear).OnComplete(delegate ()
            {
                animCardH[i].transform.Find("poker").localRotation = Quaternion.Euler(0, -180, 0);
                animCardH[i].transform.Find("Card_back").localRotation = Quaternion.Euler(0, -180, 0);
                animCardH[i].transform.Find("Card_back").gameObject.SetActive(bo);
                animCardH[i].GetComponent<RectTransform>().DOLocalRotate(new Vector3(0, -180, 0), 0.25f).SetEase(Ease.InSine).OnComplete(delegate ()
                {
                    animCardH[i].transform.Find("Card_back").localRotation = Quaternion.Euler(0, 0, 0);
                    animCardH[i].transform.Find("poker").GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 0, 0);
                    animCardH[i].transform.localRotation = Quaternion.Euler(0, 0, 0);
                });
                //翻牌音效
                SoundManager.GetInstance().playSoundBasedOnVolume(
                        LocManager.GetInstance().GetPokerSFX
                        (SFXPoker.FivePoker_CARD_FLIPPING)
                    );
            });
            animCardS[i].GetComponent<RectTransform>().DOLocalRotate(new Vector3(0, num * -1, 0), 0.25f).SetEase(Ease.Linear).OnComplete(delegate ()
            {
                animCardS[i].transform.Find("poker").localRotation = Quaternion.Euler(0, -180, 0);
                animCardS[i].transform.Find("Card_back").localRotation = Quaternion.Euler(0, -180, 0);
                animCardS[i].transform.Find("Card_back").gameObject.SetActive(bo);
                animCardS[i].GetComponent<RectTransform>().DOLocalRotate(new Vector3(0, -180, 0), 0.25f).SetEase(Ease.InSine)
                    .OnComplete(delegate ()
                    {
                        animCardS[i].transform.Find("Card_back").localRotation = Quaternion.Euler(0, 0, 0);
                        animCardS[i].transform.Find("poker").GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 0, 0);
                        animCardS[i].transform.localRotation = Quaternion.Euler(0, 0, 0);
                    });
            });
            // Staggers the start of each card by 0.2 s. Card 4 starts at 0.8 s and finishes its
            // two 0.25 s tweens at 1.3 s.
            yield return new WaitForSeconds(0.2f);
        }
        // Holds the new state for 3 s after the last card starts.
        yield return new WaitForSeconds(3);
        if (bo)
        {
            // Runs only after the backs have been shown. This resets the faces while they are
            // covered.
            playInit();
        }
        // Starts a new coroutine with the opposite flag, and this one then ends. That alternation
        // keeps the loop going until StopAllCoroutines.
        StartCoroutine(delayTime(!bo));
    }

    private void OnDestroy()
    {
        // Removes the listeners added in Start, so the buttons no longer call into a destroyed
        // component.
        switchPicH.onClick.RemoveListener(switchFruit);
        switchPicS.onClick.RemoveListener(switchFruit);

    }
    
    #endregion
    /// <summary>
    /// Puts a neutral face on every animation card for the current mode: bigCard[53] in card mode,
    /// fruits[4] in fruit mode. It also hides the ImageA overlay and resizes the face to match the
    /// game-card layout of that mode.
    /// </summary>
    private void playInit()
    {
        if (cardM == cardMod.cardMod)
        {
            for (int i = 0; i < 5; i++)
            {
                animCardH[i].transform.Find("ImageA").gameObject.SetActive(false);
                animCardH[i].transform.Find("poker").GetComponent<Image>().sprite = UIGame30Root.GetInstance().bigCard[53];

                animCardS[i].transform.Find("ImageA").gameObject.SetActive(false);
                animCardS[i].transform.Find("poker").GetComponent<Image>().sprite = UIGame30Root.GetInstance().bigCard[53];
            }
            Debug.Log("进入卡牌  模式+++++++++++++++++++++++++++++");


            for (int j = 0; j < 5; j++)
            {
               
                // These sizes and positions match what changeModel gives game-card faces in card
                // mode, so both panels line up when swapped.
                animCardH[j].transform.Find("poker").GetComponent<RectTransform>().sizeDelta = new  Vector2(150f,209f);
                animCardH[j].transform.Find("poker").localPosition = new Vector3(0, 10f, 0);

               
                animCardS[j].transform.Find("poker").GetComponent<RectTransform>().sizeDelta = new Vector2(200f, 279f);
                animCardS[j].transform.Find("poker").localPosition = new Vector3(0, 7f, 0);
            }
        }
        else if (cardM == cardMod.fruitMod)
        {
            for (int i = 0; i < 5; i++)
            {
                animCardH[i].transform.Find("ImageA").gameObject.SetActive(false);
                animCardH[i].transform.Find("poker").GetComponent<Image>().sprite = fruits[4];

                animCardS[i].transform.Find("ImageA").gameObject.SetActive(false);
                animCardS[i].transform.Find("poker").GetComponent<Image>().sprite = fruits[4];
            }
            Debug.Log("进入水果模式+++++++++++++++++++++++++++++");
            for (int j = 0; j < 5; j++)
            {
              
                // Same fruit-mode sizes that changeModel gives the H game cards. The S size here
                // is 215 wide where changeModel uses 220.
                animCardH[j].transform.Find("poker").GetComponent<RectTransform>().sizeDelta = new Vector2(172f, 202f);
                animCardH[j].transform.Find("poker").localPosition = new Vector3(0, 16f, 0);

             
                animCardS[j].transform.Find("poker").GetComponent<RectTransform>().sizeDelta = new Vector2(215f, 250f);
                animCardS[j].transform.Find("poker").localPosition = new Vector3(0, 0f, 0);
            }
        }

    }

    /// <summary>
    /// One pass of the idle loop. a is the visibility given to every Card_back: false reveals the
    /// faces and true covers them. It never checks the mode, so a mode switch mid-loop only changes
    /// the sprites it shows.
    /// </summary>
    private IEnumerator delayTime(bool a)
    {
        for (int n = 0; n < 5; n++)
        {
            // Per-iteration copy for the tween closures, for the same reason as in playAnima.
            int index = n;
            int dis = 0;
            // Card 0 swaps at -125 and card 4 at -54. The angle shrinks from left to right before
            // every card finishes at -180.
            switch (index)
            {
                case 0:
                    dis = 125;
                    break;
                case 1:
                    dis = 110;
                    break;
                case 2:
                    dis = 90;
                    break;
                case 3:
                    dis = 70;
                    break;
                case 4:
                    dis = 54;
                    break;
            }
            // A linear ease to the swap angle and then InSine to -180, with 0.25 s for each half.
            animCardH[index].GetComponent<RectTransform>().DOLocalRotate(new Vector3(0, dis * -1, 0), 0.25f).SetEase(Ease.Linear).OnComplete(delegate ()
            {
                animCardH[index].transform.Find("poker").localRotation = Quaternion.Euler(0, -180, 0);
                animCardH[index].transform.Find("Card_back").localRotation = Quaternion.Euler(0, -180, 0);
                animCardH[index].transform.Find("Card_back").gameObject.SetActive(a);
                animCardH[index].GetComponent<RectTransform>().DOLocalRotate(new Vector3(0, -180, 0), 0.25f).SetEase(Ease.InSine).OnComplete(delegate ()
                {
                    animCardH[index].transform.Find("Card_back").localRotation = Quaternion.Euler(0, 0, 0);
                    animCardH[index].transform.Find("poker").GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 0, 0);
                    animCardH[index].transform.localRotation = Quaternion.Euler(0, 0, 0);
                });
                //翻牌音效
                SoundManager.GetInstance().playSoundBasedOnVolume(
                        LocManager.GetInstance().GetPokerSFX
                        (SFXPoker.FivePoker_CARD_FLIPPING)
                    );
            });
            animCardS[index].GetComponent<RectTransform>().DOLocalRotate(new Vector3(0, dis * -1, 0), 0.25f).SetEase(Ease.Linear).OnComplete(delegate ()
            {
                animCardS[index].transform.Find("poker").localRotation = Quaternion.Euler(0, -180, 0);
                animCardS[index].transform.Find("Card_back").localRotation = Quaternion.Euler(0, -180, 0);
                animCardS[index].transform.Find("Card_back").gameObject.SetActive(a);
                animCardS[index].GetComponent<RectTransform>().DOLocalRotate(new Vector3(0, -180, 0), 0.25f).SetEase(Ease.InSine).OnComplete(delegate ()
                {
                    animCardS[index].transform.Find("Card_back").localRotation = Quaternion.Euler(0, 0, 0);
                    animCardS[index].transform.Find("poker").GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 0, 0);
                    animCardS[index].transform.localRotation = Quaternion.Euler(0, 0, 0);
                });
            });
            // Stagger between cards; together with the 3 s hold, one pass takes about 3.8 s.
            yield return new WaitForSeconds(0.2f);
        }
        yield return new WaitForSeconds(3);
        // After a covering pass, playInit refreshes the hidden faces, so the next revealing pass
        // shows the neutral face for the current mode.
        if (a)
        {
            playInit();
        }
        
        // Alternates true and false on each pass, and runs until coroutines are stopped.
        StartCoroutine(delayTime(!a));

    }

    //更替手牌
    private void changeModel()
    {
        // Writes the five codes in myCardNum onto both game-card layouts. It sets the face sprite
        // and restyles the back, the ImageC badge and the face geometry for the current mode.
        if (cardM == cardMod.cardMod)
        {
            for (int i = 0; i < 5; i++)
            {
                gameCardH[i].transform.Find("ImageA").gameObject.SetActive(false);
                gameCardS[i].transform.Find("ImageA").gameObject.SetActive(false);
                // Code 66 is drawn with the same neutral face playInit uses, bigCard[53].
                if (myCardNum[i] == 66)
                {
                    gameCardH[i].transform.Find("poker").GetComponent<Image>().sprite = UIGame30Root.GetInstance().bigCard[53];
                    gameCardS[i].transform.Find("poker").GetComponent<Image>().sprite = UIGame30Root.GetInstance().bigCard[53];
                }
                else {
                    // The index is code / 16 * 13 + code % 16, so the upper part selects a group
                    // of 13 and the lower part an offset. For example, code 35 gives 2 * 13 + 3 =
                    // 29, and code 1 gives 1.
                    gameCardH[i].transform.Find("poker").GetComponent<Image>().sprite = UIGame30Root.GetInstance().bigCard[myCardNum[i] / 16 * 13 + myCardNum[i] % 16];
                    gameCardS[i].transform.Find("poker").GetComponent<Image>().sprite = UIGame30Root.GetInstance().bigCard[myCardNum[i] / 16 * 13 + myCardNum[i] % 16];
                }

                gameCardH[i].transform.Find("Card_back").GetComponent<Image>().sprite = backGlx[0];
                gameCardH[i].transform.Find("Card_back").localPosition = new Vector3(0, 3.6f, 0);
                gameCardH[i].transform.Find("Card_back").GetComponent<RectTransform>().sizeDelta = new Vector2(150.8f, 222.3f);

                // Card-mode badge: the ImageC label is tilted -43 degrees. The fruit branch sets
                // it upright again, so the tilt is reset on every mode change.
                gameCardH[i].transform.Find("ImageC").GetComponent<Image>().sprite = holdImg[0];
                gameCardH[i].transform.Find("ImageC").localPosition = new Vector3(37.6f, 82.6f, 0);
                gameCardH[i].transform.Find("ImageC").GetComponent<RectTransform>().sizeDelta = new Vector2(75.2f, 64.5f);
                gameCardH[i].transform.Find("ImageC/Text").localRotation = Quaternion.Euler(0, 0, -43);
                gameCardH[i].transform.Find("ImageC/Text").localPosition = new Vector3(18.7f, 6.1f, 0);
                gameCardH[i].transform.Find("poker").GetComponent<RectTransform>().sizeDelta = new Vector2(150f, 209f);
                gameCardH[i].transform.Find("poker").localPosition = new Vector3(0, 10f, 0);

                gameCardS[i].transform.Find("Card_back").GetComponent<Image>().sprite = backGlx[0];
                gameCardS[i].transform.Find("Card_back").localPosition = new Vector3(0, 0, 0);
                gameCardS[i].transform.Find("Card_back").GetComponent<RectTransform>().sizeDelta = new Vector2(200f, 296f);

                gameCardS[i].transform.Find("ImageC").GetComponent<Image>().sprite = holdImg[0];
                gameCardS[i].transform.Find("ImageC").localPosition = new Vector3(50f, 103.3f, 0);
                gameCardS[i].transform.Find("ImageC").GetComponent<RectTransform>().sizeDelta = new Vector2(100f, 85.8f);
                gameCardS[i].transform.Find("ImageC/Text").localRotation = Quaternion.Euler(0, 0, -43);
                gameCardS[i].transform.Find("ImageC/Text").localPosition = new Vector3(22.8f, 17.8f, 0);
                gameCardS[i].transform.Find("poker").GetComponent<RectTransform>().sizeDelta = new Vector2(200f, 279f);
                gameCardS[i].transform.Find("poker").localPosition = new Vector3(0, 7f, 0);
            }
        }
        else if (cardM == cardMod.fruitMod)
        {
            for (int i = 0; i < 5; i++)
            {

                // Turned on for every card first, then off again for code 66, so only real cards
                // show the number overlay.
                gameCardH[i].transform.Find("ImageA").gameObject.SetActive(true);
                gameCardS[i].transform.Find("ImageA").gameObject.SetActive(true);
                if (myCardNum[i] == 66)
                {
                    gameCardH[i].transform.Find("poker").GetComponent<Image>().sprite = fruits[4];
                    gameCardS[i].transform.Find("poker").GetComponent<Image>().sprite = fruits[4];

                    gameCardH[i].transform.Find("ImageA").gameObject.SetActive(false);
                    gameCardS[i].transform.Find("ImageA").gameObject.SetActive(false);
                }
                else
                {
                    // Code 35 gives fruits[2] and, on the next line, cardNums[3 - 1] =
                    // cardNums[2]. The lower part must be at least 1 or the cardNums index is -1
                    // and throws.
                    gameCardH[i].transform.Find("poker").GetComponent<Image>().sprite = fruits[myCardNum[i] / 16];
                    gameCardS[i].transform.Find("poker").GetComponent<Image>().sprite = fruits[myCardNum[i] / 16];

                    gameCardH[i].transform.Find("ImageA").GetComponent<Image>().sprite = cardNums[myCardNum[i] % 16 - 1];
                    gameCardS[i].transform.Find("ImageA").GetComponent<Image>().sprite = cardNums[myCardNum[i] % 16 - 1];

                }
                
                // Fruit backs use backGlx[1] as a square (200×200 for H, 235×235 for S), raised on
                // y like the animation cards in switchFruit.
                gameCardH[i].transform.Find("Card_back").GetComponent<Image>().sprite = backGlx[1];
                gameCardH[i].transform.Find("Card_back").localPosition = new Vector3(0, 35f, 0);
                gameCardH[i].transform.Find("Card_back").GetComponent<RectTransform>().sizeDelta = new Vector2(200f, 200f);

                // Fruit-mode badge uses holdImg[1] and a wider, flatter box than card mode.
                gameCardH[i].transform.Find("ImageC").GetComponent<Image>().sprite = holdImg[1];
                gameCardH[i].transform.Find("ImageC").localPosition = new Vector3(38f, 88.6f, 0);
                gameCardH[i].transform.Find("ImageC").GetComponent<RectTransform>().sizeDelta = new Vector2(86f, 54f);
                gameCardH[i].transform.Find("ImageC/Text").localRotation = Quaternion.Euler(0, 0, 0);
                gameCardH[i].transform.Find("ImageC/Text").localPosition = new Vector3(7f, -1f, 0);
                gameCardH[i].transform.Find("poker").GetComponent<RectTransform>().sizeDelta = new Vector2(172f, 202f);
                gameCardH[i].transform.Find("poker").localPosition = new Vector3(0, 16f, 0);

                gameCardS[i].transform.Find("Card_back").GetComponent<Image>().sprite = backGlx[1];
                gameCardS[i].transform.Find("Card_back").localPosition = new Vector3(0, 25f, 0);
                gameCardS[i].transform.Find("Card_back").GetComponent<RectTransform>().sizeDelta = new Vector2(235f, 235f);

                gameCardS[i].transform.Find("ImageC").GetComponent<Image>().sprite = holdImg[1];
                gameCardS[i].transform.Find("ImageC").localPosition = new Vector3(52f, 115f, 0);
                gameCardS[i].transform.Find("ImageC").GetComponent<RectTransform>().sizeDelta = new Vector2(100f, 60f);
                gameCardS[i].transform.Find("ImageC/Text").localRotation = Quaternion.Euler(0, 0, 0);
                gameCardS[i].transform.Find("ImageC/Text").localPosition = new Vector3(0, 2f, 0);
                // Fruit faces are larger than card faces (220×250 against 200×279 for S) and
                // centred at y 0.
                gameCardS[i].transform.Find("poker").GetComponent<RectTransform>().sizeDelta = new Vector2(220f, 250f);
                gameCardS[i].transform.Find("poker").localPosition = new Vector3(0, 0f, 0);

            }
        }
    }

}
