// The stand-in game server, not the real one: the cashier's bank page (bank account, deposit, withdraw, history) and transaction lists.
using System;
using System.Collections.Generic;
using System.Globalization;
using ClientProto;
using JsonUtility = UnityEngine.JsonUtility;

namespace GameServer
{
    /// <summary>
    /// A deposit is credited to the balance at once and a withdrawal taken from it at once; both
    /// are kept as the account's bank records, and each is confirmed by a mail to the inbox.
    /// </summary>
    public static class BankHandlers
    {
        /// <summary>
        /// The banks a player can name, with the length of their account numbers.
        /// </summary>
        private static readonly bankNameLengthInfo[] Banks = { new bankNameLengthInfo { bankName = "Stand-in Bank", accNumberLength = 10 } };

        /// <summary>
        /// The house account a deposit is transferred to.
        /// </summary>
        private static readonly bankInfo HouseBank = new bankInfo { bankName = "Stand-in Bank", accNumber = "0000000000", accName = "Stand-in server" };

        public static void Register()
        {
            Server.Commands[CommandId.CMD_QUERY_BANK_RULES] = QueryBankRules;
            Server.Commands[CommandId.CMD_QUERY_BANK] = QueryBank;
            Server.Commands[CommandId.CMD_QUERY_BANK_NAME_LENGTH] = QueryBankNameLength;
            Server.Commands[CommandId.CMD_INSERT_BANK] = InsertBank;
            Server.Commands[CommandId.CMD_DOING_BANK_DEPOSIT] = Deposit;
            Server.Commands[CommandId.CMD_DOING_BANK_WTIHDRAW] = Withdraw;
            Server.Commands[CommandId.CMD_QUERY_TRANS_ALL] = QueryTransAll;
            Server.Commands[CommandId.CMD_QUERY_TRANS_ALL_NUMBERGAME] = QueryTransAll;
            Server.Commands[CommandId.CMD_QUERY_TRANS_WINLOSE] = QueryTransWinLose;
            Server.Commands[CommandId.CMD_QUERY_TRANS_WINLOSE_NUMBERGAME] = QueryTransWinLose;
        }

        private static void QueryBankRules(Session session, string json)
        {
            SC_CMD_BANK_RULE reply = new SC_CMD_BANK_RULE();
            reply.body = new SC_CMD_BANK_RULE_body();
            reply.body.result = true;
            reply.body.errmsg = string.Empty;
            reply.body.content = "Deposits are added to the balance at once; a withdrawal may not exceed the balance.";
            session.Send(CommandId.CMD_QUERY_BANK_RULES, reply);
        }

        /// <summary>
        /// queryType is the bank page's tab plus one: 1 deposit, 2 withdraw, 3 history, 4 deposit
        /// bonus. Until the player has inserted a bank account, every tab answers that one must be
        /// inserted.
        /// </summary>
        private static void QueryBank(Session session, string json)
        {
            CS_CMD_QUERY_BANK request = JsonUtility.FromJson<CS_CMD_QUERY_BANK>(json);
            Account account = session.Account;
            if (account.Bank == null)
            {
                SC_CMD_QUERY_BANK reply = new SC_CMD_QUERY_BANK();
                reply.body = new SC_CMD_QUERY_BANK_body();
                reply.body.result = true;
                reply.body.errmsg = string.Empty;
                reply.body.isShowInsertBank = true;
                session.Send(CommandId.CMD_QUERY_BANK, reply);
            }
            else if (request.body.queryType == 1)
            {
                SC_CMD_QUERY_BANK_DEPOSIT reply = new SC_CMD_QUERY_BANK_DEPOSIT();
                reply.body = new SC_CMD_QUERY_BANK_DEPOSIT_body();
                reply.body.date = DateTime.Now.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                reply.body.depositAmount = 0;
                reply.body.yourBank = account.Bank;
                reply.body.transToBan = HouseBank;
                session.Send(CommandId.CMD_QUERY_BANK_DEPOSIT, reply);
            }
            else if (request.body.queryType == 2)
            {
                SC_CMD_QUERY_BANK_WITHDRAW reply = new SC_CMD_QUERY_BANK_WITHDRAW();
                reply.body = new SC_CMD_QUERY_BANK_WITHDRAW_body();
                reply.body.balance = account.Coin;
                reply.body.bank = account.Bank;
                session.Send(CommandId.CMD_QUERY_BANK_WITHDRAW, reply);
            }
            else if (request.body.queryType == 3)
            {
                SC_CMD_QUERY_BANK_STATUS reply = new SC_CMD_QUERY_BANK_STATUS();
                reply.body = new SC_CMD_QUERY_BANK_STATUS_body();
                reply.body.trans = new BankTransItem[account.BankRecords.Count];
                for (int i = 0; i < account.BankRecords.Count; i++)
                {
                    BankRecord record = account.BankRecords[i];
                    reply.body.trans[i] = new BankTransItem();
                    reply.body.trans[i].time = record.Time.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                    reply.body.trans[i].ket = record.IsDeposit ? "Deposit" : "Withdraw";
                    reply.body.trans[i].nominal = record.Amount.ToString(CultureInfo.InvariantCulture);
                    reply.body.trans[i].status = "Success";
                }
                session.Send(CommandId.CMD_QUERY_BANK_STATUS, reply);
            }
            else
            {
                // The stand-in pays no deposit bonus.
                SC_CMD_QUERY_BANK_BONUS reply = new SC_CMD_QUERY_BANK_BONUS();
                reply.body = new SC_CMD_QUERY_BANK_BONUS_body();
                reply.body.bonus = new BankBonusItem[0];
                session.Send(CommandId.CMD_QUERY_BANK_BONUS, reply);
            }
        }

