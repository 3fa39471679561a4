/*
 * Drives the console host through its typed commands under xUnit and checks its status lines,
 * console output and the scripts' statics: menu panels, ad turns, scene loads, ball movement, the
 * HUD, pickups and the install ping. Most tests start from Game.Menu or Game.Play, which load a
 * fresh scene through Host.Start, and Game.Output captures what the ad and URL code prints. The
 * scripts' statics and PlayerPrefs.path last for the whole process, which is why the assembly
 * attribute runs the tests one at a time.
 */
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

    /// <summary>
    /// The Play tap shows the loader and queues GamePlay, and one frame loads it and runs the
    /// Starts that leave time stopped under the pause panel. Without resume, "frames 0" runs no
    /// frame and only returns the status.
    /// </summary>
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

    /// <summary>
    /// Console.Out is restored in finally, so a failing action can't leave later output going into
    /// this writer.
    /// </summary>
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
        // Port 0 lets the system pick a free port, and the probe is stopped at once so that
        // HttpListener can take it.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        using HttpListener listener = new HttpListener();
        listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        listener.Start();
        PPs.GCMLINK = $"http://127.0.0.1:{port}/gcm";
        // A new prefs file has no install count, so this start must post the ping to the listener.
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");

        Host.Start();
        // The post runs on a background task, so the test waits up to 5 s for it to arrive.
        HttpListenerContext post = await listener.GetContextAsync().WaitAsync(TimeSpan.FromSeconds(5));
        Assert.Equal("appname=3D Ball Balance(ZS)", WebUtility.UrlDecode(await new StreamReader(post.Request.InputStream).ReadToEndAsync()));
        post.Response.Close();

        Assert.Contains("Its Done", Game.Output(() => Host.Start()));
        Task<HttpListenerContext> again = listener.GetContextAsync();
        // With the count now saved, a second start must not post: the one-second delay has to win
        // the race.
        Assert.NotSame(again, await Task.WhenAny(again, Task.Delay(1000)));
    }

    [Fact]
    public void MainMenuPanelsOpenAndClose()
    {
        Game.Menu();
        Assert.EndsWith("shown: SettingPanel", Game.Do("click MenuPanel OnClickSetting"));
        Assert.EndsWith("shown: MenuPanel", Game.Do("click SettingPanel OnClickSetting_Close"));
        Assert.EndsWith("shown: LevelsPanel", Game.Do("click MenuPanel OnClickLevels"));
        Assert.EndsWith("shown: HelpPanel", Game.Do("click LevelsPanel OnClick_Help_Open"));
        Assert.EndsWith("shown: MenuPanel", Game.Do("click HelpPanel OnClick_Help_Close"));
        Assert.EndsWith("shown: HelpPanel", Game.Do("click MenuPanel OnClickInfo"));
        Game.Do("click HelpPanel OnClick_Help_Close");
        Assert.Contains("AdMob interstitial shown", Game.Output(() => Game.Do("click MenuPanel onClickShowAds")));
    }

    [Fact]
    public void SettingsAdShowsOnFirstCloseOnly()
    {
        // UIMainMenu's private static is set to 1 before the menu loads, so the first settings
        // close below must show an ad whatever ran earlier.
        typeof(UIMainMenu).GetField("isSettingAds", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 1);
        Game.Menu();
        // Two open-and-close rounds, each captured on its own: only the first may print an AdMob
        // line.
        string[] closes = Enumerable.Range(0, 2).Select(_ => Game.Output(() =>
        {
            Game.Do("click MenuPanel OnClickSetting");
            Game.Do("click SettingPanel OnClickSetting_Close");
        })).ToArray();
        Assert.Contains("AdMob interstitial shown", closes[0]);
        Assert.DoesNotContain("AdMob", closes[1]);
    }

    [Fact]
    public void PlayShowsLoaderThenLoadsGamePlayNextFrame()
    {
        Game.Menu();
        // The loader is the last panel shown while the level name is still MainMenu, and the load
        // happens only in the next frame.
        Assert.Matches(@"^\[MainMenu\].*LoaderPanel$", Game.Do("click MenuPanel OnClickPlay"));
        Assert.StartsWith("[GamePlay]", Game.Do("frames 1"));
    }

    [Fact]
    public void LinksOpenStorePagesAndLanguageScene()
    {
        Game.Menu();
        string urls = Game.Output(() =>
        {
            Game.Do("click MenuPanel OnClickRateUs");
            Game.Do("click MenuPanel Game_Sniper_Shooter");
            Game.Do("click MenuPanel App_Music_Player");
        });
        Assert.Contains("market://details?id=com.pumpkin.halloween", urls);
        Assert.Contains("market://details?id=com.example.snipershooter", urls);
        Assert.Contains("market://details?id=com.example.musicplayer", urls);
        // The host builds no objects for LanguageSelection, so only the scene name in the status
        // proves the load.
        Assert.StartsWith("[LanguageSelection]", Game.Do("click MenuPanel OnClickChooseLanguage"));
    }

    [Fact]
    public void NewRoundResetsTheLastOneAndTakesItsTurnOfAds()
    {
        Game.Play();
        // Rolling, scoring, reaching the checkpoint and dying leave state that setAllNewStart has
        // to clear.
        Game.Do("click Player boll_forwad_true");
        Game.Do("frames 5");
        Game.Do("touch " + Game.Golds()[0]);
        Game.Do("touch CheckPoint");
        Game.Do("touch Dead");

        string status = null;
        // Each restart is mapped to A, V, AV or nothing. "AVA" or "VAV" means the two ad kinds
        // alternate, one per restart, with either one first.
        string ads = string.Concat(Enumerable.Range(0, 3)
            .Select(_ => Game.Output(() => status = Game.Do("click GamePlayLoader setAllNewStart")))
            .Select(o => (o.Contains("AdMob interstitial shown") ? "A" : "") + (o.Contains("video ad shown") ? "V" : "")));
        Assert.Contains(ads, new[] { "AVA", "VAV" });
        // After the restart time runs, one pickup per group and the input panel are shown, the
        // ball is at rest at its start and all three flags are false.
        Assert.Matches(@"^\[GamePlay\] time 1 \| shown: Gold1\w Gold2\w Gold3\w InputPanel \|.* ball \(0.00, 0.00, 0.00\) "
            + @"v \(0.00, 0.00, 0.00\) \| gameOver False levelFinish False checkpoint False$", status);
        Assert.Equal(0, ScoreCollection.score);
        Assert.True(GameObject.Find("BackSound").GetComponent<AudioSource>().isPlaying);
        // The ball's collider works again after the restart.
        Assert.Contains("gameOver True", Game.Do("touch Dead"));
    }

    [Fact]
    public void PausePanelResumesAndExits()
    {
        Assert.Matches(@"time 0 \| shown: .*PausePanel", Game.Play(resume: false));
        PlayerPrefs.SetInt(PPs.PPAUDIO_TOGGLE, 1);
        AudioListener.volume = 0;
        // With the audio pref at 1 and the volume forced to 0, resuming must set the volume back
        // to 1.
        Assert.Matches(@"time 1 \| shown: .*InputPanel \|", Game.Do("click PausePanel OnClickPlay"));
        Assert.Equal(1, AudioListener.volume);

        Game.Play(resume: false);
        Assert.StartsWith("[MainMenu] time 1", Game.Do("click PausePanel OnClickExit"));
        Game.Play();
        Game.Do("touch Dead");
        Assert.StartsWith("[MainMenu]", Game.Do("click GameOverPanel Quite_POP"));
    }

    [Fact]
    public void BallRollsWhereTheCameraLooks()
    {
        Game.Play();
        // The camera looks along +x, so the push should go along +x.
        Camera.main.transform.rotation = Quaternion.LookRotation(new Vector3(1, 0, 0));
        Game.Do("click Player boll_forwad_true");
        // Ten fixed steps give v 0.10 and x 0.01, which fits 0.01 added each step: 0.02 × (0.01 +
        // … + 0.10) = 0.011.
        Assert.Contains("ball (0.01, 0.00, 0.00) v (0.10, 0.00, 0.00)", Game.Do("frames 10"));
        Transform pumpkin = GameObject.Find("Pumpkin").transform;
        Assert.Equal(1f, pumpkin.forward.x, 4);
        Assert.Equal(0.05f, pumpkin.GetComponent<Animation>()["Pumpkin_Run"].speed, 4);

        Game.Do("click Player Player_reset");
        // After Player_reset the velocity stays 0.10, and ten more steps add 10 × 0.02 × 0.10 =
        // 0.02, giving 0.031.
        Assert.Contains("ball (0.03, 0.00, 0.00) v (0.10, 0.00, 0.00)", Game.Do("frames 10"));
        Game.Do("click Player Player_Movement");
        // The host reports no contact when the sphere collider is disabled or the Rigidbody stops
        // detecting collisions.
        Assert.StartsWith("no contact", Game.Do("touch Dead"));
    }

    [Fact]
    public void HudShowsScoreAndTimeThatStopsWhilePaused()
    {
        Game.Play(resume: false);
        // While paused, 60 frames add nothing, so the timer stays at 00:00. After resuming, 60
        // frames are 1.2 s, which shows as 00:01, and the score shows against the 3 that level 1
        // needs.
        Assert.Contains("timer 00:00", Game.Do("frames 60"));
        Game.Do("click PausePanel OnClickPlay");
        Game.Do("touch " + Game.Golds()[0]);
        Assert.Contains("score 1 / 3 | timer 00:01", Game.Do("frames 60"));
    }

    [Fact]
    public void PickupsCheckpointFinishAndDead()
    {
        Game.Play();
        string[] golds = Game.Golds();
        Assert.DoesNotContain(golds[0], Game.Do("touch " + golds[0]));
        Assert.Equal(1, ScoreCollection.score);
        Assert.EndsWith("checkpoint True", Game.Do("touch CheckPoint"));
        // One pickup is below the 3 needed, so Finish changes nothing and time keeps running.
        // After two more, Finish stops time.
        Assert.Matches(@"time 1 .*levelFinish False", Game.Do("touch Finish"));
        Game.Do("touch " + golds[1]);
        Game.Do("touch " + golds[2]);
        Assert.Matches(@"time 0 .*levelFinish True", Game.Do("touch Finish"));
        // Finishing disabled the ball's collider.
        Assert.StartsWith("no contact", Game.Do("touch Dead"));

        Game.Do("click GamePlayLoader setAllNewStart");
        // The restart has turned the collider back on, so Dead ends this round and then blocks the
        // next contact.
        Assert.Matches(@"time 0 \| shown: .*GameOverPanel \|.*gameOver True", Game.Do("touch Dead"));
        Assert.StartsWith("no contact", Game.Do("touch CheckPoint"));
    }

    [Fact]
    public void FinishedRewardedAdContinuesFromCheckpoint()
    {
        Game.Play();
        Game.Do("touch CheckPoint");
        Game.Do("touch Dead");
        // A skipped video leaves the game-over panel and the flag as they were. The finally block
        // restores Finished so that later tests get finished ads.
        Advertisement.result = ShowResult.Skipped;
        try { Assert.Matches(@"GameOverPanel \|.*gameOver True", Game.Do("click GameOverPanel OnClickPlayVideo")); }
        finally { Advertisement.result = ShowResult.Finished; }

        string status = null;
        // "video ad shown" comes only from the parameterless Show, so the rewarded path must use
        // the placement overload.
        Assert.DoesNotContain("video ad shown", Game.Output(() => status = Game.Do("click GameOverPanel OnClickPlayVideo")));
        // The ball continues from the checkpoint at z 5, at rest, with time running and the game
        // over cleared.
        Assert.Matches(@"time 1 \| shown: (Gold\w+ )*InputPanel \|.*ball \(0.00, 0.00, 5.00\) v \(0.00, 0.00, 0.00\) \| gameOver False",
            status);
        Assert.DoesNotContain("no contact", Game.Do("touch CheckPoint"));
    }

    [Fact]
    public void PickupEffectGoesAfterNineTenthsOfASecond()
    {
        Game.Play();
        Transform pickup = GameObject.Find(Game.Golds()[0]).transform;
        // 40 frames are 0.8 s and 50 are 1.0 s, which brackets the 0.9 s. Destroy drops the child
        // from its parent, so Find returns null.
        Game.Do("frames 40");
        Assert.NotNull(pickup.Find("Effect"));
        Game.Do("frames 10");
        Assert.Null(pickup.Find("Effect"));
    }
}
