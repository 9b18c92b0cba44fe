// A small working replacement for the dreamlo leaderboard web service, which these machines cannot reach.
// It serves one leaderboard, whose private and public codes and port it is given (dreamlo PRIVATE PUBLIC PORT),
// on 127.0.0.1 only, and keeps its rows in memory while it runs. The game reaches it through the http_proxy
// setting, so a request line comes in absolute form (GET http://dreamlo.com/lb/... HTTP/1.1) or, from a
// direct client, in origin form (GET /lb/... HTTP/1.1); both are answered.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;

public static class Program
{
	class Row
	{
		public string name;
		public int score;
		public int seconds;
		public DateTime date;
	}

	static readonly List<Row> rows = new List<Row>();
	static string privateCode;
	static string publicCode;

	public static void Main(string[] args)
	{
		privateCode = args[0];
		publicCode = args[1];
		TcpListener listener = new TcpListener(IPAddress.Loopback, int.Parse(args[2]));
		listener.Start();
		while (true)
		{
			using TcpClient client = listener.AcceptTcpClient();
			try
			{
				NetworkStream stream = client.GetStream();
				StreamReader reader = new StreamReader(stream);
				string request = reader.ReadLine() ?? "";
				while (!string.IsNullOrEmpty(reader.ReadLine())) { }
				string body = Answer(request.Split(' '));
				byte[] content = Encoding.UTF8.GetBytes(body ?? "ERROR: unknown code or request\n");
				stream.Write(Encoding.ASCII.GetBytes((body == null ? "HTTP/1.1 404 Not Found" : "HTTP/1.1 200 OK") +
					"\r\nContent-Type: text/plain; charset=utf-8\r\nContent-Length: " + content.Length + "\r\nConnection: close\r\n\r\n"));
				stream.Write(content);
			}
			catch (IOException)
			{
			}
		}
	}

	/// <summary>
	/// GET /lb/PRIVATE/add/NAME/SCORE/SECONDS adds a row, or raises the score of the name's row;
	/// GET /lb/PUBLIC/pipe/START/COUNT gives rows START to START+COUNT-1, highest score first.
	/// Null for any other request.
	/// </summary>
	static string Answer(string[] request)
	{
		if (request.Length != 3 || request[0] != "GET") { return null; }
		string target = request[1];
		int path = target.StartsWith("http://") ? target.IndexOf('/', "http://".Length) : 0;
		string[] parts = path < 0 ? new string[0] : target.Substring(path).Split('/');
		if (parts.Length == 7 && parts[1] == "lb" && parts[2] == privateCode && parts[3] == "add" && parts[4] != ""
			&& int.TryParse(parts[5], out int score) && int.TryParse(parts[6], out int seconds))
		{
			// Percent-decoded only: a '+' stays a '+'.
			string name = Uri.UnescapeDataString(parts[4]);
			Row row = rows.Find(r => r.name == name);
			if (row == null) { rows.Add(new Row { name = name, score = score, seconds = seconds, date = DateTime.Now }); }
			else if (score > row.score) { (row.score, row.seconds, row.date) = (score, seconds, DateTime.Now); }
			return "OK";
		}
		if (parts.Length == 6 && parts[1] == "lb" && parts[2] == publicCode && parts[3] == "pipe"
			&& int.TryParse(parts[4], out int start) && int.TryParse(parts[5], out int count) && start >= 0 && count >= 0)
		{
			// OrderByDescending is stable: rows of one score keep the order they came in.
			return string.Concat(rows.OrderByDescending(r => r.score).Skip(start).Take(count)
				.Select((r, i) => r.name + "|" + r.score + "|" + r.seconds + "||" + r.date.ToString("M/d/yyyy h:mm:ss tt") + "|" + (start + i) + "\n"));
		}
		return null;
	}
}
