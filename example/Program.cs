// The start: a console host in place of the game's scenes and of the player's taps. It builds the
// scenes MainMenu and GamePlay in code (only the objects the scripts look up, no art), loads
// MainMenu, then reads these lines from standard input, printing a status line after each:
//   click OBJECT METHOD   a tap on a button: calls METHOD on the scripts of the active object OBJECT
//   touch OBJECT          the ball touches OBJECT
//   frames N              runs N frames of 0.02 s
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    // Panels and pickups: the status line names those shown.
    static List<GameObject> watched = new List<GameObject>();

    public static void Main()
    {
        Console.WriteLine(Start());
        for (string line; (line = Console.ReadLine()) != null;)
            Console.WriteLine(Do(line));
    }

    public static string Start()
    {
        Application.build = Build;
        Application.LoadLevel("MainMenu");
        Application.Frame();
        return Status();
    }

    public static string Do(string line)
    {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 2 && w[0] == "frames" && int.TryParse(w[1], out int n))
        {
            for (int i = 0; i < n; i++) Application.Frame();
            return Status();
        }
        if (!(w.Length == 3 && w[0] == "click" || w.Length == 2 && w[0] == "touch"))
            return "commands: click OBJECT METHOD | touch OBJECT | frames N";
        GameObject target = GameObject.Find(w[1]);
        if (target == null)
            return "no active object named " + w[1];
        if (w[0] == "click")
        {
            target.SendMessage(w[2]);
            return Status();
        }
        GameObject ball = GameObject.Find("Collider_");
        Collider other = target.GetComponent<Collider>();
        if (ball == null || other == null || !ball.GetComponent<SphereCollider>().enabled
            || !ball.transform.parent.GetComponent<Rigidbody>().detectCollisions)
            return "no contact with " + w[1];
        ball.SendMessage("OnTriggerEnter", other);
        return Status();
    }

    static string Status()
    {
        string s = $"[{Application.loadedLevelName}] time {Time.timeScale} | shown: "
            + string.Join(" ", watched.Where(g => g.activeInHierarchy).Select(g => g.name));
        GameObject player = GameObject.Find("Player");
        if (player == null) return s;
        return s + $" | score {Hud("Score")} | timer{Hud("Timer")} | ball {player.transform.position}"
            + $" v {player.GetComponent<Rigidbody>().velocity} | gameOver {GameOver.isGameOver}"
            + $" levelFinish {GameOver.isLevelFinish} checkpoint {GameOver.ischeckpoint}";
    }

    static string Hud(string name) => GameObject.Find(name).GetComponent<Text>().text;

    static void Build(string scene)
    {
        watched.Clear();
        if (scene == "MainMenu")
        {
            Panel("MainMenu", "MenuPanel", true).With<UIMainMenu>();
            Panel("CanvasSetting", "SettingPanel", false).With<UIMainMenu>();
            Panel("CanvasLevels", "LevelsPanel", false).With<UIHelpClose>();
            Panel("CanvasInstructore", "HelpPanel", false).With<UIHelpClose>();
            Panel("CanvasLoader", "LoaderPanel", false);
            new GameObject("Admob_DnD").With<AdsMonetizeManager>();
            new GameObject("InstallCheck").With<ChekerForInstallEntry>();
        }
        if (scene != "GamePlay") return;

        // GamePlayLoader first: its Start sets time to 1, which the pause panel's Start then stops.
        new GameObject("GamePlayLoader").With<GamePlayLoader>();
        new GameObject("Admob_DnD").With<AdsMonetizeManager>();
        Child("BackSound", new GameObject("Main Camera") { tag = "MainCamera" }.With<Camera>()).With<AudioSource>();
        GameObject player = new GameObject("Player").With<Rigidbody>();
        Child("Collider_", player).With<SphereCollider>().With<GameOver>();
        player.AddComponent<Player_Ball>().pumpu = Child("Pumpkin", player).With<Animation>().transform;

        GameObject level = Child("L1", new GameObject("Level1"));
        level.SetActive(false);
        GameObject golds = Child("Golds", level);
        for (int i = 1; i <= 3; i++)
        {
            GameObject group = Child("Group" + i, golds);
            foreach (string c in new[] { "a", "b", "c" })
            {
                GameObject gold = Touchable("Gold" + i + c, "Gold", group);
                watched.Add(gold);
                Child("Effect", gold).With<StopParticals>();
            }
        }
        Touchable("CheckPoint", "CheckPoint", level).transform.position = new Vector3(0, 0, 5);
        Touchable("Finish", "Finish", level);
        Touchable("Dead", "Dead", level);

        Panel("CanvasGameOver", "GameOverPanel", false).With<Rwd_Video_Script>().With<PPs>();
        Panel("CanvasInput", "InputPanel", true);
        Panel("CanvasPause", "PausePanel", true).With<UIPlayPauseExit>();
        new GameObject("Score").With<Text>().With<ScoreCollection>();
        new GameObject("Timer").With<Text>().With<TimerText>();
    }

    static GameObject With<T>(this GameObject g) where T : Component, new()
    {
        g.AddComponent<T>();
        return g;
    }

    static GameObject Child(string name, GameObject parent)
    {
        GameObject g = new GameObject(name);
        g.transform.SetParent(parent.transform);
        return g;
    }

    // A canvas root that stays active, with its panel as first child.
    static GameObject Panel(string canvas, string name, bool shown)
    {
        GameObject panel = Child(name, new GameObject(canvas));
        panel.SetActive(shown);
        watched.Add(panel);
        return panel;
    }

    static GameObject Touchable(string name, string tag, GameObject parent)
    {
        GameObject g = Child(name, parent).With<Collider>();
        g.tag = tag;
        return g;
    }
}
