// The stand-in game server, not the real one: the lottery (40): its countries and periods, their live videos, the bets, the draw, the win numbers, the winners and the bet history.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using ClientProto;
using LotteryProto;
using JsonUtility = UnityEngine.JsonUtility;

namespace GameServer
{
    /// <summary>
    /// Each country runs periods of PeriodSeconds on its own clock. A slip sent during a period takes
    /// its bets' actual (discounted) stakes from the balance and belongs to that period; at its end
    /// the country draws a four-digit number (three of them in the special mode) with a Random and
    /// pays each bet whose digits match by the client's bet types (1 = 4D, 2 = 3D, 3/4/5 = 2D front,
    /// middle, rear; 20 more in the special mode): the stake before the discount times the odds the
    /// room lists (in 1/10000). The small games' bets (rooms 3..13) pay by their own rules (SmallWin).
    /// </summary>
    public static class LotteryHandlers
    {
        private const string GameId = "40";

        private const int PeriodSeconds = 10;

        /// <summary>
        /// The Random the draws take their numbers from; a test may set a seeded one to know the next draw.
        /// </summary>
        public static Random DrawRandom = new Random();

        private static readonly List<Country> countries = new List<Country>();

        private static readonly Dictionary<Account, int> logicSeqs = new Dictionary<Account, int>();

        private static Timer clock;

        /// <summary>
        /// The address of the countries' live draw videos (each country's is this address followed by
        /// "/" and its type); no video while empty.
        /// </summary>
        public static string VideoUrl = string.Empty;

        private static int slipCount;

        /// <summary>
        /// One country: its 4D room (1 = 4D/3D/2D, 2 = its special mode with three prizes) and the
        /// small games' rooms (3..13) it offers, its current period, the slips of that period and
        /// the draws so far.
        /// </summary>
        private class Country
        {
            public int Type;

            public string Name;

            /// <summary>
            /// The 4D room first, then the small games' rooms.
            /// </summary>
            public oneRoom[] Rooms;

            public int Periode;

            public DateTime Ends;

            public readonly List<Slip> Open = new List<Slip>();

            public readonly List<winNumber_Lottery> Draws = new List<winNumber_Lottery>();

            public readonly Dictionary<string, winnerDetail_Lottery[]> Winners = new Dictionary<string, winnerDetail_Lottery[]>();

            public bool Special
            {
                get { return Rooms[0].roomType == 2; }
            }
        }

        /// <summary>
        /// One sent slip: its bets and, once drawn, what each paid.
        /// </summary>
        private class Slip
        {
            public Account Account;

            public Country Country;

            public string Ref;

            public string Periode;

            public DateTime Time;

            public oneBet[] Bets;

            public long[] Wins;

            public winNumber_Lottery Draw;
        }

        private static readonly List<Slip> slips = new List<Slip>();

        public static void Register()
        {
            countries.Add(NewCountry(1, "INDOLOTERE 11.30", 1));
            countries.Add(NewCountry(4, "SINGAPORE", 2));

            Server.GameMessages[(GameId, 11)] = QueryCountryList;
            Server.GameMessages[(GameId, 1)] = SendBet;
            Server.GameMessages[(GameId, 14)] = RefreshBalance;
            Server.GameCommands[(CommandId.CMD_ROOM_ENTER, GameId)] = Enter;
            Server.Commands[CommandId.CMD_LOBBY_WORD_GAME] = LobbyWord;
            Server.Commands[CommandId.CMD_QUERY_GAMEHISTORY_LOTTERY] = QueryHistory;
            Server.Commands[CommandId.CMD_QUERY_WINNUMBER_LOTTERY] = QueryWinNumbers;
            Server.Commands[CommandId.CMD_QUERY_WINNUMBER_WINNER_LOTTERY] = QueryWinners;
            Server.Commands[CommandId.CMD_QUERY_TRANSATION_DETAIL_LOTTERY] = QueryDetail;

            clock = new Timer(_ => Tick(), null, 1000, 250);
        }

