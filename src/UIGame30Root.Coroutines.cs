/*
 * Coroutines that sequence the card table's timed visuals and follow-up actions. The card-flip
 * routine starts a tween for each card whose index is not in myCard, 0.2 s apart. A first pass
 * with the back face shown can be followed by a refresh from the num array and a second pass that
 * uncovers the faces. After the flips it either sends a hold-all-five message or hides both masks.
 * The deal/draw, prize and mask routines each wait until `process` returns true before touching
 * the UI. They all share myCard, the two mask objects, the dealOrDraw sprites and myMoney.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public partial class UIGame30Root : MonoBehaviour
{
    /// <summary>
    /// Waits the given number of seconds and then calls SaveScore. The delay is the only thing
    /// between starting the coroutine and the save.
    /// </summary>
    private IEnumerator StopTextJump(float time)
    {
        yield return new WaitForSeconds(time);
        UnityEngine.Debug.Log("等待：" + time + "秒关闭遮罩");
        this.SaveScore();
    }

    /// <summary>
    /// needsCardWrite decides whether Card_back stays visible during the flip. num is passed on to
    /// refreshImage, and the follow-up pass runs with false and null.
    /// </summary>
    public IEnumerator CardRevealRoutine(bool needsCardWrite, int[] num)
    {
        for (int cardIndex = 0; cardIndex < 5; cardIndex++)
        {
            // Held indices are skipped entirely, so held cards neither rotate nor add delay.
            if (!this.myCard.Contains(cardIndex))
            {
                // The for-loop variable is shared across iterations. The tween callbacks run after
                // the loop has moved on, so each one needs its own copy of the index.
                int index = cardIndex;
                int rotationAngle = 0;
                // Turn angle per slot: 0→125, 1→110, 2→90, 3→70, 4→54 degrees. It is applied
                // negated around Y.
                switch (cardIndex)
                {
                    case 4:
                        {
                            rotationAngle = 18 * 3;
                            break;
                        }
                    case 3:
                        {
                            rotationAngle = 14 * 5;
                            break;
                        }
                    case 2:
                        {
                            rotationAngle = 6 * 15;
                            break;
                        }
                    case 1:
                        {
                            rotationAngle = 11 * 10;
                            break;
                        }
                    case 0:
                        {
                            rotationAngle = 25 * 5;
                            break;
                        }
                }

                // When the first turn ends, the children are set to -180. Once the parent reaches
                // -180, the total is -360, so the face reads unmirrored.
                fiveHold[index].GetComponent<RectTransform>().DOLocalRotate(new Vector3(0, rotationAngle * -1, 0), 0.25F)
                    .SetEase(Ease.Linear).OnComplete(delegate
                    {
                        fiveHold[index].transform.Find("poker").localRotation =
                            Quaternion.Euler(0f, -180f, 0f);
                        fiveHold[index].transform.Find("Card_back").localRotation =
                            Quaternion.Euler(0f, -180f, 0f);
                        fiveHold[index].transform.Find("ImageA").localRotation =
                            Quaternion.Euler(0f, -180f, 0f);
                        // In the first pass Card_back stays on, so the card shows its back. In the
                        // second pass it is hidden, which exposes the poker face.
                        fiveHold[index].transform.Find("Card_back").gameObject.SetActive(needsCardWrite);
                        fiveHold[index].GetComponent<RectTransform>().DOLocalRotate(new Vector3(0f, -180f, 0f),
                            0.25F).SetEase(Ease.InSine).OnComplete(delegate
                            {
                                fiveHold[index].transform.Find("Card_back").localRotation =
                                    Quaternion.Euler(0f, 0f, 0f);
                                fiveHold[index].transform.Find("poker").GetComponent<RectTransform>().localRotation = Quaternion.Euler(0f, 0f, 0f);
                                fiveHold[index].transform.Find("ImageA").localRotation =
                                    Quaternion.Euler(0f, 0f, 0f);
                                // Zeroing the parent and all children gives the same net
                                // orientation as -180 plus -180. It also returns the transforms to
                                // rest for the next flip.
                                fiveHold[index].transform.localRotation =
                                    Quaternion.Euler(0f, 0f, 0f);
                            });
                        // The flip sound plays once per card, at the midpoint of its turn.
                        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance()
                            .GetPokerSFX(SFXPoker.FivePoker_CARD_FLIPPING));
                    }
                );
                // The 0.2 s stagger is shorter than one 0.25 s turn, so neighbouring flips
                // overlap.
                yield return new WaitForSeconds(0.2f);
            }
        }

        // This runs only when at least one card was flipped. It waits 1 s, writes the new images,
        // then restarts with false. yield break means the code after it runs only in that second
        // pass.
        if (needsCardWrite && this.myCard.Count != 5)
        {
            UnityEngine.Debug.Log("等待写入卡牌数字");
            yield return new WaitForSeconds(1f);
            UnityEngine.Debug.Log("写入卡牌数字");
            UIGame30SitchFruits.GetInstance().refreshImage(num);
            this.StartCoroutine(this.CardRevealRoutine(false, null));
            yield break;
        }

        // The extra 0.5 s lets the last card's two 0.25 s turns (started 0.2 s before) finish
        // before the masks change.
        yield return new WaitForSeconds(0.5f);

        this.mCardR = false;
        // This branch replaces myCard with all five indices and sends the request. It clears
        // judge5joker so the send happens once, and it leaves the masks as they are.
        if (this.judge5joker && this.isDeal)
        {
            UnityEngine.Debug.Log("接收到开始消息后 判断是否有5JOKER 当前我hold的手牌为" + this.myCard.Count);
            JokerPokerProto.CS_SUBS_HOLD_CARD cs_SUBS_HOLD_CARD = new JokerPokerProto.CS_SUBS_HOLD_CARD();
            this.myCard.Clear();
            for (int i = 0; i < 5; i++)
            {
                this.myCard.Add(i);
            }

            // Here the list is always [0,1,2,3,4].
            cs_SUBS_HOLD_CARD.holdCardIndexList = this.myCard.ToArray();
            string reqMsg = JsonUtility.ToJson(cs_SUBS_HOLD_CARD);
            PageManager.bbb(ClientProto.CommandId.CMD_GAME_MESSAGE, "30", 2, reqMsg);
            this.judge5joker = false;
        }
        else
        {
            this.animMask.SetActive(false);
            this.animMaskS.SetActive(false);
        }
    }

    private IEnumerator DealOrDrawRoutine()
    {
        // Blocks until process returns true, then enables the hold controls and sets both
        // deal/draw buttons to dealOrDraw[1].
        yield return new WaitUntil(this.process);
        this.ControlFullELse(true);
        this.SetHoldClick(true);
        this.FiveHoldBtn(true);
        dealOrDrwS.transform.Find("Image").GetComponent<Image>().sprite = this.dealOrDraw[1];
        dealOrDrw.transform.Find("Image").GetComponent<Image>().sprite = this.dealOrDraw[1];
        yield break;
    }

    /// <summary>
    /// Shows the win result: marks the winning cards, shows the jackpot for 3 s when there is one,
    /// shows the big-win banner for 2 s, then applies the payout when state is 0.
    /// </summary>
    public IEnumerator BigPrizeRoutine(JokerPokerProto.SC_SUBS_HOLD_CARD prizeResult)
    {
        yield return new WaitUntil(this.process);
        dealOrDrw.transform.Find("Image").GetComponent<Image>().sprite = this.dealOrDraw[0];
        UnityEngine.Debug.Log("进入大奖奖励");
        this.ShowWinCardType();
        this.winCardType.SetActive(true);
        this.MarkHeldCards(prizeResult.cardList, prizeResult.winCardList);
        Singleton<SoundManager>.GetInstance()
            .playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetPokerSFX(SFXPoker.FivePoker_GAME_WIN));

        // A winJackPotType of 0 skips the jackpot display. Otherwise the sprite index is type
        // minus 1, e.g. type 2 selects bounsRew[1].
        if (prizeResult.winJackPotType != 0)
        {
            this.animaEnd = false;
            this.BigBouns.gameObject.SetActive(true);
            BigBouns.transform.Find("Image_Local").GetComponent<Image>().sprite =
                this.bounsRew[prizeResult.winJackPotType - 1];
            UnityEngine.Debug.Log("当前的跳跃动画已经结束: " + this.animaEnd);
            this.GotGetOnlineJokerInfo(prizeResult.winJackPotType, prizeResult.winJackPotScore, prizeResult.localJackpotScore,
                prizeResult.onlineJackpotScore);
            yield return new WaitForSeconds(3f);
            UnityEngine.Debug.Log("关闭当前大奖显示");
            this.BigBouns.gameObject.SetActive(false);

            // Type 1 updates the online value on both bonus displays and onlineStart. Type 2
            // updates the local value and localStart. Any other non-zero type only shows the
            // banner.
            switch (prizeResult.winJackPotType)
            {
                case 1:
                    this.JokerpotBoun.SetOnlineBouns((int) prizeResult.onlineJackpotScore);
                    this.JokerpotBounS.SetOnlineBouns((int) prizeResult.onlineJackpotScore);
                    this.onlineStart = (int) prizeResult.onlineJackpotScore;
                    break;
                case 2:
                    this.JokerpotBoun.SetLocalBonus((int) prizeResult.localJackpotScore);
                    this.JokerpotBounS.SetLocalBonus((int) prizeResult.localJackpotScore);
                    this.localStart = (int) prizeResult.localJackpotScore;
                    break;
            }
        }

        // The call is resolved by method-name string, so renaming SendJokerpotScore stops it
        // without a compile error. It first fires after 10 s, then every 10 s.
        base.InvokeRepeating("SendJokerpotScore", 10F, 10F);
        // The banner shows the hand win without the jackpot part, e.g. 5000 minus 3000 is shown as
        // 2000, grouped.
        if (prizeResult.winCardType >= 10)
        {
            this.winRayol.SetActive(true);
            this.winRayol.transform.Find("TextWin").GetComponent<Text>().text =
                CoinFormat.Grouped(prizeResult.iWinScore - prizeResult.winJackPotScore);
            yield return new WaitForSeconds(2f);
            this.winRayol.SetActive(false);
        }

        UnityEngine.Debug.Log("当前我的状态为：" + this.state);
        // Only state 0 opens the masks and the save button. The gamble button appears only for a
        // non-null, non-empty gambleButton array.
        if (this.state == 0)
        {
            this.animMask.SetActive(true);
            this.animMaskS.SetActive(true);
            this.saveBtn.gameObject.SetActive(true);
            UnityEngine.Debug.Log("打开 gmable和 save");
            if (prizeResult.gambleButton != null && prizeResult.gambleButton.Length > 0)
            {
                this.btnGmable.gameObject.SetActive(true);
            }
            else
            {
                this.btnGmable.gameObject.SetActive(false);
            }

            // The win is added to myMoney and copied to the player's allpacketJetton so both stay
            // equal.
            this.myMoney = prizeResult.iWinScore + this.myMoney;
            this.myPlayer.allpacketJetton = this.myMoney;
        }

        UnityEngine.Debug.Log("当前我总钱数为" + this.myMoney + "当前我赢得的钱为" + this.myWinCoin);
    }

    /// <summary>
    /// When bigMask is true, all five faces are restored to untinted white. When it is false, all
    /// five are dimmed to 0.57 grey.
    /// </summary>
    private IEnumerator MaskShowRoutine(bool bigMask)
    {
        yield return new WaitUntil(this.process);
        dealOrDrw.transform.Find("Image").GetComponent<Image>().sprite = this.dealOrDraw[0];

        UnityEngine.Debug.Log("显示遮罩 hhhhhhhh " + bigMask);
        for (int i = 0; i < 5; i++)
        {
            if (bigMask)
            {
                fiveHold[i].transform.Find("poker").GetComponent<Image>().color =
                    new Color(1f, 1f, 1f, 1f);
            }
            else
            {
                fiveHold[i].transform.Find("poker").GetComponent<Image>().color =
                    new Color(0.57f, 0.57f, 0.57f, 1f);
            }
        }
    }
}
