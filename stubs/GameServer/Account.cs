// The stand-in game server, not the real one: the accounts, kept in memory while the server runs.
using System;
using System.Collections.Generic;
using ClientProto;

namespace GameServer
{
    /// <summary>
    /// One player. Coin is the balance the client shows; Bank is the player's own bank account,
    /// null until the bank page inserts one.
    /// </summary>
    public class Account
    {
        public string Id;

        public string Login;

        public string Password;

        public string Name;

        public string Icon;

        public string Token;

        public long Coin;

        public bankInfo Bank;

        public readonly List<BankRecord> BankRecords = new List<BankRecord>();

        public readonly List<MailItem> Inbox = new List<MailItem>();

        public readonly List<MailItem> Outbox = new List<MailItem>();

        /// <summary>
        /// The rounds the game handlers settled for this player, oldest first, for the history and
        /// transaction pages.
        /// </summary>
        public readonly List<RoundRecord> Rounds = new List<RoundRecord>();

        /// <summary>
        /// Records a round a game handler settled. It does not touch Coin: each handler takes the
        /// stakes and pays the win itself, when its game does. history is the round as the game's
        /// history page reads it (one entry of the game history, cmd 49, in the game's own proto),
        /// for a game that has such a page.
        /// </summary>
        public void RecordRound(string gameId, string roomId, long bet, long win, string history = null)
        {
            Rounds.Add(new RoundRecord { Time = DateTime.Now, GameId = gameId, RoomId = roomId, Bet = bet, Win = win, CoinAfter = Coin, History = history });
        }
    }

    /// <summary>
    /// One settled round: what the player staked, what the round paid back (0 for a loss) and the
    /// balance after it.
    /// </summary>
    public class RoundRecord
    {
        public DateTime Time;

        public string GameId;

        public string RoomId;

        public long Bet;

        public long Win;

        public long CoinAfter;

        public string History;
    }

    /// <summary>
    /// One bank deposit or withdrawal.
    /// </summary>
    public class BankRecord
    {
        public DateTime Time;

        public bool IsDeposit;

        public long Amount;
    }

    public static class Accounts
    {
        /// <summary>
        /// The balance of an account made by its first login or by register.
        /// </summary>
        public const long StartingCoin = 100000;

        private static readonly Dictionary<string, Account> byLogin = new Dictionary<string, Account>();

        public static Account Find(string login)
        {
            Account account;
            byLogin.TryGetValue(login, out account);
            return account;
        }

        public static Account FindById(string id)
        {
            foreach (Account account in byLogin.Values)
            {
                if (account.Id == id)
                {
                    return account;
                }
            }
            return null;
        }

        public static bool NameTaken(string name)
        {
            foreach (Account account in byLogin.Values)
            {
                if (account.Name == name)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Ids count up from 1001; the player's name starts as the login name, so the lobby does not
        /// ask for one.
        /// </summary>
        public static Account Create(string login, string password)
        {
            Account account = new Account();
            account.Id = (1001 + byLogin.Count).ToString();
            account.Login = login;
            account.Password = password;
            account.Name = login;
            account.Icon = "0";
            account.Token = Guid.NewGuid().ToString("N");
            account.Coin = StartingCoin;
            byLogin.Add(login, account);
            return account;
        }
    }
}
