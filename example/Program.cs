/*
 * Drives the game from standard input, one command per line. After the scenes are registered and
 * build index 0 is loaded, each line may advance frames, store an answer the app gives, press a
 * key, drag or release the pointer, feed a toothbrush reading to the DeviceManager, list the
 * scene's active objects, or call a method by name on an active object. A command that throws is
 * reported, and the next line is still read.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The example host: loads scene 0, then plays the Android app's part, one line of standard input at a time.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        // --device: a toothbrush is connected, so the game takes its readings instead of the drag pad.
        Global.DeviceConnected = args.Contains("--device");
        Scenes.Register();
        Host.LoadScene(0);
        // Reads until the end of input, where ReadLine gives null.
        for (string line; (line = Console.ReadLine()) != null;)
        {
            Run(line);
        }
    }

    public static void Run(string line)
    {
        // Splits into at most three words, so the last one keeps its inner spaces: "app GetName
        // two words" gives app, GetName and "two words".
        string[] w = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
        // Blank lines and lines starting with # are comments and run nothing.
        if (w.Length == 0 || w[0].StartsWith("#"))
        {
            return;
        }
        try
        {
            switch (w[0])
            {
                case "wait":
                    Host.Run(Number(w[1]));
                    break;
                case "app":
                    // An app line with no answer stores the empty string for that method.
                    Host.AppAnswers[w[1]] = w.Length > 2 ? w[2] : string.Empty;
                    break;
                case "key":
                    // The key must be named as a KeyCode member; any other name throws and is
                    // reported below.
                    Host.Press(Enum.Parse<KeyCode>(w[1]));
                    break;
                case "drag":
                    Host.Drag(Number(w[1]), Number(w[2]));
                    break;
                case "release":
                    Host.Release();
                    break;
                case "device":
                    // The third word holds speed, width and time, in that order; fewer than three
                    // numbers throws when v is indexed.
                    float[] v = w[2].Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(Number).ToArray();
                    GameManager.instance.DeviceManager.OnGetBrushingDate(new DeviceData
                    {
                        currentToothFaceID = Enum.Parse<ToothFaceType>(w[1]),
                        brushingSpeed = v[0],
                        brushingWide = v[1],
                        brushingTime = v[2],
                    });
                    break;
                case "show":
                    Show();
                    break;
                default:
                    GameObject go = GameObject.Find(w[0]);
                    if (go == null)
                    {
                        Console.WriteLine("no active object " + w[0]);
                    }
                    else if (w.Length < 2 || !Host.Send(go, w[1], w.Length > 2 ? w[2] : null))
                    {
                        Console.WriteLine(w[0] + " has no method " + (w.Length < 2 ? string.Empty : w[1]));
                    }
                    break;
            }
        }
        catch (Exception e)
        {
            // A missing word, a number that cannot be parsed or an unknown name ends only this
            // command.
            Console.WriteLine("cannot run '" + line + "': " + e.Message);
        }
    }

    /// <summary>
    /// Uses the invariant culture, so 0.5 parses with a dot whatever the machine's locale.
    /// </summary>
    static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    /// <summary>Every active object of the scene, with its position, text, colour, size or fill.</summary>
    static void Show()
    {
        foreach (GameObject go in Host.Objects.Where(o => o.activeInHierarchy))
        {
            string line = go.name + " " + go.transform.position;
            // A UI Text wins over a TextMesh; with neither, the line shows no text.
            string text = go.GetComponent<Text>() != null ? go.GetComponent<Text>().text : go.GetComponent<TextMesh>()?.text;
            if (text != null)
            {
                line += " \"" + text + "\"";
            }
            if (go.GetComponent<SpriteRenderer>() != null)
            {
                line += " " + go.GetComponent<SpriteRenderer>().color;
            }
            if (go.transform is RectTransform rect && !rect.sizeDelta.Equals(Vector2.zero))
            {
                line += " size " + rect.sizeDelta;
            }
            if (go.GetComponent<Image>() != null)
            {
                line += " fill " + go.GetComponent<Image>().fillAmount.ToString(CultureInfo.InvariantCulture);
            }
            Console.WriteLine(line);
        }
    }
}
