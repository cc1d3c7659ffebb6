using System;
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public partial class UIGame30Root : MonoBehaviour
{
    /// <summary>
    /// Opens the rule page of the game.
    /// </summary>
    private void OpenRule()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetPokerSFX(SFXPoker.FivePoker_CLICK));
        PageManager.baw(PageManager.vy, mr.xk);
    }

    /// <summary>
    /// Shows or hides the masks of both layouts that keep the table from being clicked while the
    /// cards are dealt.
    /// </summary>
    private void ControlDealMask(bool show)
    {
        animMask.SetActive(show);
        animMaskS.SetActive(show);
    }

    /// <summary>
    /// Rolls a payout cell from the number it shows to num in time seconds and then writes num the
    /// way RefreshMoney does.
    /// </summary>
    private void MoneyNumJump(long num, Text text, bool isWin, bool isAni, string[] precentArry, float duration, bool showWin, float time)
    {
        long from = 0;
        long.TryParse(text.text.Replace(",", string.Empty), out from);
        DOTween.To(p => RefreshMoney((long)p, text, isWin, isAni, precentArry), from, num, time)
            .OnComplete(() => RefreshMoney(num, text, isWin, isAni, precentArry));
    }

    /// <summary>
    /// How many points the rolling counter has run from the value it started at.
    /// </summary>
    private long calcRollingTicketDataNum(float from, long to)
    {
        return (long)Math.Abs(to - from);
    }

    /// <summary>
    /// Asks the server to leave the room and go back to the lobby.
    /// </summary>
    private void SendLeaveRoom()
    {
        ClientProto.CS_CMD_ROOM_BACKLOBBY msg = new ClientProto.CS_CMD_ROOM_BACKLOBBY();
        msg.cmd = 32;
        NetWorkManager.Send(JsonUtility.ToJson(msg), false);
    }

    /// <summary>
    /// Landscape half of CardRevealRoutine: turns the fiveHoldS cards that are not held, one every
    /// 0.2s. The values are written and the deal is finished by CardRevealRoutine.
    /// </summary>
    private IEnumerator CardRevealRoutineS(bool needsCardWrite, int[] num)
    {
        for (int cardIndex = 0; cardIndex < 5; cardIndex++)
        {
            if (myCard.Contains(cardIndex))
            {
                continue;
            }
            int index = cardIndex;
            fiveHoldS[index].GetComponent<RectTransform>().DOLocalRotate(new Vector3(0f, -90f, 0f), 0.25F)
                .SetEase(Ease.Linear).OnComplete(delegate
                {
                    fiveHoldS[index].transform.Find("Card_back").gameObject.SetActive(needsCardWrite);
                    fiveHoldS[index].GetComponent<RectTransform>().DOLocalRotate(Vector3.zero, 0.25F).SetEase(Ease.InSine);
                });
            yield return new WaitForSeconds(0.2f);
        }

        if (needsCardWrite && myCard.Count != 5)
        {
            yield return new WaitForSeconds(1f);
            StartCoroutine(CardRevealRoutineS(false, null));
        }
    }

    /// <summary>
    /// Landscape half of DealOrDrawRoutine: once the dealt cards have turned, shows or hides the
    /// hold buttons.
    /// </summary>
    private IEnumerator DealOrDrawRoutineS(bool show)
    {
        yield return new WaitUntil(process);
        Btnactive(show);
    }

    /// <summary>
    /// Landscape half of BigPrizeRoutine: shows the win on the fiveHoldS layout. The balance is
    /// changed by BigPrizeRoutine only.
    /// </summary>
    private IEnumerator BigPrizeRoutineS(JokerPokerProto.SC_SUBS_HOLD_CARD prizeResult)
    {
        yield return new WaitUntil(process);
        dealOrDrwS.transform.Find("Image").GetComponent<Image>().sprite = dealOrDraw[0];
        OpenReward();
        winCardTypeS.SetActive(true);
        ShowHoldCard(prizeResult.cardList, prizeResult.winCardList);
        if (prizeResult.winJackPotType != 0)
        {
            BigBounsS.gameObject.SetActive(true);
            BigBounsS.transform.Find("Image_Local").GetComponent<Image>().sprite = bounsRew[prizeResult.winJackPotType - 1];
            yield return new WaitForSeconds(3f);
            BigBounsS.gameObject.SetActive(false);
        }

        if (prizeResult.winCardType >= 10)
        {
            winRayolS.SetActive(true);
            winRayolS.transform.Find("TextWin").GetComponent<Text>().text = CoinFormat.Grouped(prizeResult.iWinScore - prizeResult.winJackPotScore);
            yield return new WaitForSeconds(2f);
            winRayolS.SetActive(false);
        }

        if (state == SeatRole.mePlayer)
        {
            animMaskS.SetActive(true);
            saveBtnS.gameObject.SetActive(true);
            btnGmableS.gameObject.SetActive(prizeResult.gambleButton != null && prizeResult.gambleButton.Length > 0);
        }
    }

    /// <summary>
    /// Landscape half of MaskShowRoutine: after the cards have turned, shows the faces at full
    /// colour (bigMask) or dimmed.
    /// </summary>
    private IEnumerator MaskShowRoutineS(bool bigMask)
    {
        yield return new WaitUntil(process);
        dealOrDrwS.transform.Find("Image").GetComponent<Image>().sprite = dealOrDraw[0];
        for (int i = 0; i < 5; i++)
        {
            fiveHoldS[i].transform.Find("poker").GetComponent<Image>().color =
                bigMask ? new Color(1f, 1f, 1f, 1f) : new Color(0.57f, 0.57f, 0.57f, 1f);
        }
    }
}