        private static void QueryBankNameLength(Session session, string json)
        {
            SC_CMD_QUERY_BANK_NAME_LENGTH reply = new SC_CMD_QUERY_BANK_NAME_LENGTH();
            reply.body = new SC_CMD_QUERY_BANK_NAME_LENGTH_body();
            reply.body.result = true;
            reply.body.errmsg = string.Empty;
            reply.body.bank = Banks;
            session.Send(CommandId.CMD_QUERY_BANK_NAME_LENGTH, reply);
        }

        private static void InsertBank(Session session, string json)
        {
            CS_CMD_INSERT_BANK request = JsonUtility.FromJson<CS_CMD_INSERT_BANK>(json);
            session.Account.Bank = request.body.bank;
            SC_CMD_INSERT_BANK reply = new SC_CMD_INSERT_BANK();
            reply.body = new SC_CMD_INSERT_BANK_body();
            reply.body.result = true;
            reply.body.errmsg = string.Empty;
            session.Send(CommandId.CMD_INSERT_BANK, reply);
        }

        private static void Deposit(Session session, string json)
        {
            CS_CMD_DOING_BANK_DEPOSIT request = JsonUtility.FromJson<CS_CMD_DOING_BANK_DEPOSIT>(json);
            Account account = session.Account;
            SC_CMD_DOING_BANK_DEPOSIT reply = new SC_CMD_DOING_BANK_DEPOSIT();
            reply.body = new SC_CMD_DOING_BANK_DEPOSIT_body();
            reply.body.result = request.body.depositAmount > 0;
            reply.body.errmsg = reply.body.result ? string.Empty : "Invalid amount";
            if (reply.body.result)
            {
                account.Coin += request.body.depositAmount;
                account.BankRecords.Add(new BankRecord { Time = DateTime.Now, IsDeposit = true, Amount = request.body.depositAmount });
                MailHandlers.Deliver(account, "Deposit " + request.body.depositAmount, "Your deposit of " + request.body.depositAmount + " on " + request.body.date + " is credited. Balance: " + account.Coin + ".");
            }
            session.Send(CommandId.CMD_DOING_BANK_DEPOSIT, reply);
        }

        private static void Withdraw(Session session, string json)
        {
            CS_CMD_DOING_BANK_WITHDRAW request = JsonUtility.FromJson<CS_CMD_DOING_BANK_WITHDRAW>(json);
            Account account = session.Account;
            SC_CMD_DOING_BANK_WITHDRAW reply = new SC_CMD_DOING_BANK_WITHDRAW();
            reply.body = new SC_CMD_DOING_BANK_WITHDRAW_body();
            reply.body.result = request.body.withdrawAmount > 0 && request.body.withdrawAmount <= account.Coin;
            reply.body.errmsg = reply.body.result ? string.Empty : "Not enough balance";
            if (reply.body.result)
            {
                account.Coin -= request.body.withdrawAmount;
                account.BankRecords.Add(new BankRecord { Time = DateTime.Now, IsDeposit = false, Amount = request.body.withdrawAmount });
                MailHandlers.Deliver(account, "Withdraw " + request.body.withdrawAmount, "Your withdrawal of " + request.body.withdrawAmount + " is sent to " + account.Bank.bankName + " " + account.Bank.accNumber + ". Balance: " + account.Coin + ".");
            }
            session.Send(CommandId.CMD_DOING_BANK_WTIHDRAW, reply);
        }