        /// <summary>
        /// A room with the odds and discounts of the bet types it takes: 4D 3000x, 3D 400x, 2D 70x;
        /// in the special mode the second and third prizes of 4D and 3D pay odds_1 and odds_2. The
        /// small games' rooms follow it.
        /// </summary>
        private static Country NewCountry(int type, string name, int roomType)
        {
            int shift = roomType == 2 ? 20 : 0;
            oneRoom room = NewRoom(roomType, 0);
            room.odds = new[]
            {
                new roomOdds { betType = 1 + shift, odds = 30000000, odds_1 = shift > 0 ? 10000000 : 0, odds_2 = shift > 0 ? 5000000 : 0 },
                new roomOdds { betType = 2 + shift, odds = 4000000, odds_1 = shift > 0 ? 1500000 : 0, odds_2 = shift > 0 ? 750000 : 0 },
                new roomOdds { betType = 3 + shift, odds = 700000 },
                new roomOdds { betType = 4 + shift, odds = 700000 },
                new roomOdds { betType = 5 + shift, odds = 700000 },
            };
            room.disc = new roomDisc { disc_4d = 6600, disc_3d = 5900, disc_2d = 2900, disc_normal = 0 };
            Country country = new Country { Type = type, Name = name, Periode = 1000 + type * 100 };
            country.Rooms = new[]
            {
                room,
                NewRoom(3, 500, Odds(101, 4, 80000)),
                NewRoom(4, 500, Odds(201, 1, 15000)),
                NewRoom(5, 800, Odds(301, 1, 300000), Odds(302, 1, 100000), Odds(303, 1, 50000)),
                NewRoom(6, 800, Odds(401, 1, 1000000), Odds(402, 1, 250000)),
                NewRoom(7, 800, Odds(501, 12, 95000)),
                NewRoom(8, 300, Odds(601, 2, 19500)),
                NewRoom(9, 300, Odds(701, 4, 19500)),
                NewRoom(10, 300, Odds(801, 16, 19500)),
                NewRoom(11, 300, Odds(901, 6, 19500)),
                NewRoom(12, 300, Odds(1001, 1, 20000), Odds(1002, 1, 20000), Odds(1003, 1, 80000), Odds(1004, 1, 20000),
                    Odds(1005, 1, 20000), Odds(1006, 1, 80000), Odds(1007, 1, 20000), Odds(1008, 1, 20000), Odds(1009, 1, 80000)),
                NewRoom(13, 500, Odds(2001, 16, 35000)),
            };
            // The shio of a 2D rear number n (00 counts as 100): 501 holds 1, 13, 25 ..., 502 holds 2, 14, ...
            country.Rooms[5].specailOdds = Array.ConvertAll(country.Rooms[5].odds, o => new specalNumRoomOdds
            {
                betType = o.betType,
                detail = new[] { new specalNumRoomOddsDetail { odds = o.odds, specalNum = string.Join(",", ShioNumbers(o.betType)) } },
            });
            country.Ends = DateTime.Now.AddSeconds(PeriodSeconds);
            return country;
        }

        /// <summary>
        /// A room of the given type with the normal discount (in 1/10000) and the odds of its bet types.
        /// </summary>
        private static oneRoom NewRoom(int roomType, int discNormal, params roomOdds[][] odds)
        {
            oneRoom room = new oneRoom();
            room.roomType = roomType;
            List<roomOdds> all = new List<roomOdds>();
            foreach (roomOdds[] some in odds)
            {
                all.AddRange(some);
            }
            room.odds = all.ToArray();
            room.disc = new roomDisc { disc_normal = discNormal };
            room.blockNum = new specalNumRoomOdds[0];
            room.specailOdds = new specalNumRoomOdds[0];
            // The client reads a typed stake in thousands: it sends it times the multiple and checks that
            // against the limits, so a stake of 1 to 100 is 1,000 to 100,000.
            room.minBet = 1000;
            room.maxBet = 100000;
            room.multiple = 1000;
            return room;
        }

