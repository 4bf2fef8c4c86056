// The start: one player's game. It plays the Unity engine's part and no more: it loads scene 0,
// runs frames (about thirty a second) until Application.Quit, applies one command a line from
// standard input between frames, as the pointer or the keyboard would, and prints the screen.
// Log lines and logged exceptions go to standard error.
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

internal static class Program
{
    private static readonly string[] cardAreas =
    {
        "OpponentHand", "OpponentScorePile", "OpponentPersistentEffects", "QueueFrontHalf", "QueueBackHalf",
        "ActionDiscardPile", "PlayerPersistentEffects", "PlayerScorePile", "HandContent",
    };

    private static void Main()
    {
        FrameDriver.Console = Console.Error;
        BlockingCollection<string> commands = new BlockingCollection<string>();
        new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                commands.Add(line);
            }
            commands.Add("quit");
        }) { IsBackground = true }.Start();

        FrameDriver.Start();
        FrameDriver.RunFrames(3);
        Show();
        while (!FrameDriver.QuitRequested)
        {
            if (commands.TryTake(out string command))
            {
                if (!Apply(command.Trim()))
                {
                    Console.WriteLine("? " + command + "   (type OBJECT TEXT | click OBJECT | drag CARD [ZONE] | key KEY | show | quit)");
                    continue;
                }
                for (int i = 0; i < 10; i++)
                {
                    FrameDriver.RunFrame();
                    Thread.Sleep(10);
                }
                Show();
            }
            else
            {
                FrameDriver.RunFrame();
                Thread.Sleep(33);
            }
        }
        Environment.Exit(0);
    }

    private static bool Apply(string command)
    {
        string[] words = command.Split(' ', 2);
        string rest = words.Length > 1 ? words[1].Trim() : string.Empty;
        switch (words[0])
        {
            case "type":
                string[] field = rest.Split(' ', 2);
                return FrameDriver.TypeInto(field[0], field.Length > 1 ? field[1] : string.Empty);
            case "click":
                return FrameDriver.Click(rest);
            case "drag":
                string[] names = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                return names.Length > 0 && FrameDriver.Drag(names[0], names.Length > 1 ? names[1] : null);
            case "key":
                if (!Enum.TryParse(rest, out KeyCode key))
                {
                    return false;
                }
                FrameDriver.HoldKey(key);
                return true;
            case "show":
                return true;
            case "quit":
                Application.Quit();
                return true;
        }
        return false;
    }

    /// <summary>
    /// Each active object that shows something, then the visible cards of each hand, pile, effects
    /// area and half of the line, in order; a card that can be clicked is marked with '*'.
    /// </summary>
    private static void Show()
    {
        Console.WriteLine("---- screen ----");
        foreach (GameObject shown in FrameDriver.Walk())
        {
            if (shown.GetComponent<GenericAction>() != null || shown.GetComponent<GenericNoble>() != null)
            {
                continue;
            }
            Text text = shown.GetComponent<Text>();
            InputField field = shown.GetComponent<InputField>();
            Button button = shown.GetComponent<Button>();
            Toggle toggle = shown.GetComponent<Toggle>();
            if (text != null)
            {
                Console.WriteLine("  " + shown.name + ": " + (text.text ?? string.Empty).Replace("\n", "\n      "));
            }
            if (field != null)
            {
                Console.WriteLine("  " + shown.name + " [" + field.text + "]" + (field.isFocused ? " (focused)" : string.Empty));
            }
            if (button != null)
            {
                Console.WriteLine("  <" + shown.name + ">" + (button.interactable ? string.Empty : " (cannot be clicked)"));
            }
            if (toggle != null)
            {
                Console.WriteLine("  " + shown.name + (toggle.isOn ? " [x]" : " [ ]"));
            }
        }
        foreach (string area in cardAreas)
        {
            GameObject holder = GameObject.Find(area);
            if (holder != null)
            {
                string[] cards = holder.transform.Cast<Transform>()
                    .Where(card => card.localScale.x != 0)
                    .Select(card => card.name + (card.GetComponent<Button>().interactable ? "*" : string.Empty))
                    .ToArray();
                Console.WriteLine("  " + area + " (" + holder.transform.childCount + "): " + string.Join(", ", cards));
            }
        }
        Console.Out.Flush();
    }
}
