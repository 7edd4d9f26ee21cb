using System;
using System.Linq;
using TMPro;
using UnityEngine;

// Does the host's part: loads the menu, presses its buttons on "start" and "quit", and in the game runs
// "N key..." as N frames of 0.02 s with those keys held, then prints what a player would see.
Scenes.Register();
Host.Load(0);
Console.WriteLine("Main menu: start or quit");
string line;
// Ends on quit from the menu or at the end of input.
while (!Host.Quitting && (line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0) continue;
    int scene = Host.Scene;
    if (scene == 0)
    {
        var manager = GameObject.Find("Manager").GetComponent<Manager>();
        if (words[0] == "start") manager.startGame();
        else if (words[0] == "quit") manager.Quit();
        else Console.WriteLine("Main menu: start or quit");
        // Menu buttons act outside a frame, so EndFrame carries out any scene load they asked for.
        Host.EndFrame();
    }
    else if (int.TryParse(words[0], out int frames))
    {
        Host.Keys.Clear();
        Host.Keys.UnionWith(words.Skip(1));
        // Taken before the frames, so a count of zero still prints a report.
        string seen = Report();
        for (int i = 0; i < frames && Host.Scene == scene; i++)
        {
            Host.Frame(0.02f);
            // Once the scene changes, the last report from the game is kept rather than the menu
            // that replaced it.
            if (Host.Scene == scene) seen = Report();
        }
        Console.WriteLine(seen);
    }
    else Console.WriteLine("In the game: N key... (N frames of 0.02 s, keys: space left right up down a d w s)");
    if (Host.Scene != scene) Console.WriteLine(Host.Scene == 0 ? "== Main menu: start or quit" : "== Game: N key...");
}

static string Report()
{
    var texts = Host.Objects.Select(o => o.GetComponent<TextMeshProUGUI>()).Where(t => t != null && t.enabled).Select(t => t.text);
    var ship = GameObject.Find("Player");
    string at = ship == null ? "gone" : $"({ship.transform.position.x:0.0}, {ship.transform.position.y:0.0})";
    var counts = Host.Objects.GroupBy(o => o.name).Select(g => g.Key + " " + g.Count());
    return $"{string.Join(" | ", texts)} | score {GameObject.Find("BackGround").GetComponent<Global>().score} | ship {at} | {string.Join(", ", counts)}";
}
