/*
 * Fetches a URL's content as raw bytes or as text. The text overload first calls the byte
 * overload, which downloads with WebClient, and decodes the bytes with a StreamReader. Only when
 * that download fails does it load the page in a WebBrowser control, pump the message loop until
 * the page is complete, and strip pre tags. Every failure is caught and returned as false.
 */
using System;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace MPlayer_FormVer
{
    public class WebAccess
    {
        /// <summary>
        /// 指定したURLからデータを取得する
        /// </summary>
        public static bool GetDataFromUrl(string url_,out string fileText)
        {
            fileText = string.Empty;
            try
            {
                bool useBrowser = false;
                byte[] data;
                if (GetDataFromUrl(url_, out data))
                {
                    // StreamReader defaults to UTF-8 and switches only when a byte order mark is
                    // present.
                    using (var ms = new MemoryStream(data))
                    {
                        using (StreamReader sr = new StreamReader(ms))
                        {
                            fileText = sr.ReadToEnd();
                        }
                    }
                }
                else
                {
                    useBrowser = true;
                }

                if (useBrowser)
                {
                    WebBrowser webb = new WebBrowser();
                    webb.Navigate(url_);
                    // The loop ends only when the control is not busy and reports Complete;
                    // DoEvents lets navigation progress on this same thread meanwhile.
                    while (webb.IsBusy || webb.ReadyState != WebBrowserReadyState.Complete)
                    {
                        Application.DoEvents();
                    }
                    // Both pre tags are removed so that text the browser wrapped in a pre element
                    // comes back without them.
                    fileText = webb.DocumentText.Replace("</pre>", string.Empty)
                        .Replace("<pre>", string.Empty);
                    webb.Dispose();
                    // An empty page counts as failure here, whereas an empty WebClient download
                    // returns true with empty text.
                    if (string.IsNullOrEmpty(fileText))
                    {
                        return false;
                    }
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 指定したURLからデータを取得する
        /// </summary>
        public static bool GetDataFromUrl(string url_, out byte[] data_)
        {
            data_ = null;

            try
            {
                // WebClientの作成
                using (WebClient wc = new WebClient())
                {
                    data_ = wc.DownloadData(url_);
                }

                return true;
            }
            catch (WebException We)
            {
                Console.WriteLine("例外発生: {0}", We);
                // ProtocolError means the server answered with an error status, so the code is
                // logged as number and name, e.g. "404 NotFound".
                if (We.Status == WebExceptionStatus.ProtocolError)
                {
                    var response = We.Response as HttpWebResponse;
                    if (response != null)
                    {
                        // サーバからの応答による Status Code を記録する
                        MainForm.Log.Write("GetDataFromUrl : {0}", (int)response.StatusCode + " " + response.StatusCode );
                    }
                }
                else
                {
                    MainForm.Log.Write("GetDataFromUrl : {0}", We);
                }
                // data_ stays null on any failure.
                return false;
            }
            catch (System.Exception e)
            {
                MainForm.Log.Write("GetDataFromUrl : {0}", e);
                return false;
            }
        }
    }
}
