// Stand-in for the HTTP library (WebRequest, WebResponse) that the program calls: written
// from its callers, on System.Net.HttpWebRequest. Each call works in the background and
// raises its event on the thread that made it (the program's UI thread).
using System;
using System.IO;
using System.Net;
using System.Threading;

namespace HTTP
{
    /// <summary>
    /// Runs work on a background thread, then raises an event through the caller's context.
    /// </summary>
    internal static class Background
    {
        public static void Run(ThreadStart work, ThreadStart done)
        {
            SynchronizationContext caller = SynchronizationContext.Current;
            Thread thread = new Thread(delegate()
            {
                work();
                caller.Post(delegate { done(); }, null);
            });
            thread.IsBackground = true;
            thread.Start();
        }
    }

    public class WebRequest
    {
        private HttpWebRequest request;

        /// <summary>
        /// Raised when the answer (or the failure) is in.
        /// </summary>
        public event EventHandler Response;

        /// <summary>
        /// The answer's HTTP status, or 0 when no answer came.
        /// </summary>
        public int ResponseCode;
        public string ErrorMessage = "";
        public System.Net.WebResponse AsyncResponse;

        public WebRequest(string url)
        {
            request = (HttpWebRequest)System.Net.WebRequest.Create(url);
        }

        public string UserAgent
        {
            set { request.UserAgent = value; }
        }

        /// <summary>
        /// In milliseconds.
        /// </summary>
        public int TimeOut
        {
            set { request.Timeout = value; }
        }

        public void SetProxy2(string host, int port, bool bypassOnLocal, string user, string password)
        {
            SetProxy3(host, port, bypassOnLocal, user, password, "");
        }

        public void SetProxy3(string host, int port, bool bypassOnLocal, string user, string password, string domain)
        {
            WebProxy proxy = new WebProxy(host, port);
            proxy.BypassProxyOnLocal = bypassOnLocal;
            if (user != "") proxy.Credentials = new NetworkCredential(user, password, domain);
            request.Proxy = proxy;
        }

        public void GetAsyncResponse()
        {
            Background.Run(delegate
            {
                try
                {
                    AsyncResponse = request.GetResponse();
                    ResponseCode = (int)((HttpWebResponse)AsyncResponse).StatusCode;
                }
                catch (WebException e)
                {
                    ErrorMessage = e.Message;
                    HttpWebResponse answer = e.Response as HttpWebResponse;
                    ResponseCode = answer == null ? 0 : (int)answer.StatusCode;
                    AsyncResponse = answer;
                }
            }, delegate
            {
                if (Response != null) Response(this, EventArgs.Empty);
            });
        }
    }

    public class WebResponse
    {
        /// <summary>
        /// Raised when the body has been read.
        /// </summary>
        public event EventHandler Stream;

        public System.Net.WebResponse Value;
        public string AsyncString = "";

        /// <summary>
        /// Writes the body to the named file.
        /// </summary>
        public void GetAsyncStream(string path)
        {
            Background.Run(delegate
            {
                using (Stream body = Value.GetResponseStream())
                using (FileStream file = new FileStream(path, FileMode.Create, FileAccess.Write))
                {
                    body.CopyTo(file);
                }
            }, raise);
        }

        /// <summary>
        /// Reads the body as text into AsyncString.
        /// </summary>
        public void GetAsyncString()
        {
            Background.Run(delegate
            {
                using (StreamReader body = new StreamReader(Value.GetResponseStream()))
                {
                    AsyncString = body.ReadToEnd();
                }
            }, raise);
        }

        public void Close()
        {
            Value.Close();
        }

        private void raise()
        {
            if (Stream != null) Stream(this, EventArgs.Empty);
        }
    }
}
