/*
 * Drives the game through the same Host commands and frames as the console program, and captures
 * console output so tests can look for the sound, ad and URL lines the stubs print. Each test
 * seeds the saved ints through Common, loads the start scene and clicks into the game. It then
 * checks texts, canvases, saved values and the tiles that Host.Grid reads off the screen. FindPath
 * finds the level's answer on the board, so a drag can be built without knowing the layout.
 * Parallel runs are off because the stubs hold shared static state as well: live objects,
 * PlayerPrefs and the ad result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

// The game keeps its state in statics, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// Each line is "answer-clue", so Split('-') gives the answer at index 0 and the clue at index
    /// 1, as the tests below use them.
    /// </summary>
    private static readonly string[] Levels = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "levels.txt"));
    private readonly StringWriter console = new StringWriter();

    /// <summary>
    /// xUnit makes a new instance for each test, so each test writes to an empty StringWriter.
    /// </summary>
    public GameTests()
    {
        Console.SetOut(console);
        Host.RegisterScenes();
    }

    // Saved state, then the start screen as the host loads it.
    private static void Start(int began, int level, int hints)
    {
        // Only these three keys are reset; other saved values carry over from earlier tests. The
        // first-launch test passes began 0 and expects the hints to become 5.
        Common.SetIntVal(Common.GAME_BEGAN, began);
        Common.SetIntVal(Common.CURR_LEVEL, level);
        Common.SetIntVal(Common.CURR_HINTS, hints);
        SceneManager.LoadScene("StartScene");
        // This frame runs Start on the start scene's behaviours, as Host.Main does after loading.
        MonoBehaviour.RunFrame();
    }

    private static GameController Play(int level, int hints)
    {
        Start(1, level, hints);
        Click("play");
        return GameController.Inst;
    }

    private static void Click(string button)
    {
        // Fails the test when the command is unknown or not allowed on the current scene, then
        // runs one frame as Host.Main would.
        Assert.True(Host.Command(button));
        MonoBehaviour.RunFrame();
    }

    // A path of neighbouring tiles, top row 0, that spells the word.
    private static List<(int r, int c)> FindPath(string word, List<(int r, int c)> path = null)
    {
        // Depth-first search with backtracking: each step tries every unused tile next to the last
        // one, diagonals included, whose name is the next letter. Each recursion gets a copy of
        // the path, so a dead end leaves the caller's list unchanged. The result is null when no
        // path spells the word.
        path ??= new List<(int r, int c)>();
        if (path.Count == word.Length)
        {
            return path;
        }
        GameObject[,] grid = Host.Grid();
        for (int r = 0; r < 4; r++)
        {
            for (int c = 0; c < 4; c++)
            {
                // && binds tighter than ||, so the first letter may start on any tile.
                bool near = path.Count == 0 || Math.Abs(r - path[^1].r) <= 1 && Math.Abs(c - path[^1].c) <= 1;
                if (near && !path.Contains((r, c)) && grid[r, c].name == word[path.Count].ToString())
                {
                    List<(int r, int c)> found = FindPath(word, new List<(int r, int c)>(path) { (r, c) });
                    if (found != null)
                    {
                        return found;
                    }
                }
            }
        }
        return null;
    }

    private static string[] Arrows()
    {
        // Only clones count: the arrowN prefabs are live, active objects too, but their names lack
        // "(Clone)".
        return Object.FindObjectsOfType<SpriteRenderer>().Select(s => s.gameObject.name).Where(n => n.StartsWith("arrow") && n.EndsWith("(Clone)")).ToArray();
    }

    [Fact]
    public void PlayClicksAndLoadsTheGameScene()
    {
        Start(1, 0, 3);
        Click("play");
        Assert.Contains("[sound] click", console.ToString());
        Assert.Equal("GameScene", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void FirstLaunchGrantsHintsAndSetsUpTheLevel()
    {
        Start(0, 0, 0);
        Click("play");
        GameController game = GameController.Inst;
        string[] level = Levels[0].Split('-');
        Assert.Equal(5, Common.GetIntVal(Common.CURR_HINTS));
        Assert.Equal("Answer(5)", game.textAnswerAvail.text);
        Assert.True(game.canvasGuide.activeSelf);
        Assert.Equal(level[1], game.textModel.text);
        // The first letter is followed by "_ " for each remaining letter, so a four-letter answer
        // "cart" is expected as "c_ _ _ ".
        Assert.Equal(level[0][0] + string.Concat(Enumerable.Repeat("_ ", level[0].Length - 1)), game.textSearch.text);
        Assert.Equal("1", game.textGameLevel.text);
        Assert.NotNull(FindPath(level[0]));

        Click("guide");
        Assert.False(game.canvasGuide.activeSelf);
    }

    [Fact]
    public void DragOverTheAnswerSolvesAndAWrongWordIsCleared()
    {
        // Level index 4 is shown as "5", and solving it saves CURR_LEVEL 5.
        GameController game = Play(4, 3);
        string[] level = Levels[4].Split('-');
        List<(int r, int c)> path = FindPath(level[0]);
        Host.Drag(path.ToArray());
        Assert.True(game.canvasGS.activeSelf);
        Assert.Equal(level[1] + " vs. " + level[0], game.textWords.text);
        Assert.Equal("5", game.textLevel.text);
        Assert.Equal(5, Common.GetIntVal(Common.CURR_LEVEL));
        Assert.Contains("[ad] interstitial", console.ToString());
        // Arrow index by step: right, down, left, up, up-right, down-right, down-left, up-left.
        (int, int)[] steps = { (0, 1), (1, 0), (0, -1), (-1, 0), (-1, 1), (1, 1), (1, -1), (-1, -1) };
        // Each pair of neighbouring tiles gives a step. For example, (0,0) to (1,1) is (1,1),
        // index 5, so "arrow5(Clone)" is expected; the arrows must also appear in the path's
        // order.
        Assert.Equal(path.Zip(path.Skip(1), (a, b) => "arrow" + Array.IndexOf(steps, (b.r - a.r, b.c - a.c)) + "(Clone)"), Arrows());

        game = Play(4, 3);
        // Two tiles cannot spell any answer, because every answer has 3 to 8 letters (see the last
        // test).
        Host.Drag((0, 0), (0, 1));
        Assert.Equal(string.Empty, game.textFill.text);
        Assert.All(Host.Grid().Cast<GameObject>(), tile => Assert.Same(Host.TileSprite, tile.GetComponent<SpriteRenderer>().sprite));
        Assert.Empty(Arrows());
        Assert.False(game.canvasGS.activeSelf);
        Assert.Equal(4, Common.GetIntVal(Common.CURR_LEVEL));
    }

    [Fact]
    public void AnswerSpendsAHintOrDoesNothingWithout()
    {
        GameController game = Play(2, 2);
        Click("answer");
        // A second tap on a solved level spends nothing and skips no level.
        Click("answer");
        // Of the two taps, only the first spends a hint (2 to 1) and moves the level from 2 to 3.
        Assert.Equal(1, Common.GetIntVal(Common.CURR_HINTS));
        Assert.True(game.canvasGS.activeSelf);
        Assert.Equal(3, Common.GetIntVal(Common.CURR_LEVEL));

        // With no hints, the answer tap leaves hints, level and the success canvas as they were.
        game = Play(2, 0);
        Click("answer");
        Assert.Equal(0, Common.GetIntVal(Common.CURR_HINTS));
        Assert.False(game.canvasGS.activeSelf);
        Assert.Equal(2, Common.GetIntVal(Common.CURR_LEVEL));
    }

    [Fact]
    public void FinishedRewardedVideoAddsHintsAndASkippedOneNone()
    {
        GameController game = Play(0, 2);
        Click("hints");
        Assert.Equal("Answer(7)", game.textAnswerAvail.text);
        Assert.Equal(7, Common.GetIntVal(Common.CURR_HINTS));

        Advertisement.showResult = ShowResult.Skipped;
        try
        {
            Click("hints");
        }
        finally
        {
            Advertisement.showResult = ShowResult.Finished;
        }
        Assert.Equal(7, Common.GetIntVal(Common.CURR_HINTS));
    }

    [Fact]
    public void NextLoadsTheSavedLevelAndWrapsAfterTheLast()
    {
        Play(0, 2);
        Click("answer");
        Click("next");
        Assert.Equal("2", GameController.Inst.textGameLevel.text);
        Assert.Equal(Levels[1].Split('-')[1], GameController.Inst.textModel.text);

        // Solving the last index, MAX_LEVEL - 1, wraps the saved level to 0, which is shown as
        // "1".
        Play(Common.MAX_LEVEL - 1, 2);
        Click("answer");
        Click("next");
        Assert.Equal("1", GameController.Inst.textGameLevel.text);
        Assert.Equal(0, Common.GetIntVal(Common.CURR_LEVEL));
    }

    [Fact]
    public void HomeKeepsOneOfEachSingletonAndItsSounds()
    {
        Play(0, 2);
        Click("home");
        Assert.Equal("StartScene", SceneManager.GetActiveScene().name);
        // The start scene builder adds a new AudioPlay, Ads and RewardAds each time it runs, so
        // exactly one active of each means the extra copies were not left running.
        Assert.Single(Object.FindObjectsOfType<AudioPlay>());
        Assert.Single(Object.FindObjectsOfType<Ads>());
        Assert.Single(Object.FindObjectsOfType<RewardAds>());
        // Cleared so that the click sound found below comes from the second visit to the start
        // scene.
        console.GetStringBuilder().Clear();
        Click("play");
        Assert.Contains("[sound] click", console.ToString());
    }

    [Fact]
    public void RateOpensTheStorePageAndUnityAdsShowTheDefaultPlacement()
    {
        Play(0, 2);
        Click("rate");
        Assert.Contains("[url] " + Common.androidUrl, console.ToString());
        Click("unityads");
        Assert.Contains("[ad] default", console.ToString());
    }

    [Fact]
    public void EachLevelLineHoldsAnAnswerAndAClue()
    {
        // The level count must equal Common.MAX_LEVEL, and no two lines may share an answer.
        Assert.Equal(Common.MAX_LEVEL, Levels.Length);
        Assert.All(Levels, line => Assert.Matches("^[a-z]{3,8}-[a-z]+$", line));
        Assert.Equal(Levels.Length, Levels.Select(line => line.Split('-')[0]).Distinct().Count());
    }
}
