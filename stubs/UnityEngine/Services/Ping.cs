// Stand-in for UnityEngine's Ping: one ICMP echo to the address over System.Net.NetworkInformation; where the process
// may not send ICMP, one TCP connect to its port 80 instead (as Unity does on players without ICMP), a refusal
// being the host's answer as well. isDone turns true, and time (milliseconds) holds the round trip, once the answer
// came; with no answer within 5 seconds it stays false and time -1.
using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace UnityEngine
{
    public sealed class Ping
    {
        const int Timeout = 5000;
        volatile bool m_Done;
        int m_Time = -1;

        public Ping(string address)
        {
            Task.Run(async () =>
            {
                long time;
                try
                {
                    time = await Echo(address);
                }
                catch (Exception)
                {
                    time = await Connect(address);
                }
                if (time >= 0)
                {
                    m_Time = (int)time;
                    m_Done = true;
                }
            });
        }

        public bool isDone => m_Done;

        public int time => m_Done ? m_Time : -1;

        // Nothing is held past the answer, so there is nothing to release.
        public void DestroyPing()
        {
        }

        // The ICMP echo's round trip, -1 with no reply; throws where ICMP may not be sent.
        static async Task<long> Echo(string address)
        {
            using (System.Net.NetworkInformation.Ping ping = new System.Net.NetworkInformation.Ping())
            {
                System.Net.NetworkInformation.PingReply reply = await ping.SendPingAsync(address, Timeout);
                return reply.Status == System.Net.NetworkInformation.IPStatus.Success ? reply.RoundtripTime : -1;
            }
        }

        // The round trip of a TCP connect to port 80 (accepted or refused), -1 with no answer.
        static async Task<long> Connect(string address)
        {
            try
            {
                using (Socket socket = new Socket(SocketType.Stream, ProtocolType.Tcp))
                {
                    Stopwatch watch = Stopwatch.StartNew();
                    Task connect = socket.ConnectAsync(IPAddress.Parse(address), 80);
                    if (await Task.WhenAny(connect, Task.Delay(Timeout)) != connect)
                        return -1;
                    try
                    {
                        await connect;
                    }
                    catch (SocketException e) when (e.SocketErrorCode == SocketError.ConnectionRefused)
                    {
                    }
                    return watch.ElapsedMilliseconds;
                }
            }
            catch (Exception)
            {
                return -1;
            }
        }
    }
}
