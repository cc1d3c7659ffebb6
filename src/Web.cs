/// <summary>
/// Static wrapper around a single WebReq. At most one request exists at a time, and after an error
/// it is dropped.
/// </summary>
static public class Web
{

    public delegate void fDownloadDone(string filePath);

    public delegate void fDownload(byte[] fileContent);

    public delegate void fDownloadText(string text);

    public delegate void fDownloadCache(string error);

    public static event fDownload m_download;

    public static event fDownloadText m_textdownload;

    public static event fDownloadCache m_cacheDelegate;

    public static event fDownloadDone m_DownloadDone = null;


    static private WebReq _req = null;

    static private bool _isBinary;


    /// <summary>
    /// _req must be non-null here, because unlike update() this method has no null check. A pending
    /// error is reported once through m_cacheDelegate and the request is released, so nothing is
    /// sent.
    /// </summary>
    public static void send(byte[] data)
    {
        // The error text is copied before close() so the handler still receives it after _req is
        // cleared.
        if (_req.error != null && _req.error.Length > 0)
        {
            string error = _req.error;
            _req.close();
            // _req is cleared before the listener runs, so a listener that calls back into Web
            // sees no request instead of the failed one.
            _req = null;
            if (m_cacheDelegate != null)
                m_cacheDelegate(error);
            return;
        }
        _req.send(data);
    }

    public static void sendBytes(byte[] data)
    {
        if (_req.error != null && _req.error.Length > 0)
        {
            string error = _req.error;
            _req.close();
            _req = null;
            if (m_cacheDelegate != null)
                m_cacheDelegate(error);
            return;
        }
        _req.send(data);
    }

    /// <summary>
    /// The text is sent through sendString on the request, not as bytes.
    /// </summary>
    public static void sendText(string text)
    {
        if (_req.error != null && _req.error.Length > 0)
        {
            string error = _req.error;
            _req.close();
            _req = null;
            if (m_cacheDelegate != null)
                m_cacheDelegate(error);
            return;
        }
        _req.sendString(text);
    }

    public static void sendString(string text)
    {
        if (_req.error != null && _req.error.Length > 0)
        {
            string error = _req.error;
            _req.close();
            _req = null;
            if (m_cacheDelegate != null)
                m_cacheDelegate(error);
            return;
        }
        _req.sendString(text);
    }

    public static void close()
    {
        if (_req != null)
        {
            _req.close();
        }
        _req = null;
    }

    public static void disconnect()
    {
        if (_req != null)
        {
            _req.close();
        }
        _req = null;
    }

    /// <summary>
    /// Call this once per frame. It drains every queued message in one pass, so a frame can fire
    /// many m_download or m_textdownload events.
    /// </summary>
    public static void update()
    {
        if (_req == null)
        {
            return;
        }
        if (_req.error != null && _req.error.Length > 0)
        {
            string error = _req.error;
            _req.close();
            _req = null;
            if (m_cacheDelegate != null)
                m_cacheDelegate(error);
            return;
        }
        // _isBinary picks recv() or recvString(), and a null result means the queue is empty. If
        // no listener is subscribed, the messages are still consumed and lost.
        while (true)
        {
            if (_isBinary)
            {
                byte[] fileContent = _req.recv();
                if (fileContent == null)
                {
                    break;
                }
                if (m_download != null)
                    m_download(fileContent);
            }
            else
            {
                string text = _req.recvString();
                if (text == null)
                {
                    break;
                }
                if (m_textdownload != null)
                    m_textdownload(text);
            }
        }
    }

    public static void poll()
    {
        if (_req == null)
        {
            return;
        }
        if (_req.error != null && _req.error.Length > 0)
        {
            string error = _req.error;
            _req.close();
            _req = null;
            if (m_cacheDelegate != null)
                m_cacheDelegate(error);
            return;
        }
        while (true)
        {
            if (_isBinary)
            {
                byte[] fileContent = _req.recv();
                if (fileContent == null)
                {
                    break;
                }
                if (m_download != null)
                    m_download(fileContent);
            }
            else
            {
                string text = _req.recvString();
                if (text == null)
                {
                    break;
                }
                if (m_textdownload != null)
                    m_textdownload(text);
            }
        }
    }
}
