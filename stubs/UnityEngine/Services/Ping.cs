// Stand-in for UnityEngine's Ping: one ICMP echo over System.Net.NetworkInformation; time is -1 until done or on failure.
using System;
using System.Threading.Tasks;

namespace UnityEngine
{
    public sealed class Ping
    {
        volatile bool m_Done;
        int m_Time = -1;

        public Ping(string address)
        {
            Task.Run(async () =>
            {
                try
                {
                    using (System.Net.NetworkInformation.Ping ping = new System.Net.NetworkInformation.Ping())
                    {
                        System.Net.NetworkInformation.PingReply reply = await ping.SendPingAsync(address, 5000);
                        if (reply.Status == System.Net.NetworkInformation.IPStatus.Success)
                        {
                            m_Time = (int)reply.RoundtripTime;
                        }
                    }
                }
                catch (Exception)
                {
                }
                m_Done = true;
            });
        }

        public bool isDone => m_Done;

        public int time => m_Done ? m_Time : -1;
    }
}
