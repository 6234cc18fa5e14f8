// The engine's part at a console: loads the Title scene, runs the frames, draws what the camera sees
// after each input, and takes typed commands (README): a cell "h,w", start, U, D, L, R, none, title, esc.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

Scenes.Register();
SceneManager.LoadScene("Title");
Run(false);
string line;
while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
{
    string command = line.Trim();
    if (command != "esc" && !Scenes.Click(command)) Console.WriteLine("(nothing to click there: " + command + ")");
    // The clips that the click played, before a scene change takes their sources away.
    List<string> played = Scenes.Played();
    if (played.Count > 0) Console.WriteLine("sound: " + string.Join(", ", played));
    Run(command == "esc");
}
if (Engine.QuitRequested) Console.WriteLine("Application.Quit");

// A second of frames, so that Start runs and the 0.7 s scene changes happen; Escape is held in the first.
static void Run(bool escape)
{
    for (int i = 0; i < 10 && !Engine.QuitRequested; i++)
    {
        if (escape && i == 0) Engine.HeldKeys.Add(KeyCode.Escape);
        Engine.Frame(0.1f);
        Engine.HeldKeys.Clear();
    }
    if (!Engine.QuitRequested) Draw();
}

static void Draw()
{
    Console.WriteLine("== " + Engine.SceneName + " ==");
    Dictionary<(int h, int w), BoxScript> cells = Scenes.Cells();
    List<(int h, int w)> shown = Scenes.Shown();
    if (shown.Count > 0)
    {
        int top = shown.Max(c => c.h), bottom = shown.Min(c => c.h);
        int left = shown.Min(c => c.w), right = shown.Max(c => c.w);
        Console.WriteLine("h\\w" + string.Concat(Enumerable.Range(left, right - left + 1).Select(w => w.ToString().PadLeft(3))));
        for (int h = top; h >= bottom; h--)
            Console.WriteLine(h.ToString().PadLeft(3) + string.Concat(Enumerable.Range(left, right - left + 1)
                .Select(w => "  " + Scenes.Disc(cells[(h, w)]))));
        Console.WriteLine("(B black, W white, . empty, blank hidden)");
    }
    foreach (GameObject go in Engine.Objects.Where(o => o.activeInHierarchy))
    {
        Text text = go.GetComponent<Text>();
        if (text != null) Console.WriteLine(go.name + ": " + text.text);
        if (go.GetComponent<CameraMove>() != null) Console.WriteLine("camera height: " + go.transform.position.y.ToString("0.##"));
    }
    Console.WriteLine("buttons: " + string.Join(" ", Scenes.Buttons.Where(b => b.Value.button.activeInHierarchy).Select(b => b.Key)));
}
