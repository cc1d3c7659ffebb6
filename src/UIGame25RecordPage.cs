/*
 * Shows the detail of one game-25 record in a horizontal and a vertical layout at the same time.
 * DoInit or DoInitHistory hooks up the close buttons and the whirl control, subscribes
 * OnReceiveRequest to notify event 9, then sends a history-detail query for the room and period,
 * serialized as JSON inside a global game message. When the reply arrives, OnReceiveRequest
 * decodes the record and writes the same values into both layouts: header texts, a grid of
 * symbols, a three-slot multiplier strip and one row per winning line. The dictionaries allImg and
 * winRect are filled by that handler and emptied by OnDisable and PlaybackEnd, which also drop the
 * subscription.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using DG.Tweening;

public class UIGame25RecordPage : MonoBehaviour {
	[SerializeField] UIWhirlScp m_WhirlScp;
	/// <summary>
	/// Symbol sprites indexed by symbol id minus one, so id 1 uses element 0.
	/// </summary>
	[SerializeField] Sprite[] speciesImg;

	/// <summary>
	/// Multiplier sprites in the order of the res list in OnReceiveRequest (1, 2, 3, 5, 10, 15).
	/// m_MultipleBkg follows the same order, so each array needs at least six entries.
	/// </summary>
	[SerializeField] public Sprite[] m_Multiple;
	[SerializeField] public Sprite[] m_MultipleBkg;
	
	[Header("Horizontal")]
	[SerializeField] GameObject m_BaseGameRootH;
	[SerializeField] Button m_CloseButton;
	[SerializeField] Text m_UniqueIdText;
	[SerializeField] Text m_GameIdText;
	[SerializeField] Text m_PlayerNameText;
	[SerializeField] Text m_EndBalanceText;
	[SerializeField] Text m_TotalBetText;
	[SerializeField] Text m_WinScoreText;
	[SerializeField] Text m_TimeText;
    /// <summary>
    /// Symbol slots laid out row by row, three per row: slot i*3+j holds column j of row i.
    /// </summary>
    [SerializeField] Image[] allImage;
    /// <summary>
    /// Three multiplier slots: 0 is the left neighbour, 1 the chosen value, 2 the right neighbour.
    /// mulBkgImage uses the same positions.
    /// </summary>
    [SerializeField] Image[] mulImage;
	[SerializeField] Image[] mulBkgImage;
    /// <summary>
    /// One marker per pay line, indexed by line number minus one.
    /// </summary>
    [SerializeField] GameObject[] fiveLine;
	[SerializeField] RectTransform m_ScrollContent;
	/// <summary>
	/// Rows for winning lines, filled in the order the record lists them. The first three children
	/// of each row must carry an Image, and each row must have a direct child named Text.
	/// </summary>
	[SerializeField] GameObject[] lineData;

	[Header("Vertical")]
	[SerializeField] GameObject m_BaseGameRootV;
	[SerializeField] Button m_CloseButtonV;
	[SerializeField] Text m_UniqueIdTextV;
	[SerializeField] Text m_GameIdTextV;
	[SerializeField] Text m_PlayerNameTextV;
	[SerializeField] Text m_EndBalanceTextV;
	[SerializeField] Text m_TotalBetTextV;
	[SerializeField] Text m_WinScoreTextV;
	[SerializeField] Text m_TimeTextV;
	[SerializeField] RectTransform m_ScrollContentV;
	[SerializeField] GameObject[] fiveLineV;
	[SerializeField] Image[] allImageV;
    [SerializeField] Image[] mulImageV;
	[SerializeField] Image[] mulBkgImageV;
	[SerializeField] GameObject[] lineDataS;



    /// <summary>
    /// Frame number two frames after the latest whirl change; -1 until the first change.
    /// </summary>
    int _updateContentSizeDetalFrame = -1;
	/// <summary>
	/// Symbols of each pay line, keyed by line number minus one and rebuilt from allImg on each
	/// reply.
	/// </summary>
	Dictionary<int, string[]> winRect = new Dictionary<int, string[]>();
	/// <summary>
	/// Split symbol ids of each LineBets row, keyed by row index. Both dictionaries are filled with
	/// Add, which throws on an existing key, so they must be empty before a reply is handled.
	/// </summary>
	Dictionary<int, string[]> allImg = new Dictionary<int, string[]>();

   /// <summary>
   /// Each call adds the close and whirl handlers again. The reply comes back through event 9 to
   /// OnReceiveRequest.
   /// </summary>
   internal void DoInit(string gameId, string quesId) 
   {
           if (m_CloseButton != null) { m_CloseButton.onClick.AddListener(new UnityEngine.Events.UnityAction(OnCloseButton)); }
		   if (m_CloseButtonV != null) { m_CloseButtonV.onClick.AddListener(new UnityEngine.Events.UnityAction(OnCloseButton)); }

		   if (m_WhirlScp != null) { m_WhirlScp.onWhirlChange += this.OnDragWhirlScp; }

           Singleton<GlobalEventNotify>.GetInstance().Subscribe(9, this.OnReceiveRequest);

           LormelixProto.CS_SUBS_QUERY_ROOM_HISTROY_DETAIL gr = new LormelixProto.CS_SUBS_QUERY_ROOM_HISTROY_DETAIL
           {
               cmd = LormelixProto.Command.CS_SUBS_QUERY_ROOM_HISTROY_DETAIL,
               body = new LormelixProto.CS_SUBS_QUERY_ROOM_HISTROY_DETAIL_body()
           };
           // TryParse writes 0 when the text is not a number, so an unreadable id queries room 0;
           // the period behaves the same way.
           int.TryParse(gameId,out gr.body.roomId);

           long.TryParse(quesId,out gr.body.periode);

           // The query is serialized on its own and carried as the subMsg string of the outer
           // message, which is serialized again before sending.
           string bk = UnityEngine.JsonUtility.ToJson(gr);
           ClientProto.CS_CMD_SINGLG_GAME_GLOBAL_MSG gs = new ClientProto.CS_CMD_SINGLG_GAME_GLOBAL_MSG
           {
               cmd = (int)ClientProto.CommandId.CMD_SINGLG_GAME_GLOBAL_MSG,
               body = new ClientProto.CS_CMD_SINGLG_GAME_GLOBAL_MSG_body
               {
                   gameId = "25",
                   subMsgId = LormelixProto.Command.CS_SUBS_QUERY_ROOM_HISTROY_DETAIL,
                   subMsg = bk
               }
           };
            string a =  UnityEngine.JsonUtility.ToJson(gs);
            NetWorkManager.Send(a, false);
    }
   private void OnDragWhirlScp(UIWhirlScp.EN_WhirlForward a)
   {
       // Only records the target frame; the whirl change does nothing else here.
       _updateContentSizeDetalFrame = Time.frameCount + 2;
   }

   private void OnCloseButton()
    {
        PageManager.bas(PageManager.vt);
    }

   private void OnDrag(UIWhirlScp.EN_WhirlForward a)
   {
       _updateContentSizeDetalFrame = Time.frameCount + 2;
   }

   /// <summary>
   /// Builds and sends the same request as DoInit.
   /// </summary>
   internal void DoInitHistory(string gameId, string quesId)
   {
       if (m_CloseButton != null) { m_CloseButton.onClick.AddListener(new UnityEngine.Events.UnityAction(OnCloseButton)); }
       if (m_CloseButtonV != null) { m_CloseButtonV.onClick.AddListener(new UnityEngine.Events.UnityAction(OnCloseButton)); }

       if (m_WhirlScp != null) { m_WhirlScp.onWhirlChange += this.OnDragWhirlScp; }

       Singleton<GlobalEventNotify>.GetInstance().Subscribe(9, this.OnReceiveRequest);

       LormelixProto.CS_SUBS_QUERY_ROOM_HISTROY_DETAIL gr = new LormelixProto.CS_SUBS_QUERY_ROOM_HISTROY_DETAIL
           {
               cmd = LormelixProto.Command.CS_SUBS_QUERY_ROOM_HISTROY_DETAIL,
               body = new LormelixProto.CS_SUBS_QUERY_ROOM_HISTROY_DETAIL_body()
           };

           int.TryParse(gameId, out gr.body.roomId);
           long.TryParse(quesId, out gr.body.periode);

           string bk = UnityEngine.JsonUtility.ToJson(gr);
           ClientProto.CS_CMD_SINGLG_GAME_GLOBAL_MSG gs = new ClientProto.CS_CMD_SINGLG_GAME_GLOBAL_MSG
           {
               cmd = (int)ClientProto.CommandId.CMD_SINGLG_GAME_GLOBAL_MSG,
               body = new ClientProto.CS_CMD_SINGLG_GAME_GLOBAL_MSG_body
               {
                   gameId = "25",
                   subMsgId = LormelixProto.Command.CS_SUBS_QUERY_ROOM_HISTROY_DETAIL,
                   subMsg = bk
               }
           };
           string a = UnityEngine.JsonUtility.ToJson(gs);
            NetWorkManager.Send(a, false);
   }

    /// <summary>
    /// Drops the subscription and empties both dictionaries, so the next reply can Add its keys
    /// again.
    /// </summary>
    void OnDisable()
    {
        Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(9, this.OnReceiveRequest);
        winRect.Clear();
        allImg.Clear();
    }

   private void PlaybackEnd()
   {
       Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(9, this.OnReceiveRequest);

       winRect.Clear();
        allImg.Clear();
    }

   void OnCloseTicketButton()
   {
       PageManager.bas(PageManager.vt);
   }

    private void OnReceiveHistoryRequest(int eventType, object data)
    {
        OnReceiveRequest(eventType, data);
    }

    /// <summary>
    /// Runs for every event 9 notification while the page is subscribed.
    /// </summary>
    private void OnReceiveRequest(int eventType, object data)
    {
        // The notify event can carry other payloads; only LormelixEvent is handled.
        if (data.GetType() != typeof(LormelixEvent))
            return;
        LormelixEvent bm = (LormelixEvent)data;
        // Other sub-commands on the same event are ignored.
        if (bm.subCmd == LormelixProto.Command.CS_SUBS_QUERY_ROOM_HISTROY_DETAIL)
        {
            LormelixProto.SC_CS_SUBS_QUERY_ROOM_HISTROY_DETAIL_body bu = bm.historyDetail.body;
            // The record body arrives as a JSON string inside the reply and is parsed separately.
            LormelixProto.BaseGameRecord bn = UnityEngine.JsonUtility.FromJson<LormelixProto.BaseGameRecord>(bu.recode.be);
            m_UniqueIdText.text = bu.periode.ToString();
            m_GameIdText.text = "25";
            m_PlayerNameText.text = bu.recode.pe.ToString();
            // The end-balance fields display the room id.
            m_EndBalanceText.text = bu.roomId.ToString();
            // bet is divided by 10 using integer division, so a bet of 55 shows as 5.
            m_TotalBetText.text = (bn.bet / 10).ToString();
            m_WinScoreText.text = bu.recode.we.ToString();

            m_UniqueIdTextV.text = bu.periode.ToString();
            m_GameIdTextV.text = "25";
            m_PlayerNameTextV.text = bu.recode.pe.ToString();
            m_EndBalanceTextV.text = bu.roomId.ToString();
            m_TotalBetTextV.text = (bn.bet / 10).ToString();
            m_WinScoreTextV.text = bu.recode.we.ToString();

            // tp is seconds since the Unix epoch; converting the resulting UTC time to local time
            // makes the text show the device's local time.
            var timeStr = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(bu.recode.tp).ToLocalTime().ToString("yyyy/MM/dd HH:mm:ss");

            m_TimeText.text = timeStr;

            m_TimeTextV.text = timeStr;
            
            for (int i = 0; i < bn.LineBets.Length; i++)
            {
                string[] l = bn.LineBets[i].Split('-');
                // LineBets entries are "a-b-c" strings of one-based symbol ids. Row i fills allImage
                // slots i*3 to i*3+2, so row 1 with "4-1-7" sets slots 3, 4 and 5.
                allImg.Add(i, l);
                for (int j = 0; j < l.Length; j++)
                {
                    // int.Parse throws on a non-numeric id. An id outside 1 to speciesImg.Length
                    // gives an index out of range.
                    allImage[i * 3 + j].sprite = speciesImg[int.Parse(l[j]) - 1];
                    allImageV[i * 3 + j].sprite = speciesImg[int.Parse(l[j]) - 1];
                }
            }

            // Multiple is matched against this list to pick a sprite index in m_Multiple and
            // m_MultipleBkg, so both arrays follow the same order. A Multiple not in the list leaves
            // index 0.
            int[] res = { 1, 2, 3, 5, 10, 15 };
            int mulIndex = 0;
            for (int i = 0; i < res.Length; i++)
            {
                if (res[i] == bn.Multiple)
                {
                    mulIndex = i;
                    break;
                }
            }

            // Position 1 is the centre slot, and the same sprite pair goes to both layouts.
            mulImage[1].sprite = m_Multiple[mulIndex];
            mulBkgImage[1].sprite = m_MultipleBkg[mulIndex];
            mulImageV[1].sprite = m_Multiple[mulIndex];
            mulBkgImageV[1].sprite = m_MultipleBkg[mulIndex];

            // The centre slot shows the chosen multiplier and the side slots show its neighbours,
            // wrapping both ways: for Multiple 1 the left is 15; for Multiple 15 the right is 1.
            int index = mulIndex - 1;
            index = index < 0 ? res.Length - 1 : index;

            mulImage[0].sprite = m_Multiple[index];
            mulBkgImage[0].sprite = m_MultipleBkg[index];
            mulImageV[0].sprite = m_Multiple[index];
            mulBkgImageV[0].sprite = m_MultipleBkg[index];

            int index2 = (mulIndex + 1) % res.Length;
            mulImage[2].sprite = m_Multiple[index2];
            mulBkgImage[2].sprite = m_MultipleBkg[index2];
            mulImageV[2].sprite = m_Multiple[index2];
            mulBkgImageV[2].sprite = m_MultipleBkg[index2];

            LormelixProto.PayLineData[] pl = bn.WinLines;
            // All five markers are hidden first, so only the lines in this record stay lit.
            for (int i = 0; i < 5; i++)
            {
                fiveLine[i].SetActive(false);
                fiveLineV[i].SetActive(false);
            }
            // Diagonals read one symbol per row: h2 takes column 0 of row 0, column 1 of row 1 and
            // column 2 of row 2; h3 runs the other way. This needs at least three rows of at least
            // three symbols in LineBets.
            string[] h2 = { allImg[0][0], allImg[1][1], allImg[2][2] };
            string[] h3 = { allImg[0][2], allImg[1][1], allImg[2][0] };
            winRect.Add(0, allImg[1]);
            winRect.Add(1, allImg[0]);
            winRect.Add(2, allImg[2]);
            winRect.Add(3, h2);
            winRect.Add(4, h3);
            for (int i = 0; i < pl.Length; i++)
            {
                fiveLine[pl[i].iLineNum - 1].SetActive(true);
                fiveLineV[pl[i].iLineNum - 1].SetActive(true);

                for (int j = 0; j < 3; j++)
                {
                    // Win row i shows the three symbols of its line from winRect, in the order
                    // stored there.
                    lineData[i].transform.GetChild(j).GetComponent<Image>().sprite = speciesImg[int.Parse(winRect[pl[i].iLineNum - 1][j]) - 1];
                    lineDataS[i].transform.GetChild(j).GetComponent<Image>().sprite = speciesImg[int.Parse(winRect[pl[i].iLineNum - 1][j]) - 1];
                }
                // num1 is the payout per bet unit: winScore 2000 with bet 50 gives 2000/100 = 20,
                // then 20/(50/10) = 4. A bet below 10 makes the divisor 0, which throws.
                long num1 = pl[i].winScore / 100 / (bn.bet / 10);
                // num2 is the line payout times the multiplier: winScore 2000 with Multiple 3 gives 60.
                long num2 = pl[i].winScore / 100 * bn.Multiple;
                lineData[i].transform.Find("Text").GetComponent<Text>().text = "LINE " + pl[i].iLineNum + " PAYS $" + (bn.bet / 10) + "*" + num1 + "*" + bn.Multiple + " =$" + num2;
                lineDataS[i].transform.Find("Text").GetComponent<Text>().text = "LINE " + pl[i].iLineNum + " PAYS $" + (bn.bet / 10) + "*" + num1 + "*" + bn.Multiple + " =$" + num2;
                lineData[i].SetActive(true);
                lineDataS[i].SetActive(true);

            }

            // The layout roots are shown only after every field has been set.
            if (this.m_BaseGameRootH != null)
            {
                this.m_BaseGameRootH.SetActive(true);
            }
            if (this.m_BaseGameRootV != null)
            {
                this.m_BaseGameRootV.SetActive(true);
            }
        }
    }
}