        /// <summary>
        /// count bet types from first on, each at the same odds (in 1/10000).
        /// </summary>
        private static roomOdds[] Odds(int first, int count, int odds)
        {
            roomOdds[] list = new roomOdds[count];
            for (int i = 0; i < count; i++)
            {
                list[i] = new roomOdds { betType = first + i, odds = odds };
            }
            return list;
        }

        private static List<string> ShioNumbers(int betType)
        {
            List<string> numbers = new List<string>();
            for (int n = betType - 500; n <= 100; n += 12)
            {
                numbers.Add(n.ToString(CultureInfo.InvariantCulture));
            }
            return numbers;
        }

        private static Country Find(int type)
        {
            return countries.Find(c => c.Type == type);
        }

        private static int SecondsLeft(Country country)
        {
            return Math.Max(1, (int)Math.Ceiling((country.Ends - DateTime.Now).TotalSeconds));
        }

        private static oneCountry CountryInfo(Country country)
        {
            oneCountry info = new oneCountry();
            info.countryType = country.Type;
            info.roomTypeList = Array.ConvertAll(country.Rooms, r => r.roomType);
            info.showName = country.Name;
            info.betIsOpen = true;
            info.openLeftSecond = SecondsLeft(country);
            info.openShowStr = "PERIODE " + country.Periode;
            info.notOpenShowDate = string.Empty;
            info.notOpenShowStr = string.Empty;
            return info;
        }

        private static oneVeido VideoInfo(Country country)
        {
            oneVeido video = new oneVeido();
            video.countryName = country.Name;
            video.countryType = country.Type;
            video.videoStatus = VideoStatusInfo.haveVideo;
            video.timeVedioAddress = VideoUrl + "/" + country.Type;
            video.timeVedioTime = new string[0];
            return video;
        }

        private static void QueryCountryList(Session session, string json)
        {
            SC_SUBS_QUERY_COUNTRYLIST reply = new SC_SUBS_QUERY_COUNTRYLIST();
            reply.countryList = countries.ConvertAll(CountryInfo).ToArray();
            reply.haveCountryTypes = countries.ConvertAll(c => c.Type).ToArray();
            reply.willShowMessage = string.Empty;
            reply.vidioShow = VideoUrl.Length > 0 ? countries.ConvertAll(VideoInfo).ToArray() : new oneVeido[0];
            reply.result = true;
            reply.reason = string.Empty;
            session.SendGame(GameId, 11, reply);
        }

        private static void LobbyWord(Session session, string json)
        {
            SC_CMD_LOBBY_WORD_GAME reply = new SC_CMD_LOBBY_WORD_GAME();
            reply.body = new SC_CMD_LOBBY_WORD_GAME_body { word = string.Empty };
            session.Send(CommandId.CMD_LOBBY_WORD_GAME, reply);
        }

        private static int LogicSeq(Account account)
        {
            int seq;
            logicSeqs.TryGetValue(account, out seq);
            return seq;
        }

