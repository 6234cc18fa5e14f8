/*
 * Builds the Title and Game scenes that Engine.Frame asks for by name after a LoadScene, and maps
 * console commands onto the objects those scenes hold. Each builder clears Buttons and refills it
 * with the current scene's commands. Cells, Shown and Disc read the board back from object
 * positions, active state and renderer colour, so the host and the tests can see it without
 * reaching into the game scripts. Click routes a command either to a button's action or to a
 * cell's SetPiece, refusing anything that is hidden.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What the scene files and the cell prefab hold: builds the Title and Game scenes with every
/// object, component and field that the scripts use, and clicks the buttons and cells that are shown.
/// </summary>
public static class Scenes
{
    /// <summary>The current scene's buttons by command: the object clicked and what its click calls.</summary>
    public static readonly Dictionary<string, (GameObject button, Action click)> Buttons =
        new Dictionary<string, (GameObject, Action)>(StringComparer.OrdinalIgnoreCase);

    public static void Register()
    {
        // Engine.Frame runs these builders after it has emptied the live object list, so each
        // scene is built from nothing.
        Engine.Scenes["Title"] = BuildTitle;
        Engine.Scenes["Game"] = BuildGame;
    }

    /// <summary>The cells of the scene by (h, w), read from where each cell object stands.</summary>
    public static Dictionary<(int h, int w), BoxScript> Cells()
    {
        // Hidden cells are included too; if two cells round to the same (h, w), the one made later
        // wins.
        Dictionary<(int, int), BoxScript> cells = new Dictionary<(int, int), BoxScript>();
        foreach (GameObject go in Engine.Objects)
        {
            BoxScript cell = go.GetComponent<BoxScript>();
            Vector3 at = go.transform.position;
            // Example: a cell at x = -2.5, z = 1 lands at (10, 8). The box prefab was taken out of
            // Engine.Objects by MakeAsset, so it never lands in the map.
            if (cell != null) cells[((int)MathF.Round(at.z + 9), (int)MathF.Round(at.x + 10.5f))] = cell;
        }
        return cells;
    }

    /// <summary>Where the shown cells stand.</summary>
    public static List<(int h, int w)> Shown() =>
        Cells().Where(c => c.Value.gameObject.activeInHierarchy).Select(c => c.Key).ToList();

    /// <summary>The names of the clips played since the last call, from every sound source of the scene.</summary>
    public static List<string> Played()
    {
        List<string> names = new List<string>();
        foreach (AudioSource source in Engine.Objects.Select(o => o.GetComponent<AudioSource>()).Where(s => s != null))
        {
            // Draining the list means a second call returns only the clips played since the first.
            names.AddRange(source.played.Select(c => c.name));
            source.played.Clear();
        }
        return names;
    }

    /// <summary>What the camera sees of a cell: ' ' hidden, '.' empty, else 'B' or 'W' by its Renderer's colour.</summary>
    public static char Disc(BoxScript cell)
    {
        // The piece is taken as child 0, the order Child gave it in the prefab; Instantiate's copy
        // keeps that order.
        GameObject piece = cell.transform.GetChild(0).gameObject;
        // Hidden is tested before empty, so a hidden cell reads ' ' even when it holds a disc.
        if (!cell.gameObject.activeInHierarchy) return ' ';
        if (!piece.activeSelf) return '.';
        Color color = piece.GetComponent<Renderer>().material.color;
        return color == Color.black ? 'B' : color == Color.white ? 'W' : '?';
    }

    /// <summary>Clicks a shown button by its command, or a shown cell typed as "h,w"; false if none is there.</summary>
    public static bool Click(string command)
    {
        string[] hw = command.Split(',');
        // Button names win over cells, and the lookup ignores case, so "u" also clicks U.
        if (Buttons.TryGetValue(command, out var button))
        {
            // A hidden button is refused outright rather than tried as a cell.
            if (!button.button.activeInHierarchy) return false;
            button.click();
        }
        else if (hw.Length == 2 && int.TryParse(hw[0], out int h) && int.TryParse(hw[1], out int w)
                 && Cells().TryGetValue((h, w), out BoxScript cell) && cell.gameObject.activeInHierarchy)
        {
            // True only means the click reached SetPiece; whether a disc was placed is left to
            // that method.
            cell.SetPiece();
        }
        else return false;
        return true;
    }

    static void BuildTitle()
    {
        // Without this the Game scene's buttons would stay clickable on the Title screen.
        Buttons.Clear();
        GameObject title = new GameObject("Title");
        GameStartScript start = title.AddComponent<GameStartScript>();
        start.sound1 = new AudioClip { name = "start" };
        start.audioSource = title.AddComponent<AudioSource>();
        // The button object carries no components; its click goes straight to GameStart on the
        // Title object.
        Buttons["start"] = (new GameObject("Start button"), start.GameStart);
    }

    static void BuildGame()
    {
        Buttons.Clear();
        GameObject box = new GameObject("Box");
        box.AddComponent<BoxScript>();
        // The piece must be the box's first child because Disc reads child 0.
        GameObject piece = Child("Piece", box);
        piece.AddComponent<PieceScript>();
        piece.AddComponent<Renderer>();
        // Removing the prefab from the scene keeps Start and Update from running on it and keeps
        // it out of Cells.
        Engine.MakeAsset(box);

        GameObject camera = new GameObject("Main Camera");
        camera.transform.position = new Vector3(0, 10, 0);
        GameObject managerObject = new GameObject("Manager");
        MangerScript manager = managerObject.AddComponent<MangerScript>();
        manager.box_prefab = box;
        manager.audioSource = managerObject.AddComponent<AudioSource>();
        manager.sound1 = new AudioClip { name = "put" };
        manager.sound2 = new AudioClip { name = "expand" };
        manager.sound3 = new AudioClip { name = "skip" };
        manager.order_text = Label("Turn", null, "Player1のターンです。");
        manager.black_num_tx = Label("Black discs", null);
        manager.black_point_tx = Label("Black points", null);
        manager.white_num_tx = Label("White discs", null);
        manager.white_point_tx = Label("White points", null);

        GameObject canvas = new GameObject("Expansion UI");
        canvas.transform.position = new Vector3(0, 8, 0);
        // The five expansion buttons are children of the canvas, so hiding the canvas hides them
        // all, and Click refuses them while it is hidden.
        ExpandUScript u = Child("U", canvas).AddComponent<ExpandUScript>();
        ExpandDScript d = Child("D", canvas).AddComponent<ExpandDScript>();
        ExpandLScript l = Child("L", canvas).AddComponent<ExpandLScript>();
        ExpandRScript r = Child("R", canvas).AddComponent<ExpandRScript>();
        ExpandNone none = Child("None", canvas).AddComponent<ExpandNone>();
        u.mangerScript = d.mangerScript = l.mangerScript = r.mangerScript = none.mangerScript = manager;
        Buttons["U"] = (u.gameObject, u.ClickExpandU);
        Buttons["D"] = (d.gameObject, d.ClickExpandD);
        Buttons["L"] = (l.gameObject, l.ClickExpandL);
        Buttons["R"] = (r.gameObject, r.ClickExpandR);
        Buttons["none"] = (none.gameObject, none.ClickExpandNone);
        manager.canvas = canvas;

        manager.end_canvas = new GameObject("End UI");
        manager.end_massage_text = Label("End message", manager.end_canvas);
        GameObject titleButton = new GameObject("Title button");
        titleButton.transform.position = new Vector3(0, 6, 0);
        GoToTitleScript goToTitle = titleButton.AddComponent<GoToTitleScript>();
        goToTitle.sound1 = new AudioClip { name = "title" };
        goToTitle.audioSource = titleButton.AddComponent<AudioSource>();
        Buttons["title"] = (titleButton, goToTitle.GameEnd);
        manager.go_to_title_obj = titleButton;

        manager.cameraMove = camera.AddComponent<CameraMove>();
        manager.cameraMove.ExCanv = canvas;
        manager.cameraMove.go_to_title_obj = titleButton;
        // Hiding comes last, after all wiring; since Frame only starts active objects, scripts on
        // these objects get Start when they are first shown.
        canvas.SetActive(false);
        manager.end_canvas.SetActive(false);
        titleButton.SetActive(false);
    }

    static GameObject Child(string name, GameObject parent)
    {
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        return child;
    }

    static Text Label(string name, GameObject parent, string text = "")
    {
        // A null parent makes a top-level label; otherwise the label hides along with its parent.
        Text label = (parent == null ? new GameObject(name) : Child(name, parent)).AddComponent<Text>();
        label.text = text;
        return label;
    }
}
