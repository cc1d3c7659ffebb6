// Stand-in for UnityEngine's WWW: a GET over HttpClient (10 s timeout), waited on in coroutines while it is not done.
// texture is a blank Texture2D (images are not decoded).
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        /// <summary>
        /// Unity's WWW has no timeout, so a request still pending after 10 s ends here with an
        /// error that Unity would not give.
        /// </summary>
        static readonly HttpClient s_Client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

        readonly CancellationTokenSource m_Cancel = new CancellationTokenSource();
        volatile bool m_Done;
        byte[] m_Bytes = new byte[0];
        string m_Error;
        Texture2D m_Texture;

        public WWW(string url)
        {
            Task.Run(async () =>
            {
                try
                {
                    using (HttpResponseMessage response = await s_Client.GetAsync(url, m_Cancel.Token))
                    {
                        m_Bytes = await response.Content.ReadAsByteArrayAsync();
                        if (!response.IsSuccessStatusCode)
                        {
                            m_Error = (int)response.StatusCode + " " + response.ReasonPhrase;
                        }
                    }
                }
                catch (Exception e)
                {
                    m_Error = e.Message;
                }
                m_Done = true;
            });
        }

        public bool isDone => m_Done;

        public string error => m_Done ? m_Error : null;

        public byte[] bytes => m_Done ? m_Bytes : new byte[0];

        public string text => m_Done ? System.Text.Encoding.UTF8.GetString(m_Bytes) : "";

        public Texture2D texture => m_Texture ?? (m_Texture = new Texture2D());

        public override bool keepWaiting => !m_Done;

        public void Dispose()
        {
            m_Cancel.Cancel();
        }
    }
}