        /// <summary>
        /// The room id is the country; the room's status is the country's current period and the room
        /// it offers. isPlayModeA follows the room, whatever variant the client asked for.
        /// </summary>
        private static void Enter(Session session, string json)
        {
            CS_CMD_ROOM_ENTER request = JsonUtility.FromJson<CS_CMD_ROOM_ENTER>(json);
            int type;
            Country country = int.TryParse(request.body.roomid, out type) ? Find(type) : null;
            SC_CMD_ROOM_ENTER reply = new SC_CMD_ROOM_ENTER();
            reply.body = new SC_CMD_ROOM_ENTER_body();
            if (country == null)
            {
                reply.body.result = false;
                reply.body.errmsg = "No such country";
                session.Send(CommandId.CMD_ROOM_ENTER, reply);
                return;
            }
            Account account = session.Account;
            SC_SUBS_GAME_STATUS status = new SC_SUBS_GAME_STATUS();
            status.gameUniqueId = country.Periode.ToString(CultureInfo.InvariantCulture);
            status.logicSeq = LogicSeq(account);
            status.nowPlayer = new ChairStatus { playerid = account.Id, playerNickName = account.Name, jetton = account.Coin };
            status.countryType = country.Type;
            status.dateStr = DateTime.Now.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            status.roomLists = country.Rooms;
            status.shioGameNumber = new SHIOStatus[0];
            status.isPlayModeA = !country.Special;
            status.countryList = countries.ConvertAll(CountryInfo).ToArray();

            reply.body.result = true;
            reply.body.errmsg = string.Empty;
            reply.body.gameid = GameId;
            reply.body.roomid = request.body.roomid;
            reply.body.memberlist = new[] { new RoomMember { bReady = true, chair = 0, icon = account.Icon, id = account.Id, ip = string.Empty, jetton = account.Coin, name = account.Name } };
            reply.body.roomInfo = new FixRoomInfo();
            reply.body.roomInfo.roomId = request.body.roomid;
            reply.body.roomInfo.roomtype = country.Rooms[0].roomType;
            reply.body.roomInfo.maxmember = 1;
            reply.body.roomInfo.fixRoomPrivate = JsonUtility.ToJson(status);
            session.Send(CommandId.CMD_ROOM_ENTER, reply);
        }

        private static void RefreshBalance(Session session, string json)
        {
            session.SendGame(GameId, 14, new SC_SUBS_REFRESH_BALANCE { allPacketJetton = session.Account.Coin, logicSeq = LogicSeq(session.Account) });
        }

        /// <summary>
        /// A slip is refused when it is empty, has a bet without a number, names a country, room or bet
        /// type the server does not offer or a number of the wrong length, or costs more than the
        /// balance.
        /// </summary>
        private static void SendBet(Session session, string json)
        {
            SC_CMD_GAME_MESSAGE message = JsonUtility.FromJson<SC_CMD_GAME_MESSAGE>(json);
            CS_SUBS_SEND_BET request = JsonUtility.FromJson<CS_SUBS_SEND_BET>(message.body.privatedata);
            Account account = session.Account;
            SC_SUBS_SEND_BET reply = new SC_SUBS_SEND_BET();
            reply.playerid = account.Id;
            reply.betLists = request.betLists ?? new oneBet[0];
            reply.strRef = string.Empty;
            reply.error = string.Empty;
            reply.statusWord = string.Empty;

            Country country = reply.betLists.Length > 0 ? Find(reply.betLists[0].countryType) : null;
            long cost = 0;
            string error = reply.betLists.Length == 0 ? "The slip is empty" : country == null ? "No such country" : null;
            foreach (oneBet bet in reply.betLists)
            {
                if (error != null)
                {
                    break;
                }
                oneRoom room = bet.countryType == country.Type ? Array.Find(country.Rooms, r => r.roomType == bet.roomType) : null;
                roomOdds odds = room != null ? Array.Find(room.odds, o => o.betType == bet.betType) : null;
                if (string.IsNullOrEmpty(bet.betNumber))
                {
                    error = "A bet has no number";
                }
                else if (odds == null || (room.roomType == 13 && Array.Find(room.odds, o => o.betType == bet.betType_2) == null))
                {
                    error = "This bet type is not open";
                }
                else if (Digits(bet.betType) > 0 && bet.betNumber.Length != Digits(bet.betType))
                {
                    error = "Wrong number: " + bet.betNumber;
                }
                else if (room.roomType >= 3 || bet.odds == 0)
                {
                    // The small games' and the KOMBINASI pages send the stake alone: the room's discount
                    // (the normal one, or the 4D/3D/2D one of the bet's type) and odds apply.
                    bet.disc = room.roomType >= 3 ? room.disc.disc_normal : bet.betType % 20 == 1 ? room.disc.disc_4d : bet.betType % 20 == 2 ? room.disc.disc_3d : room.disc.disc_2d;
                    bet.odds = odds.odds;
                    bet.odds_1 = odds.odds_1;
                    bet.odds_2 = odds.odds_2;
                    bet.betActualJetton = bet.betJetton - bet.betJetton * bet.disc / 10000;
                }
                cost += bet.betActualJetton;
            }
            if (error == null && cost > account.Coin)
            {
                error = "Not enough balance";
            }
            if (error == null)
            {
                account.Coin -= cost;
                logicSeqs[account] = LogicSeq(account) + 1;
                slipCount++;
                Slip slip = new Slip();
                slip.Account = account;
                slip.Country = country;
                slip.Ref = "GL" + (100000 + slipCount).ToString(CultureInfo.InvariantCulture);
                slip.Periode = country.Periode.ToString(CultureInfo.InvariantCulture);
                slip.Time = DateTime.Now;
                slip.Bets = reply.betLists;
                foreach (oneBet bet in slip.Bets)
                {
                    bet.periode = slip.Periode;
                    bet.bet_time = slip.Time.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                }
                country.Open.Add(slip);
                slips.Add(slip);
                reply.strRef = slip.Ref;
                reply.isOk = true;
            }
            else
            {
                reply.error = error;
            }
            reply.totalJetton = account.Coin;
            reply.logicSeq = LogicSeq(account);
            session.SendGame(GameId, 1, reply);
        }

