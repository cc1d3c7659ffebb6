using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Base panel for the amount, player id and round text. Most members are empty virtual hooks for
/// subclasses to override.
/// </summary>
public class GameIDManager : MonoBehaviour
{

    [HideInInspector]
    public int curRoomType;

    //金额
    public Text ctry;
    public Text dTimee;
    //id
    public Text pId;

    public virtual void SetLadyBugBeginDataInit(int playCount)
    {


    }

    public virtual void SetBeginItemDataInit(LotteryProto.oneRoom roomData)
    {

    }

    public virtual void CooldownBarBase()
    {

    }

    public virtual void SetLadyBugDataShow(int amout)
    {

    }

    public virtual void SetSageOrDataShow()
    {

    }

    public virtual void SetSageOrShow()
    {

    }

    public virtual void SetSageOrDataShow(int amount)
    {
    }

    public virtual void SetSageOrData(bool isStart)
    {

    }

    public virtual void SetCowboyShowAni(bool isStart)
    {

    }

    public virtual void SetCowboyBugDataShow(int amout)
    {

    }

    public virtual void SetCowboyBeginDataShow(int kind)
    {
        // Only the room kind is recorded here; subclasses handle any display.
        curRoomType = kind;
    }

    public virtual void SetCowboyShowAniStart()
    {
    }

    public virtual void SetCowboyShowAniStop()
    {
    }

    public virtual void SetCowboyBeginDataInit(int kind)
    {
        curRoomType = kind;
    }

    public virtual void SetCowBugBeginModeRoom(LotteryProto.oneRoom roomData)
    {

    }

    public virtual void SetCowboyBugPlayerCountDown(int count)
    {

    }

    public virtual void SetCowboyBugDataInit(int day)
    {

    }

    public virtual void SetMiNiGameBeginDataShow(int day, string playerID, string playIDRound)
    {
        // day is shown as the cash amount, not as a date.
        ctry.text = CoinFormat.Grouped(day);
        pId.text = playerID;
        dTimee.text = playIDRound;
        // The round text is moved to x = -50, y = 0 every time this runs, overriding its layout
        // position.
        dTimee.GetComponent<RectTransform>().anchoredPosition = new Vector2(-50, 0);
    }


    public virtual void SetMiniGameBeginDataShow()
    {

    }
    public virtual void SetMiniGameBeginDataShow(int amount, string playerID, string playIDRound)
    {
        // Same as the int overload above: it sets the amount, player and round text, then resets
        // the round text position to (-50, 0).
        ctry.text = CoinFormat.Grouped(amount);
        pId.text = playerID;
        dTimee.text = playIDRound;
        dTimee.GetComponent<RectTransform>().anchoredPosition = new Vector2(-50, 0);
    }

    public virtual void SetMiniGameBeginDataInit()
    {

    }

    public virtual void SetMiniGameBeginDataDown(int count)
    {

    }

    public virtual void SetMiniGameBeginDataDownStop()
    {

    }

    public virtual void SetMiniGameBeginDataDownStart()
    {

    }

    public virtual void SetMiniGameBeginDataDown()
    {

    }

    public virtual void SetMiniGameCountDown(int count)
    {

    }

    public virtual void SetMiniGameCountDownStop()
    {

    }

    public virtual void SetMiniGameCountDownStart()
    {

    }

    public virtual void SetLadyBugShowAniStart()
    {

    }

    public virtual void SetLadyBugShowAniStop()
    {

    }

    // The hooks below are called by UIGame40Root on the bet-type page that is shown; each page
    // overrides the ones it uses.

    // A number key was pressed on the keypad.
    public virtual void CheangeDetailsColorNum(int num)
    {
    }

    // A bet amount key was pressed on the keypad.
    public virtual void CheangeDetailsColorBet(int num)
    {
    }

    // A row of the page was picked.
    public virtual void SelectItem(int itemId)
    {
    }

    // Whether the current row takes part in the total bet.
    public virtual void ChangeOportunity(bool isOn)
    {
    }

    // The lucky-number button: num is a random digit.
    public virtual void BetMask(int num)
    {
    }

    // The mask over the keypad was clicked while numbers were entered.
    public virtual void HideMask()
    {
    }

    // The mask over the keypad was clicked while a bet amount was entered.
    public virtual void AddBetData()
    {
    }

    // Submit all bets of the page.
    public virtual void SendMsgBuyOld()
    {
    }

    // Leave the keypad and deselect the current row.
    public virtual void ResetInput()
    {
    }

    // Clear every bet of the page.
    public virtual void BackOld()
    {
    }

    // The room data (odds, limits, multiple) for this page's room type.
    public virtual void InitGameDate(LotteryProto.oneRoom room)
    {
    }

    public virtual void StopLastAmountAni()
    {
    }

    // Show the last bet amount.
    public virtual void SetAmountAni()
    {
    }

    public virtual void ReceiveMessage(int code, string gameId, string data)
    {
    }

}
