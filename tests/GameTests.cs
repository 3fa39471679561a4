using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// The scripts' statics live for the whole process, as in Unity: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the host's scenes through its typed lines; each returns the host's status line.
static class Game
{
    // Prefs of their own, with the install ping already done, so that no other test posts it.
    static Game()
    {
        PlayerPrefs.path = Path.GetTempFileName();
        PlayerPrefs.SetInt(PPs.PPINTALLCOUNT, 1);
    }

    public static string Menu() => Host.Start();

    public static string Play(bool resume = true)
    {
        Menu();
        Do("click MenuPanel OnClickPlay");
        Do("frames 1");
        return Do(resume ? "click PausePanel OnClickPlay" : "frames 0");
    }

    public static string Do(string line) => Host.Do(line);

    // The shown pickups, group by group.
    public static string[] Golds() => Regex.Matches(Do("frames 0"), @"Gold\d\w").Select(m => m.Value).ToArray();

    public static string Output(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try { action(); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }
}

public class GameTests
{
    [Fact]
    public async Task InstallPingPostsOnFirstLaunchOnly()
    {
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        using HttpListener listener = new HttpListener();
        listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        listener.Start();
        PPs.GCMLINK = $"http://127.0.0.1:{port}/gcm";
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");

        Host.Start();
        HttpListenerContext post = await listener.GetContextAsync().WaitAsync(TimeSpan.FromSeconds(5));
        Assert.Equal("appname=3D Ball Balance(ZS)", WebUtility.UrlDecode(await new StreamReader(post.Request.InputStream).ReadToEndAsync()));
        post.Response.Close();

        Assert.Contains("Its Done", Game.Output(() => Host.Start()));
        Task<HttpListenerContext> again = listener.GetContextAsync();
        Assert.NotSame(again, await Task.WhenAny(again, Task.Delay(1000)));
    }
}
