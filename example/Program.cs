/*
 * Drives the scenes from a console instead of an engine loop. It registers the scenes, loads
 * "MenuScene", runs two frames, prints the screen, then reads one command per line. The loop stops
 * when quitRequested is set or input ends. After each click, hover, exit, gui or load command, one
 * frame runs so its effects show. Show prints the loaded level's name, then each line from
 * Scenes.Screen.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// The engine's part, played by a console: registers the scenes, loads "MenuScene", runs frames
/// and reads typed commands.
/// </summary>
public static class ExampleProgram
{
    public static void Main(string[] args)
    {
        Scenes.Register();
        EngineHost.LoadScene("MenuScene");
        EngineHost.Frames(2);
        Console.WriteLine("Commands: click NAME | hover NAME | exit NAME | gui LABEL | frames N | show | load SCENE | quit");
        Show();
        string line;
        // ReadLine returns null at end of input, which also ends the loop.
        while (!EngineHost.quitRequested && (line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line == string.Empty) continue;
            // Splits at the first space and trims the rest, so "frames   5" gives cmd "frames" and
            // arg "5", and "show" gives an empty arg.
            int space = line.IndexOf(' ');
            string cmd = space < 0 ? line : line.Substring(0, space);
            string arg = space < 0 ? string.Empty : line.Substring(space + 1).Trim();
            switch (cmd)
            {
                case "click":
                case "hover":
                case "exit":
                    // A false result means no active object has that name; the frame still runs.
                    bool found = cmd == "click" ? EngineHost.Click(arg) : cmd == "hover" ? EngineHost.Hover(arg) : EngineHost.Exit(arg);
                    if (!found) Console.WriteLine("no active object named " + arg);
                    EngineHost.Frames(1);
                    break;
                case "gui":
                    EngineHost.ClickGUI(arg);
                    EngineHost.Frames(1);
                    break;
                case "frames":
                    int n;
                    // An argument that isn't a number, as in "frames x", runs a single frame.
                    EngineHost.Frames(int.TryParse(arg, out n) ? n : 1);
                    break;
                case "show":
                    Show();
                    break;
                case "load":
                    EngineHost.LoadScene(arg);
                    EngineHost.Frames(1);
                    break;
                case "quit":
                    Application.Quit();
                    break;
                default:
                    Console.WriteLine("unknown command: " + cmd);
                    break;
            }
        }
    }

    /// <summary>
    /// The screen: the clickable objects with their labels, the other active texts, the open
    /// windows, the guides on the map and the last message.
    /// </summary>
    public static void Show()
    {
        Console.WriteLine("== " + Application.loadedLevelName + " ==");
        foreach (string s in Scenes.Screen()) Console.WriteLine(s);
    }
}
