// Stand-in for the house-ad server: answers the game's requests in proxy form (absolute URL) on 127.0.0.1 at the port it is given,
// with the banner line, a blank placeholder banner and the advertiser's landing link, each carrying the banner's ID.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web;

public static class AdServer
{
	static readonly byte[] banner = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAIAAACQd1PeAAAADElEQVR4nGP4//8/AAX+Av4N70a4AAAAAElFTkSuQmCC");

	public static void Main(string[] args)
	{
		Start(int.Parse(args[0]));
		Console.WriteLine("Ad server on 127.0.0.1:" + args[0]);
		Thread.Sleep(Timeout.Infinite);
	}

	public static TcpListener Start(int port)
	{
		TcpListener listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		Task.Run(() => Serve(listener));
		return listener;
	}

	static void Serve(TcpListener listener)
	{
		while (true)
		{
			TcpClient client;
			try
			{
				client = listener.AcceptTcpClient();
			}
			catch (SocketException)
			{
				return;
			}
			using (client)
				Answer(client.GetStream());
		}
	}

	static void Answer(NetworkStream stream)
	{
		StreamReader reader = new StreamReader(stream);
		Uri url = new Uri(reader.ReadLine().Split(' ')[1]);
		while (reader.ReadLine() != "")
			continue;
		byte[] body = Body(url);
		string head = "HTTP/1.1 " + (body == null ? "404 Not Found" : "200 OK") + "\r\nContent-Length: " + (body == null ? 0 : body.Length) + "\r\nConnection: close\r\n\r\n";
		stream.Write(Encoding.ASCII.GetBytes(head));
		if (body != null)
			stream.Write(body);
	}

	static byte[] Body(Uri url)
	{
		string id = HttpUtility.ParseQueryString(url.Query)["s"];
		string host = url.GetLeftPart(UriPartial.Authority);
		if (url.AbsolutePath == "/md.request.php")
			return Encoding.UTF8.GetBytes("ok-vg-" + host + "/click.php?s=" + id + "-vg-" + host + "/banner.png?s=" + id);
		if (url.AbsolutePath == "/banner.png")
			return banner;
		if (url.AbsolutePath == "/click.php" && HttpUtility.ParseQueryString(url.Query)["givelink"] == "1")
			return Encoding.UTF8.GetBytes("http://advertiser.example/landing?banner=" + id);
		return null;
	}
}
