using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;

namespace MPlayer_FormVer
{
    public class UrlChecker : IDisposable
    {
        /// <summary>
        /// Fallback protocol set without TLS 1.3, used when assigning TLS_WIN10 throws
        /// NotSupportedException.
        /// </summary>
        const SecurityProtocolType TLS_WIN81 =  SecurityProtocolType.Tls | SecurityProtocolType.Tls11 |
                                                SecurityProtocolType.Tls12;

        const SecurityProtocolType TLS_WIN10 =  SecurityProtocolType.Tls |
                                                SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12 |
                                                SecurityProtocolType.Tls13;

        /// <summary>
        /// Set to null by Dispose, after which CheckUrl silently does nothing.
        /// </summary>
        BackgroundWorker bgWorker;
        bool isDisposed;

        public UrlChecker()
        {
            bgWorker = new BackgroundWorker();
            bgWorker.DoWork += CheckBgWorkerDoWork;
            bgWorker.RunWorkerCompleted += CheckBgWorkerCompleted;
        }

        ~UrlChecker()
        {
            Dispose(true);
        }

        public event RunWorkerCompletedEventHandler CheckCompleted;

        /// <summary>
        /// Written on the worker thread and only when a check succeeds, so a failed check leaves
        /// the previous values in place; read them after CheckCompleted reports a Result of true.
        /// </summary>
        public string ApiURL
        {
            get;
            internal set;
        }

        public string TileURL
        {
            get;
            internal set;
        }

        public string CopyrightText
        {
            get;
            internal set;
        }

        /// <summary>
        /// BackgroundWorker throws InvalidOperationException if this is called again before the
        /// previous check has completed.
        /// </summary>
        public void CheckUrl(string checkUrl_)
        {
            if (bgWorker != null)
            {
                bgWorker.RunWorkerAsync(checkUrl_);
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!isDisposed)
            {
                if (disposing)
                {
                    // Drops all subscribers, so a check still running when Dispose is called
                    // reports to no one.
                    CheckCompleted = null;

                    if (bgWorker != null)
                    {
                        bgWorker.DoWork -= CheckBgWorkerDoWork;
                        bgWorker.RunWorkerCompleted -= CheckBgWorkerCompleted;
                        bgWorker.Dispose();
                        bgWorker = null;
                    }
                }
            }
            isDisposed = true;
        }

        void CheckBgWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            // Defaults to false, and exceptions are logged and swallowed here, so subscribers see
            // a false Result rather than a populated Error.
            e.Result = false;
            try
            {
                string checkUrl_ = e.Argument as string;
                if (GetUrlFromServer(checkUrl_, out string apiURL_, out string tileURL_, out string copyRightText_))
                {
                    ApiURL = apiURL_;
                    TileURL = tileURL_;
                    CopyrightText = copyRightText_;
                    e.Result = true;
                }
            }
            catch (Exception ex)
            {
                MainForm.Log.Write("CheckBgWorkerDoWork: {0}", ex);
            }
        }

