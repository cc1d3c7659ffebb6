/*
 * Defines the serializable messages for the bank features: balance check, deposit, withdraw,
 * registering a bank account, bank query and status, rules, bonus list, name-length rules and
 * transaction and win/lose history. Requests (CS_CMD_*) carry an int cmd and, where they take
 * parameters, a separate *_body class; replies (SC_CMD_*) hold only a body and no cmd. Many
 * replies report their outcome through a bool result with an errmsg string, checked before the
 * other fields are used. Amounts in requests and in balance replies are long, while the history
 * items carry every value as a string. bankInfo is the shared account record used both when
 * inserting a bank and in the deposit and withdraw query replies.
 */
using System;

namespace ClientProto
{
    [Serializable]
    public class BankBonusItem
    {
        /// <summary>
        /// amount and bonus are long, but time stays a string, so any date handling is left to the
        /// reader.
        /// </summary>
        public long amount;

        public long bonus;

        public string time;
    }

    [Serializable]
    public class bankInfo
    {
        public string accName;

        public string accNumber;

        public string bankName;
    }

    [Serializable]
    public class bankNameLengthInfo
    {
        public int accNumberLength;

        public string bankName;
    }

    [Serializable]
    public class BankTransItem
    {
        public string ket;

        /// <summary>
        /// nominal is a string, so transaction amounts need parsing before any arithmetic.
        /// </summary>
        public string nominal;

        public string status;

        public string time;
    }

    [Serializable]
    public class CS_CMD_BANK_RULE
    {
        public int cmd;

        public CS_CMD_BANK_RULE_body body;
    }

    [Serializable]
    public class CS_CMD_BANK_RULE_body
    {
        public int ruleType;
    }

    [Serializable]
    public class CS_CMD_CHECK_BALANCE
    {
        /// <summary>
        /// The balance check sends only cmd; it has no body class.
        /// </summary>
        public int cmd;
    }

    [Serializable]
    public class CS_CMD_DOING_BANK_DEPOSIT
    {
        public int cmd;

        public CS_CMD_DOING_BANK_DEPOSIT_body body;
    }

    [Serializable]
    public class CS_CMD_DOING_BANK_DEPOSIT_body
    {
        /// <summary>
        /// The deposit request sends a date string together with the long amount.
        /// </summary>
        public string date;

        public long depositAmount;
    }

    [Serializable]
    public class CS_CMD_DOING_BANK_WITHDRAW
    {
        public int cmd;

        public CS_CMD_DOING_BANK_WITHDRAW_body body;
    }

    [Serializable]
    public class CS_CMD_DOING_BANK_WITHDRAW_body
    {
        /// <summary>
        /// The withdraw request carries only the amount; the account comes from the bankInfo in the
        /// withdraw query reply.
        /// </summary>
        public long withdrawAmount;
    }

    [Serializable]
    public class CS_CMD_INSERT_BANK
    {
        public int cmd;

        public CS_CMD_INSERT_BANK_body body;
    }

    [Serializable]
    public class CS_CMD_INSERT_BANK_body
    {
        /// <summary>
        /// Inserting a bank sends one bankInfo wrapped in the body.
        /// </summary>
        public bankInfo bank;
    }

    [Serializable]
    public class CS_CMD_QUERY_BANK
    {
        public int cmd;

        public CS_CMD_QUERY_BANK_body body;
    }

    [Serializable]
    public class CS_CMD_QUERY_BANK_body
    {
        /// <summary>
        /// Three independent values go in one query body: a bool, an int queryType and a string
        /// tbcode.
        /// </summary>
        public bool isLobby;

        public int queryType;

        public string tbcode;
    }

    [Serializable]
    public class CS_CMD_QUERY_BANK_NAME_LENGTH
    {
        public int cmd;
    }

    [Serializable]
    public class CS_CMD_QUERY_TRANS_ALL
    {
        public int cmd;

        public CS_CMD_QUERY_TRANS_ALL_body body;
    }

    [Serializable]
    public class CS_CMD_QUERY_TRANS_ALL_body
    {
        /// <summary>
        /// hal and queryDate have the same shape in the all-transactions and win/lose requests, and
        /// the win/lose reply echoes both back.
        /// </summary>
        public int hal;

        public string queryDate;
    }

    [Serializable]
    public class CS_CMD_QUERY_TRANS_WINLOSE
    {
        public int cmd;

        public CS_CMD_QUERY_TRANS_WINLOSE_body body;
    }

    [Serializable]
    public class CS_CMD_QUERY_TRANS_WINLOSE_body
    {
        public int hal;

        public string queryDate;
    }

    [Serializable]
    public class SC_CMD_BANK_RULE
    {
        /// <summary>
        /// Like every SC_CMD reply here, it has no cmd field, only the body.
        /// </summary>
        public SC_CMD_BANK_RULE_body body;
    }

    [Serializable]
    public class SC_CMD_BANK_RULE_body
    {
        public bool result;

        public string errmsg;

        /// <summary>
        /// content arrives beside result and errmsg.
        /// </summary>
        public string content;
    }

