// Stand-in for the update server whose URL src/Updater.cs names. Runs and tests reach it as the HTTP
// proxy, so it takes request lines in absolute form (GET http://host/path) as well as plain paths, and
// answers with the file under FOLDER at the URL's path, or 404. Start: UpdateServer.exe FOLDER PORT
// (listens on 127.0.0.1 only).
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

public static class UpdateServer
{
    static void Main(string[] args)
    {
        var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[1]));
        listener.Start();
        Serve(listener, args[0]);
    }

    public static void Serve(TcpListener listener, string folder)
    {
        while (true)
            using (var client = listener.AcceptTcpClient())
            using (var stream = client.GetStream())
            {
                var reader = new StreamReader(stream, Encoding.ASCII);
                string target = reader.ReadLine().Split(' ')[1];
                while (!string.IsNullOrEmpty(reader.ReadLine())) { }
                string path = Path.Combine(folder, new Uri(new Uri("http://localhost"), target).AbsolutePath.TrimStart('/'));
                bool found = File.Exists(path);
                byte[] body = found ? File.ReadAllBytes(path) : new byte[0];
                string status = found ? "200 OK" : "404 Not Found";
                byte[] head = Encoding.ASCII.GetBytes("HTTP/1.0 " + status + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
                stream.Write(head, 0, head.Length);
                stream.Write(body, 0, body.Length);
            }
    }
}
