/*
 * Keeps one player's hand for a Big Two style card game. It holds up to thirteen loose cards plus
 * up to six stored groups, lets the player select cards by tapping or by hints, sorts the
 * selection into an NC_CardType and checks it against the previous play. Server numbers become
 * suit * 100 + rank values in originalCard, and originalCopy raises A and 2 to ranks 14 and 15 so
 * plain integer comparison orders them. PromptCard turns the previous play into a threshold card
 * and rebuilds candidate dictionaries of hand positions only when the hand, type or threshold
 * changed; a per-type selector then lifts the next candidate, moves on to the stored groups, or in
 * probe mode only sets MThanL. The index, start and start2 cursors and the screenCard flag are
 * shared by the searches, so CountBigger has to run before a fresh search, and view changes are
 * applied to both the plain and the S-suffixed transforms.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 牌组管理
/// </summary>
public class CardDataManager : MonoBehaviour
{
    /// <summary>
    /// Parent of the hand slots named "1" to "13", each with a "back" child that marks it as
    /// lifted. The code reaches slot n both by Find(n) and by GetChild(n - 1), so child order must
    /// match the names, and slot n shows originalCard[n - 1].
    /// </summary>
    [SerializeField]
    private Transform cardNormal;//手牌
    /// <summary>
    /// Parent of the six group slots named "1" to "6", one per cardGroup key. Each slot has
    /// children Image1 to Image5 for the card faces, and its first five children each carry a
    /// "back" highlight that BackImageSorting toggles.
    /// </summary>
    [SerializeField]
    private Transform groupCard;//组合卡组预设
    [SerializeField]
    private Button groupBtn;//组合按钮
    [SerializeField]
    private Sprite[] img;//按钮图片,0为组合按钮，1为解组按钮
    [SerializeField]
    private GameObject[] gruopButton;//解组按钮
    /// <summary>
    /// Second copy of the hand view; position, highlight and sprite changes made to cardNormal are
    /// repeated here so both show the same selection.
    /// </summary>
    [SerializeField]
    private Transform cardNormalS;//手牌
    /// <summary>
    /// Second copy of the group slots, kept in step with groupCard but laid out with its own
    /// spacing, so x positions differ between the two.
    /// </summary>
    [SerializeField]
    private Transform groupCardS;//组合卡组预设
    [SerializeField]
    private Button groupBtnS;//组合按钮
    [SerializeField]
    private GameObject[] gruopButtonS;//解组按钮

    /// <summary>
    /// Key of the lifted group in cardGroup, or 0 when no group is lifted. Keys start at 1, so 0
    /// can never name a group. InitGroup(int) sets or toggles it and several methods clear it.
    /// </summary>
    private int groupIndex = 0;//卡组索引
    /// <summary>
    /// Cache flag for the hint search. PromptCard sets it after building candidates; while it stays
    /// true the builders only move index and GroupOutType keeps the current originalCopy.
    /// CountBigger and ClearIndex set it to false, which forces a rebuild.
    /// </summary>
    private bool screenCard = false;
    [HideInInspector]
    public bool isClickBth = false;
    [HideInInspector]
    public bool isOutOfLastCard = false;//用于判断顺子、连对、三代二带几对在原始卡组中是否能大于上家
    [HideInInspector]
    public bool MThanL = false;

    /// <summary>
    /// Where the selected cards come from: the loose hand (normal) or one of the stored groups
    /// (group). ClearIndex uses it to choose between grouping and ungrouping.
    /// </summary>
    private enum Type
    {
        normal,//在原手牌中
        group,//在组合卡组中
    }
    /// <summary>
    /// Source that ClearIndex acts on: hand selections and the prompt selectors set normal,
    /// InitGroup(int) sets group.
    /// </summary>
    private Type type = Type.normal;
    /// <summary>
    /// Type searched by the last PromptCard; together with lastNum it decides whether the cached
    /// candidates still apply to the next request.
    /// </summary>
    private NC_CardType pType;//牌型
    [HideInInspector]
    public NC_CardType handCType = NC_CardType.zero;////获取该组卡组类型 CLickNum方法中赋值
    /// <summary>
    /// Instance returned by GetInstance. It is set in Awake, so it is null until an instance has
    /// woken and names the most recently woken one.
    /// </summary>
    private static CardDataManager _instence;
    private Vector3 firstCard = new Vector3(-342, 0, 0);
    /// <summary>
    /// Loose hand as suit * 100 + rank values, with rank 1 for A and 2 for 2, e.g. 304 is rank 4
    /// with hundreds digit 3. Cards moved into groups are removed from it, and its order is the
    /// order of the hand slots.
    /// </summary>
    private List<int> originalCard = new List<int>();//初始单卡
    /// <summary>
    /// Working copy of originalCard with A and 2 raised by 13 (101 becomes 114, 302 becomes 315),
    /// so rank comparisons need no special cases. Candidate lists hold positions in this list, and
    /// those equal positions in originalCard and in the hand slots.
    /// </summary>
    private List<int> originalCopy = new List<int>();//按照从小到大进行排序后的数组，主要是为了好计算并且大于2的按照一般规则计算

    [HideInInspector]
    public List<int> cardIndex = new List<int>();//存储手牌中点击起来所有牌的索引

    [HideInInspector]
    public Dictionary<int, List<int>> cardGroup = new Dictionary<int, List<int>>();//存储组合卡组 key值为组合卡组的索引，value为点击三角后从手牌中拿出来的数值
    /// <summary>
    /// Keys run 0..Count-1 because callers index it with a loop counter. It holds pair, triple and
    /// quad position sets from CLickNumFair, EquaThree and EquaFour, or straight flushes from
    /// SFlushSingle.
    /// </summary>
    private Dictionary<int, List<int>> lastCardType = new Dictionary<int, List<int>>();//存储判断后组合序列 key 此判断方法中牌序列的索引， value 符合判断后余下牌的索引集合
    private Dictionary<int, List<int>> fairType = new Dictionary<int, List<int>>();//存储判断对子或者两连中的牌序列
    /// <summary>
    /// Keys run 0..Count-1, and each value is five positions in originalCopy.
    /// </summary>
    private Dictionary<int, List<int>> fiveCardType = new Dictionary<int, List<int>>();//存储判断顺子、同花（多组合情况下）、三代二带一对（多组合情况下）、四代一（多组合情况下）中的牌序列
    /// <summary>
    /// Cursor into the current candidate dictionary. -1 means no candidate is chosen, so the next
    /// selector searches from the first. -2 is set by the pair, triple, full-house and
    /// four-of-a-kind selectors after the groups are exhausted, and it makes the next builder call
    /// restart at 0.
    /// </summary>
    private int index = -1;//表示当前要判断的是fiveCardType中的第几组牌序列
    /// <summary>
    /// Doubles as the group cursor (next cardGroup key to try, -1 once past the last key) and,
    /// inside FiveCard and SecondAceToKing, as the rank looked for next. FiveCard leaves it at 2
    /// and SecondAceToKing resets it to 1.
    /// </summary>
    private int start = 1;//判断顺子中的用来判断循环开始条件
    /// <summary>
    /// Run counter for EquaSingle(int, int), EquaThree and EquaFour; each resets it to 1 when a run
    /// breaks or the scan ends.
    /// </summary>
    private int start2 = 1;//判断对子或者两连情况下的用来判断循环开始条件
    /// <summary>
    /// Previous hand as suit * 100 + rank values, sorted by LowToHigh; GetMaxCardAccordingToType
    /// reads the top card from here.
    /// </summary>
    private List<int> acceptCard = new List<int>();
    /// <summary>
    /// Threshold card z used by the last PromptCard; a different z forces CountBigger.
    /// </summary>
    private int lastNum = -1;
    /// <summary>
    /// Non-zero while a required card is selected. A second ClickTheTopPai call clears the selection
    /// instead of selecting again.
    /// </summary>
    private int mustHCard = 0;
    /// <summary>
    /// Number of a suit's positions that EquaAndSingle walks; it is one less than the suit's count
    /// when that suit has six or more cards including a 2.
    /// </summary>
    private int Length;
    /// <summary>
    /// Scratch list of originalCopy positions shared by the straight and flush builders. EquaNumAI
    /// reads a straight's first four positions from it, so it must not be cleared between finding a
    /// straight and calling EquaNumAI.
    /// </summary>
    private List<int> copy = new List<int>();

    private void Awake()
    {
        // Each Awake overwrites the static, so GetInstance returns the last instance to wake.
        _instence = this;
    }
    private void Start()
    {

    }
    private void Update()
    {
    }
    /// <summary>
    /// 抬起或放下组合卡组
    /// </summary>
    /// <param name="a"></param>
    public void GroupJudge(GameObject a)
    {
        // The clicked slot's name is its cardGroup key, so a slot named "3" toggles group 3; a
        // name that is not a number makes int.Parse throw.
        int groupName = int.Parse(a.name);
        Debug.Log("当前组合卡组为:" + groupName + "当前的groupIndex" + groupIndex);
        // groupIndex is only read here. Callers run this before InitGroup(int) changes it, so an
        // equal key means the same group was clicked twice and it is lowered. A different group
        // that was lifted before is not lowered here.
        if (groupIndex == 0 || groupIndex != groupName)
        {
            //点击到新的组合卡组
            Debug.Log("组合卡组抬起");
            // Lifted means local y of 34 with the back highlights shown, and lowered is y 0 with
            // them hidden; both views change.
            groupCard.Find(groupName.ToString()).localPosition = new Vector3(groupCard.Find(groupName.ToString()).localPosition.x, 34, 0);
            groupCardS.Find(groupName.ToString()).localPosition = new Vector3(groupCardS.Find(groupName.ToString()).localPosition.x, 34, 0);
            BackImageSorting(groupCard.Find(groupName.ToString()).gameObject, true);
            BackImageSorting(groupCardS.Find(groupName.ToString()).gameObject, true);
        }
        else if (groupIndex == groupName)
        {
            //重复点击旧的组合卡组 需要取消组合卡组
            Debug.Log("组合卡组放下");
            groupCard.Find(groupName.ToString()).localPosition = new Vector3(groupCard.Find(groupName.ToString()).localPosition.x, 0, 0);
            groupCardS.Find(groupName.ToString()).localPosition = new Vector3(groupCardS.Find(groupName.ToString()).localPosition.x, 0, 0);
            BackImageSorting(groupCard.Find(groupName.ToString()).gameObject, false);
            BackImageSorting(groupCardS.Find(groupName.ToString()).gameObject, false);
            // Lowering the group also hides the group button in both views.
            groupBtn.gameObject.SetActive(false);
            groupBtnS.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// 根据上家牌型得到上家最大的牌
    /// </summary>
    private void GetMaxCardAccordingToType(NC_CardType a, List<int> b, ref int c)
    {
        // Returns early only for an empty previous hand with c still 0. Both callers pass c = 0
        // and call this only for a non-empty hand.
        if (c == 0 && b.Count == 0)
        {
            return;
        }
        // acceptCard is already sorted by LowToHigh, so for one to four cards the last entry is
        // the highest: a pair 102, 302 gives c = 302.
        if (b.Count < 5)
        {
            c = acceptCard[acceptCard.Count - 1];
        }
        else if (a == NC_CardType.fullHouse || a == NC_CardType.fourKind)
        {
            // For a full house or four of a kind, sorting puts the triple or quad across the
            // middle, so the entry at Count - 3 (position 2 of 5) belongs to it: 105, 205, 109,
            // 209, 309 gives 109.
            c = acceptCard[acceptCard.Count - 3];
        }
        else
        {
            // Straights and flushes use the fifth, highest entry. LowToHigh has raised aces to 14
            // except the one it lowers in straights containing a 3, so 10-J-Q-K-A gives 114 and
            // 101, 202, 303, 104, 205 gives 205.
            c = acceptCard[4];
        }
        // A or 2 still at rank 1 or 2 is raised by 13 to match originalCopy: 302 becomes 315, and
        // a single 101 becomes 114.
        if (c % 100 == 1 || c % 100 == 2)
        {
            c = c + 13;
        }
    }
    /// <summary>
    /// 手牌数量
    /// </summary>
    public int GroupCardCount
    {
        // Counts only loose cards in originalCard, not cards held in groups.
        get { return originalCard.Count; }
    }
    /// <summary>
    /// 手牌组合
    /// </summary>
    public void ClearIndex()
    {
        // Grouping or ungrouping changes the loose hand, so clearing screenCard makes the next
        // PromptCard rebuild its candidates. InitGroup lowers every slot first so no lift is left
        // behind.
        screenCard = false;
        groupBtn.gameObject.SetActive(false);
        groupBtnS.gameObject.SetActive(false);
        InitGroup();
        // type tells whether the current selection came from the hand or from a lifted group, so
        // the same button groups or ungroups.
        switch (type)
        {
            case Type.normal:
                // cardNormal's name routes NormalGroup to GroupJudge(List), which stores the
                // selected cards as a new group and redraws the smaller hand; ShowGroupCard then
                // shows and places the new group slot.
                NormalGroup(cardNormal.gameObject, cardIndex);
                ShowGroupCard(groupCard);
                SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetBigTwoSFX(SFXBig2.BigTwo_Group));
                break;
            case Type.group:
                // UnGroup needs groupIndex to name the lifted group; it returns the cards,
                // compacts the keys and resets groupIndex.
                UnGroup();
                SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetBigTwoSFX(SFXBig2.BigTwo_UnGroup));
                break;
        }
    }
    /// <summary>
    /// 展示组合牌
    /// </summary>
    private void ShowGroupCard(Transform a)
    {
        // Reached with cardNormal after an ungroup: reactivates hand slots 1..originalCard.Count
        // that ProductCard hid while the hand was smaller.
        if (a.name == "CardNormal")
        {
            for (int i = 1; i <= originalCard.Count; i++)
            {
                if (cardNormal.Find(i.ToString()).gameObject.activeSelf == false)
                {
                    cardNormal.Find(i.ToString()).gameObject.SetActive(true);
                    cardNormalS.Find(i.ToString()).gameObject.SetActive(true);
                }
            }
        }
        else
        {
            //当前组合索引为0 表示没有组合
            if (cardGroup.Count == 0)
            {
                return;
            }
            // Only slots that are still inactive are placed and drawn, so existing groups keep
            // their positions and only a newly added group is laid out.
            foreach (var item in cardGroup.Keys)
            {
                GameObject card = groupCard.Find(item.ToString()).gameObject;
                if (card.activeSelf == false)
                {
                    card.SetActive(true);
                    if (item > 1)
                    {
                        // Each slot sits to the left of the previous one by a width derived from
                        // the previous group's card count: after a five-card group at x = 0 the
                        // next goes to 0 - (5 * 21 + 70) + 10 = -165.
                        card.transform.localPosition = new Vector3(
                               groupCard.Find((item - 1).ToString()).localPosition.x
                               - (cardGroup[item - 1].Count * 21 + 70) + 10,
                               0, 0);
                    }
                    // buildGroup also rewrites any 14 or 15 in the stored group back to rank 1 or
                    // 2.
                    buildGroup(card.transform, cardGroup[item]);
                }
                //对S组合  重复上面的步骤
                GameObject card2 = groupCardS.Find(item.ToString()).gameObject;
                if (card2.activeSelf == false)
                {
                    card2.SetActive(true);
                    if (item > 1)
                    {
                        // Same placement for the second view with its own spacing: after a
                        // five-card group at x = 0 the next goes to 0 - (5 * 27 + 113) = -248.
                        card2.transform.localPosition = new Vector3(
                               groupCardS.Find((item - 1).ToString()).localPosition.x
                               - ((cardGroup[item - 1].Count) * 27 + 113),
                               0, 0);
                    }
                    buildGroup(card2.transform, cardGroup[item]);
                }
            }
        }
    }
    /// <summary>
    /// 找出手牌中的对子 存入fairType
    /// </summary>
    /// <param name="a">对子第一张牌的索引</param>
    /// <param name="b">当前比较的牌的索引</param>
    private void LargeSingle(int a, int b)
    {
        // End of the hand: index goes back to -1 so the caller's numbering of the next candidates
        // starts again at 0.
        if (b >= originalCopy.Count)
        {
            index = -1;
            return;
        }
        // The recursion keeps a on the first card of a run of equal ranks and pairs it with each
        // later card of that rank, so ranks 6, 6, 6 at positions 0..2 give pairs (0, 1) and (0,
        // 2), keyed from index + 1.
        if (originalCopy[a] % 100 == originalCopy[b] % 100)
        {
            List<int> five = new List<int>();
            index++;
            fairType.Add(index, five);
            fairType[index].Add(a);
            fairType[index].Add(b);
        }
        else
        {
            // A different rank starts a new run at b.
            a = b;
        }
        LargeSingle(a, b + 1);
    }
    /// <summary>
    /// 对于点击的4带1 在原始卡组中，遍历出来该牌型所有序列
    /// </summary>
    /// <param name="a">上家最大的牌</param>
    private void CLickNumFourAndOne(int a)
    {
        // A valid index means a later call in the same prompt cycle: step to the next candidate,
        // or report -1 when all are used so FourSingle turns to the groups.
        if (index > -1)
        {
            index++;
            if (index >= fiveCardType.Count)
            {
                index = -1;
                return;
            }
        }
        // Cached candidates are kept; a -2 left by a pass through the groups restarts the cycle at
        // the first hand candidate.
        if (screenCard)
        {
            Debug.Log("手牌没有发生变化 不需要从新筛选");
            if (index == -2)
            {
                index = 0;
            }
            return;
        }
        // EquaFour fills lastCardType with four-card sets whose rank exceeds a % 100, keyed from
        // 0, and leaves index at -1 so the keys added below also start at 0.
        EquaFour(0, 1, a);
        for (int i = 0; i < lastCardType.Count; i++)
        {
            for (int j = 0; j < originalCopy.Count; j++)
            {
                // Each card of another rank is a possible fifth card, so one quad in a
                // thirteen-card hand whose other nine cards differ in rank yields nine candidates.
                if (originalCopy[lastCardType[i][0]] % 100 != originalCopy[j] % 100)
                {
                    List<int> five = new List<int>();
                    index++;
                    fiveCardType.Add(index, five);
                    fiveCardType[index].Add(lastCardType[i][0]);
                    fiveCardType[index].Add(lastCardType[i][1]);
                    fiveCardType[index].Add(lastCardType[i][2]);
                    fiveCardType[index].Add(lastCardType[i][3]);
                    fiveCardType[index].Add(j);
                }
            }
        }
        // The cursor points at the first candidate whether or not any exist; FourSingle checks
        // Count before using it.
        index = 0;
    }
    /// <summary>
    /// 判断选中的牌的牌型 并设置组合按钮
    /// </summary>
    /// <param name="a">选中的牌所在的卡组</param>
    /// <param name="b">组合卡组的名字</param>
    private void CLickNum(Type a, string b = null)
    {
        // selectCard collects card values, not positions, in the order the pattern checks below
        // receive them.
        List<int> selectCard = new List<int>();
        groupBtn.gameObject.SetActive(false);
        groupBtnS.gameObject.SetActive(false);
        if (a == Type.normal)
        {
            // img[0] and GROUP for loose cards, img[1] and UNGROUP for a stored group; the button
            // itself is shown only when a pattern matches.
            groupBtn.transform.Find("Image").GetComponent<Image>().sprite = img[0];
            groupBtn.transform.Find("Text").GetComponent<Text>().text = "GROUP";
            groupBtnS.transform.Find("Image").GetComponent<Image>().sprite = img[0];
            groupBtnS.transform.Find("Text").GetComponent<Text>().text = "GROUP";
            if (cardIndex.Count >= 2)
            {
                // IndexHighToLow puts higher hand positions first, so with the ascending hand the
                // highest card comes first; PlayJudgment reads copyCard[0] as the top card.
                cardIndex.Sort(IndexHighToLow);
            }
            for (int i = 0; i < cardIndex.Count; i++)
            {
                Debug.Log("当前点击起来的数为" + cardIndex[i] + "转换后为" + originalCard[cardIndex[i]]);
                selectCard.Add(originalCard[cardIndex[i]]);
            }
        }
        else
        {
            groupBtn.transform.Find("Image").GetComponent<Image>().sprite = img[1];
            groupBtn.transform.Find("Text").GetComponent<Text>().text = "UNGROUP";
            groupBtnS.transform.Find("Image").GetComponent<Image>().sprite = img[1];
            groupBtnS.transform.Find("Text").GetComponent<Text>().text = "UNGROUP";
            // The group key is the last character of b, so only single-digit keys parse;
            // GroupJudge(List) only adds keys 1 to 6.
            int key = int.Parse(b.Substring(b.Length - 1, 1));
            for (int i = 0; i < cardGroup[key].Count; i++)
            {
                selectCard.Add(cardGroup[key][i]);
            }
        }
        bool isFlush = false;
        bool isStraight = false;
        handCType = NC_CardType.zero;
        // Checks run in a fixed order and later matches overwrite handCType: straight, flush,
        // straight flush when both matched, then four of a kind and full house. PairJugdgeM and
        // ThreeJugdgeM set handCType themselves.
        if (selectCard.Count >= 2)
        {
            if (PairJugdgeM(selectCard))
            {
                groupBtn.gameObject.SetActive(true);
                groupBtnS.gameObject.SetActive(true);
                Debug.Log("是对子");
            }
            if (ThreeJugdgeM(selectCard))
            {
                groupBtn.gameObject.SetActive(true);
                groupBtnS.gameObject.SetActive(true);
                Debug.Log("是三条");
            }
            // Straight sorts selectCard in place by rank; My4 and FullHouse below compare fixed
            // positions and depend on that order.
            if (Straight(selectCard))
            {
                handCType = NC_CardType.straight;
                groupBtn.gameObject.SetActive(true);
                groupBtnS.gameObject.SetActive(true);
                isStraight = true;
                Debug.Log("是顺子");
            }
            if (MyTongHua(selectCard))
            {
                handCType = NC_CardType.flush;
                groupBtn.gameObject.SetActive(true);
                groupBtnS.gameObject.SetActive(true);
                isFlush = true;
                Debug.Log("是同花");
            }
            // A straight flush also passes both the straight and the flush check, so this test
            // needs both flags and must come after both checks.
            if (isStraight && isFlush)
            {
                handCType = NC_CardType.SFlush;
                groupBtn.gameObject.SetActive(true);
                groupBtnS.gameObject.SetActive(true);
                Debug.Log("是同花顺");
            }
            if (My4(selectCard))
            {
                handCType = NC_CardType.fourKind;
                groupBtn.gameObject.SetActive(true);
                groupBtnS.gameObject.SetActive(true);
                Debug.Log("是四带一");
            }
            if (FullHouse(selectCard))
            {
                handCType = NC_CardType.fullHouse;
                groupBtn.gameObject.SetActive(true);
                groupBtnS.gameObject.SetActive(true);
                Debug.Log("是三代二");
            }
        }
        else if (selectCard.Count == 1)
        {
            handCType = NC_CardType.single;
        }
        else
        {
            Debug.Log("什么牌型都不是");
            handCType = NC_CardType.zero;
        }
    }
    /// <summary>
    /// 组合卡组中不满五张的牌 要归位
    /// </summary>
    public void ResetAllCardDown()
    {
        // Lowers the lifted group in both views before forgetting it; loose hand cards are left as
        // they are.
        if (groupIndex != 0)
        {
            groupCard.Find(groupIndex.ToString()).localPosition = new Vector3(groupCard.Find(groupIndex.ToString()).localPosition.x, 0, 0);
            BackImageSorting(groupCard.Find(groupIndex.ToString()).gameObject, false);
            groupCardS.Find(groupIndex.ToString()).localPosition = new Vector3(groupCardS.Find(groupIndex.ToString()).localPosition.x, 0, 0);
            BackImageSorting(groupCardS.Find(groupIndex.ToString()).gameObject, false);
        }
        groupIndex = 0;
    }
    /// <summary>
    /// 判断当前出牌组合是否是三代二
    /// </summary>
    /// <param name="a"></param>
    /// <returns></returns>
    private bool FullHouse(List<int> a)
    {
        // Expects the five cards ordered by rank, as left by CLickNum's earlier Straight call or
        // by the group sort; the triple then fills either the first three or the last three
        // positions.
        if (a.Count != 5)
        {
            return false;
        }
        Debug.Log("当前是否是三代二 ：" + a[0] + a[1] + a[2] + a[3] + a[4]);
        // Position 2 is in the triple either way. If it matches position 0 the shape is 333xx,
        // otherwise xx333: 105, 205, 109, 209, 309 fails the first test and passes the second.
        if (a[2] % 100 == a[0] % 100)
        {
            //找到 333xx
            if (a[2] % 100 == a[1] % 100 && a[3] % 100 == a[4] % 100)
            {
                Debug.Log("是三代二");
                return true;
            }
        }
        else
        {
            //找到 xx333
            if (a[2] % 100 == a[4] % 100 && a[2] % 100 == a[3] % 100 && a[1] % 100 == a[0] % 100)
            {
                Debug.Log("是三代二");
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// 根据上家出的牌提示能出的牌
    /// </summary>
    /// <param name="a">上家的牌型</param>
    /// <param name="b">上家出的牌</param>
    /// <param name="c">上家的牌型</param>
    /// <param name="d">只判断能否大于上家</param>
    public void PromptCard(NC_CardType a, List<int> b, NC_CardType c = NC_CardType.zero, bool d = false)
    {
        // z becomes the previous hand's top card with A and 2 at 14 and 15, or stays 0 when there
        // is no previous hand.
        int z = 0;
        acceptCard.Clear();
        if (b.Count != 0)
        {
            for (int i = 0; i < b.Count; i++)
            {
                // Server numbers are converted to suit * 100 + rank before sorting, e.g. 20
                // becomes 304.
                acceptCard.Add(OutLargeAndSmallCard(b[i]));
            }
            acceptCard = LowToHigh(acceptCard, a);
            Debug.Log("当前上家出的牌最大的数为.." + acceptCard[acceptCard.Count - 1]);
            if (acceptCard.Count == 5)
            {
                Debug.Log("修改后上家的牌为：" + acceptCard[0] + acceptCard[1] + acceptCard[2] + acceptCard[3] + acceptCard[4]);
            }
            GetMaxCardAccordingToType(a, b, ref z);
            Debug.Log("当前上家最大的数为.." + z);
        }
        // d marks a probe: the hand view is left alone and only MThanL is reported.
        if (!d)
        {
            InitGroup();
        }
        // Candidates are rebuilt only when the cache is stale or the requested type or threshold
        // changed; otherwise the builders below just advance index, so repeated calls cycle
        // through the hints.
        if (!screenCard || pType != a || lastNum != z)
        {
            Debug.Log("进入状态重置");
            CountBigger();
            pType = a;
        }
        lastNum = z;
        Debug.Log("当前牌组类型为  " + a + "   当前getMt为" + d);
        // A requested type of zero means any play is allowed, so the answer is yes and nothing is
        // selected; screenCard is left unchanged.
        if (a == NC_CardType.zero)
        {
            MThanL = true;
            return;
        }
        // Each case first builds or advances candidates from the loose hand, then selects the
        // current one or, when those are used up, searches the stored groups from start.
        switch (a)
        {
            case NC_CardType.single:
                CLickNumSingle(z);
                Single(d);
                break;
            case NC_CardType.pair:
                CLickNumFair(z);
                EquaSingle(z, d);
                break;
            case NC_CardType.triple:
                CLickNumThree(z);
                ThreeSingle(z, d);
                break;
            case NC_CardType.fullHouse:
                // When the previous hand c ranks below the requested type, any candidate of this
                // type wins, so the threshold drops to 0. The code treats larger NC_CardType
                // values as stronger types.
                if (c < NC_CardType.fullHouse)
                {
                    z = 0;
                }
                CLickNumThreeAndTwo(z);
                FullHouse(z, d, c);
                break;
            case NC_CardType.fourKind:
                if (c < NC_CardType.fourKind)
                {
                    z = 0;
                }
                CLickNumFourAndOne(z);
                FourSingle(z, d, c);
                break;
            case NC_CardType.straight:
                // Straights have no such reset, so the threshold stays z.
                FiveSingle(z);
                FiveSingle(z, d, c);
                break;
            case NC_CardType.flush:
                if (c < NC_CardType.flush)
                {
                    z = 0;
                }
                FlushSingle(z);
                FlushSingle(z, d, c);
                break;
            case NC_CardType.SFlush:
                if (c < NC_CardType.SFlush)
                {
                    z = 0;
                }
                SFlushSingle(z);
                SFlush(z, d, c);
                break;
        }
        // Marks the candidates as built, so the next call with the same type and z advances
        // instead of rebuilding.
        screenCard = true;
    }
    /// <summary>
    /// 判断同花，配牌
    /// </summary>
    private void Flush()
    {
        // Uses fairType keys 1 to 4 as per-suit lists. Dictionary.Add throws on an existing key,
        // so fairType must have been emptied by CountBigger.
        List<int> start = new List<int>();
        List<int> end = new List<int>();
        List<int> flush = new List<int>();
        List<int> fiveList = new List<int>();
        fairType.Add(1, start);
        fairType.Add(2, end);
        fairType.Add(3, flush);
        fairType.Add(4, fiveList);
        // Positions are ascending within each suit list because they are collected in hand order.
        for (int i = 0; i < originalCard.Count; i++)
        {
            switch (originalCard[i] / 100)
            {
                case 1:
                    fairType[1].Add(i);
                    break;
                case 2:
                    fairType[2].Add(i);
                    break;
                case 3:
                    fairType[3].Add(i);
                    break;
                case 4:
                    fairType[4].Add(i);
                    break;
            }
        }
        // Flush candidates go into fiveCardType from key index + 1, which is 0 after CountBigger.
        EquaAndSingle(1, index + 1);
    }
    /// <summary>
    /// 组合函数 
    /// </summary>
    /// <param name="a">筛选的牌组</param>
    void GroupJudge(List<int> a)
    {
        // a holds hand positions; they are turned into card values first because removing cards
        // below shifts positions.
        List<int> maxCar = new List<int>();
        for (int i = 0; i < a.Count; i++)
        {
            maxCar.Add(originalCard[a[i]]);
        }
        // A five-card group is bubble-sorted by rank, highest first, ignoring suits and keeping
        // equal ranks in order: 105, 109, 209, 309, 205 becomes 109, 209, 309, 105, 205.
        if (maxCar.Count == 5)
        {
            for (int i = 0; i < maxCar.Count - 1; i++)
            {
                for (int j = 0; j < maxCar.Count - 1 - i; j++)
                {
                    if (maxCar[j] % 100 < maxCar[j + 1] % 100)
                    {
                        int temp = maxCar[j];
                        maxCar[j] = maxCar[j + 1];
                        maxCar[j + 1] = temp;
                    }
                }
            }
            for (int i = 0; i < maxCar.Count; i++)
            {
                Debug.Log("当前存入的组合卡组为" + maxCar[i]);
            }
        }
        // The group takes the lowest free key from 1 to 6, and cardIndex is cleared at that point.
        for (int i = 1; i <= 6; i++)
        {
            if (!cardGroup.ContainsKey(i))
            {
                cardGroup.Add(i, maxCar);
                cardIndex.Clear();
                break;
            }
        }
        // maxCar itself is the stored group list. Its cards leave originalCard by value, then
        // ProductCard redraws the smaller hand and hides the empty slots.
        for (int i = 0; i < maxCar.Count; i++)
        {
            originalCard.Remove(maxCar[i]);
        }
        ProductCard(originalCard);
    }
    /// <summary>
    /// 将原手牌中的A或2移到最后
    /// </summary>
    /// <param name="a">牌的点数</param>
    void OriginalCard(int a)
    {
        // Moves each card of rank a to the end while keeping the others in order, repeating passes
        // until all are moved. After ShowAllCard's sort, 101, 102, 105 becomes 105, 101, 102 once
        // aces and then twos have been moved.
        for (int i = 0; i < originalCard.Count - 1; i++)
        {
            for (int j = 0; j < originalCard.Count - 1 - i; j++)
            {
                if (originalCard[j] % 100 == a && originalCard[j] / 10 % 10 == 0)
                {
                    int temp = originalCard[j];
                    for (int k = j; k < originalCard.Count - 1; k++)
                    {
                        originalCard[k] = originalCard[k + 1];
                    }
                    originalCard[originalCard.Count - 1] = temp;
                }
            }
        }
    }
    /// <summary>
    /// 查找2到6的顺子
    /// </summary>
    private void SecondAceToKing()
    {
        // Finds one 2-3-4-5-6 straight. Ranks 14 and 15 are mapped back to 1 and 2 for the match,
        // and start arrives as 2 from FiveCard.
        copy.Clear();
        for (int i = 0; i < originalCopy.Count; i++)
        {
            // On each match the wanted rank moves up and i is set to -1, so the loop rescans the
            // whole hand for the next rank and finds twos stored at the end.
            if ((originalCopy[i] % 100 == 14 || originalCopy[i] % 100 == 15 ? (originalCopy[i] % 100) - 13 : originalCopy[i] % 100) == start)
            {
                start++;
                copy.Add(i);
                // start reaching 7 means ranks 2 to 6 were found, with the first four positions
                // taken from copy. For a hand 103, 204, 305, 406, 108, 114, 215 this records
                // positions 6, 0, 1, 2, 3.
                if (start == 7)
                {
                    index++;
                    List<int> five = new List<int>();
                    fiveCardType.Add(index, five);
                    fiveCardType[index].Add(copy[0]);
                    fiveCardType[index].Add(copy[1]);
                    fiveCardType[index].Add(copy[2]);
                    fiveCardType[index].Add(copy[3]);
                    fiveCardType[index].Add(copy[4]);
                    // Adds variants whose fifth card is another 6 directly after the one found.
                    EquaNumAI(ref index, ref i);
                    break;
                }
                else
                {
                    i = -1;
                }
            }
        }
        copy.Clear();
        // start goes back to 1 for the group cursor and the next search, and copy is cleared so
        // Five can seed it.
        start = 1;
    }
    /// <summary>
    /// 设置手牌
    /// </summary>
    /// <param name="a">服务器发来的牌</param>
    public void SetHandCards(List<int> a)
    {
        // Replaces the whole hand, dropping groups, selection and cached candidates. The hand is
        // neither sorted nor drawn here; ShowAllCard does both.
        originalCard.Clear();
        CountBigger();
        cardGroup.Clear();
        cardIndex.Clear();
        groupIndex = 0;
        for (int i = 0; i < a.Count; i++)
        {
            originalCard.Add(OutLargeAndSmallCard(a[i]));
        }
    }
    /// <summary>
    /// 查找A到5的顺子
    /// </summary>
    private void FiveCard()
    {
        // Finds one A-2-3-4-5 straight from the first card found of each rank 1 to 5, then the
        // variants of its fifth card. start must be 1 on entry.
        copy.Clear();
        for (int i = 0; i < originalCopy.Count; i++)
        {
            if ((originalCopy[i] % 100 == 14 || originalCopy[i] % 100 == 15 ? (originalCopy[i] % 100) - 13 : originalCopy[i] % 100) == start)
            {
                start++;
                copy.Add(i);
                // For 103, 204, 305, 406, 108, 114, 215 this records positions 5, 6, 0, 1, 2: the
                // ace, the 2, then 3, 4 and 5.
                if (start == 6)
                {
                    index++;
                    List<int> five = new List<int>();
                    fiveCardType.Add(index, five);
                    fiveCardType[index].Add(copy[0]);
                    fiveCardType[index].Add(copy[1]);
                    fiveCardType[index].Add(copy[2]);
                    fiveCardType[index].Add(copy[3]);
                    fiveCardType[index].Add(copy[4]);
                    EquaNumAI(ref index, ref i);
                    break;
                }
                else
                {
                    i = -1;
                }
            }
        }
        // Set to 2 whether or not a straight was found, so SecondAceToKing, which Five calls next,
        // begins at rank 2.
        start = 2;
    }
    /// <summary>
    /// 解组
    /// </summary>
    private void UnGroup()
    {
        Debug.Log("当前要移除的组合数组为 " + groupIndex);
        // Requires groupIndex to be a current key. Ranks 14 and 15 go back into the hand as 1 and
        // 2, like the rest of originalCard.
        for (int i = 0; i < cardGroup[groupIndex].Count; i++)
        {
            if (cardGroup[groupIndex][i] % 100 == 14 || cardGroup[groupIndex][i] % 100 == 15)
            {
                cardGroup[groupIndex][i] = cardGroup[groupIndex][i] - 13;
            }
            originalCard.Add(cardGroup[groupIndex][i]);
        }
        // Keeps keys gapless: removing the last key is enough, otherwise each later group moves
        // down one key and the last key is removed. With groups 1, 2, 3 and groupIndex 2, group 3
        // becomes 2.
        if (groupIndex == cardGroup.Count)
        {
            cardGroup.Remove(groupIndex);
        }
        else
        {
            for (int i = groupIndex; i < cardGroup.Count; i++)
            {
                cardGroup[i] = cardGroup[i + 1];
            }
            cardGroup.Remove(cardGroup.Count);
        }
        // ShowAllCard resorts and redraws the enlarged hand, ShowGroupCard with cardNormal
        // reactivates the hand slots, and NormalGroup, given a group slot rather than cardNormal,
        // hides the unused slot and lays out the remaining groups again.
        ShowAllCard();
        ShowGroupCard(cardNormal);
        NormalGroup(groupCard.Find(groupIndex.ToString()).gameObject, null);
        groupIndex = 0;
    }
    /// <summary>
    /// 将14，15还原为A，2
    /// </summary>
    /// <param name="a"></param>
    private void SecondChange(List<int> a)
    {
        // Requires at least five entries; ranks above 13 at positions 0 to 4 drop by 13 in place,
        // so 114 becomes 101.
        for (int i = 0; i < 5; i++)
        {
            if (a[i] % 100 > 13)
            {
                a[i] -= 13;
            }
        }
    }
    /// <summary>
    /// 更改原始卡组  将出掉的牌从手牌中移除
    /// </summary>
    /// <param name="a"></param>
    void OriginalCardGroupModif(List<int> a)
    {
        // Played cards leave originalCard by value. originalCopy is then rebuilt with A and 2
        // raised by 13, and the selection is cleared before ProductCard redraws.
        for (int i = 0; i < a.Count; i++)
        {
            originalCard.Remove(a[i]);
        }
        originalCopy.Clear();
        for (int i = 0; i < originalCard.Count; i++)
        {
            originalCopy.Add(originalCard[i]);
        }
        for (int i = 0; i < originalCopy.Count; i++)
        {
            if (originalCopy[i] % 100 <= 2)
            {
                originalCopy[i] += 13;
            }
        }
        cardIndex.Clear();
        ProductCard(originalCard);
    }
    /// <summary>
    /// 大小怪兽转换
    /// </summary>
    /// <param name="a"></param>
    /// <returns></returns>
    public int OutLargeAndSmallCard(int a)
    {
        // Server numbers come in four blocks of thirteen: 1-13, 17-29, 33-45 and 49-61. Each maps
        // to rank 1-13 plus a hundreds digit, e.g. 20 becomes 304 and 50 becomes 402, and the
        // sprite lookups in ProductCard and buildGroup reverse this mapping.
        int b = 0;
        //黑方块
        if (a >= 1 && a <= 13)
        {
            b = a;
            return b + 100;
        }
        //梅花
        else if (a >= 17 && a <= 29)
        {
            b = a - 16;
            return b + 300;
        }
        //方块
        else if (a >= 33 && a <= 45)
        {
            b = a - 32;
            return b + 200;
        }
        //红桃
        else if (a >= 49 && a <= 61)
        {
            b = a - 48;
            return b + 400;
        }
        else
        {
            // A number outside the four blocks is logged and -1 is returned.
            Debug.LogError("服务器发送下来的数字为++++++++++++++++++++ " + a);
        }
        return -1;
    }
    /// <summary>
    /// 对手牌进行从小到大的排序 A和2放在最后
    /// </summary>
    public void ShowAllCard()
    {
        // Sorts by rank, then by hundreds digit; the two calls below move aces and then twos to
        // the end, so the slots read 3..K, A, 2.
        originalCard = LowToHigh(originalCard,  NC_CardType.zero);
        OriginalCard(1);
        OriginalCard(2);
        ProductCard(originalCard);
    }
    /// <summary>
    /// 必须出的牌 选中或取消选中
    /// </summary>
    /// <param name="a">必须出的牌</param>
    public void ClickTheTopPai(int a)
    {
        // A second call undoes the first: everything is lowered and the selection state cleared,
        // whatever a is.
        if (mustHCard != 0)
        {
            InitGroup();
            ResetAllCardDown();
            mustHCard = 0;
            groupIndex = 0;
            cardIndex.Clear();
            return;
        }
        // a is a suit * 100 + rank value. Groups are searched first, so a card inside a group
        // lifts that whole group.
        mustHCard = a;
        for (int i = 1; i < cardGroup.Count + 1; i++)
        {
            for (int j = 0; j < cardGroup[i].Count; j++)
            {
                if (a == cardGroup[i][j])
                {
                    // Only the first group that holds the card is lifted, and handCType is not
                    // recomputed here.
                    groupIndex = i;
                    groupCard.Find(i.ToString()).localPosition = new Vector3(groupCard.Find(i.ToString()).localPosition.x, 34, 0);
                    groupCardS.Find(i.ToString()).localPosition = new Vector3(groupCardS.Find(i.ToString()).localPosition.x, 34, 0);
                    for (int k = 0; k < cardGroup[i].Count; k++)
                    {
                        groupCard.Find(i.ToString()).GetChild(k).Find("back").gameObject.SetActive(true);
                        groupCardS.Find(i.ToString()).GetChild(k).Find("back").gameObject.SetActive(true);
                    }
                    return;
                }
            }
        }
        // Otherwise the loose card is lifted and its position added to cardIndex; a card found
        // nowhere leaves only mustHCard set.
        for (int i = 0; i < originalCard.Count; i++)
        {
            if (a == originalCard[i])
            {
                cardIndex.Add(i);
                cardNormal.GetChild(i).localPosition = new Vector3(cardNormal.GetChild(i).localPosition.x, 34, 0);
                cardNormalS.GetChild(i).localPosition = new Vector3(cardNormalS.GetChild(i).localPosition.x, 34, 0);
                cardNormal.GetChild(i).Find("back").gameObject.SetActive(true);
                cardNormalS.GetChild(i).Find("back").gameObject.SetActive(true);
                return;
            }
        }
    }
    /// <summary>
    /// 判断同花
    /// </summary>
    /// <param name="a">当前上家打出的牌最大牌 如果是第一次执行 这个参数是初始化的值</param>
    /// <param name="b">只判断能否大于上家</param>
    /// <param name="c">上家的牌型</param>
    void FlushSingle(int a, bool b, NC_CardType c)
    {
        Debug.Log("在同花顺中判断同花的 index为:" + index + " 当前的typelast" + c);
        // First call of a cycle: find the first flush whose fifth position beats a. Positions
        // ascend within a suit, so the fifth is the flush's highest card, and an equal rank is
        // settled by the hundreds digit.
        if (index == -1)
        {
            for (int i = 0; i < fiveCardType.Count; i++)
            {
                //后头的牌大于前面的牌
                if (originalCopy[fiveCardType[i][4]] % 100 > a % 100)
                {
                    index = i;
                    break;
                }
                else if (originalCopy[fiveCardType[i][4]] % 100 == a % 100 && originalCopy[fiveCardType[i][4]] / 100 > a / 100)
                {
                    index = i;
                    break;
                }
            }
        }
        //如果手牌含有大于上家的牌  则进行这个判断
        if (fiveCardType.Count > 0 && index > -1 && index < fiveCardType.Count)
        {
            //只是判断能否出
            if (b)
            {
                Debug.Log("手牌同花能大于上家");
                MThanL = true;
                return;
            }
            // Lifts the five cards in both views, records them in cardIndex and runs CLickNum so
            // handCType and the group button match the selection.
            for (int i = 0; i < 5; i++)
            {
                cardIndex.Add(fiveCardType[index][i]);
                cardNormal.GetChild(fiveCardType[index][i]).localPosition = new Vector3(cardNormal.GetChild(fiveCardType[index][i]).localPosition.x, 34, 0);
                cardNormalS.GetChild(fiveCardType[index][i]).localPosition = new Vector3(cardNormalS.GetChild(fiveCardType[index][i]).localPosition.x, 34, 0);
            }
            type = Type.normal;
            CLickNum(type);
        }
        else if (cardGroup.Count > 0 && start > -1)
        {
            for (int i = start; i <= cardGroup.Count; i++)
            {
                //如果出的牌是同花并且 数字大于上家   或者牌型为同花 并且 花色大于上家  或者牌型大于上家
                if (b && MyTongHua(cardGroup[i]))
                {
                    if (c > NC_CardType.flush)
                    {
                        Debug.Log("我有同花   上家的牌型大于同花");
                        return;
                    }
                    else if (c < NC_CardType.flush)
                    {
                        MThanL = true;
                        Debug.Log("我有同花   上家的牌型小于同花");
                        return;
                    }
                    else
                    {
                        Debug.Log("组合牌组  上家的牌型等于同花");
                    }
                }
                if (MyTongHua(cardGroup[i]))
                {
                    // The highest card of the group is treated as its top card, and A and 2 count
                    // as 14 and 15.
                    if (GroupTopCard(cardGroup[i]) % 100 > a % 100)
                    {
                        if (b)
                        {
                            Debug.Log("组合卡组 同花 中  数字大于上家");
                            MThanL = true;
                            return;
                        }
                        // GroupJudge lifts the slot while groupIndex still holds the old key, then
                        // InitGroup(i) selects and classifies the group. The order matters because
                        // GroupJudge lowers a group whose key equals groupIndex.
                        GroupJudge(groupCard.Find(i.ToString()).gameObject);
                        InitGroup(i);
                        start = i + 1;
                        if (start > cardGroup.Count)
                        {
                            start = -1;
                        }
                        break;
                    }
                }
                // Equal top rank: comparing the full values compares the hundreds digit, so a
                // group topping at 411 beats a = 311.
                if (MyTongHua(cardGroup[i]) && GroupTopCard(cardGroup[i]) % 100 == a % 100 && GroupTopCard(cardGroup[i]) > a)
                {
                    if (b)
                    {
                        Debug.Log("组合卡组 同花 中  花色大于上家");
                        MThanL = true;
                        return;
                    }
                    GroupJudge(groupCard.Find(i.ToString()).gameObject);
                    InitGroup(i);
                    start = i + 1;
                    if (start > cardGroup.Count)
                    {
                        start = -1;
                    }
                    break;
                }
                // Last key checked without a win: hide the buttons, flag isClickBth and reset the
                // cursors so the next call starts over with the hand candidates.
                if (i >= cardGroup.Count)
                {
                    groupBtn.gameObject.SetActive(false);
                    groupBtnS.gameObject.SetActive(false);
                    isClickBth = true;
                    start = 1;
                    index = -1;
                    groupIndex = 0;
                }
            }
        }
        else
        {
            // No candidate in the hand or in the groups, or the group cursor has already run out.
            groupBtn.gameObject.SetActive(false);
            groupBtnS.gameObject.SetActive(false);
            isClickBth = true;
            start = 1;
            index = -1;
            groupIndex = 0;
        }
    }
    /// <summary>
    /// 初始化计数参数  排序序列
    /// </summary>
    public void CountBigger()
    {
        // Must run whenever the hand or the search changes: it resets index, start and start2,
        // marks the cache stale and empties every candidate dictionary and copy.
        CountSelectCard();
        screenCard = false;
        fairType.Clear();
        lastCardType.Clear();
        fiveCardType.Clear();
        copy.Clear();
    }
    /// <summary>
    /// 判断四代一
    /// </summary>
    /// <param name="a">当前上家打出的牌最大牌 如果是第一次执行 这个参数是初始化的值</param>
    /// <param name="b">只判断能否大于上家</param>
    /// <param name="c">上家的牌型</param>
    void FourSingle(int a, bool b, NC_CardType c)
    {
        // Hand candidates come from CLickNumFourAndOne and are already limited to quads above a,
        // so the current one is used without further comparison.
        if (fiveCardType.Count > 0 && index != -1)
        {
            if (b)
            {
                MThanL = true;
                return;
            }
            for (int i = 0; i < 5; i++)
            {
                cardIndex.Add(fiveCardType[index][i]);
                cardNormal.GetChild(fiveCardType[index][i]).localPosition = new Vector3(cardNormal.GetChild(fiveCardType[index][i]).localPosition.x, 34, 0);
                cardNormalS.GetChild(fiveCardType[index][i]).localPosition = new Vector3(cardNormalS.GetChild(fiveCardType[index][i]).localPosition.x, 34, 0);
            }
            type = Type.normal;
            CLickNum(type);
        }
        else if (cardGroup.Count > 0 && start > -1)
        {
            for (int i = start; i <= cardGroup.Count; i++)
            {
                //如果出的牌是四代一并且 牌型大于上家 这种情况不可能先出 如果牌型小于上家 那一定出不了 如果牌型等于上家 要在判断当前三条的大小
                if (b && My4(cardGroup[i]))
                {
                    if (c > NC_CardType.fourKind)
                    {
                        Debug.Log("我有四带一  上家的牌型大于四带一");
                        return;
                    }
                    else if (c < NC_CardType.fourKind)
                    {
                        MThanL = true;
                        Debug.Log("我有四带一  上家的牌型小于四带一");
                        return;
                    }
                }
                // In a rank-sorted group position 2 is in the quad; its rank, with A and 2 at 14
                // and 15, must exceed a's rank. A group 105, 102, 202, 302, 402 ranks 15.
                if (My4(cardGroup[i]) && (cardGroup[i][2] % 100 == 1 || cardGroup[i][2] % 100 == 2 ? (((cardGroup[i][2]) % 100) + 13) : ((cardGroup[i][2]) % 100)) > ((a % 100)))
                {
                    if (b)
                    {
                        MThanL = true;
                        return;
                    }
                    GroupJudge(groupCard.Find(i.ToString()).gameObject);
                    InitGroup(i);
                    start = i + 1;
                    if (start > cardGroup.Count)
                    {
                        start = -1;
                    }
                    break;
                }
                if (i >= cardGroup.Count)
                {
                    groupBtn.gameObject.SetActive(false);
                    groupBtnS.gameObject.SetActive(false);
                    isClickBth = true;
                    start = 1;
                    // -2 lets CLickNumFourAndOne restart at its first hand candidate on the next
                    // call.
                    index = -2;
                    groupIndex = 0;
                }
            }
        }
        else
        {
            groupBtn.gameObject.SetActive(false);
            groupBtnS.gameObject.SetActive(false);
            isClickBth = true;
            start = 1;
            index = -2;
            groupIndex = 0;
        }
        Debug.Log("index++++++++++" + index + start);
    }
    /// <summary>
    /// 判断对子
    /// </summary>
    /// <param name="a">当前上家打出的牌最大牌 如果是第一次执行 这个参数是初始化的值</param>
    /// <param name="b">只判断能否大于上家</param>
    void EquaSingle(int a, bool b)
    {
        // Hand pairs from CLickNumFair already beat a; the current one is lifted in both views and
        // classified by CLickNum.
        if (lastCardType.Count > 0 && index != -1)
        {
            if (b)
            {
                MThanL = true;
                return;
            }
            cardNormal.GetChild(lastCardType[index][0]).localPosition = new Vector3(cardNormal.GetChild(lastCardType[index][0]).localPosition.x, 34, 0);
            cardNormal.GetChild(lastCardType[index][1]).localPosition = new Vector3(cardNormal.GetChild(lastCardType[index][1]).localPosition.x, 34, 0);
            cardNormalS.GetChild(lastCardType[index][0]).localPosition = new Vector3(cardNormalS.GetChild(lastCardType[index][0]).localPosition.x, 34, 0);
            cardNormalS.GetChild(lastCardType[index][1]).localPosition = new Vector3(cardNormalS.GetChild(lastCardType[index][1]).localPosition.x, 34, 0);
            cardIndex.Add(lastCardType[index][0]);
            cardIndex.Add(lastCardType[index][1]);
            type = Type.normal;
            Debug.Log("点击对子++++++++++++");
            CLickNum(type);
        }
        else if (cardGroup.Count > 0 && start > -1)
        {
            //index2为组合序列中上家对子转换后的和，用来判断
            int index2 = 0;
            for (int i = start; i <= cardGroup.Count; i++)
            {
                //判断组合中的数与最上边的数进行比对，如果成对子了，i++
                if (cardGroup[i].Count == 2 && cardGroup[i][0] % 100 == a % 100 && cardGroup[i][0] / 100 > a / 100)
                {
                    if (b)
                    {
                        MThanL = true;
                        return;
                    }
                    GroupJudge(groupCard.Find(i.ToString()).gameObject);
                    InitGroup(i);
                    start = i + 1;
                    if (start > cardGroup.Count)
                    {
                        start = -1;
                    }
                    break;

                }
                if (cardGroup[i].Count == 2)
                {
                    // A and 2 are raised to 14 and 15 before the comparison, so a pair of 2s ranks
                    // 15 and beats a pair of aces at 14.
                    int z = (cardGroup[i][0] % 100 == 1 || cardGroup[i][0] % 100 == 2 ? (((cardGroup[i][0]) % 100) + 13) : ((cardGroup[i][0]) % 100));
                    index2 = z;
                    if (z > ((a % 100)))
                    {
                        if (b)
                        {
                            MThanL = true;
                            return;
                        }
                        GroupJudge(groupCard.Find(i.ToString()).gameObject);
                        InitGroup(i);
                        start = i + 1;
                        if (start > cardGroup.Count)
                        {
                            start = -1;
                        }
                        break;
                    }
                }
                // After the last key the buttons are hidden and the cursors reset; -2 makes
                // CLickNumFair restart at its first candidate.
                if (i >= cardGroup.Count)
                {
                    Debug.Log("进入pair隐藏组合按钮了");
                    groupBtn.gameObject.SetActive(false);
                    groupBtnS.gameObject.SetActive(false);
                    start = 1;
                    index = -2;
                    groupIndex = 0;
                }
            }
        }
        else
        {
            Debug.Log("进入pair隐藏组合按钮了");
            groupBtn.gameObject.SetActive(false);
            groupBtnS.gameObject.SetActive(false);
            start = 1;
            index = -2;
            groupIndex = 0;
        }
        Debug.Log("index++++++++++" + index + start);
    }
    /// <summary>
    /// 判断是否是同花
    /// </summary>
    /// <param name="a"></param>
    /// <returns></returns>
    bool MyTongHua(List<int> a)
    {
        bool z = false;

        // Only five cards can be a flush. Each neighbour must share the hundreds digit, and the
        // first mismatch ends the check with false.
        if (a.Count == 5)
        {

            for (int i = 0; i < 4; i++)
            {
                if (a[i] / 100 == a[i + 1] / 100)
                {
                    z = true;
                }
                else
                {
                    z = false;
                    break;
                }
            }
        }


        return z;
    }
    /// <summary>
    /// 组合卡组中最大的牌 A，2按14，15计算
    /// </summary>
    private int GroupTopCard(List<int> g)
    {
        int top = 0;
        for (int k = 0; k < g.Count; k++)
        {
            // Only ranks are compared, so among equal ranks the first seen is kept: 101, 105, 109,
            // 111, 113 gives 114.
            int v = g[k] % 100 <= 2 ? g[k] + 13 : g[k];
            if (v % 100 > top % 100)
            {
                top = v;
            }
        }
        return top;
    }
    /// <summary>
    /// 判断要出的牌是否能大于上家
    /// </summary>
    /// <param name="a">上家的牌型</param>
    /// <param name="b">上家出的牌</param>
    /// <param name="num">必须包含的牌</param>
    public void PlayJudgment(NC_CardType a, List<int> b, int num = 0)
    {
        int z = 0;
        acceptCard.Clear();
        isOutOfLastCard = false;
        //获取所有要出的牌
        List<int> copyCard = new List<int>();
        // A loose selection takes precedence over a lifted group. In the group case copyCard is
        // the stored list itself, so the five-card sorting below reorders that group.
        if (cardIndex.Count > 0)
        {
            for (int i = 0; i < cardIndex.Count; i++)
            {
                copyCard.Add(originalCard[cardIndex[i]]);
            }
        }
        else if (groupIndex != 0)
        {
            copyCard = cardGroup[groupIndex];
        }
        if (copyCard.Count == 0)
        {
            return;
        }
        // A required card must be in the selection; otherwise the method returns with
        // isOutOfLastCard false.
        if (num > 0)
        {
            for (int i = 0; i < copyCard.Count; i++)
            {
                if (num == copyCard[i])
                {
                    isOutOfLastCard = true;
                    break;
                }
                else if (i == copyCard.Count - 1)
                {
                    Debug.Log("当前必须包含" + num);
                    return;
                }
            }
        }
        // Same threshold as in PromptCard: z is the previous top card with A and 2 at 14 and 15,
        // or 0 when there is no previous hand.
        if (b.Count > 0)
        {
            for (int i = 0; i < b.Count; i++)
            {
                acceptCard.Add(OutLargeAndSmallCard(b[i]));
            }
            acceptCard = LowToHigh(acceptCard, a);
            Debug.Log("当前上家出的牌最大1的数为" + acceptCard[acceptCard.Count - 1]);
            GetMaxCardAccordingToType(a, b, ref z);
            Debug.Log("当前上家出的牌最大2的数为" + z);
        }
        // An unrecognised selection is not judged; when a required card was given, handCType
        // becomes single before returning.
        if (handCType == NC_CardType.zero)
        {
            if (num > 0)
            {
                num = 0;
                handCType = NC_CardType.single;
            }
            return;//如果要出的牌不符合规则  就不需要判断是否大于上家
        }
        // For a five-card previous hand the selection is sorted by LowToHigh and then by WhoBig,
        // highest rank first.
        if (b.Count == 5)
        {
            copyCard = LowToHigh(copyCard, handCType);
            copyCard.Sort(WhoBig);
            //查看牌型是否与上家牌型一致
            if (handCType == a)
            {
                switch (a)
                {
                    //如果是四代一  三代二 比较中间的牌
                    case NC_CardType.fullHouse:
                    case NC_CardType.fourKind:
                        // Middle card of the sorted five, with 2 counted as 15 and 1 as 14: z =
                        // 109 against a full house of queens passes because 9 < 12.
                        if (z % 100 < (copyCard[2] % 100 == 2 ? 15 : copyCard[2] % 100 == 1 ? 14 : copyCard[2] % 100))
                        {
                            isOutOfLastCard = true;
                        }
                        break;
                    //如果是五连系列  看最大的牌是不是比上家大
                    case NC_CardType.straight:
                    case NC_CardType.flush:
                    case NC_CardType.SFlush:
                        Debug.Log("当前我的最大值为：" + copyCard[0]);
                        // Top card by rank, then by hundreds digit: z = 310 loses to 410 and to
                        // any jack.
                        if (z % 100 < (copyCard[0] % 100))
                        {
                            isOutOfLastCard = true;
                        }
                        else if (z % 100 == (copyCard[0] % 100) && (z / 100) < (copyCard[0] / 100))
                        {
                            isOutOfLastCard = true;
                        }
                        break;
                }
            }
            else
            //查看该牌型是否大于上家牌型
            {
                // Between different five-card types only a larger enum value passes.
                if (handCType > a)
                {
                    isOutOfLastCard = true;
                }
            }
        }
        else if (handCType == a)
        {
            //相等的情况下  看最大的值是否大于上家
            if (z % 100 < (copyCard[0] % 100 == 2 ? 15 : copyCard[0] % 100 == 1 ? 14 : copyCard[0] % 100))
            {
                isOutOfLastCard = true;
            }
            else if (z % 100 == (copyCard[0] % 100 == 2 ? 15 : copyCard[0] % 100 == 1 ? 14 : copyCard[0] % 100) && (z / 100) < (copyCard[0] / 100))
            {
                isOutOfLastCard = true;
            }
        }
        else if (a == NC_CardType.zero && handCType != NC_CardType.zero)
        {
            isOutOfLastCard = true;
        }
    }
    /// <summary>
    /// 将Card Number进行从小到大的排序
    /// </summary>
    /// <param name="a"></param>
    /// <param name="b"></param>
    /// <returns></returns>
    private List<int> LowToHigh(List<int> a, NC_CardType b)
    {
        bool judge = false;
        // Only five-card lists get their aces raised to 14, and the presence of a 3 is noted.
        if (a.Count == 5)
        {
            for (int i = 0; i < 5; i++)
            {
                if (a[i] % 100 == 3)
                {
                    judge = true;
                }
                if (a[i] % 100 == 1)
                {
                    a[i] = a[i] + 13;
                }
            }
        }
        // Straights that contain a 3, such as A-2-3-4-5, and every straight flush turn the first
        // 114 back into 101 so that ace sorts low.
        if ((judge && b == NC_CardType.straight) || b == NC_CardType.SFlush)
        {
            for (int i = 0; i < 5; i++)
            {
                if (a[i] % 100 == 14)
                {
                    a[i] = a[i] - 13;
                    break;
                }
            }
        }
        // The first pass sorts by rank ascending and the second orders equal ranks by hundreds
        // digit: 305, 105, 104 becomes 104, 105, 305.
        for (int i = 0; i < a.Count - 1; i++)
        {
            for (int j = 0; j < a.Count - 1 - i; j++)
            {
                if (a[j] % 100 > a[j + 1] % 100)
                {
                    int temp = a[j];
                    a[j] = a[j + 1];
                    a[j + 1] = temp;
                }
            }
        }
        for (int i = 0; i < a.Count - 1; i++)
        {
            for (int j = 0; j < a.Count - 1 - i; j++)
            {
                if (a[j] % 100 == a[j + 1] % 100 && a[j] / 100 > a[j + 1] / 100)
                {
                    int temp = a[j];
                    a[j] = a[j + 1];
                    a[j + 1] = temp;
                }
            }
        }
        // The list is sorted in place and the same object is returned, so a caller that passes a
        // stored list sees it changed.
        return a;
    }
    /// <summary>
    /// 按照ID设置卡组的图片
    /// </summary>
    /// <param name="a"></param>
    /// <param name="b"></param>
    private void buildGroup(Transform a, List<int> b)
    {
        // A group shows up to five cards; image slots beyond its count are hidden.
        for (int i = 0; i < 5; i++)
        {
            if (i >= b.Count)
            {
                a.Find("Image" + (i + 1)).gameObject.SetActive(false);
                continue;
            }
            a.Find("Image" + (i + 1)).gameObject.SetActive(true);
            // Values 14 and 15 are rewritten in the stored list as 1 and 2, so a drawn group holds
            // plain ranks afterwards.
            if (b[i] % 100 == 14 || b[i] % 100 == 15)
            {
                b[i] -= 13;
            }
            // Sprite numbers reverse OutLargeAndSmallCard: rank, rank + 32, rank + 16 or rank + 48
            // by hundreds digit, so 304 uses 20.
            switch (b[i] / 100)
            {
                case 1:
                    a.Find("Image" + (i + 1)).gameObject.GetComponent<Image>().sprite = UIGame14Root.GetInstance().GetCardSprite(b[i] % 100);
                    break;
                case 2:
                    a.Find("Image" + (i + 1)).gameObject.GetComponent<Image>().sprite = UIGame14Root.GetInstance().GetCardSprite(b[i] % 100 + 32);
                    break;
                case 3:
                    a.Find("Image" + (i + 1)).gameObject.GetComponent<Image>().sprite = UIGame14Root.GetInstance().GetCardSprite(b[i] % 100 + 16);
                    break;
                case 4:
                    a.Find("Image" + (i + 1)).gameObject.GetComponent<Image>().sprite = UIGame14Root.GetInstance().GetCardSprite(b[i] % 100 + 48);
                    break;
            }
        }
    }
    /// <summary>
    /// 索引从大到小
    /// </summary>
    static int IndexHighToLow(int x, int y)
    {
        // Descending order for List.Sort, used on cardIndex.
        if (x > y)
        {
            return -1;
        }
        else if (x < y)
        {
            return 1;
        }
        return 0;
    }
    /// <summary>
    /// 找出手牌中能大于上家的单张
    /// </summary>
    /// <param name="a">上家最大的牌</param>
    void CLickNumSingle(int a)
    {
        // Within a cycle, step past the last hint; running off the end sets -1, so Single selects
        // nothing and the next call starts from 0.
        if (index != -1)
        {
            index++;
            if (index >= originalCopy.Count)
            {
                index = -1;
                return;
            }
        }
        // Takes the first card at or after index that beats a, either by the same rank with a
        // higher hundreds digit or by a higher rank. With a = 310 and copy 105, 210, 410, 111,
        // successive calls give 2, then 3, then none.
        for (int i = index == -1 ? 0 : index; i < originalCopy.Count; i++)
        {
            if (originalCopy[i] % 100 == a % 100 && originalCopy[i] / 100 > a / 100)
            {
                index = i;
                return;
            }
            else if (originalCopy[i] % 100 > a % 100)
            {
                index = i;
                return;
            }
        }
    }
    /// <summary>
    /// 对点击的单牌牌型进判断是否包含三条 其中包含几个三条
    /// </summary>
    /// <param name="a">上家最大的牌</param>
    private void CLickNumThree(int a)
    {
        // Advances within a cycle; past the last triple it reports -1 so ThreeSingle turns to the
        // groups.
        if (index > -1)
        {
            index++;
            if (index >= lastCardType.Count)
            {
                index = -1;
                return;
            }
        }
        Debug.Log("index" + index);
        // A -2 left after the groups were exhausted restarts at the first hand triple.
        if (screenCard)
        {
            Debug.Log("手牌没有发生变化 不需要从新筛选");
            if (index == -2)
            {
                index = 0;
            }
            return;
        }
        // Builds every triple above a into lastCardType, keyed from 0.
        EquaThree(0, 1, a);
        index = 0;
        Debug.Log(lastCardType.Count);
    }
    /// <summary>
    /// 单个角标抬起、放下
    /// </summary>
    /// <param name="a"></param>
    public void ClickCard(GameObject a)
    {
        Debug.Log("点击原始卡组  要把组合卡组归零");
        // Only moves the slot and its highlight; cardIndex is not changed here. The slot's name is
        // its 1-based number, so position name - 1 is tested.
        if (!cardIndex.Contains(int.Parse(a.name) - 1))
        {
            Debug.Log("原始卡组抬起++++++++");
            a.transform.Find("back").gameObject.SetActive(true);
            a.transform.localPosition = new Vector3(a.transform.localPosition.x, 34, 0);
        }
        else
        {
            Debug.Log("原始卡组放下++++++++++++");
            a.transform.localPosition = new Vector3(a.transform.localPosition.x, 0, 0);
            a.transform.Find("back").gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// 对于点击的3代2 在原始卡组中，遍历出来该牌型所有序列
    /// </summary>
    /// <param name="a">上家最大的牌</param>
    private void CLickNumThreeAndTwo(int a)
    {
        // Same cursor handling as CLickNumFourAndOne.
        if (index > -1)
        {
            index++;
            if (index >= fiveCardType.Count)
            {
                index = -1;
                return;
            }
        }
        if (screenCard)
        {
            Debug.Log("手牌没有发生变化 不需要从新筛选");
            if (index == -2)
            {
                index = 0;
            }
            return;
        }
        // Triples above a go to lastCardType and every pair in the hand, of any rank, to fairType,
        // both keyed from 0.
        EquaThree(0, 1, a);
        LargeSingle(0, 1);
        for (int i = 0; i < lastCardType.Count; i++)
        {
            for (int j = 0; j < fairType.Count; j++)
            {
                // Each triple is combined with each pair that does not start at the same position,
                // e.g. triple (2, 3, 4) with pair (0, 1) gives candidate 2, 3, 4, 0, 1.
                if (lastCardType[i][0] != fairType[j][0])
                {
                    List<int> five = new List<int>();
                    index++;
                    fiveCardType.Add(index, five);
                    fiveCardType[index].Add(lastCardType[i][0]);//原始牌中第一张牌在原始卡组中的索引
                    fiveCardType[index].Add(lastCardType[i][1]);//原始牌中第二张牌在原始卡组中的索引
                    fiveCardType[index].Add(lastCardType[i][2]);//原始牌中第三张牌在原始卡组中的索引
                    fiveCardType[index].Add(fairType[j][0]);//配副手法中的第一张牌在原始卡组中的索引
                    fiveCardType[index].Add(fairType[j][1]);//配副手法中的第二章牌在原始卡组中的索引
                }
            }
        }
        index = 0;
    }
    /// <summary>
    /// 点击解组手牌归零 快速出牌不会走这里
    /// </summary>
    public void InitGroup()
    {
        // Lowers all six group slots and all thirteen hand slots in both views and hides their
        // highlights; selection fields are not cleared.
        for (int j = 1; j <= 6; j++)
        {
            groupCard.Find(j.ToString()).localPosition = new Vector3(groupCard.Find(j.ToString()).localPosition.x, 0, 0);
            BackImageSorting(groupCard.Find(j.ToString()).gameObject, false);
            groupCardS.Find(j.ToString()).localPosition = new Vector3(groupCardS.Find(j.ToString()).localPosition.x, 0, 0);
            BackImageSorting(groupCardS.Find(j.ToString()).gameObject, false);
        }
        for (int i = 1; i <= 13; i++)
        {
            cardNormal.Find(i.ToString()).localPosition = new Vector3(cardNormal.Find(i.ToString()).localPosition.x, 0, 0);
            cardNormal.Find(i.ToString() + "/back").gameObject.SetActive(false);
            cardNormalS.Find(i.ToString()).localPosition = new Vector3(cardNormalS.Find(i.ToString()).localPosition.x, 0, 0);
            cardNormalS.Find(i.ToString() + "/back").gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// 判断手牌中是否有该牌型
    /// </summary>
    /// <param name="a">4 顺子 5 同花 6 三代二 7 四代一 8 同花顺</param>
    public bool DisplayCondition(int a)
    {
        // Clears cached state so the chosen builder runs on the current originalCopy; the stored
        // groups are not examined. Codes outside 4 to 8 find nothing and return false.
        CountBigger();
        switch (a)
        {
            //五连
            case 4:
                FiveSingle(0);
                break;
            //同花
            case 5:
                FlushSingle(0);
                break;
            //三代二
            case 6:
                CLickNumThreeAndTwo(0);
                break;
            //四代一
            case 7:
                CLickNumFourAndOne(0);
                break;
            //同花顺
            case 8:
                // Straight flushes are kept in lastCardType, not fiveCardType, so this case
                // returns on its own.
                Debug.Log("进入同花顺判断");
                SFlushSingle(0);
                Debug.Log("当前有多少个同花顺" + lastCardType.Count);
                if (lastCardType.Count > 0)
                {
                    return true;
                }
                return false;
        }
        // For codes 4 to 7 any entry in fiveCardType means the hand holds that type. The builders
        // leave screenCard false, so a later PromptCard rebuilds.
        if (fiveCardType.Count > 0)
        {
            Debug.Log("Type为" + a);
            return true;
        }
        return false;
    }
    /// <summary>
    /// 判断是否是四代一
    /// </summary>
    /// <param name="a"></param>
    /// <returns></returns>
    bool My4(List<int> a)
    {
        // Expects rank order, as left by CLickNum's Straight call or by the group sort; the quad
        // then fills positions 0-3 or 1-4.
        if (a.Count != 5)
        {
            return false;
        }
        // Position 2 is in the quad either way: 107, 207, 307, 407, 109 matches 3333x and 103,
        // 107, 207, 307, 407 matches x3333.
        if (a[0] % 100 == a[2] % 100)
        {
            //3333x
            if (a[0] % 100 == a[1] % 100 && a[2] % 100 == a[3] % 100)
            {
                Debug.Log("四带一");
                return true;
            }
        }
        else
        {
            //x3333
            if (a[4] % 100 == a[2] % 100 && a[4] % 100 == a[3] % 100 && a[1] % 100 == a[2] % 100)
            {
                Debug.Log("四带一");
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// 得到选中的牌组集合
    /// </summary>
    /// <returns></returns>
    public List<int> ResultCard()
    {
        List<int> pushData = new List<int>();
        // A loose selection wins over a lifted group. Both paths return new lists of card values,
        // and null means nothing is selected.
        if (cardIndex.Count != 0)
        {
            foreach (var item in cardIndex)
            {
                pushData.Add(originalCard[item]);
            }
            return pushData;
        }
        else if (groupIndex != 0)
        {
            for (int i = 0; i < cardGroup[groupIndex].Count; i++)
            {
                pushData.Add(cardGroup[groupIndex][i]);
            }
            if (pushData.Count == 0)
            {
                return null;
            }
            return pushData;

        }
        return null;
    }
    /// <summary>
    /// 判断同花顺
    /// </summary>
    /// <param name="a">当前上家打出的牌最大牌 如果是第一次执行 这个参数是初始化的值</param>
    /// <param name="b">只判断能否大于上家</param>
    /// <param name="c">上家的牌型</param>
    void SFlush(int a, bool b, NC_CardType c)
    {
        // First call of a cycle: take the first straight flush whose top card beats a. Its values
        // go back to ranks 1 to 13 and LowToHigh with SFlush puts an ace at the bottom, so 101 to
        // 105 of one suit tops at 105.
        if (index == -1)
        {
            for (int i = 0; i < lastCardType.Count; i++)
            {
                int z = 0;
                List<int> order = new List<int>();
                for (int j = 0; j < 5; j++)
                {
                    order.Add(originalCopy[lastCardType[i][j]] % 100 > 13 ? originalCopy[lastCardType[i][j]] - 13 : originalCopy[lastCardType[i][j]]);
                }
                z = LowToHigh(order, NC_CardType.SFlush)[4];
                //后头的牌大于前面的牌
                if (z % 100 > a % 100)
                {
                    index = i;
                    break;
                }
                else if (z % 100 == a % 100 && z > a)
                {
                    index = i;
                    break;
                }
            }
        }
        //如果手牌含有大于上家的牌  则进行这个判断
        if (lastCardType.Count > 0 && index > -1 && index < lastCardType.Count)
        {
            //只是判断能否出
            if (b)
            {
                MThanL = true;
                return;
            }
            for (int i = 0; i < 5; i++)
            {
                cardIndex.Add(lastCardType[index][i]);
                cardNormal.GetChild(lastCardType[index][i]).localPosition = new Vector3(cardNormal.GetChild(lastCardType[index][i]).localPosition.x, 34, 0);
                cardNormalS.GetChild(lastCardType[index][i]).localPosition = new Vector3(cardNormalS.GetChild(lastCardType[index][i]).localPosition.x, 34, 0);
            }
            type = Type.normal;
            CLickNum(type);
        }
        else if (cardGroup.Count > 0 && start > -1)
        {
            // Group scan as for flushes, except that a group must pass both MyTongHua and
            // Straight.
            for (int i = start; i <= cardGroup.Count; i++)
            {
                if (b && MyTongHua(cardGroup[i]) && Straight(cardGroup[i]))
                {
                    if (c > NC_CardType.SFlush)
                    {
                        Debug.Log("我有同花顺   上家的牌型也不能大于同花");
                        return;
                    }
                    else if (c < NC_CardType.SFlush)
                    {
                        MThanL = true;
                        Debug.Log("我有同花顺   上家的牌型小于同花顺");
                        return;
                    }
                    else
                    {
                        Debug.Log("组合牌组  上家的牌型等于同花顺");
                    }
                }
                if (MyTongHua(cardGroup[i]) && Straight(cardGroup[i]))
                {
                    // Straight has just sorted the group in place, so position 4 is its top; an
                    // ace there, from 10-J-Q-K-A, counts as 14.
                    if ((cardGroup[i][4] % 100 == 1 ? (cardGroup[i][4] + 13) % 100 : cardGroup[i][4] % 100) > a % 100)
                    {
                        if (b)
                        {
                            MThanL = true;
                            return;
                        }
                        GroupJudge(groupCard.Find(i.ToString()).gameObject);
                        InitGroup(i);
                        start = i + 1;
                        if (start > cardGroup.Count)
                        {
                            start = -1;
                        }
                        break;
                    }
                }
                // An equal top rank wins on the hundreds digit, compared through the full values.
                if (MyTongHua(cardGroup[i]) && Straight(cardGroup[i]) && cardGroup[i][4] % 100 == a % 100 && cardGroup[i][4] > a)
                {
                    if (b)
                    {
                        MThanL = true;
                        return;
                    }
                    GroupJudge(groupCard.Find(i.ToString()).gameObject);
                    InitGroup(i);
                    start = i + 1;
                    if (start > cardGroup.Count)
                    {
                        start = -1;
                    }
                    break;
                }
                // Same reset as the other five-card selectors once the last key has failed.
                if (i >= cardGroup.Count)
                {
                    groupBtn.gameObject.SetActive(false);
                    groupBtnS.gameObject.SetActive(false);
                    isClickBth = true;
                    start = 1;
                    index = -1;
                    groupIndex = 0;
                }
            }
        }
        else
        {
            groupBtn.gameObject.SetActive(false);
            groupBtnS.gameObject.SetActive(false);
            isClickBth = true;
            start = 1;
            index = -1;
            groupIndex = 0;
        }
        Debug.Log(isClickBth);
    }
    /// <summary>
    /// 将手牌中同花的序列存储到fiveCardType中
    /// </summary>
    /// <param name="a"></param>
    void FlushSingle(int a)
    {
        // Steps the cursor without a bound check; FlushSingle(int, bool, NC_CardType) treats an
        // index past the end as no hand candidate.
        if (index > -1)
        {
            index++;
        }
        if (screenCard)
        {
            Debug.Log("手牌没有发生变化 不需要从新筛选");
            return;
        }
        // Builds the flush candidates only when the cache is stale.
        Flush();
    }
    /// <summary>
    /// 将手牌中顺子的序列存储到fiveCardType中
    /// </summary>
    /// <param name="a"></param>
    void FiveSingle(int a)
    {
        // Same cursor step as FlushSingle(int); Five builds the straights only when the cache is
        // stale.
        if (index > -1)
        {
            index++;
        }
        if (screenCard)
        {
            Debug.Log("手牌没有发生变化 不需要从新筛选");
            return;
        }
        Five();
    }
    /// <summary>
    /// 判断当前点击牌的单牌是否为对子
    /// </summary>
    /// <param name="a"></param>
    bool PairJugdgeM(List<int> a)
    {
        // Sets handCType as a side effect, before CLickNum's later checks may overwrite it.
        if (a.Count == 2 && a[0] % 100 == a[1] % 100)
        {
            handCType = NC_CardType.pair;
            Debug.Log("是对子");
            return true;
        }

        return false;
    }
    /// <summary>
    /// 得到卡组中可能用到的出牌组合
    /// </summary>
    public List<int> GetCanUse()
    {
        int num = -1;
        List<int> Copy = new List<int>();
        if (cardGroup.Count > 0)
        {
            // Adds one code per type a five-card group matches, so a straight flush adds 4, 0 and
            // 1, and codes can repeat across groups.
            for (int j = 1; j <= cardGroup.Count; j++)
            {
                if (cardGroup[j].Count == 5)
                {
                    // Straight sorts each stored group it checks in place.
                    if (Straight(cardGroup[j]) && MyTongHua(cardGroup[j]))
                    {
                        num = 4;
                        Copy.Add(num);
                    }
                    if (Straight(cardGroup[j]))
                    {
                        num = 0;
                        Copy.Add(num);
                    }
                    if (MyTongHua(cardGroup[j]))
                    {
                        num = 1;
                        Copy.Add(num);
                    }
                    if (FullHouse(cardGroup[j]))
                    {
                        num = 2;
                        Copy.Add(num);
                    }
                    if (My4(cardGroup[j]))
                    {
                        num = 3;
                        Copy.Add(num);
                    }
                }
            }
        }
        return Copy;
    }
    /// <summary>
    /// 判断三代二
    /// </summary>
    /// <param name="a">当前上家打出的牌最大牌 如果是第一次执行 这个参数是初始化的值</param>
    /// <param name="b">只判断能否大于上家</param>
    /// <param name="c">上家的牌型</param>
    void FullHouse(int a, bool b, NC_CardType c)
    {
        // Hand full houses were built against a, so the current one is used directly.
        if (fiveCardType.Count > 0 && index != -1)
        {
            if (b)
            {
                MThanL = true;
                return;
            }
            for (int i = 0; i < 5; i++)
            {
                cardIndex.Add(fiveCardType[index][i]);
                cardNormal.GetChild(fiveCardType[index][i]).localPosition = new Vector3(cardNormal.GetChild(fiveCardType[index][i]).localPosition.x, 34, 0);
                cardNormalS.GetChild(fiveCardType[index][i]).localPosition = new Vector3(cardNormalS.GetChild(fiveCardType[index][i]).localPosition.x, 34, 0);
            }
            type = Type.normal;
            CLickNum(type);
        }
        else if (cardGroup.Count > 0 && start > -1)
        {
            // Group scan: probe answers for other previous types first, then a full house whose
            // middle rank, with A and 2 at 14 and 15, beats a.
            for (int i = start; i <= cardGroup.Count; i++)
            {
                if (b && FullHouse(cardGroup[i]))
                {
                    if (c > NC_CardType.fullHouse)
                    {
                        Debug.Log("上家的牌型 大于 三代二");
                        return;
                    }
                    else if (c < NC_CardType.fullHouse)
                    {
                        MThanL = true;
                        Debug.Log("上家的牌型 小于 三代二");
                        return;
                    }
                }
                // Position 2 is in the triple of a rank-sorted group: 109, 209, 309, 105, 205
                // ranks 9.
                if (FullHouse(cardGroup[i]) && (cardGroup[i][2] % 100 == 1 || cardGroup[i][2] % 100 == 2 ? (((cardGroup[i][2]) % 100) + 13) : ((cardGroup[i][2]) % 100)) > ((a % 100)))
                {
                    if (b)
                    {
                        MThanL = true;
                        Debug.Log("组合卡组 三代二 能大于上家");
                        return;
                    }
                    GroupJudge(groupCard.Find(i.ToString()).gameObject);
                    InitGroup(i);
                    start = i + 1;
                    if (start > cardGroup.Count)
                    {
                        start = -1;
                    }
                    break;
                }
                // Exhausted groups: -2 restarts CLickNumThreeAndTwo at its first candidate on the
                // next call.
                if (i >= cardGroup.Count)
                {
                    groupBtn.gameObject.SetActive(false);
                    groupBtnS.gameObject.SetActive(false);
                    isClickBth = true;
                    start = 1;
                    index = -2;
                }
            }
        }
        else
        {
            groupBtn.gameObject.SetActive(false);
            groupBtnS.gameObject.SetActive(false);
            isClickBth = true;
            start = 1;
            index = -2;
            groupIndex = 0;

        }
        Debug.Log("index++++++++++" + index + start);
    }
    /// <summary>
    /// 重置计数参数
    /// </summary>
    public void CountSelectCard()
    {
        // Resets only the cursors; the candidate dictionaries are left as they are.
        index = -1;
        start = 1;
        start2 = 1;
    }
    /// <summary>
    /// 选中卡组取消
    /// </summary>
    public void CloseHightLight()
    {
        // Forgets the selection without lowering any slot.
        cardIndex.Clear();
        groupIndex = 0;
    }
    /// <summary>
    /// 生成用于计算的手牌副本 A，2改为14，15
    /// </summary>
    public void GroupOutType()
    {
        // Runs at the end of each ProductCard. While screenCard is true originalCopy is kept, so
        // cached positions still refer to the same cards.
        cardIndex.Clear();
        if (screenCard)
        {
            return;
        }
        originalCopy.Clear();

        for (int i = 0; i < originalCard.Count; i++)
        {
            originalCopy.Add(originalCard[i]);
        }

        for (int i = 0; i < originalCopy.Count; i++)
        {
            if (originalCopy[i] % 100 <= 2)
            {
                originalCopy[i] += 13;
            }
        }
    }
    public static CardDataManager GetInstance()
    {
        return _instence;
    }
    /// <summary>
    /// 从小到大
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <returns></returns>
    static int WhoSmall(int x, int y)
    {
        // Compares ranks only; equal ranks count as equal whatever the suit.
        if (x % 100 > y % 100)
        {
            return 1;
        }
        else if (x % 100 == y % 100)
        {
            return 0;
        }
        else
        {
            return -1;
        }
    }
    /// <summary>
    /// 将出掉的牌从组合卡组和手牌中移除
    /// </summary>
    /// <param name="a">出牌组合序列</param>
    public void RemoveOutCards(int[] a)
    {
        bool mark = false;
        List<int> Modif_card = new List<int>();
        // Played cards arrive as server numbers and are converted so they can be matched against
        // groups and originalCard.
        for (int i = 0; i < a.Length; i++)
        {
            Modif_card.Add(OutLargeAndSmallCard(a[i]));
        }
        // A group holding a played card is ungrouped first, returning all its cards to
        // originalCard; OriginalCardGroupModif then removes the played ones, so the rest of that
        // group goes back to the loose hand.
        if (cardGroup.Count > 0)
        {
            for (int i = 0; i < cardGroup.Count; i++)
            {
                for (int j = 0; j < cardGroup[i + 1].Count; j++)
                {
                    for (int k = 0; k < a.Length; k++)
                    {
                        if (Modif_card[k] == cardGroup[i + 1][j])
                        {
                            groupIndex = i + 1;
                            UnGroup();
                            mark = true;
                            break;
                        }
                    }
                    if (mark)
                    {
                        break;
                    }
                }
            }
        }
        // Everything is lowered before the hand is rebuilt and redrawn.
        InitGroup();
        OriginalCardGroupModif(Modif_card);
    }
    /// <summary>
    /// 判断顺子系列
    /// </summary>
    /// <param name="a">当前上家打出的牌最大牌 如果是第一次执行 这个参数是初始化的值</param>
    /// <param name="b">只判断能否大于上家</param>
    /// <param name="c">上家的牌型</param>
    void FiveSingle(int a, bool b, NC_CardType c)
    {
        Debug.Log("当前原始手牌是否有能大于上家的五连" + fiveCardType.Count);
        // First call of a cycle: choose the first straight whose top beats a. Values go back to
        // ranks 1 to 13, and LowToHigh with straight keeps 10-J-Q-K-A topping at 114 but lowers
        // the ace when a 3 is present, so A-2-3-4-5 tops at its 5.
        if (index == -1)
        {
            for (int i = 0; i < fiveCardType.Count; i++)
            {
                int z = 0;
                List<int> order = new List<int>();
                for (int j = 0; j < 5; j++)
                {
                    order.Add(originalCopy[fiveCardType[i][j]] % 100 > 13 ? originalCopy[fiveCardType[i][j]] - 13 : originalCopy[fiveCardType[i][j]]);
                }
                z = LowToHigh(order, NC_CardType.straight)[4];
                //后头的牌大于前面的牌
                if (z % 100 > a % 100)
                {
                    index = i;
                    break;
                }
                else if (z % 100 == a % 100 && z > a)
                {
                    index = i;
                    break;
                }
            }
        }
        // An index past the end, left by FiveSingle(int), or -1 when nothing beat a, sends the
        // search to the groups.
        if (fiveCardType.Count > 0 && index > -1 && index < fiveCardType.Count)
        {
            //只是判断能否出
            if (b)
            {
                Debug.Log("手牌五连能大于上家");
                MThanL = true;
                return;
            }
            for (int i = 0; i < 5; i++)
            {
                cardIndex.Add(fiveCardType[index][i]);
                cardNormal.GetChild(fiveCardType[index][i]).localPosition = new Vector3(cardNormal.GetChild(fiveCardType[index][i]).localPosition.x, 34, 0);
                cardNormalS.GetChild(fiveCardType[index][i]).localPosition = new Vector3(cardNormalS.GetChild(fiveCardType[index][i]).localPosition.x, 34, 0);
            }
            type = Type.normal;
            CLickNum(type);
        }
        else if (cardGroup.Count > 0 && start > -1)
        {
            // Group scan from start: a stored straight may beat a by rank, by hundreds digit on an
            // equal top, or in a probe by facing a weaker previous type.
            for (int i = start; i <= cardGroup.Count; i++)
            {
                if (Straight(cardGroup[i]))
                {
                    Debug.Log("如果我有五连  那么数组中第一个数为" + cardGroup[i][0] + "最后一个数为" + cardGroup[i][4]);
                }
                //如果出的牌是五连并且 数字大于上家   或者牌型为五连 并且 花色大于上家  或者牌型大于上家
                if (b && Straight(cardGroup[i]))
                {
                    if (c > NC_CardType.straight)
                    {
                        Debug.Log("我有五连   上家的牌型大于五连");
                        return;
                    }
                    else if (c < NC_CardType.straight)
                    {
                        MThanL = true;
                        Debug.Log("我有五连   上家的牌型也不会小于五连");
                        return;
                    }
                    else
                    {
                        Debug.Log("组合牌组  上家的牌型等于五连");
                    }
                }
                if (Straight(cardGroup[i]))
                {
                    // Straight sorted the group just above, so position 4 is its top, with an ace
                    // counted as 14.
                    if ((cardGroup[i][4] % 100 == 1 ? (cardGroup[i][4] + 13) % 100 : cardGroup[i][4] % 100) > a % 100)
                    {
                        if (b)
                        {
                            Debug.Log("组合牌组五连能大于上家  数字大于上家");
                            MThanL = true;
                            return;
                        }
                        GroupJudge(groupCard.Find(i.ToString()).gameObject);
                        InitGroup(i);
                        start = i + 1;
                        if (start > cardGroup.Count)
                        {
                            start = -1;
                        }
                        break;
                    }
                }
                if (Straight(cardGroup[i]) && cardGroup[i][4] % 100 == a % 100 && cardGroup[i][4] > a)
                {
                    if (b)
                    {
                        Debug.Log("组合牌组五连能大于上家  花色大于上家");
                        MThanL = true;
                        return;
                    }
                    GroupJudge(groupCard.Find(i.ToString()).gameObject);
                    InitGroup(i);
                    start = i + 1;
                    if (start > cardGroup.Count)
                    {
                        start = -1;
                    }
                    break;
                }
                if (i >= cardGroup.Count)
                {
                    groupBtn.gameObject.SetActive(false);
                    groupBtnS.gameObject.SetActive(false);
                    isClickBth = true;
                    start = 1;
                    index = -1;
                    groupIndex = 0;
                }
            }
        }
        else
        {
            groupBtnS.gameObject.SetActive(false);
            groupBtn.gameObject.SetActive(false);
            isClickBth = true;
            start = 1;
            index = -1;
            groupIndex = 0;
        }
    }
    /// <summary>
    /// 选中或取消组合卡组
    /// </summary>
    /// <param name="a"></param>
    public void InitGroup(int a)
    {
        // Switches the source to group and drops any loose selection.
        type = Type.group;
        cardIndex.Clear();
        // Selecting a different group classifies it through CLickNum, which parses the key from
        // the last character of a.ToString(); choosing the lifted key again only clears
        // groupIndex.
        if (groupIndex == 0 || groupIndex != a)
        {
            CLickNum(type, a.ToString());
            groupIndex = a;
        }
        else
        {
            groupIndex = 0;
        }
    }
    /// <summary>
    /// 查找手牌中的顺子 存入fiveCardType
    /// </summary>
    /// <param name="a">顺子第一张牌的索引</param>
    /// <param name="b">当前比较的牌的索引</param>
    private void EquaSingle(int a, int b)
    {
        // The end of the hand ends the scan; Five resets index afterwards in any case.
        if (b >= originalCopy.Count)
        {
            start2 = 1;
            index = -1;
            return;
        }
        // copy holds the run's positions, starting with a. Card b extends the run when its rank
        // equals a's rank plus start2, and a 2 (rank 15) never does. With ranks 3, 4, 5, 6, 7, 7
        // at positions 0..5 this records 0-4, then EquaNumAI adds 0, 1, 2, 3, 5.
        if (originalCopy[a] % 100 + start2 == originalCopy[b] % 100 && originalCopy[b] % 100 < 15)
        {
            start2++;
            copy.Add(b);
            if (start2 >= 5)
            {
                List<int> five = new List<int>();
                index++;
                Debug.Log("当前五连的idenx为" + index);
                fiveCardType.Add(index, five);
                fiveCardType[index].Add(copy[0]);
                fiveCardType[index].Add(copy[1]);
                fiveCardType[index].Add(copy[2]);
                fiveCardType[index].Add(copy[3]);
                fiveCardType[index].Add(b);
                start2 = 1;
                EquaNumAI(ref index, ref b);
                // After a straight, the next start is the first position whose rank differs from
                // a's, so each starting rank is tried once.
                for (int i = a + 1; i < originalCopy.Count; i++)
                {
                    if (originalCopy[i] % 100 != originalCopy[a] % 100)
                    {
                        a = i;
                        copy.Clear();
                        copy.Add(a);
                        EquaSingle(a, a + 1);
                        return;
                    }
                }
            }
            EquaSingle(a, b + 1);
        }
        //相等的牌 跳过
        else if ((originalCopy[a] % 100 + start2 > originalCopy[b] % 100) && originalCopy[b] % 100 < 15)
        {
            EquaSingle(a, b + 1);
        }
        else if (originalCopy[b] % 100 < 15)
        {
            start2 = 1;
            a = b;
            copy.Clear();
            copy.Add(a);
            Debug.Log("此时既不相等也不相连");
            EquaSingle(a, b + 1);
        }
    }
    /// <summary>
    /// 判断是否属于五连范围
    /// </summary>
    /// <param name="a"></param>
    /// <returns></returns>
    bool Straight(List<int> a)
    {
        // Only five cards qualify. The caller's list is sorted by rank in place, and when the
        // lowest is an ace and the highest a king the ace is moved to the end.
        if (a.Count != 5)
        {
            return false;
        }
        a.Sort(WhoSmall);
        Debug.Log("排序后的数组为 ：" + a[0] + a[1] + a[2] + a[3] + a[4]);
        //将10,J,Q,K,A的情况中A转换为14
        if (a[0] % 100 == 1 && a[4] % 100 == 13)
        {
            int temp = a[0] + 13;
            for (int i = 0; i < 4; i++)
            {
                a[i] = a[i + 1];
            }
            a[4] = temp;
        }
        Debug.Log("如果是10JQKA ：" + a[0] + a[1] + a[2] + a[3] + a[4]);
        // Each of the four gaps between neighbours must be exactly 1.
        if (Math.Abs(a[4] % 100 - a[3] % 100) == Math.Abs(a[3] % 100 - a[2] % 100) && Math.Abs(a[3] % 100 - a[2] % 100) == Math.Abs(a[2] % 100 - a[1] % 100)
            && Math.Abs(a[2] % 100 - a[1] % 100) == Math.Abs(a[1] % 100 - a[0] % 100) && Math.Abs(a[1] % 100 - a[0] % 100) == 1)
        {
            // On both paths an ace raised to 114 is turned back into 101 and keeps its place at
            // the end.
            SecondChange(a);
            return true;
        }
        SecondChange(a);
        return false;
    }
    /// <summary>
    /// 判断单张
    /// </summary>
    /// <param name="a">只判断能否大于上家</param>
    void Single(bool a)
    {
        // index is a position in originalCopy chosen by CLickNumSingle, and -1 means nothing beats
        // the previous card.
        if (index != -1)
        {
            if (a)
            {
                MThanL = true;
                return;
            }
            // Lifts one card without calling CLickNum, so handCType is set directly and the group
            // button is hidden.
            cardIndex.Add(index);
            cardNormal.GetChild(index).localPosition = new Vector3(cardNormal.GetChild(index).localPosition.x, 34, 0);
            groupBtn.gameObject.SetActive(false);
            cardNormalS.GetChild(index).localPosition = new Vector3(cardNormalS.GetChild(index).localPosition.x, 34, 0);
            groupBtnS.gameObject.SetActive(false);
            handCType = NC_CardType.single;
        }
    }
    /// <summary>
    /// 查找手牌中所有的顺子
    /// </summary>
    void Five()
    {
        // Order matters: FiveCard expects start 1 and leaves 2 for SecondAceToKing, which clears
        // copy and restores 1. copy is then seeded with position 0 for the general scan.
        FiveCard();
        SecondAceToKing();
        copy.Add(0);
        EquaSingle(0, 1);
        // Leaves index at -1 so the selectors search candidates from the first.
        index = -1;
    }
    /// <summary>
    /// 刷新手牌显示
    /// </summary>
    /// <param name="a">手牌 为空时使用原始手牌</param>
    public void ProductCard(List<int> a)
    {
        // null means redraw originalCard.
        if (a == null)
        {
            a = originalCard;
        }
        // Group highlights are cleared, while positions stay as they are.
        for (int i = 0; i < 6; i++)
        {
            BackImageSorting(groupCard.Find((i + 1).ToString()).gameObject, false);
            BackImageSorting(groupCardS.Find((i + 1).ToString()).gameObject, false);
        }
        for (int i = 0; i < 13; i++)
        {
            cardNormal.Find((i + 1).ToString() + "/back").gameObject.SetActive(false);
            cardNormalS.Find((i + 1).ToString() + "/back").gameObject.SetActive(false);
            // Slots beyond the hand are hidden; they are not reactivated here, ShowGroupCard does
            // that.
            if (i >= a.Count)
            {
                cardNormal.Find((i + 1).ToString()).gameObject.SetActive(false);
                cardNormalS.Find((i + 1).ToString()).gameObject.SetActive(false);
                continue;
            }
            // Sprite numbers reverse OutLargeAndSmallCard, as in buildGroup.
            switch (a[i] / 100)
            {
                case 1:
                    cardNormal.Find((i + 1).ToString()).gameObject.GetComponent<Image>().sprite = UIGame14Root.GetInstance().GetCardSprite(a[i] % 100);
                    cardNormalS.Find((i + 1).ToString()).gameObject.GetComponent<Image>().sprite = UIGame14Root.GetInstance().GetCardSprite(a[i] % 100);
                    break;
                case 2:
                    cardNormal.Find((i + 1).ToString()).gameObject.GetComponent<Image>().sprite = UIGame14Root.GetInstance().GetCardSprite(a[i] % 100 + 32);
                    cardNormalS.Find((i + 1).ToString()).gameObject.GetComponent<Image>().sprite = UIGame14Root.GetInstance().GetCardSprite(a[i] % 100 + 32);
                    break;
                case 3:
                    cardNormal.Find((i + 1).ToString()).gameObject.GetComponent<Image>().sprite = UIGame14Root.GetInstance().GetCardSprite(a[i] % 100 + 16);
                    cardNormalS.Find((i + 1).ToString()).gameObject.GetComponent<Image>().sprite = UIGame14Root.GetInstance().GetCardSprite(a[i] % 100 + 16);
                    break;
                case 4:
                    cardNormal.Find((i + 1).ToString()).gameObject.GetComponent<Image>().sprite = UIGame14Root.GetInstance().GetCardSprite(a[i] % 100 + 48);
                    cardNormalS.Find((i + 1).ToString()).gameObject.GetComponent<Image>().sprite = UIGame14Root.GetInstance().GetCardSprite(a[i] % 100 + 48);
                    break;
            }
        }
        // Refreshes originalCopy unless the cache is valid, and clears cardIndex in both cases.
        GroupOutType();
    }
    /// <summary>
    /// 从大到小
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <returns></returns>
    static int WhoBig(int x, int y)
    {
        // Puts higher ranks first when used with List.Sort; it returns only -1 or 0.
        if (x % 100 > y % 100)
        {
            return -1;
        }
        return 0;
    }
    /// <summary>
    /// 按花色找出同花 存入fiveCardType
    /// </summary>
    /// <param name="a">花色</param>
    /// <param name="b">fiveCardType中的索引</param>
    void EquaAndSingle(int a, int b)
    {
        // Each suit with five or more cards yields candidates made of its first four cards plus
        // each later card: positions 0, 2, 4, 6, 8, 9 give 0, 2, 4, 6, 8 and 0, 2, 4, 6, 9.
        if (fairType.ContainsKey(a) && fairType[a].Count >= 5)
        {
            copy.Clear();
            Length = fairType[a].Count;
            // With six or more cards of the suit and a 2 among them, the last position of that
            // suit is left out of the scan; twos sort to the end of the hand.
            if (fairType[a].Count >= 6)
            {
                for (int i = 0; i < fairType[a].Count; i++)
                {
                    if (originalCopy[fairType[a][i]] % 100 == 15)
                    {
                        Length = fairType[a].Count - 1;
                        break;
                    }
                }
            }
            for (int i = 0; i < Length; i++)
            {
                copy.Add(fairType[a][i]);
                if (copy.Count == 5)
                {
                    List<int> five = new List<int>();
                    fiveCardType.Add(b, five);
                    fiveCardType[b].Add(copy[0]);
                    fiveCardType[b].Add(copy[1]);
                    fiveCardType[b].Add(copy[2]);
                    fiveCardType[b].Add(copy[3]);
                    fiveCardType[b].Add(copy[4]);
                    b++;
                    copy.RemoveAt(4);
                }
            }
        }
        // The recursion walks suit keys 1 to 4 and stops after key 5, which has no entry.
        if (a > 4)
        {
            return;
        }
        EquaAndSingle(a + 1, b);
    }
    /// <summary>
    /// 选中手牌中的牌
    /// </summary>
    /// <param name="a">牌在手牌中的索引</param>
    public void SetCardIndex(List<int> a)
    {
        // Replaces any selection with the given hand positions and classifies them.
        cardIndex.Clear();
        type = Type.normal;
        for (int i = 0; i < a.Count; i++)
        {
            cardIndex.Add(a[i]);
        }
        CLickNum(type);
    }
    /// <summary>
    /// 找出手牌中大于上家的四条 存入lastCardType
    /// </summary>
    private void EquaFour(int a, int b, int c)
    {
        // Same scan as EquaThree with a run of four: positions a, a + 1, a + 2 and b are stored,
        // and only ranks above c % 100 count.
        if (b >= originalCopy.Count)
        {
            start2 = 1;
            index = -1;
            return;
        }
        if (originalCopy[a] % 100 == originalCopy[b] % 100 && originalCopy[b] % 100 > c % 100)
        {
            start2++;
            if (start2 >= 4)
            {
                List<int> five = new List<int>();
                index++;
                lastCardType.Add(index, five);
                lastCardType[index].Add(a);
                lastCardType[index].Add(a + 1);
                lastCardType[index].Add(a + 2);
                lastCardType[index].Add(b);
            }
        }
        else
        {
            start2 = 1;
            a = b;
        }
        EquaFour(a, b + 1, c);
    }
    /// <summary>
    /// 三条单牌判断
    /// </summary>
    /// <param name="a">上家最大的牌</param>
    /// <param name="b">只判断能否大于上家</param>
    void ThreeSingle(int a, bool b)
    {
        // Hand triples come from CLickNumThree; the current one is lifted and classified.
        if (lastCardType.Count > 0 && index != -1)
        {
            if (b)
            {
                MThanL = true;
                return;
            }
            for (int i = 0; i < 3; i++)
            {
                cardIndex.Add(lastCardType[index][i]);
                cardNormal.GetChild(lastCardType[index][i]).localPosition = new Vector3(cardNormal.GetChild(lastCardType[index][i]).localPosition.x, 34, 0);
                cardNormalS.GetChild(lastCardType[index][i]).localPosition = new Vector3(cardNormalS.GetChild(lastCardType[index][i]).localPosition.x, 34, 0);
            }
            type = Type.normal;
            CLickNum(type);
        }
        else if (cardGroup.Count > 0 && start > -1)
        {
            for (int i = start; i <= cardGroup.Count; i++)
            {
                //组合卡组中含有3连卡组
                if (cardGroup[i].Count == 3)
                {
                    int z = (cardGroup[i][0] % 100 == 1 || cardGroup[i][0] % 100 == 2 ? (((cardGroup[i][0]) % 100) + 13) : ((cardGroup[i][0]) % 100));
                    if (z > ((a % 100)))
                    {
                        if (b)
                        {
                            MThanL = true;
                            return;
                        }
                        GroupJudge(groupCard.Find(i.ToString()).gameObject);
                        InitGroup(i);
                        start = i + 1;
                        if (start > cardGroup.Count)
                        {
                            start = -1;
                        }
                        break;
                    }
                }
                if (i >= cardGroup.Count)
                {
                    groupBtn.gameObject.SetActive(false);
                    groupBtnS.gameObject.SetActive(false);
                    start = 1;
                    index = -2;
                    groupIndex = 0;
                }

            }
        }
        else
        {
            groupBtn.gameObject.SetActive(false);
            groupBtnS.gameObject.SetActive(false);
            start = 1;
            index = -2;
            groupIndex = 0;

        }
        Debug.Log("index++++++++++" + index + start);
    }
    /// <summary>
    /// 将手牌中点击的牌转移到最上方的组合卡组 或刷新组合卡组
    /// </summary>
    /// <param name="a"></param>
    /// <param name="b">手牌中选中的牌的索引</param>
    void NormalGroup(GameObject a, List<int> b)
    {
        // cardNormal routes to group creation; any other object means a group slot after UnGroup,
        // so the group layout is rebuilt.
        if (a.name == "CardNormal")
        {
            GroupJudge(b);
        }
        else
        {
            // UnGroup has already removed a key, so slot Count + 1 is the one left empty.
            groupCard.Find((cardGroup.Count + 1).ToString()).gameObject.SetActive(false);
            groupCardS.Find((cardGroup.Count + 1).ToString()).gameObject.SetActive(false);
            foreach (var item in cardGroup.Keys)
            {
                GameObject card = groupCard.Find(item.ToString()).gameObject;
                card.SetActive(true);
                if (item > 1)
                {
                    // Same spacing as ShowGroupCard uses for the first view.
                    card.transform.localPosition = new Vector3(
                           groupCard.Find((item - 1).ToString()).localPosition.x
                           - (cardGroup[item - 1].Count * 21 + 70) + 10,
                           0, 0);
                }
                buildGroup(card.transform, cardGroup[item]);
                GameObject card2 = groupCardS.Find(item.ToString()).gameObject;
                card2.SetActive(true);
                if (item > 1)
                {
                    // The second view's spacing here: after a five-card group at x = 0 the next
                    // goes to 0 - ((5 - 2) * 30 + 140) = -230.
                    card2.transform.localPosition = new Vector3(
                           groupCardS.Find((item - 1).ToString()).localPosition.x
                           - ((cardGroup[item - 1].Count - 2) * 30 + 140),
                           0, 0);
                }
                buildGroup(card2.transform, cardGroup[item]);
            }
        }
    }
    /// <summary>
    /// 将手牌中同花顺的序列存储到lastCardType中
    /// </summary>
    /// <param name="a"></param>
    void SFlushSingle(int a)
    {
        if (index > -1)
        {
            index++;
        }
        if (screenCard)
        {
            Debug.Log("手牌没有发生变化 不需要从新筛选");
            return;
        }
        // Five rebuilds every straight into fiveCardType; each one whose five cards share a suit
        // is copied by reference into lastCardType.
        Five();
        List<int> five = new List<int>();
        for (int i = 0; i < fiveCardType.Count; i++)
        {
            for (int j = 0; j < fiveCardType[i].Count; j++)
            {
                five.Add(originalCopy[fiveCardType[i][j]]);
            }
            if (MyTongHua(five))
            {
                // index arrives as -1, so the first match is stored at key 0 and index then counts
                // the stored entries.
                if (index == -1)
                {
                    index++;
                }
                lastCardType.Add(index, fiveCardType[i]);
                index++;
            }
            five.Clear();
        }
        // Leaves index at -1 for SFlush's first-call search.
        index = -1;
    }
    /// <summary>
    /// 组合卡组选中图片显示或隐藏
    /// </summary>
    /// <param name="a">组合卡组</param>
    /// <param name="b">是否显示</param>
    void BackImageSorting(GameObject a, bool b)
    {
        // Touches the first five children, so a group slot must have at least five.
        for (int i = 0; i < 5; i++)
        {
            a.transform.GetChild(i).Find("back").gameObject.SetActive(b);
        }
    }
    /// <summary>
    /// 判断当前点击牌的单牌是否为三条
    /// </summary>
    /// <param name="a"></param>
    bool ThreeJugdgeM(List<int> a)
    {
        // Sets handCType as a side effect, like PairJugdgeM.
        if (a.Count == 3 && a[0] % 100 == a[1] % 100 && a[2] % 100 == a[1] % 100)
        {
            handCType = NC_CardType.triple;
            Debug.Log("是三条");
            return true;
        }
        return false;
    }
    /// <summary>
    /// 找出手牌中大于上家的三条 存入lastCardType
    /// </summary>
    private void EquaThree(int a, int b, int c)
    {
        // The end of the hand resets start2 to 1 and index to -1.
        if (b >= originalCopy.Count)
        {
            start2 = 1;
            index = -1;
            return;
        }
        // a stays on the first card of an equal-rank run while b advances, and start2 counts the
        // run. Only ranks above c % 100 count, so c = 0 allows every triple.
        if (originalCopy[a] % 100 == originalCopy[b] % 100 && originalCopy[b] % 100 > c % 100)
        {
            start2++;
            // Each card that makes the run three or longer adds the set a, a + 1, b: ranks 6, 6,
            // 6, 6 at positions 0..3 give 0, 1, 2 and 0, 1, 3.
            if (start2 >= 3)
            {
                List<int> five = new List<int>();
                index++;
                lastCardType.Add(index, five);
                lastCardType[index].Add(a);
                lastCardType[index].Add(a + 1);
                lastCardType[index].Add(b);
            }
        }
        else
        {
            start2 = 1;
            a = b;
        }
        EquaThree(a, b + 1, c);
    }
    /// <summary>
    /// 顺子最后一张牌有相同点数时 追加顺子序列
    /// </summary>
    /// <param name="Group_Number">fiveCardType中的索引</param>
    /// <param name="Twonext_Number">顺子最后一张牌的索引</param>
    void EquaNumAI(ref int Group_Number, ref int Twonext_Number)
    {
        // Stops at the end of the hand.
        if (Twonext_Number + 1 >= originalCopy.Count)
        {
            return;
        }
        //当出现对数时
        if (originalCopy[Twonext_Number] % 100 == originalCopy[Twonext_Number + 1] % 100)
        {
            Twonext_Number = Twonext_Number + 1;
            Group_Number = Group_Number + 1;
            List<int> five = new List<int>();
            fiveCardType.Add(Group_Number, five);
            fiveCardType[Group_Number].Add(copy[0]);
            fiveCardType[Group_Number].Add(copy[1]);
            fiveCardType[Group_Number].Add(copy[2]);
            fiveCardType[Group_Number].Add(copy[3]);
            fiveCardType[Group_Number].Add(Twonext_Number);
            EquaNumAI(ref Group_Number, ref Twonext_Number);
        }
    }
    /// <summary>
    /// 找出手牌中所有能大于上家的对子
    /// </summary>
    /// <param name="a">上家最大的牌</param>
    private void CLickNumFair(int a)
    {
        // Advances within a cycle; past the end it reports -1 so EquaSingle turns to the groups.
        if (index > -1)
        {
            index++;
            if (index >= lastCardType.Count)
            {
                index = -1;
                return;
            }
        }
        Debug.Log("index" + index);
        if (screenCard)
        {
            Debug.Log("手牌没有发生变化 不需要从新筛选");
            if (index == -2)
            {
                index = 0;
            }
            return;
        }
        // enter runs one ahead of i and each adjacent equal pair is tested. A rank equal to a's
        // needs a higher hundreds digit on the second card, and a higher rank always qualifies.
        int enter = 1;
        for (int i = 0; i < originalCopy.Count - 1; i++)
        {
            if (enter >= originalCopy.Count)
            {
                enter = originalCopy.Count - 1;
            }
            //判断你出的牌是不是和上家的牌相等
            if (originalCopy[i] % 100 == originalCopy[enter] % 100 && originalCopy[enter] % 100 == a % 100)
            {
                if (originalCopy[enter] / 100 > a / 100)
                {
                    List<int> five = new List<int>();
                    index++;
                    lastCardType.Add(index, five);
                    lastCardType[index].Add(i);
                    lastCardType[index].Add(enter);
                }
            }
            else if (originalCopy[i] % 100 == originalCopy[enter] % 100 && originalCopy[enter] % 100 > a % 100)
            {
                List<int> five = new List<int>();
                index++;
                lastCardType.Add(index, five);
                lastCardType[index].Add(i);
                lastCardType[index].Add(enter);
                if (enter + 1 >= originalCopy.Count)
                {
                    break;
                }
                // A third card of the same rank: i-- keeps i on the same card so it pairs with the
                // next one; otherwise i jumps so the next test starts at enter.
                if (originalCopy[i] % 100 == originalCopy[enter + 1] % 100)
                {
                    i--;
                }
                else
                {
                    i = enter - 1;
                }
            }
            enter++;
        }
        // The cursor is set to the first candidate; EquaSingle checks Count before using it.
        index = 0;
        Debug.Log(lastCardType.Count);
    }
}
