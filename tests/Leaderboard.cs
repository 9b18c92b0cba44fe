using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;

/// <summary>The dreamlo replacement, started for a test on a free port of 127.0.0.1 with the codes that the scripts hold.</summary>
sealed class Leaderboard : IDisposable
{
	public readonly string proxy;
	readonly string url;
	readonly Process process;
	readonly HttpClient client = new HttpClient();

	public Leaderboard()
	{
		TcpListener free = new TcpListener(IPAddress.Loopback, 0);
		free.Start();
		int port = ((IPEndPoint)free.LocalEndpoint).Port;
		free.Stop();
		process = Process.Start("dotnet", Path.Combine(AppContext.BaseDirectory, "dreamlo.dll") + " YOUR_DREAMLO_PRIVATE_CODE YOUR_DREAMLO_PUBLIC_CODE " + port);
		proxy = "http://127.0.0.1:" + port;
		url = proxy + "/lb/";
		while (!Ready()) { Thread.Sleep(50); }
	}

	bool Ready()
	{
		try { new TcpClient("127.0.0.1", new Uri(proxy).Port).Dispose(); return true; }
		catch (SocketException) { return false; }
	}

	/// <summary>A GET straight to the replacement: the status and the text.</summary>
	public (HttpStatusCode, string) Get(string path)
	{
		HttpResponseMessage response = client.GetAsync(url + path).Result;
		return (response.StatusCode, response.Content.ReadAsStringAsync().Result);
	}

	public void Dispose() => process.Kill();
}
