/*
 * Drives the game through the scenes built in example/Scenes.cs, advancing Engine.Frame in steps
 * of 0.1 s and reading results back through Scenes and the Text labels. Each test loads its scene
 * fresh, lays out discs directly with ChangePieceState, clicks commands, and checks board rows,
 * label text, shown objects, camera heights and the clips drained from the sound sources. The
 * engine's state is static, so tests reset held keys and quit themselves.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// Each test plays through the scenes that example/ builds, on the stand-in's frames, as the host does.
public class GameTests
{
    // Black's move at 8,8 flips 12 discs in three lines (13 points); white can then answer at 12,13.
    static readonly string[] Corner = { "B....B", "W.WBW.", "W..W..", "W.W...", "WW....", ".WWWWB" };
    // Black's move at 10,10 flips one disc in each of the eight directions (9 points); white can then answer at 11,12.
    static readonly string[] Star = { "....W.", "B.B.B.", ".WWW..", "BW.WB.", ".WWW..", "B.B.B." };

    /// <summary>
    /// Ten frames make one second of game time, long enough for Start and for delayed Invoke calls
    /// to run.
    /// </summary>
    static void Frames(int count = 10)
    {
        for (int i = 0; i < count; i++) Engine.Frame(0.1f);
    }

    /// <summary>
    /// Registering again is harmless because it only reassigns the same two builders.
    /// </summary>
    static void Load(string scene)
    {
        Scenes.Register();
        SceneManager.LoadScene(scene);
        Frames();
    }

    /// <summary>
    /// First throws if the name is absent; only the current scene's objects are searched.
    /// </summary>
    static GameObject Find(string name) => Engine.Objects.First(o => o.name == name);
    static string Text(string name) => Find(name).GetComponent<Text>().text;
    static bool Shown(string name) => Find(name).activeInHierarchy;

    /// <summary>
    /// One frame follows each click so that Update, and Start on newly shown objects, see its
    /// effect.
    /// </summary>
    static void Click(string command)
    {
        Scenes.Click(command);
        Frames(1);
    }

    // Sets the discs of the 6x6 centre, rows from h=13 down to h=8, columns from w=8.
    static void Board(params string[] rows)
    {
        Dictionary<(int h, int w), BoxScript> cells = Scenes.Cells();
        // ".BW".IndexOf gives 0 for empty, 1 for black and 2 for white; rows[0] is h = 13, so
        // Corner's "B....B" sets (13,8) and (13,13) to black.
        for (int i = 0; i < 6; i++)
            for (int j = 0; j < 6; j++)
                cells[(13 - i, 8 + j)].ChangePieceState(".BW".IndexOf(rows[i][j]));
    }

    static string[] Rows(int top, int bottom, int left, int right)
    {
        Dictionary<(int h, int w), BoxScript> cells = Scenes.Cells();
        // Reverse puts the highest h first, matching the order Board takes its rows in; a cell
        // outside the map throws.
        return Enumerable.Range(bottom, top - bottom + 1).Reverse()
            .Select(h => new string(Enumerable.Range(left, right - left + 1).Select(w => Scenes.Disc(cells[(h, w)])).ToArray()))
            .ToArray();
    }

    [Fact]
    public void StartPlaysItsSoundAndLoadsTheGameOnce()
    {
        // After the first click seven frames pass and the scene is still Title; two more bring in
        // Game, as the delayed load is followed by one frame to build the scene. The second click
        // adds no sound.
        Load("Title");
        Click("start");
        Frames(5);
        Click("start");
        Assert.Equal(new[] { "start" }, Scenes.Played());
        Assert.Equal("Title", Engine.SceneName);
        Frames(2);
        Assert.Equal("Game", Engine.SceneName);
    }

    [Theory]
    [InlineData("Title")]
    [InlineData("Game")]
    public void EscapeQuits(string scene)
    {
        Load(scene);
        // Quit is static and may be left set by an earlier test.
        Engine.QuitRequested = false;
        Frames();
        Assert.False(Engine.QuitRequested);
        Engine.HeldKeys.Add(KeyCode.Escape);
        Frames(1);
        Engine.HeldKeys.Clear();
        Assert.True(Engine.QuitRequested);
        Engine.QuitRequested = false;
    }

    [Fact]
    public void NewBoardShowsTheCentreWithFourDiscs()
    {
        Load("Game");
        // All 441 cells exist, but only the 36 of the 6x6 centre are shown.
        Assert.Equal(441, Scenes.Cells().Count);
        Assert.Equal(36, Scenes.Shown().Count);
        Assert.Equal(new[] { "......", "......", "..WB..", "..BW..", "......", "......" }, Rows(13, 8, 8, 13));
        Assert.Equal(new[] { "2", "0/10", "2", "2/10" },
            new[] { Text("Black discs"), Text("Black points"), Text("White discs"), Text("White points") });
        Assert.False(Shown("Expansion UI") || Shown("End UI") || Shown("Title button"));
    }

    [Fact]
    public void PlacingFlipsCountsAndPassesTheTurn()
    {
        Load("Game");
        // Black at (10,12) brackets the white (10,11) against (10,10): one flip, four black discs,
        // and 2 points, one more than the discs flipped.
        Click("10,12");
        Assert.Equal(new[] { "..WB..", "..BBB.", "......" }, Rows(11, 9, 8, 13));
        Assert.Equal(new[] { "put" }, Scenes.Played());
        Assert.Equal("Player2のターンです。", Text("Turn"));
        Assert.Equal(new[] { "4", "2/10", "1" }, new[] { Text("Black discs"), Text("Black points"), Text("White discs") });
        // White at (9,12) takes back (10,11) along the diagonal to (11,10), raising white's points
        // from 2 to 4.
        Click("9,12");
        Assert.Equal(new[] { "..WB..", "..BWB.", "....W." }, Rows(11, 9, 8, 13));
        Assert.Equal("Player1のターンです。", Text("Turn"));
        Assert.Equal(new[] { "3", "3", "4/10" }, new[] { Text("Black discs"), Text("White discs"), Text("White points") });
    }

    /// <summary>
    /// Neither case ends the game: the player who moved still has a move, so the turn comes back to
    /// them.
    /// </summary>
    [Theory]
    [InlineData("Player1のターンです。(Player2の置く場所がありませんでした。)", "BBW...,......,......,BW....,......,......", "10,10")]
    [InlineData("Player2のターンです。(Player1の置く場所がありませんでした。)", "WWB...,......,......,WB....,......,BW....", "8,10 10,10")]
    public void PassGoesBackToTheMoverOrEndsTheGame(string message, string board, string moves)
    {
        Load("Game");
        Board(board.Split(','));
        foreach (string move in moves.Split(' ')) Click(move);
        Assert.Equal(message, Text("Turn"));
        Assert.False(Shown("End UI"));
    }

    [Theory]
    [InlineData("U", 14, 8, 8, 13)]
    [InlineData("D", 13, 7, 8, 13)]
    [InlineData("L", 13, 8, 7, 13)]
    [InlineData("R", 13, 8, 8, 14)]
    public void ExpansionShowsOneMoreEmptyLineAndLiftsTheView(string button, int top, int bottom, int left, int right)
    {
        Load("Game");
        Board(Corner);
        // Corner's 13 points reach black's threshold of 10, so the expansion choice is offered.
        Click("8,8");
        Assert.True(Shown("Expansion UI"));
        Assert.Equal("Player1の人はどう拡張するかを選択して下さい。", Text("Turn"));
        // Drains the "put" clip so that only the expansion's sound is checked.
        Scenes.Played();
        Click(button);
        List<(int h, int w)> shown = Scenes.Shown();
        // 42 is the 36 centre cells plus one more line of six.
        Assert.Equal(42, shown.Count);
        Assert.Equal((top, bottom, left, right),
            (shown.Max(c => c.h), shown.Min(c => c.h), shown.Min(c => c.w), shown.Max(c => c.w)));
        Assert.All(shown.Where(c => c.h < 8 || c.h > 13 || c.w < 8 || c.w > 13), c => Assert.Equal('.', Scenes.Disc(Scenes.Cells()[c])));
        Assert.Equal(new[] { "expand" }, Scenes.Played());
        Assert.False(Shown("Expansion UI"));
        // Camera, expansion UI and title button each rise by 1.8 from 10, 8 and 6.
        Assert.Equal(new[] { 11.8f, 9.8f, 7.8f },
            new[] { "Main Camera", "Expansion UI", "Title button" }.Select(n => Find(n).transform.position.y).ToArray());
        Assert.Equal("0/20", Text("Black points"));
        Assert.Equal("Player2のターンです。", Text("Turn"));
    }

    [Fact]
    public void NoneKeepsTheBoardAndPassesTheTurn()
    {
        Load("Game");
        Board(Corner);
        Click("8,8");
        Scenes.Played();
        Click("none");
        Assert.Equal(new[] { "skip" }, Scenes.Played());
        Assert.False(Shown("Expansion UI"));
        Assert.Equal(36, Scenes.Shown().Count);
        Assert.Equal(10f, Find("Main Camera").transform.position.y);
        // The chooser's points reset and both thresholds double to 20, while white keeps its 2
        // points.
        Assert.Equal(new[] { "0/20", "2/20" }, new[] { Text("Black points"), Text("White points") });
        Assert.Equal("Player2のターンです。", Text("Turn"));
    }

    [Theory]
    [InlineData("......,......,......,BWW...,......,.....B", "10,11", "Black:5  White:0  Player1 Win!")]
    [InlineData("......,......,......,.BBW.W,......,......", "10,12 10,8", "Black:0  White:6 Player2Win")]
    [InlineData("WB....,......,......,......,......,BW....", "8,10 13,10", "Black:3  White:3 Draw!")]
    public void GameEndsWhenNeitherCanMoveWithTheWinnerByDiscCount(string board, string moves, string message)
    {
        Load("Game");
        Board(board.Split(','));
        foreach (string move in moves.Split(' ')) Click(move);
        Assert.Equal("両Playerとも置く場所がなくなりました。", Text("Turn"));
        // Example: the first board puts black at (10,8) and (8,13); black's move at (10,11) flips
        // (10,9) and (10,10), leaving 5 black and no white discs.
        Assert.True(Shown("End UI") && Shown("Title button"));
        Assert.Equal(message, Text("End message"));
        string[] before = Rows(13, 8, 8, 13);
        Scenes.Played();
        // Once the game is over, a click on an empty cell changes no disc and plays no sound.
        Click("11,11");
        Assert.Equal(before, Rows(13, 8, 8, 13));
        Assert.Empty(Scenes.Played());
    }

    [Fact]
    public void TitleButtonGoesBackToTheTitleOnceForAFreshGame()
    {
        Load("Game");
        Board("......", "......", "......", "BWW...", "......", ".....B");
        Click("10,11");
        Scenes.Played();
        Click("title");
        Frames(3);
        // The second click adds no second sound; the scene still changes once, a few frames later.
        Click("title");
        Assert.Equal(new[] { "title" }, Scenes.Played());
        Assert.Equal("Game", Engine.SceneName);
        Frames(5);
        Assert.Equal("Title", Engine.SceneName);
        Click("start");
        Frames();
        // The fresh Game scene shows the starting four discs and Player1 to move, so nothing from
        // the ended game carries over.
        Assert.Equal(new[] { "..WB..", "..BW.." }, Rows(11, 10, 8, 13));
        Assert.Equal(new[] { "2", "2", "Player1のターンです。" }, new[] { Text("Black discs"), Text("White discs"), Text("Turn") });
    }

    [Fact]
    public void MoveFlipsEveryBracketedLine()
    {
        Load("Game");
        Board(Star);
        Click("10,10");
        Assert.Equal(new[] { "....W.", "B.B.B.", ".BBB..", "BBBBB.", ".BBB..", "B.B.B." }, Rows(13, 8, 8, 13));
        Assert.Equal("9/10", Text("Black points"));
    }

    [Fact]
    public void LinesStopAtTheEdgeOfTheShownBoard()
    {
        Load("Game");
        string[] board = { "..W..W", "W.W.W.", ".WWW..", "WW.WWW", ".WWW..", "W.W.W." };
        Board(board);
        // Each black disc sits on a hidden cell just past the edge, on one of the eight lines
        // through (10,10): a white run ended by a hidden disc flips nothing, so the move is
        // refused and Player1 keeps the turn.
        foreach ((int h, int w) in new[] { (14, 10), (7, 10), (10, 14), (10, 7), (14, 14), (13, 7), (7, 13), (7, 7) })
            Scenes.Cells()[(h, w)].ChangePieceState(1);
        Click("10,10");
        Assert.Equal(board, Rows(13, 8, 8, 13));
        Assert.Equal("Player1のターンです。", Text("Turn"));
    }

    [Fact]
    public void LineReachesIntoAnExpandedRowAndNoFurther()
    {
        Load("Game");
        Board(Corner);
        Click("8,8");
        Click("U");
        // After U it is white's move and row 14 is shown; (15,13) is still hidden.
        Board("..BB..", "......", "......", "......", "......", "......");
        Dictionary<(int h, int w), BoxScript> cells = Scenes.Cells();
        cells[(14, 10)].ChangePieceState(2);
        cells[(14, 12)].ChangePieceState(1);
        cells[(15, 13)].ChangePieceState(2);
        // Upwards, (13,10) is bracketed by the white (14,10) and flips; the diagonal through
        // (13,11) and (14,12) ends at the hidden (15,13), so nothing flips there.
        Click("12,10");
        Assert.Equal(new[] { "      ", "..W.B.", "..WB..", "..W..." }, Rows(15, 12, 8, 13));
    }

    [Fact]
    public void ThresholdDoublesAtEachChoiceAndOnlyTheChooserResets()
    {
        Load("Game");
        Board(Star);
        Click("10,10");
        // Swapping colours lets white make the same eight-flip move, taking white from 2 to 11
        // points, past 10, while black's 9 stay below.
        Board(Star.Select(row => new string(row.Select(c => c == 'B' ? 'W' : c == 'W' ? 'B' : c).ToArray())).ToArray());
        Click("10,10");
        Assert.Equal("Player2の人はどう拡張するかを選択して下さい。", Text("Turn"));
        Click("none");
        Assert.Equal(new[] { "9/20", "0/20", "Player1のターンです。" }, new[] { Text("Black points"), Text("White points"), Text("Turn") });
        Board(Corner);
        // Black's 9 points plus Corner's 13 make 22, past the doubled threshold of 20.
        Click("8,8");
        Assert.Equal("Player1の人はどう拡張するかを選択して下さい。", Text("Turn"));
        Click("R");
        Assert.Equal(new[] { "0/40", "0/40", "Player2のターンです。" }, new[] { Text("Black points"), Text("White points"), Text("Turn") });
    }

    [Fact]
    public void CameraUiAndTitleButtonEachStopRisingAtTheirOwnCeiling()
    {
        Load("Game");
        CameraMove cameraMove = Find("Main Camera").GetComponent<CameraMove>();
        // Calling ShrinkBoard directly skips the board moves; rounding to one decimal absorbs
        // float drift.
        for (int i = 0; i < 20; i++) cameraMove.ShrinkBoard();
        Assert.Equal(new[] { 40.6, 29.6, 25.8 },
            new[] { "Main Camera", "Expansion UI", "Title button" }.Select(n => System.Math.Round(Find(n).transform.position.y, 1)).ToArray());
    }

    [Fact]
    public void HarmlessMistakesChangeNothing()
    {
        Load("Game");
        // 10,10 is taken; the line from 12,9 towards 8,13 ends at the empty 9,12.
        string[] board = { "......", "B.B.B.", ".WWW..", "BWWWWB", ".WWW..", "..B.BB" };
        Board(board);
        Click("10,10");
        Click("12,9");
        // Calling the actions directly skips Scenes.Click's hidden-button check, so any refusal
        // has to come from the scripts while no choice is pending.
        foreach (string button in new[] { "U", "D", "L", "R", "none" }) Scenes.Buttons[button].click();
        Frames(1);
        Assert.Equal(board, Rows(13, 8, 8, 13));
        Assert.Equal(36, Scenes.Shown().Count);
        Assert.Empty(Scenes.Played());
        Assert.Equal(new[] { "0/10", "Player1のターンです。" }, new[] { Text("Black points"), Text("Turn") });
    }
}