        /// <summary>
        /// The digits a bet type names: 4D, 3D, 2D; one for COLOK JITU (101-104) and COLOK BEBAS (201),
        /// two for COLOK BEBAS 2D (301), three for COLOK NAGA (401); 0 for the others, which send "0".
        /// </summary>
        private static int Digits(int betType)
        {
            switch (betType < 100 ? betType % 20 : betType < 300 ? 6 : betType / 100 + 4)
            {
                case 6:
                    return 1;
                case 7:
                    return 2;
                case 8:
                    return 3;
                case 1:
                    return 4;
                case 2:
                    return 3;
                case 3:
                case 4:
                case 5:
                    return 2;
            }
            return 0;
        }

        /// <summary>
        /// The part of a drawn number a bet type plays: 4D all, 3D the last three, 2D the front,
        /// middle or rear pair.
        /// </summary>
        private static string Part(string number, int betType)
        {
            switch (betType % 20)
            {
                case 1:
                    return number;
                case 2:
                    return number.Substring(1);
                case 3:
                    return number.Substring(0, 2);
                case 4:
                    return number.Substring(1, 2);
                default:
                    return number.Substring(2);
            }
        }

        private static string PartName(oneBet bet)
        {
            if (bet.roomType >= 3)
            {
                return SmallGames[bet.roomType - 3];
            }
            switch (bet.betType % 20)
            {
                case 1:
                    return "4D";
                case 2:
                    return "3D";
                case 3:
                    return "2D_FRONT";
                case 4:
                    return "2D_MIDDLE";
                default:
                    return "2D_REAR";
            }
        }

        private static void Tick()
        {
            lock (Server.Lock)
            {
                foreach (Country country in countries)
                {
                    if (DateTime.Now >= country.Ends)
                    {
                        Draw(country);
                    }
                }
            }
        }

        /// <summary>
        /// Draws the period's numbers, pays its slips and opens the next period.
        /// </summary>
        private static void Draw(Country country)
        {
            string[] numbers = new string[country.Special ? 3 : 1];
            for (int i = 0; i < numbers.Length; i++)
            {
                numbers[i] = DrawRandom.Next(0, 10000).ToString("0000", CultureInfo.InvariantCulture);
            }
            winNumber_Lottery draw = new winNumber_Lottery();
            draw.countryType = country.Type;
            draw.periode = country.Periode.ToString(CultureInfo.InvariantCulture);
            draw.time = DateTime.Now.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture);
            draw.number1st = numbers[0];
            draw.number2st = numbers.Length > 1 ? numbers[1] : string.Empty;
            draw.number3st = numbers.Length > 2 ? numbers[2] : string.Empty;
            draw.d4d3d2 = !country.Special;
            draw.d3d3d2Specail = country.Special;
            draw.jitu = draw.bebas = draw.bebas2d = draw.naga = draw.shio = draw.tepi = draw.dasar = true;
            draw.s5050 = draw.silangHomo = draw.kembangKempis = draw.kombinasi = true;
            draw.shioWinBetType = 501 + Shio(numbers[0]);
            country.Draws.Add(draw);

