using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;

namespace MapUpdateService
{
    /// <summary>
    /// Stand-in for the chart maker's chart update service (a SOAP 1.1 web service on the maker's server):
    /// a small HTTP server on this machine's loopback address, on a free port, that a test starts. It
    /// serves a folder: Catalog.txt lists the charts, one a line, "cell,title,edition,update,issue date,
    /// update date,version"; &lt;cell&gt;.zip beside it is the chart's exchange set. It answers
    /// GetMapCatalog, GetCellVersionInfo2 and GetCellUpdate (whose address is files/&lt;cell&gt;.zip, for a
    /// chart with a zip), and serves the files. The user permit sent along is not used.
    /// </summary>
    public sealed class MapUpdateServer : IDisposable
    {
        const string Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        const string Ns = "http://tempuri.org/";

        readonly HttpListener listener = new HttpListener();
        readonly string folder;

        /// <summary>The service's address (set it as the client's setting).</summary>
        public readonly string Url;

        public MapUpdateServer(string folder)
        {
            this.folder = folder;
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Url = "http://" + IPAddress.Loopback + ":" + port + "/";
            listener.Prefixes.Add(Url);
            listener.Start();
            Thread thread = new Thread(Serve);
            thread.IsBackground = true;
            thread.Start();
        }

        public void Dispose()
        {
            listener.Close();
        }

        void Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (HttpListenerException)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                try
                {
                    Handle(context);
                }
                catch (Exception e)
                {
                    context.Response.StatusCode = 500;
                    Write(context.Response, "text/plain", Encoding.UTF8.GetBytes(e.Message));
                }
            }
        }

        void Handle(HttpListenerContext context)
        {
            string path = context.Request.Url.AbsolutePath;
            if (context.Request.HttpMethod == "GET" && path.StartsWith("/files/"))
            {
                string file = Path.Combine(folder, Path.GetFileName(path));
                if (!File.Exists(file))
                {
                    context.Response.StatusCode = 404;
                    context.Response.Close();
                    return;
                }
                Write(context.Response, "application/zip", File.ReadAllBytes(file));
                return;
            }
            XmlDocument request = new XmlDocument();
            request.Load(context.Request.InputStream);
            XmlNamespaceManager names = new XmlNamespaceManager(request.NameTable);
            names.AddNamespace("s", Soap);
            names.AddNamespace("m", Ns);
            XmlElement call = (XmlElement)request.SelectSingleNode("/s:Envelope/s:Body/*", names);
            StringBuilder result = new StringBuilder();
            Dictionary<string, string[]> charts = ReadCatalog();
            switch (call.LocalName)
            {
                case "GetMapCatalog":
                    foreach (string[] chart in charts.Values)
                        result.Append("<MapFrame><mapcode>").Append(Escape(chart[0])).Append("</mapcode><mapname>")
                            .Append(Escape(chart[1])).Append("</mapname></MapFrame>");
                    break;
                case "GetCellVersionInfo2":
                    foreach (XmlNode code in call.SelectNodes("m:codes/m:string", names))
                    {
                        string[] chart;
                        string line = charts.TryGetValue(code.InnerText, out chart)
                            ? string.Join(",", new[] { chart[0], chart[2], chart[3], chart[4], chart[5], chart[6] }) : "";
                        result.Append("<string>").Append(Escape(line)).Append("</string>");
                    }
                    break;
                case "GetCellUpdate":
                    string cell = call.SelectSingleNode("m:mapCode", names).InnerText;
                    if (charts.ContainsKey(cell) && File.Exists(Path.Combine(folder, cell + ".zip")))
                        result.Append(Escape(Url + "files/" + cell + ".zip"));
                    break;
                default:
                    throw new InvalidOperationException("no operation " + call.LocalName);
            }
            string response = "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"" + Soap + "\"><soap:Body><"
                + call.LocalName + "Response xmlns=\"" + Ns + "\"><" + call.LocalName + "Result>" + result + "</" + call.LocalName
                + "Result></" + call.LocalName + "Response></soap:Body></soap:Envelope>";
            Write(context.Response, "text/xml; charset=utf-8", Encoding.UTF8.GetBytes(response));
        }

        /// <summary>The catalogue's charts by cell code, in file order.</summary>
        Dictionary<string, string[]> ReadCatalog()
        {
            Dictionary<string, string[]> charts = new Dictionary<string, string[]>();
            string path = Path.Combine(folder, "Catalog.txt");
            if (File.Exists(path))
                foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
                {
                    string[] fields = line.Split(',');
                    if (fields.Length >= 7)
                        charts[fields[0].Trim()] = fields;
                }
            return charts;
        }

        static string Escape(string text)
        {
            return text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;");
        }

        static void Write(HttpListenerResponse response, string type, byte[] body)
        {
            response.ContentType = type;
            response.ContentLength64 = body.Length;
            response.OutputStream.Write(body, 0, body.Length);
            response.Close();
        }
    }
}
