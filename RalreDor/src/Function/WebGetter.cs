/*
 * Static helpers for fetching files over HTTP: a connectivity probe through the Windows wininet
 * call, two downloaders that replace any existing file at the target path, and a HEAD check that a
 * URL answers OK. Every method catches all exceptions and reports failure as false, so callers
 * learn only success or not. The streaming downloader raises ReturnCurFileDownloadedBytes after
 * each chunk, and since the event is static its subscribers hear every download in the process.
 */
using System;
using System.Net;
using System.IO;
using System.Runtime.InteropServices;

namespace RalreDor.Function
{
    public class WebGetter
    {
        /// <summary>
        /// Arguments are the running total of bytes written, the response's ContentLength (-1 when
        /// the server sends none), and the target file's name.
        /// </summary>
        public static event Action<long, long, string> ReturnCurFileDownloadedBytes;

        [DllImport("wininet.dll", EntryPoint = "InternetGetConnectedState")]
        private static extern bool InternetGetConnectedState(out int Description, int xReservedValue);

        public static bool IsConnected()
        {
            try
            {
                int i = 0;
                // The flags written to i are discarded; only the returned bool is used.
                return InternetGetConnectedState(out i, 0);
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static bool DownloadFileByWebClient(string url, string savePath)
        {
            WebClient webClient = null;
            // A null or empty path fails before any file or network work starts.
            if (savePath == null || savePath == "")
            {
                return false;
            }
            try
            {
                if (File.Exists(savePath))
                {
                    File.Delete(savePath);
                }
                webClient = new WebClient();
                // A null proxy sends the request directly instead of through a configured proxy.
                webClient.Proxy = null;
                webClient.DownloadFile(url, savePath);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                webClient?.Dispose();
            }
        }

        public static bool DownloadFileByHttpWeb(string url, string savePath)
        {
            Stream stream = null;
            Stream stream2 = null;

            try
            {
                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
                httpWebRequest.ServicePoint.Expect100Continue = false;
                httpWebRequest.ServicePoint.UseNagleAlgorithm = false;
                httpWebRequest.ServicePoint.ConnectionLimit = 65500;
                httpWebRequest.AllowWriteStreamBuffering = false;
                httpWebRequest.Proxy = null;
                httpWebRequest.UseDefaultCredentials = false;
                HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                long contentLength = httpWebResponse.ContentLength;
                stream = httpWebResponse.GetResponseStream();
                // The old file is deleted only after the response headers arrive, so a failed
                // request leaves it in place.
                if (File.Exists(savePath))
                {
                    File.Delete(savePath);
                }
                FileInfo fileInfo = new FileInfo(savePath);
                stream2 = new FileStream(savePath, FileMode.Create);
                long num2 = 0L;
                // Each Read may return fewer bytes than the 10 MiB buffer holds, and only num
                // bytes are written and counted. For example, reads of 4096 then 1000 bytes report
                // progress of 4096, then 5096.
                byte[] array = new byte[10485760];
                int num = stream.Read(array, 0, array.Length);
                while (num > 0)
                {
                    num2 = num + num2;
                    stream2.Write(array, 0, num);
                    Action<long, long, string> action = WebGetter.ReturnCurFileDownloadedBytes;
                    if (action != null)
                    {
                        action(num2, contentLength, fileInfo.Name);
                    }
                    Array.Clear(array, 0, array.Length);
                    num = stream.Read(array, 0, array.Length);
                }
                Array.Clear(array, 0, array.Length);
                stream2.Close();
                stream.Close();
                return true;
            }
            catch (Exception)
            {
                // Streams are closed here on failure; a partly written file stays on disk.
                if (stream != null)
                {
                    stream.Close();
                }
                if (stream2 != null)
                {
                    stream2.Close();
                }
                return false;
            }
        }

        public static bool IsUsefulURL(string url)
        {
            try
            {
                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
                // HEAD fetches headers only; with redirects off, a redirect reply yields false
                // rather than being followed, and no reply within 7000 ms throws, which also
                // yields false.
                httpWebRequest.Method = "HEAD";
                httpWebRequest.Timeout = 7000;
                httpWebRequest.UseDefaultCredentials = true;
                httpWebRequest.AllowAutoRedirect = false;
                using (HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse())
                {
                    return httpWebResponse.StatusCode == HttpStatusCode.OK;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
