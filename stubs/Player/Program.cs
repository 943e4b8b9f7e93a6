// Stand-in for the Unity player: sets the paths and screen, builds the first scene's objects, runs frames, sends clicks and touches, prints the screen and quits.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using UnityEngine;

public static class Program
{
    // A drag moves in this many even steps, a frame each.
    const int DragFrames = 5;

    public static int Main(string[] args)
    {
        RuntimePlatform platform = RuntimePlatform.WindowsPlayer;
        string streamingAssets = Path.GetFullPath("Assets/StreamingAssets");
        string resources = Path.GetFullPath("Assets/Resources");
        string persistent = Path.Combine(Path.GetTempPath(), "GamePlayer", "persistent");
        int frames = 60;
        List<KeyValuePair<int, string>> clicks = new List<KeyValuePair<int, string>>();
        // At a frame: the path, the move and the frames that the touch stays down for.
        List<(int frame, string path, Vector2 delta, int frames)> touches = new List<(int, string, Vector2, int)>();

        // Options are read in "--name value" pairs, and an unknown name ends the run with exit
        // code 2, whereas the Unity player leaves command-line arguments it does not know for
        // scripts to read.
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            string value = args[i + 1];
            switch (args[i])
            {
                case "--platform": platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), value); break;
                case "--streaming-assets": streamingAssets = Path.GetFullPath(value); break;
                case "--resources": resources = Path.GetFullPath(value); break;
                case "--persistent": persistent = Path.GetFullPath(value); break;
                case "--frames": frames = int.Parse(value); break;
                case "--click":
                    int at = value.LastIndexOf('@');
                    clicks.Add(new KeyValuePair<int, string>(int.Parse(value.Substring(at + 1)), value.Substring(0, at)));
                    break;
                case "--drag":
                case "--hold":
                    // PATH@FRAME:DX,DY (a drag over DragFrames frames) or PATH@FRAME:N.
                    int at2 = value.LastIndexOf('@');
                    string[] when = value.Substring(at2 + 1).Split(':');
                    string[] move = when[1].Split(',');
                    bool drag = args[i] == "--drag";
                    touches.Add((int.Parse(when[0]), value.Substring(0, at2),
                        drag ? new Vector2(float.Parse(move[0]), float.Parse(move[1])) : new Vector2(0f, 0f),
                        drag ? DragFrames : int.Parse(move[0])));
                    break;
                case "--screen":
                    string[] size = value.Split('x');
                    Screen.SetResolution(int.Parse(size[0]), int.Parse(size[1]), true);
                    break;
                default:
                    Console.Error.WriteLine("unknown option " + args[i]);
                    return 2;
            }
        }
        Directory.CreateDirectory(persistent);
        PlayerLoop.Configure(platform, streamingAssets, resources, persistent);

        GameObject mainCamera = new GameObject("Main Camera");
        mainCamera.tag = "MainCamera";
        mainCamera.transform.position = new Vector3(0f, 1f, -10f);
        mainCamera.AddComponent<Camera>();
        new GameObject("Main").AddComponent<ZenroZa.Game.CGameApp>();
        GameObject uiRoot = new GameObject("UIRoot");
        uiRoot.AddComponent<UIRoot>();
        GameObject camera = new GameObject("Camera");
        camera.transform.parent = uiRoot.transform;
        camera.AddComponent<Camera>();
        camera.AddComponent<UICamera>();

        // The run stops after --frames frames (60 by default), prints the active objects and
        // quits, whereas the Unity player keeps running until it is quit.
        for (int frame = 1; frame <= frames; frame++)
        {
            DateTime start = DateTime.UtcNow;
            foreach (KeyValuePair<int, string> click in clicks)
            {
                if (click.Key == frame)
                {
                    Click(click.Value);
                }
            }
            foreach (var touch in touches)
            {
                if (touch.frame == frame)
                {
                    GameObject go = touch.path == "" ? null : GameObject.Find(touch.path);
                    if (go == null && touch.path != "")
                    {
                        Console.WriteLine("touch: no object at " + touch.path);
                        continue;
                    }
                    PlayerLoop.StartTouch(go, touch.delta, touch.frames);
                }
            }
            PlayerLoop.RunFrame();
            // About 30 frames a second, so downloads have real time to arrive.
            int left = 33 - (int)(DateTime.UtcNow - start).TotalMilliseconds;
            if (left > 0)
            {
                Thread.Sleep(left);
            }
        }

        Console.WriteLine("== screen ==");
        foreach (GameObject root in PlayerLoop.GetRootObjects())
        {
            Print(root.transform, 0);
        }
        PlayerLoop.Quit();
        return 0;
    }

    // A touch on the object at that path: press, release, click, as NGUI's camera sends them.
    static void Click(string path)
    {
        GameObject go = GameObject.Find(path);
        if (go == null)
        {
            Console.WriteLine("click: no object at " + path);
            return;
        }
        UICamera.Notify(go, "OnPress", true);
        UICamera.Notify(go, "OnPress", false);
        UICamera.Notify(go, "OnClick", null);
    }

    static void Print(Transform t, int depth)
    {
        if (!t.gameObject.activeSelf)
        {
            return;
        }
        UILabel label = t.GetComponent<UILabel>();
        Console.WriteLine(new string(' ', depth * 2) + t.name + (label != null ? " \"" + label.text + "\"" : ""));
        for (int i = 0; i < t.childCount; i++)
        {
            Print(t.GetChild(i), depth + 1);
        }
    }
}