            Dictionary<string, List<string>> winners = new Dictionary<string, List<string>>();
            foreach (Slip slip in country.Open)
            {
                slip.Draw = draw;
                slip.Wins = new long[slip.Bets.Length];
                for (int i = 0; i < slip.Bets.Length; i++)
                {
                    oneBet bet = slip.Bets[i];
                    slip.Wins[i] = Win(bet, numbers, Array.Find(country.Rooms, r => r.roomType == bet.roomType));
                    slip.Account.Coin += slip.Wins[i];
                    slip.Account.RecordRound(GameId, country.Type.ToString(CultureInfo.InvariantCulture), bet.betActualJetton, slip.Wins[i], slip.Ref);
                    if (slip.Wins[i] > 0)
                    {
                        List<string> names;
                        if (!winners.TryGetValue(PartName(bet), out names))
                        {
                            names = new List<string>();
                            winners.Add(PartName(bet), names);
                        }
                        if (!names.Contains(slip.Account.Name))
                        {
                            names.Add(slip.Account.Name);
                        }
                    }
                }
            }
            List<winnerDetail_Lottery> detail = new List<winnerDetail_Lottery>();
            foreach (KeyValuePair<string, List<string>> entry in winners)
            {
                detail.Add(new winnerDetail_Lottery { gameShow = entry.Key, winner = string.Join(", ", entry.Value) });
            }
            country.Winners[draw.periode] = detail.ToArray();
            country.Open.Clear();
            country.Periode++;
            country.Ends = DateTime.Now.AddSeconds(PeriodSeconds);
        }

        /// <summary>
        /// The first prize the bet's part matches: the first number at odds, in the special mode the
        /// second and third at odds_1 and odds_2 (4D and 3D only). A small game's bet plays the first
        /// number and pays at the odds of the bet type it wins by (SmallWin).
        /// </summary>
        private static long Win(oneBet bet, string[] numbers, oneRoom room)
        {
            if (bet.roomType >= 3)
            {
                int won = SmallWin(bet, numbers[0]);
                return won > 0 ? bet.betJetton * Array.Find(room.odds, o => o.betType == won).odds / 10000 : 0;
            }
            int[] odds = { bet.odds, bet.odds_1, bet.odds_2 };
            for (int i = 0; i < numbers.Length; i++)
            {
                if (Part(numbers[i], bet.betType) == bet.betNumber && odds[i] > 0)
                {
                    return bet.betJetton * odds[i] / 10000;
                }
            }
            return 0;
        }

        private static readonly string[] SmallGames =
        {
            "COLOK JITU", "COLOK BEBAS", "COLOK BEBAS 2D", "COLOK NAGA", "SHIO", "TENGAH TEPI", "DASAR", "50-50",
            "SILANG HOMO", "KEMBANG KEMPIS", "KOMBINASI",
        };