        void CheckBgWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The sender passed on is this UrlChecker, not the internal worker.
            CheckCompleted?.Invoke(this, e);
        }

        bool GetUrlFromServer(string serverURL_,
            out string apiURL_, out string tileURL_, out string copyRightText_)
        {
            const string retApiUrl_ = "API=";
            const string retTileUrl_ = "TILE=";
            const string retCopyrightText_ = "COPYRIGHT=";
            apiURL_ = null;
            tileURL_ = null;
            copyRightText_ = null;

            try
            {
                string data_ = string.Empty;

                // To avoid the error: [SSL/TLS secure channel] by NotSupportedException.
                try
                {
                    // SecurityProtocol is process-wide, so this choice also applies to every other
                    // request in the program. If the wider set raises NotSupportedException, the
                    // set without TLS 1.3 is used instead.
                    ServicePointManager.SecurityProtocol = TLS_WIN10;
                }
                catch (NotSupportedException ex)
                {
                    MainForm.Log.Write("GetUrlFromServer: {0}", ex);
                    ServicePointManager.SecurityProtocol = TLS_WIN81;
                }

                // A URL that does not yield an HttpWebRequest gives null here, and the next line's
                // NullReferenceException is caught by the outer catch, which returns false.
                HttpWebRequest request_ = WebRequest.Create(serverURL_) as HttpWebRequest;
                request_.AllowAutoRedirect = true;
                request_.Method = "GET";
                request_.Timeout = 5000;

                // Any failure while requesting or reading the response, including the 5000 ms
                // timeout, switches to the browser path.
                bool bWebBrowser_ = false;
                try
                {
                    using (HttpWebResponse response_ = request_.GetResponse() as HttpWebResponse)
                    {
                        using (Stream stream_ = response_.GetResponseStream())
                        {
                            using (StreamReader reader_ = new StreamReader(stream_))
                            {
                                data_ = reader_.ReadToEnd();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    bWebBrowser_ = true;
                    MainForm.Log.Write("GetUrlFromServer: {0}", ex);
                }

                if (bWebBrowser_)
                {
                    // The browser control needs a single-threaded apartment, which the worker's
                    // pool thread is not, so it runs on a thread of its own; its failure is
                    // rethrown here.
                    Exception browserEx_ = null;
                    Thread browserThread_ = new Thread(() =>
                    {
                        try
                        {
                            using (WebBrowser wb = new WebBrowser())
                            {
                                wb.Navigate(serverURL_);
                                // Pumps messages on the browser thread until navigation finishes,
                                // because the document only loads while messages are processed.
                                while (wb.IsBusy || wb.ReadyState != WebBrowserReadyState.Complete)
                                {
                                    Application.DoEvents();
                                }
                                // Removes the pre tags that wrap plain text in a browser's
                                // document, leaving the raw lines for parsing below.
                                data_ = wb.DocumentText.Replace("</pre>", string.Empty).Replace("<pre>", string.Empty);
                            }
                        }
                        catch (Exception ex)
                        {
                            browserEx_ = ex;
                        }
                    });
                    browserThread_.SetApartmentState(ApartmentState.STA);
                    browserThread_.Start();
                    browserThread_.Join();
                    if (browserEx_ != null)
                    {
                        // Rethrown on the calling thread so the outer catch logs it and returns
                        // false.
                        throw browserEx_;
                    }
                }

                // Line endings are normalized to LF before splitting, so "API=a\r\nTILE=b" and
                // "API=a\rTILE=b" both give the lines "API=a" and "TILE=b".
                string[] parsedRet_ = data_.Replace("\r\n", "\n").Replace("\r", "\n").Split(new char[] { '\n' });
                foreach (string ret_ in parsedRet_)
                {
                    char[] chrTrim_ = new char[] { '\x0000', '\x0009' };
                    // Trim removes surrounding whitespace, and the second pass also strips NUL
                    // characters, which are not whitespace.
                    string trimedRet_ = ret_.Trim().Trim(chrTrim_);
                    // The prefix must start the line and match case exactly; for example, "TILE=x"
                    // yields "x". If a prefix repeats, the last matching line wins.
                    if (trimedRet_.IndexOf(retApiUrl_) == 0)
                    {
                        apiURL_ = trimedRet_.Substring(retApiUrl_.Length);
                        MainForm.Log.Write("GetUrlFromServer: API={0}", apiURL_);
                    }
                    else
                    if (trimedRet_.IndexOf(retTileUrl_) == 0)
                    {
                        tileURL_ = trimedRet_.Substring(retTileUrl_.Length);
                        MainForm.Log.Write("GetUrlFromServer: TILE={0}", tileURL_);
                    }
                    else
                    if (trimedRet_.IndexOf(retCopyrightText_) == 0)
                    {
                        copyRightText_ = trimedRet_.Substring(retCopyrightText_.Length);
                        MainForm.Log.Write("GetUrlFromServer: COPYRIGHT={0}", copyRightText_);
                    }
                }
            }
            catch (Exception ex)
            {
                MainForm.Log.Write("GetUrlFromServer: {0}", ex);
                // Clears any values parsed before the failure, so callers never get partial
                // results with a false return.
                copyRightText_ = null;
                apiURL_ = tileURL_ = null;
                return false;
            }

            // Reached with null values when the document loaded but lacked an API or TILE line,
            // for example an error page served by the browser path.
            if (apiURL_ == null || tileURL_ == null)
            {
                MainForm.Log.Write("API or TILE URL failed. Check Parameter.");
                return false;
            }

            return true;
        }
    }
}