    [Serializable]
    public class SC_CMD_CHECK_BALANCE
    {
        public SC_CMD_CHECK_BALANCE_body body;
    }

    [Serializable]
    public class SC_CMD_CHECK_BALANCE_body
    {
        /// <summary>
        /// balance is long, the same type as the amounts sent in deposit and withdraw requests.
        /// </summary>
        public long balance;
    }

    [Serializable]
    public class SC_CMD_DOING_BANK_DEPOSIT
    {
        public SC_CMD_DOING_BANK_DEPOSIT_body body;
    }

    [Serializable]
    public class SC_CMD_DOING_BANK_DEPOSIT_body
    {
        public bool result;

        public string errmsg;
    }

    [Serializable]
    public class SC_CMD_DOING_BANK_WITHDRAW
    {
        public SC_CMD_DOING_BANK_WITHDRAW_body body;
    }

    [Serializable]
    public class SC_CMD_DOING_BANK_WITHDRAW_body
    {
        public bool result;

        public string errmsg;
    }

    [Serializable]
    public class SC_CMD_INSERT_BANK
    {
        public SC_CMD_INSERT_BANK_body body;
    }

    [Serializable]
    public class SC_CMD_INSERT_BANK_body
    {
        public bool result;

        public string errmsg;
    }

    [Serializable]
    public class SC_CMD_QUERY_BANK
    {
        public SC_CMD_QUERY_BANK_body body;
    }

    [Serializable]
    public class SC_CMD_QUERY_BANK_body
    {
        public string errmsg;

        /// <summary>
        /// isShowInsertBank arrives beside result and errmsg in the query reply.
        /// </summary>
        public bool isShowInsertBank;

        public bool result;
    }

    [Serializable]
    public class SC_CMD_QUERY_BANK_BONUS
    {
        public SC_CMD_QUERY_BANK_BONUS_body body;
    }

    [Serializable]
    public class SC_CMD_QUERY_BANK_BONUS_body
    {
        public BankBonusItem[] bonus;
    }

    [Serializable]
    public class SC_CMD_QUERY_BANK_DEPOSIT
    {
        public SC_CMD_QUERY_BANK_DEPOSIT_body body;
    }

    [Serializable]
    public class SC_CMD_QUERY_BANK_DEPOSIT_body
    {
        public string date;

        public long depositAmount;

        /// <summary>
        /// Both transToBan and yourBank use bankInfo, so each carries accName, accNumber and
        /// bankName.
        /// </summary>
        public bankInfo transToBan;

        public bankInfo yourBank;
    }

    [Serializable]
    public class SC_CMD_QUERY_BANK_NAME_LENGTH
    {
        public SC_CMD_QUERY_BANK_NAME_LENGTH_body body;
    }

    [Serializable]
    public class SC_CMD_QUERY_BANK_NAME_LENGTH_body
    {
        /// <summary>
        /// Each bankNameLengthInfo pairs a bankName with its accNumberLength as an int.
        /// </summary>
        public bankNameLengthInfo[] bank;

        public string errmsg;

        public bool result;
    }

    [Serializable]
    public class SC_CMD_QUERY_BANK_STATUS
    {
        public SC_CMD_QUERY_BANK_STATUS_body body;
    }

    [Serializable]
    public class SC_CMD_QUERY_BANK_STATUS_body
    {
        public BankTransItem[] trans;
    }

    [Serializable]
    public class SC_CMD_QUERY_BANK_WITHDRAW
    {
        public SC_CMD_QUERY_BANK_WITHDRAW_body body;
    }

    [Serializable]
    public class SC_CMD_QUERY_BANK_WITHDRAW_body
    {
        /// <summary>
        /// The withdraw query reply pairs the current long balance with the bankInfo of the
        /// account.
        /// </summary>
        public long balance;

        public bankInfo bank;
    }

    [Serializable]
    public class SC_CMD_QUERY_TRANS_ALL
    {
        public SC_CMD_QUERY_TRANS_ALL_body body;
    }

    [Serializable]
    public class SC_CMD_QUERY_TRANS_ALL_body
    {
        /// <summary>
        /// TransAllItem keeps dep, wd and wl as strings, so totals need parsing before use.
        /// </summary>
        public TransAllItem[] info;
    }

    [Serializable]
    public class SC_CMD_QUERY_TRANS_WINLOSE
    {
        public SC_CMD_QUERY_TRANS_WINLOSE_body body;
    }

    [Serializable]
    public class SC_CMD_QUERY_TRANS_WINLOSE_body
    {
        public int hal;

        public TransWinLoseItem[] info;

        public string queryDate;

        /// <summary>
        /// totalrec is an int carried beside the info array, separate from that array's own length.
        /// </summary>
        public int totalrec;
    }

    [Serializable]
    public class TransAllItem
    {
        public string dep;

        public string transdate;

        public string wd;

        public string wl;
    }

    [Serializable]
    public class TransWinLoseItem
    {
        public string after;

        public string before;

        public string card;

        public string category;

        public string chair;

        public string change;

        /// <summary>
        /// periode is a string here, while the game messages carry periode as Int64.
        /// </summary>
        public string periode;

        public string refStr;

        public string table;

        public string time;
    }
}