        /// <summary>
        /// The bet type a small game's bet wins by on a drawn number d0 d1 d2 d3 (AS, KOP, KEPALA, EKOR), 0 if
        /// none, by the rule its page and the win-number page state. COLOK JITU 101-104: the digit at AS, KOP,
        /// KEPALA or EKOR. COLOK BEBAS 201: the digit anywhere. COLOK BEBAS 2D 301: both digits in the 2D (301),
        /// else in the 3D (302), else in the 4D (303). COLOK NAGA 401: the three digits in the 3D (401), else in
        /// the 4D (402). SHIO 501-512: the 2D rear's shio. TENGAH TEPI: the 2D rear 25-74 (601), else 602. DASAR
        /// 701-704: the 2D rear's digit sum reduced to one digit, big (5-9), small, odd, even. 50-50 801-816 and
        /// KOMBINASI 2001-2016 (both its types): a digit (four types each, AS first) big, small, odd, even.
        /// SILANG HOMO 901-906: the front, middle, rear pair of unlike (silang, odd types) or like parity (homo).
        /// KEMBANG KEMPIS 1001-1009: the front, middle, rear pair rising, falling or even.
        /// </summary>
        private static int SmallWin(oneBet bet, string number)
        {
            int[] d = Array.ConvertAll(number.ToCharArray(), c => c - '0');
            int rear = d[2] * 10 + d[3];
            int t = bet.betType;
            int sum = d[2] + d[3] > 9 ? d[2] + d[3] - 9 : d[2] + d[3];
            switch (bet.roomType)
            {
                case 3:
                    return d[t - 101] == bet.betNumber[0] - '0' ? t : 0;
                case 4:
                    return number.Contains(bet.betNumber) ? t : 0;
                case 5:
                    return Within(number.Substring(2), bet.betNumber) ? 301 : Within(number.Substring(1), bet.betNumber) ? 302 : Within(number, bet.betNumber) ? 303 : 0;
                case 6:
                    return Within(number.Substring(1), bet.betNumber) ? 401 : Within(number, bet.betNumber) ? 402 : 0;
                case 7:
                    return t == 501 + Shio(number) ? t : 0;
                case 8:
                    return t == (rear > 24 && rear < 75 ? 601 : 602) ? t : 0;
                case 9:
                    return Kind(sum, t - 701) ? t : 0;
                case 10:
                    return Kind(d[(t - 801) / 4], (t - 801) % 4) ? t : 0;
                case 11:
                    return (d[(t - 901) / 2] + d[(t - 901) / 2 + 1]) % 2 == (t - 900) % 2 ? t : 0;
                case 12:
                    return Math.Sign(d[(t - 1001) / 3 + 1] - d[(t - 1001) / 3]) == new[] { 1, -1, 0 }[(t - 1001) % 3] ? t : 0;
                case 13:
                    return Kind(d[(t - 2001) / 4], (t - 2001) % 4) && Kind(d[(bet.betType_2 - 2001) / 4], (bet.betType_2 - 2001) % 4) ? t : 0;
            }
            return 0;
        }

        /// <summary>
        /// Big (5-9), small, odd or even (kind 0-3).
        /// </summary>
        private static bool Kind(int digit, int kind)
        {
            return kind < 2 ? (digit > 4) == (kind == 0) : digit % 2 == (kind == 2 ? 1 : 0);
        }

