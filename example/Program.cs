using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// Plays scene 0 from standard input: a line holds the keys held during it (KeyCode names, Mouse0 and
// Mouse1 for the buttons), an "x,y" mouse position that stays until changed, and a number of frames.
Host.scenes[0] = Scene.Build;
Host.Load(0);
string line;
while (!Host.quit && (line = Console.ReadLine()) != null)
{
    int frames = 1;
    Host.held.Clear();
    foreach (string word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
    {
        string[] xy = word.Split(',');
        if (int.TryParse(word, out int n))
        {
            frames = n;
        }
        else if (xy.Length == 2 && float.TryParse(xy[0], out float x) && float.TryParse(xy[1], out float y))
        {
            Host.mouse = new Vector3(x, y, 0);
        }
        else if (Enum.TryParse(word, true, out KeyCode key))
        {
            Host.held.Add(key);
        }
        else
        {
            Console.Error.WriteLine("not a key, mouse position or frame count: " + word);
        }
    }
    Host.Run(frames);
    Console.WriteLine(string.Join(" | ", new[] { Scene.hpLabel, Scene.unhurtLabel, Scene.attackLabel, Scene.scoreLabel }.Select(t => t.text))
        + " | menu " + (Scene.pauseMenu.activeSelf ? "shown: " + Scene.infoLabel.text : "hidden"));
    // The things on screen that move and fight: the roots with a collider, and the effects.
    Camera camera = Camera.main;
    List<string> things = Host.objects
        .Where(g => g.transform.parent == null && (g.GetComponent<Collider>() != null || g.name.EndsWith("Effect")))
        .Where(g => camera.WorldToScreenPoint(g.transform.position) is Vector3 s && s.x >= 0 && s.x <= camera.pixelWidth && s.y >= 0 && s.y <= camera.pixelHeight)
        .Select(g => $"{g.name} {Ground(g.transform.position)}"
            + (g.tag == "Player" ? " facing " + Ground(g.transform.TransformDirection(Vector3.forward)) : ""))
        .ToList();
    for (int i = 0; i < things.Count; i += 4)
    {
        Console.WriteLine("  " + string.Join(", ", things.Skip(i).Take(4)));
    }
}

static string Ground(Vector3 v) => $"({v.x:0.0}, {v.z:0.0})";
