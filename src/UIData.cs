/*
 * Holds layout data for one row of a scrolled bet list: the record that fills it, its kind, its
 * top y and its height, plus checks against a visible range. Each constructor stores one kind of
 * record and negates the incoming y, so rows further down get more negative values. The range
 * checks take top and bottom in that negative space and compare them with y and with GetTop.
 * GetTop returns y - length, the row's lower edge.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using ClientProto;
using LotteryProto;

public class UIData
{
    public float y;
    public float length;
    public GameObject ob;
    public UIGame40HisBetList.b SelfItemInfo;
    public UILotteryDetailsPage.LotteryBetinfoItem LotteryItemInfo;
    public oneBetHistory_Lottery oneItemInfo;
    public oneBet SelfItem;
    public int kind;
    public long money;
    public long start;
    public long end;

    public LotteryItemPool.PoolType ItemType = LotteryItemPool.PoolType.Money;

    /// <summary>
    /// loObj游戏中下注记录
    /// </summary>
    public UIData(float y,UILotteryDetailsPage.LotteryBetinfoItem loObj)
    {
        LotteryItemInfo = loObj;
        // Example: y 200 becomes -200, and with length 116 GetTop returns -316.
        this.y = y * -1;
        length = 116;
        kind = loObj.kind;

    }

    public float GetBottom()
    {
        // Reads SelfItemInfo, which only the constructor taking it sets; a positive bld gives 116,
        // otherwise 100.
        if (SelfItemInfo.bld > 0)
        {
            return y - 116;
        }
        else { return y - 100; }
    }

    public bool IsContentInPageMiddle(float top,float bottom)
    {
        // True when the row's upper edge lies strictly between bottom and top; IsInsideVision is
        // the same test.
        if(this.y < top && this.y > bottom)
        {
            return true;
        }
        return false;
    }

    public bool IsContentTopBottomInPageMiddle(float top,float bottom)
    {
        // True when either boundary falls inside the row, between its lower edge and y. Example: y
        // -200 with length 100 spans -300 to -200, so top -250 returns true.
        // IsOutsideSelectionHead is the same test.
        if(this.y > top && top > GetTop())
        {
            return true;
        }
        if(this.y > bottom && bottom > GetTop())
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// oneItemInfo 下注记录
    /// </summary>
    /// <param name="y"></param>
    /// <param name="oneItemInfo"></param>
    ///  lotteryItemType 只可以是 Content,Title
    public UIData(float y, oneBetHistory_Lottery oneItemInfo,int kind,LotteryItemPool.PoolType lotteryItemType)
    {
        this.oneItemInfo = oneItemInfo;
        ItemType = lotteryItemType;
        this.y = y * -1;
        length = 100;
        this.kind = kind;
    }

    public bool IsTopBottomInMiddle(float top,float bottom)
    {
        // Tests the row's lower edge instead of y; IsContentInMiddle is identical.
        if (GetTop() < top && GetTop() > bottom)
        {
            return true;
        }
        return false;
    }

    public float GetGetBoomTextTop()
    {
        if (SelfItemInfo.bld > 0)
        {
            return y - 116;
        }else
            return y - 100;
    }

    public float GetLotteryBottom()
    {
        // Reads LotteryItemInfo, set only by the constructor taking it, and uses its kind;
        // GetLotteryTextTop returns the same value.
        if (LotteryItemInfo.kind > 0)
        {
            return y - 116;
        }
        else { return y - 100; }
    }

    public float GetLotteryTextTop()
    {
        return GetLotteryBottom();
    }

    public bool IsOutsideSelectionHead(float top, float bottom)
    {
        if (this.y > top && top > GetTop())
        {
            return true;
        }
        if (this.y > bottom && bottom > GetTop())
        {
            return true;
        }
        return false;
    }

    public bool IsInsideVision(float top,float bottom)
    {
        if(this.y < top && this.y > bottom)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// oneItem 用户下注记录
    /// </summary>
    /// <param name="y"></param>
    /// <param name="oneItem"></param>
    public UIData(float y, oneBet oneItem,LotteryItemPool.PoolType lotteryItemType)
    {
        SelfItem = oneItem;
        ItemType = lotteryItemType;
        this.y = y * -1;
        length = 116;
        // Money rows get kind -1; other pool types store their enum value plus one.
        if (lotteryItemType == LotteryItemPool.PoolType.Money)
        {
            kind = -1;
        }else
        kind = (int)lotteryItemType + 1;
    }

    public UIData(float y, long start, long end, long money,int kind = -1, LotteryItemPool.PoolType lotteryItemType = LotteryItemPool.PoolType.Money)
    {
        this.start = start;
        this.end = end;
        this.money = money;
        this.kind = kind;
        this.y = y * -1;
        length = 100;
    }

    public float GetItemEnd()
    {
        // Same value as GetTop.
        return y - length;
    }

    //最后赔率中使用的方式, lotteryItemType 只可以是 Content,Title
    public UIData(float y, UIGame40HisBetList.b SelfItemInfo, LotteryItemPool.PoolType lotteryItemType = LotteryItemPool.PoolType.Title)
    {
        this.SelfItemInfo = SelfItemInfo;
        ItemType = lotteryItemType;
        this.y = y * -1;
        length = 116;
        kind = SelfItemInfo.bld;
    }

    public bool IsContentInMiddle(float top,float bottom)
    {
        if(GetTop() < top && GetTop() > bottom)
        {
            return true;
        }
        return false;
    }
    //得到Item底部的位置
    public float GetTop() {
            return y - length;
    }
}
