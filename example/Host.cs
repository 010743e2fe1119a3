// Does Unity's part for the game: builds the scenes in code, runs the frames, turns typed
// commands into touches and button clicks, and prints what the screen shows.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Host
{
    // Blank placeholders for the missing art.
    public static readonly Sprite TileSprite = BlankSprite();
    /// <summary>
    /// Grid and Print tell a plain tile from a focused one only by comparing a renderer's sprite
    /// reference with TileSprite or FocusSprite, so these must stay separate instances.
    /// </summary>
    public static readonly Sprite FocusSprite = BlankSprite();
    /// <summary>
    /// All letter and arrow prefabs share this sprite, so Grid's sprite filter leaves them and
    /// their clones out of the tile list.
    /// </summary>
    private static readonly Sprite GlyphSprite = BlankSprite();

    public static void Main()
    {
        // LoadScene looks up the builder by name, so the scenes must be registered before the
        // first load.
        RegisterScenes();
        SceneManager.LoadScene("StartScene");
        // The first frame runs the pending Start methods before anything is printed.
        MonoBehaviour.RunFrame();
        Print();
        string line;
        // Input ends at end of stream or at a line reading "quit" after trimming. Only a command
        // that Command accepts advances a frame and reprints; an unknown one prints its error line
        // alone.
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            Console.WriteLine("> " + line);
            if (Command(line))
            {
                MonoBehaviour.RunFrame();
                Print();
            }
        }
    }

    public static void RegisterScenes()
    {
        SceneManager.RegisterScene("StartScene", BuildStartScene);
        SceneManager.RegisterScene("GameScene", BuildGameScene);
    }

    /// <summary>
    /// AddComponent runs each behaviour's Awake at once, so AudioPlay's clips are assigned after
    /// its Awake but before its Start, which the first RunFrame calls. The AudioSource is added
    /// first, so it is already on the object when that Awake runs.
    /// </summary>
    private static void BuildStartScene()
    {
        new GameObject("Main Camera").AddComponent<Camera>();
        GameObject audio = new GameObject("AudioPlay");
        audio.AddComponent<AudioSource>();
        AudioPlay audioPlay = audio.AddComponent<AudioPlay>();
        audioPlay.clickClip = new AudioClip { name = "click" };
        audioPlay.touchClip = new AudioClip { name = "touch" };
        new GameObject("Ads").AddComponent<Ads>();
        new GameObject("RewardAds").AddComponent<RewardAds>();
        new GameObject("StartController").AddComponent<StartController>();
    }

    /// <summary>
    /// GameController's fields are filled after its Awake has run but before its Start in the next
    /// frame.
    /// </summary>
    private static void BuildGameScene()
    {
        new GameObject("Main Camera").AddComponent<Camera>();
        GameObject go = new GameObject("GameController");
        go.AddComponent<LineRenderer>();
        GameController game = go.AddComponent<GameController>();
        game.textGameLevel = NewText("textGameLevel");
        game.textFill = NewText("textFill");
        game.textModel = NewText("textModel");
        game.textSearch = NewText("textSearch");
        game.textAnswerAvail = NewText("textAnswerAvail");
        game.textWords = NewText("textWords");
        game.textLevel = NewText("textLevel");
        game.imgFill = new GameObject("imgFill").AddComponent<Image>();
        game.canvasGuide = new GameObject("canvasGuide");
        // The guide and success canvases start inactive; Print and the tests read their state
        // through activeSelf.
        game.canvasGuide.SetActive(false);
        game.canvasGS = new GameObject("canvasGS");
        game.canvasGS.SetActive(false);
        game.letterPrefab = Prefab("letterPrefab", TileSprite);
        game.letterFocusPrefab = Prefab("letterFocusPrefab", FocusSprite);
        // Enumerable.Range('a', 26) yields the codes 97 to 122, giving the prefabs letter_a to
        // letter_z.
        game.letterPrefabLst = Enumerable.Range('a', 26).Select(c => Prefab("letter_" + (char)c, GlyphSprite)).ToList();
        game.arrowPrefabLst = Enumerable.Range(0, 8).Select(i => Prefab("arrow" + i, GlyphSprite)).ToList();
        // levels.txt is read from the program's own directory; File.ReadAllText throws when it is
        // absent.
        game.texAsset = new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "levels.txt")));
    }

    private static Sprite BlankSprite()
    {
        return new Sprite { rect = new Rect(0f, 0f, 300f, 300f) };
    }

    private static Text NewText(string name)
    {
        return new GameObject(name).AddComponent<Text>();
    }

    private static GameObject Prefab(string name, Sprite sprite)
    {
        GameObject prefab = new GameObject(name);
        prefab.AddComponent<SpriteRenderer>().sprite = sprite;
        return prefab;
    }

    // The tiles as they stand on the screen, top row first.
    public static GameObject[,] Grid()
    {
        // Every renderer with the tile or focus sprite is taken, except the two prefabs, which are
        // live objects too. Sorting by y descending and then x ascending puts the screen's top row
        // first.
        GameController game = GameController.Inst;
        List<GameObject> tiles = Object.FindObjectsOfType<SpriteRenderer>()
            .Where(r => (r.sprite == TileSprite || r.sprite == FocusSprite) && r.gameObject != game.letterPrefab && r.gameObject != game.letterFocusPrefab)
            .Select(r => r.gameObject)
            .OrderByDescending(t => t.transform.position.y).ThenBy(t => t.transform.position.x).ToList();
        GameObject[,] grid = new GameObject[4, 4];
        // Row-major fill: the sixth tile, k = 5, lands at row 1, column 1.
        for (int k = 0; k < tiles.Count; k++)
        {
            grid[k / 4, k % 4] = tiles[k];
        }
        return grid;
    }

    // A finger pressed on the first tile, moved across the others and lifted.
    public static void Drag(params (int row, int col)[] path)
    {
        GameObject[,] grid = Grid();
        for (int k = 0; k < path.Length; k++)
        {
            // Tile world positions become screen points through the first camera found, the one
            // BuildGameScene made.
            Input.mousePosition = Camera.main.WorldToScreenPoint(grid[path[k].row, path[k].col].transform.position);
            Input.mouseButtonDown = k == 0;
            MonoBehaviour.RunFrame();
            // The flags are cleared after their frame, so a press is seen in exactly one frame.
            Input.mouseButtonDown = false;
            // The drag is hit-tested every second frame.
            if (k > 0)
            {
                MonoBehaviour.RunFrame();
            }
        }
        // The release uses the last tile's position, since mousePosition is left as it was.
        // Drag((0,0),(0,1)) thus runs four frames: press, move, extra frame, release.
        Input.mouseButtonUp = true;
        MonoBehaviour.RunFrame();
        Input.mouseButtonUp = false;
    }

    // Carries out a typed command; false when it is unknown or its button is not on this scene.
    public static bool Command(string line)
    {
        // Runs of spaces are ignored. An empty line gives no words, so FirstOrDefault is null and
        // falls to default.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string scene = SceneManager.GetActiveScene().name;
        // Outside GameScene, game is null and every "when game != null" guard fails, sending those
        // commands to default.
        GameController game = scene == "GameScene" ? GameController.Inst : null;
        (int, int)[] path = null;
        switch (words.FirstOrDefault())
        {
            case "play" when scene == "StartScene":
                Object.FindObjectsOfType<StartController>()[0].PlayOnClick();
                break;
            // No scene check here: the command works on either scene through the static
            // Ads.instance.
            case "unityads":
                Ads.instance.ShowUnityAds();
                break;
            case "guide" when game != null:
                game.GuideOnClick();
                break;
            case "answer" when game != null:
                game.AnswerOnClick();
                break;
            case "hints" when game != null:
                game.MoreHintsOnClick();
                break;
            case "hintplus" when game != null:
                game.HintPlusOnClick();
                break;
            case "morehints" when game != null:
                game.MoreHintsInGame();
                break;
            case "next" when game != null:
                game.NextOnClick();
                break;
            case "rate" when game != null:
                game.RateOnClick();
                break;
            case "home" when game != null:
                game.HomeOnClick();
                break;
            // The path is parsed inside the guard. A malformed one makes the guard false, so "drag
            // 0,4" falls to default and returns false.
            case "drag" when game != null && (path = ParsePath(words.Skip(1))) != null:
                Drag(path);
                break;
            default:
                Console.WriteLine("no such command on " + scene + ": " + line);
                return false;
        }
        return true;
    }

    // "R,C" tiles, row and column 0 to 3; null when any is not.
    private static (int, int)[] ParsePath(IEnumerable<string> tiles)
    {
        // "1,2" gives (1, 2); "1,2,3", "a,1" or "4,0" reject the whole path. An empty list also
        // gives null, so a bare "drag" is refused.
        List<(int, int)> path = new List<(int, int)>();
        foreach (string tile in tiles)
        {
            string[] rc = tile.Split(',');
            if (rc.Length != 2 || !int.TryParse(rc[0], out int row) || !int.TryParse(rc[1], out int col) || row < 0 || row > 3 || col < 0 || col > 3)
            {
                return null;
            }
            path.Add((row, col));
        }
        return path.Count > 0 ? path.ToArray() : null;
    }

    public static void Print()
    {
        string scene = SceneManager.GetActiveScene().name;
        Console.WriteLine("== " + scene);
        if (scene != "GameScene")
        {
            // Outside GameScene only the scene header is printed.
            return;
        }
        // Texts on inactive objects are skipped; the rest print in the order their objects were
        // made.
        foreach (Text text in Object.FindObjectsOfType<Text>())
        {
            Console.WriteLine(text.gameObject.name + ": " + text.text);
        }
        GameController game = GameController.Inst;
        Console.WriteLine("guide: " + (game.canvasGuide.activeSelf ? "open" : "closed") + ", success: " + (game.canvasGS.activeSelf ? "open" : "closed"));
        GameObject[,] grid = Grid();
        for (int row = 0; row < 4; row++)
        {
            string letters = "  ";
            for (int col = 0; col < 4; col++)
            {
                SpriteRenderer tile = grid[row, col].GetComponent<SpriteRenderer>();
                // A focused tile's name is upper-cased, so a row prints like "   c A t s" with the
                // selected tile in capitals.
                letters += " " + (tile.sprite == FocusSprite ? tile.gameObject.name.ToUpper() : tile.gameObject.name);
            }
            Console.WriteLine(letters);
        }
    }
}