        /// <summary>
        /// Whether the digits are all among the part's, each digit once.
        /// </summary>
        private static bool Within(string part, string digits)
        {
            List<char> left = new List<char>(part);
            foreach (char digit in digits)
            {
                if (!left.Remove(digit))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The shio (0-11) of a number's 2D rear n, 00 counting as 100: n - 1 modulo 12.
        /// </summary>
        private static int Shio(string number)
        {
            int rear = int.Parse(number.Substring(2), CultureInfo.InvariantCulture);
            return ((rear == 0 ? 100 : rear) - 1) % 12;
        }

        private static oneMoveListHistory_Lottery History(Slip slip)
        {
            oneMoveListHistory_Lottery history = new oneMoveListHistory_Lottery();
            history.balance = (int)slip.Account.Coin;
            history.countryType = slip.Country.Type;
            history.date = slip.Time.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            history.periode = slip.Periode;
            history.resultNumber_1 = slip.Draw != null ? slip.Draw.number1st : string.Empty;
            history.resultNumber_2 = slip.Draw != null ? slip.Draw.number2st : string.Empty;
            history.resultNumber_3 = slip.Draw != null ? slip.Draw.number3st : string.Empty;
            history.roomType = slip.Bets[0].roomType;
            history.strRef = slip.Ref;
            history.betDetail = new oneBetHistory_Lottery[slip.Bets.Length];
            for (int i = 0; i < slip.Bets.Length; i++)
            {
                oneBet bet = slip.Bets[i];
                oneBetHistory_Lottery line = new oneBetHistory_Lottery();
                line.actualBetJetton = bet.betActualJetton;
                line.betJetton = bet.betJetton;
                line.betNumber = bet.betNumber;
                line.betType = bet.betType;
                line.betType2 = bet.betType_2;
                line.disc = bet.disc;
                line.odds = bet.odds;
                line.odds_1 = bet.odds_1;
                line.odds_2 = bet.odds_2;
                line.win = slip.Wins != null ? slip.Wins[i] : 0;
                line.wlShow = slip.Wins == null ? "PENDING" : slip.Wins[i] > 0 ? "WIN" : "LOSE";
                history.betDetail[i] = line;
            }
            return history;
        }

        /// <summary>
        /// The bet list (isBetList) is every slip of the player in the country (country 0: all of
        /// them), drawn or not, oldest first; the history is the drawn ones.
        /// </summary>
        private static void QueryHistory(Session session, string json)
        {
            CS_SUBS_QUERY_LOTTERY_HISTORY request = JsonUtility.FromJson<CS_SUBS_QUERY_LOTTERY_HISTORY>(json);
            List<oneMoveListHistory_Lottery> list = new List<oneMoveListHistory_Lottery>();
            foreach (Slip slip in slips)
            {
                if (slip.Account == session.Account && (request.countryType == 0 || slip.Country.Type == request.countryType)
                    && (request.isBetList || slip.Draw != null))
                {
                    list.Add(History(slip));
                }
            }
            SC_SUBS_QUERY_LOTTERY_HISTORY reply = new SC_SUBS_QUERY_LOTTERY_HISTORY();
            reply.countryType = request.countryType;
            reply.isBetList = request.isBetList;
            reply.isOK = true;
            reply.betList = list.ToArray();
            session.Send(CommandId.CMD_QUERY_GAMEHISTORY_LOTTERY, reply);
        }

        /// <summary>
        /// The draws of a country, oldest first; country 0 is the first country.
        /// </summary>
        private static void QueryWinNumbers(Session session, string json)
        {
            CS_WIN_NUMBER_LOTTERY request = JsonUtility.FromJson<CS_WIN_NUMBER_LOTTERY>(json);
            Country country = Find(request.countryType) ?? countries[0];
            SC_WIN_NUMBER_LOTTERY reply = new SC_WIN_NUMBER_LOTTERY();
            reply.lists = country.Draws.ToArray();
            session.Send(CommandId.CMD_QUERY_WINNUMBER_LOTTERY, reply);
        }

        private static void QueryWinners(Session session, string json)
        {
            CS_WIN_WINNER_Lottery request = JsonUtility.FromJson<CS_WIN_WINNER_Lottery>(json);
            Country country = Find(request.countryType) ?? countries[0];
            winnerDetail_Lottery[] detail;
            SC_WIN_WINNER_LOTTERY reply = new SC_WIN_WINNER_LOTTERY();
            reply.countryType = country.Type;
            reply.periode = request.periode;
            reply.detail = request.periode != null && country.Winners.TryGetValue(request.periode, out detail) ? detail : new winnerDetail_Lottery[0];
            session.Send(CommandId.CMD_QUERY_WINNUMBER_WINNER_LOTTERY, reply);
        }

        private static void QueryDetail(Session session, string json)
        {
            CS_SUBS_QUERY_LOTTERY_TRANSATION_DETAIL request = JsonUtility.FromJson<CS_SUBS_QUERY_LOTTERY_TRANSATION_DETAIL>(json);
            Slip slip = slips.Find(s => s.Account == session.Account && s.Ref == request.refStr);
            SC_SUBS_QUERY_LOTTERY_TRANSATION_DETAIL reply = new SC_SUBS_QUERY_LOTTERY_TRANSATION_DETAIL();
            reply.isGameFinish = slip != null && slip.Draw != null;
            reply.betList = slip != null ? new[] { History(slip) } : new oneMoveListHistory_Lottery[0];
            session.Send(CommandId.CMD_QUERY_TRANSATION_DETAIL_LOTTERY, reply);
        }
    }
}
