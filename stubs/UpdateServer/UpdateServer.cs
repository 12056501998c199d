using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace UpdateServer
{
    /// <summary>
    /// Stand-in for the maker's update and notice servers, which can't be had: a small HTTP server on the
    /// loopback interface that serves the files of one folder (the patch list, the notice files and the
    /// packages put there) by their paths below it. GET sends a file; HEAD answers as GET without the body;
    /// a folder answers 200 with no body (the updater probes its update roots that way); anything else 404.
    /// Usage: UpdateServer.exe FOLDER [PORT] (port 0 or none: any free port, printed at the start).
    /// </summary>
    public sealed class UpdateServer : IDisposable
    {
        private readonly string root;
        private readonly TcpListener listener;

        public UpdateServer(string root, int port = 0)
        {
            this.root = Path.GetFullPath(root);
            listener = new TcpListener(IPAddress.Loopback, port);
        }

        public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

        public string Url { get { return "http://127.0.0.1:" + Port + "/"; } }

        public void Start()
        {
            listener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            listener.Stop();
        }

        private void Listen()
        {
            try
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    new Thread(() => Answer(client)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException)
            {
                // Stopped.
            }
            catch (ObjectDisposedException)
            {
            }
        }

        private void Answer(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                try
                {
                    StreamReader reader = new StreamReader(stream, Encoding.ASCII);
                    string[] request = (reader.ReadLine() ?? "").Split(' ');
                    string line;
                    while (!string.IsNullOrEmpty(line = reader.ReadLine()))
                    {
                        // The headers are not needed.
                    }
                    if (request.Length < 2)
                    {
                        return;
                    }
                    string method = request[0];
                    string path = Uri.UnescapeDataString(request[1].Split('?')[0]).TrimStart('/');
                    string local = Path.GetFullPath(Path.Combine(root, path));
                    byte[] body = null;
                    int status = 404;
                    if (local.StartsWith(root, StringComparison.Ordinal) && (method == "GET" || method == "HEAD"))
                    {
                        if (File.Exists(local))
                        {
                            status = 200;
                            body = File.ReadAllBytes(local);
                        }
                        else if (Directory.Exists(local))
                        {
                            status = 200;
                            body = new byte[0];
                        }
                    }
                    string head = "HTTP/1.1 " + status + (status == 200 ? " OK" : " Not Found") + "\r\n"
                        + "Content-Type: application/octet-stream\r\n"
                        + "Content-Length: " + (body == null ? 0 : body.Length) + "\r\n"
                        + "Connection: close\r\n\r\n";
                    byte[] headBytes = Encoding.ASCII.GetBytes(head);
                    stream.Write(headBytes, 0, headBytes.Length);
                    if (body != null && method == "GET")
                    {
                        stream.Write(body, 0, body.Length);
                    }
                }
                catch (IOException)
                {
                    // The client went away.
                }
            }
        }

        private static void Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("Usage: UpdateServer.exe FOLDER [PORT]");
                Environment.Exit(2);
            }
            UpdateServer server = new UpdateServer(args[0], args.Length > 1 ? int.Parse(args[1]) : 0);
            server.Start();
            Console.WriteLine("Serving " + server.root + " at " + server.Url);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