        /// <summary>
        /// One line per day with bank records or settled rounds, oldest first: the day's deposits,
        /// withdrawals and the rounds' net win or loss.
        /// </summary>
        private static void QueryTransAll(Session session, string json)
        {
            CS_CMD_QUERY_TRANS_ALL request = JsonUtility.FromJson<CS_CMD_QUERY_TRANS_ALL>(json);
            Account account = session.Account;
            SortedDictionary<DateTime, long[]> days = new SortedDictionary<DateTime, long[]>();
            foreach (BankRecord record in account.BankRecords)
            {
                Day(days, record.Time)[record.IsDeposit ? 0 : 1] += record.Amount;
            }
            foreach (RoundRecord round in account.Rounds)
            {
                Day(days, round.Time)[2] += round.Win - round.Bet;
            }
            List<TransAllItem> lines = new List<TransAllItem>();
            foreach (KeyValuePair<DateTime, long[]> day in days)
            {
                TransAllItem line = new TransAllItem();
                line.transdate = day.Key.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                line.dep = day.Value[0].ToString(CultureInfo.InvariantCulture);
                line.wd = day.Value[1].ToString(CultureInfo.InvariantCulture);
                line.wl = day.Value[2].ToString(CultureInfo.InvariantCulture);
                lines.Add(line);
            }
            SC_CMD_QUERY_TRANS_ALL reply = new SC_CMD_QUERY_TRANS_ALL();
            reply.body = new SC_CMD_QUERY_TRANS_ALL_body();
            reply.body.info = lines.ToArray();
            session.Send((CommandId)request.cmd, reply);
        }

        /// <summary>
        /// The deposits, withdrawals and win/lose of the day of time, created empty.
        /// </summary>
        private static long[] Day(SortedDictionary<DateTime, long[]> days, DateTime time)
        {
            long[] day;
            if (!days.TryGetValue(time.Date, out day))
            {
                day = new long[3];
                days.Add(time.Date, day);
            }
            return day;
        }

        /// <summary>
        /// The reference prefix of each slot game's rounds in the win/lose list (Five Dragons, Cash
        /// Cove, Super Dragon, Super Dragon Deluxe, Birds Party, Lormelix Gems), by which the page
        /// opens the round's record.
        /// </summary>
        private static readonly Dictionary<string, string> RefPrefixes = new Dictionary<string, string> { { "17", "SA" }, { "18", "SB" }, { "19", "SC" }, { "20", "SD" }, { "21", "SE" }, { "25", "SH" } };

        /// <summary>
        /// The rounds settled on queryDate (yyyy-MM-dd), oldest first, ten to a page; hal is the
        /// page, from 1. Each line is one round: the balance before it, its net win or loss and the
        /// balance after it.
        /// </summary>
        private static void QueryTransWinLose(Session session, string json)
        {
            const int PageSize = 10;
            CS_CMD_QUERY_TRANS_WINLOSE request = JsonUtility.FromJson<CS_CMD_QUERY_TRANS_WINLOSE>(json);
            List<RoundRecord> rounds = session.Account.Rounds;
            List<TransWinLoseItem> lines = new List<TransWinLoseItem>();
            for (int i = 0; i < rounds.Count; i++)
            {
                RoundRecord round = rounds[i];
                if (round.Time.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) != request.body.queryDate)
                {
                    continue;
                }
                long change = round.Win - round.Bet;
                TransWinLoseItem line = new TransWinLoseItem();
                line.time = round.Time.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                line.periode = (i + 1).ToString(CultureInfo.InvariantCulture);
                line.table = round.RoomId;
                line.chair = string.Empty;
                line.category = round.GameId;
                line.before = (round.CoinAfter - change).ToString(CultureInfo.InvariantCulture);
                line.change = change.ToString(CultureInfo.InvariantCulture);
                line.after = round.CoinAfter.ToString(CultureInfo.InvariantCulture);
                // The page opens a round's detail by its reference's prefix: a slot round's is its game's
                // prefix and its number in this list; a Five Joker hand's "HR" and its round number, which
                // the record page asks for; a lottery bet's its slip's (111).
                string prefix;
                if (RefPrefixes.TryGetValue(round.GameId, out prefix))
                {
                    line.refStr = prefix + line.periode;
                }
                else if (round.History != null && (round.GameId == "30" || round.GameId == "40"))
                {
                    line.refStr = round.History;
                    line.periode = round.GameId == "30" ? round.History.Substring(2) : line.periode;
                }
                else
                {
                    line.refStr = line.periode;
                }
                line.card = string.Empty;
                lines.Add(line);
            }
            int first = Math.Max(0, (request.body.hal - 1) * PageSize);
            SC_CMD_QUERY_TRANS_WINLOSE reply = new SC_CMD_QUERY_TRANS_WINLOSE();
            reply.body = new SC_CMD_QUERY_TRANS_WINLOSE_body();
            reply.body.hal = request.body.hal;
            reply.body.queryDate = request.body.queryDate;
            reply.body.info = lines.GetRange(Math.Min(first, lines.Count), Math.Max(0, Math.Min(PageSize, lines.Count - first))).ToArray();
            reply.body.totalrec = lines.Count;
            session.Send((CommandId)request.cmd, reply);
        }
    }
}
