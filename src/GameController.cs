/*
 * Builds and runs a word-search level. Start reads the level's line from a text asset and lays out
 * a square of letter tiles. It hides the answer word along a random path of touching cells and
 * fills every other cell with a random letter. While the pointer is held, Update adds each tile it
 * passes over to a selection, drawing a line and arrows between picks and appending the tile's
 * letter. On release the picked string is compared with the answer: a match, or a spent hint,
 * saves the next level and shows the success panel, and any other release clears the selection.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class GameController : MonoBehaviour
{
    [Header("Interface")]
    public Text textGameLevel;
    public Text textFill;
    public Image imgFill;
    public Text textModel;
    public Text textSearch;
    public Text textAnswerAvail;
    public GameObject canvasGuide;

    [Header("GameSuccess")]
    public GameObject canvasGS;
    public Text textWords;
    public Text textLevel;

    [Header("Prefab")]
    public GameObject letterPrefab;
    public GameObject letterFocusPrefab;
    public List<GameObject> letterPrefabLst;
    public List<GameObject> arrowPrefabLst;

    public TextAsset texAsset;

    private bool touchAllowed = true;
    private bool gameEnded;
    private string modelStr = string.Empty;
    private string keyStr = string.Empty;
    private string resultStr = string.Empty;
    /// <summary>
    /// Cell width in screen pixels, set by GetPos and capped at 300; it also sets the side of the
    /// square hit test used for pointer checks.
    /// </summary>
    private float gDesignWidth = 1f;
    /// <summary>
    /// Grid size; touchArr, letters and gPosArr are all allocated with these bounds.
    /// </summary>
    private int max_row = 4;
    private int max_col = 4;
    /// <summary>
    /// Scale that fits the plain tile sprite to gDesignWidth; a tile goes back to it when
    /// deselected and grows to 1.15 times it when picked.
    /// </summary>
    private float item_scale = 1f;
    /// <summary>
    /// Tiles are named from this list, so the answer text must use the same lowercase letters for a
    /// tile to get its glyph.
    /// </summary>
    private string[] alphabet = { "a", "b", "c", "d", "e", "f", "g", "h", "i", "j", "k", "l", "m", "n", "o", "p", "q", "r", "s", "t", "u", "v", "w", "x", "y", "z" };
    private bool isMouseMoving = false;
    /// <summary>
    /// Cells picked in the current drag, in order; it feeds the line, the arrows and the last-two
    /// comparison in DrawArrow.
    /// </summary>
    private List<INDEX> touchIndexLst = new List<INDEX>();
    private GameObject[,] letters;
    /// <summary>
    /// True for cells already picked in this drag, so a cell can be added at most once per drag.
    /// </summary>
    private bool[,] touchArr;
    private List<GameObject> arrowInstLst = new List<GameObject>();
    /// <summary>
    /// Frame counter that spaces pointer checks while dragging; see Update.
    /// </summary>
    private int countMove = 0;
    /// <summary>
    /// World-space centre of each cell, computed once in Start.
    /// </summary>
    private Vector2[,] gPosArr;
    private LineRenderer lineRenderer;

    public static GameController Inst;

    void Awake()
    {
        // orthographicSize is half the view height in world units, so height/200 makes one world
        // unit span 100 screen pixels; a 1334 px tall screen gives 6.67.
        Camera.main.orthographicSize = Screen.height / 100f / 2f;
        Application.targetFrameRate = 60;
        // Keeps the first instance in Inst and destroys any later duplicate.
        if (Inst == null)
        {
            Inst = this;
        }
        else if (Inst != this)
        {
            Destroy(gameObject);
        }
    }

    private void Start()
    {
        // On first run, marks the game as begun, grants 5 hints and shows the guide panel.
        if (Common.GetIntVal(Common.GAME_BEGAN) == 0)
        {
            Common.SetIntVal(Common.GAME_BEGAN, 1);
            Common.SetIntVal(Common.CURR_HINTS, 5);
            canvasGuide.gameObject.SetActive(true);
        }

        // Layout must come before the tiles are made, since their positions and item_scale both
        // depend on gDesignWidth.
        gPosArr = GetPos(max_row, max_col, ref gDesignWidth);
        item_scale = gDesignWidth / letterPrefab.GetComponent<SpriteRenderer>().sprite.rect.width;

        touchArr = new bool[max_row, max_col];
        // The array is fresh, so every cell is false and letters, still null here, is never
        // touched.
        ResetTouchArr(max_row, max_col);

        int currLevel = Common.GetIntVal(Common.CURR_LEVEL);
        // Wraps back to the first level once MAX_LEVEL is reached, and saves that.
        if (currLevel >= Common.MAX_LEVEL)
        {
            currLevel = 0;
            Common.SetIntVal(Common.CURR_LEVEL, currLevel);
        }
        // Each line is read as "key-model": the part before the first '-' is the answer and the
        // part after is shown as the model word; a line without '-' makes arrStr[1] throw.
        string inputStr = ReadLineAt(texAsset, currLevel);
        string[] arrStr = inputStr.Split('-');
        modelStr = arrStr[1];
        keyStr = arrStr[0];
        string searchStr = string.Empty;
        // Hint text keeps the first answer letter and adds "_ " for each other one, so a 4-letter
        // answer shows its first letter followed by "_ _ _ ".
        for (int i = 0; i < keyStr.Length; i++)
        {
            if (i == 0)
            {
                searchStr += keyStr[i];
            }
            else
            {
                searchStr += "_ ";
            }
        }

        UpdateText(textGameLevel, (currLevel + 1).ToString());
        UpdateText(textModel, modelStr);
        UpdateText(textSearch, searchStr);

        // DFS can dead-end before reaching the word length, so the path is re-rolled until it is
        // long enough, giving up after 501 re-rolls and keeping the last path.
        List<INDEX> indexLst = DFS(keyStr.Length);
        int retries = 0;
        while (indexLst.Count < keyStr.Length)
        {
            retries++;
            Debug.Log("Re-Random.");
            indexLst = DFS(keyStr.Length);
            if (retries > 500)
            {
                break;
            }
        }

        letters = new GameObject[max_row, max_col];

        for (int i = 0; i < max_row; i++)
        {
            for (int j = 0; j < max_col; j++)
            {
                string letterName = string.Empty;
                // A cell on the path gets the answer letter matching its place in the path; every
                // other cell gets a random letter.
                int index = PosInLst(i, j, indexLst);
                if (index > -1)
                {
                    letterName = keyStr[index].ToString();
                }
                else
                {
                    letterName = RndLetter();
                }
                // Tiles use sorting order 20, so their glyphs sit at 21.
                letters[i, j] = InstGO(letterPrefab, gPosArr[i, j], gDesignWidth, letterName, 20);
            }
        }

        // The line is 0.2 world units wide on a 750 px wide screen and scales with screen width.
        float lineWidth = 0.2f * (Screen.width / 750f);
        lineRenderer = gameObject.GetComponent<LineRenderer>();
        lineRenderer.startWidth = lineWidth;
        lineRenderer.endWidth = lineWidth;

        int currHints = Common.GetIntVal(Common.CURR_HINTS);
        textAnswerAvail.text = "Answer(" + currHints + ")";

        Common.CreateAds();
    }

    /// <summary>
    /// Returns the place of cell (i, j) in lst, which is the index of the answer letter it holds,
    /// or -1 if the cell is not on the path.
    /// </summary>
    private int PosInLst(int i, int j, List<INDEX> lst)
    {
        int returnIndex = -1;
        for (int k = 0; k < lst.Count; k++)
        {
            if (i == lst[k].i && j == lst[k].j)
            {
                returnIndex = k;
                break;
            }
        }
        return returnIndex;
    }

    /// <summary>
    /// Builds a random walk of up to length distinct cells: it starts at a random cell, then moves
    /// to a random unvisited cell among the 8 around the last one. If the last cell has no free
    /// neighbour, that step adds nothing, and later steps retry from the same cell and add nothing
    /// either, so the walk ends short and Start checks its count.
    /// </summary>
    private List<INDEX> DFS(int length)
    {
        List<INDEX> searchLst = new List<INDEX>();
        int rndI = RndInt(0, max_row);
        int rndJ = RndInt(0, max_col);

        searchLst.Add(new INDEX(rndI, rndJ));

        for (int i = 1; i < length; i++)
        {
            INDEX indexTemp = searchLst[searchLst.Count - 1];
            List<INDEX> neighborLst = GetNeighbors(indexTemp.i, indexTemp.j);
            RemoveSameIndexFromNeighborLst(searchLst, neighborLst);
            if (neighborLst.Count > 0)
            {
                int rndNeighbor = RndInt(0, neighborLst.Count);
                searchLst.Add(neighborLst[rndNeighbor]);
            }
        }
        return searchLst;
    }

    // Remove same index in neighborLst
    private void RemoveSameIndexFromNeighborLst(List<INDEX> _searchingLst, List<INDEX> _neighborLst)
    {
        // j is the read position and only advances when an item is kept, because RemoveAt shifts
        // the next item into slot j; the loop still runs once per original item. With neighbours
        // [A, B, C] and B visited: A is kept at j=0, B is removed at j=1, and C slides into slot 1
        // and is kept.
        int count = _neighborLst.Count;
        int j = 0;
        for (int i = 0; i < count; i++)
        {
            bool isSame = false;
            for (int n = 0; n < _searchingLst.Count; n++)
            {
                if (IsSameIndex(_searchingLst[n], _neighborLst[j]))
                {
                    isSame = true;
                    _neighborLst.RemoveAt(j);
                    break;
                }
            }
            if (!isSame)
            {
                j++;
            }
        }
    }

    private bool IsSameIndex(INDEX index0, INDEX index1)
    {
        if (index0.i == index1.i && index0.j == index1.j)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns the in-grid cells around (i, j), diagonals included: 8 inside the grid, 5 on an
    /// edge, 3 in a corner.
    /// </summary>
    private List<INDEX> GetNeighbors(int i, int j)
    {
        List<INDEX> neighborLst = new List<INDEX>();
        for (int k = i - 1; k <= i + 1; k++)
        {
            for (int l = j - 1; l <= j + 1; l++)
            {
                bool rowInGrid = k >= 0 && k < max_row;
                bool colInGrid = l >= 0 && l < max_col;
                bool isCentre = k == i && l == j;
                if (rowInGrid && colInGrid && !isCentre)
                {
                    neighborLst.Add(new INDEX(k, l));
                }
            }
        }
        return neighborLst;
    }

    /// <summary>
    /// This is the int overload of Random.Range, so end is excluded and RndInt(0, n) gives 0 to
    /// n-1.
    /// </summary>
    private int RndInt(int start, int end)
    {
        return UnityEngine.Random.Range(start, end);
    }

    private string RndLetter()
    {
        int rndPos = UnityEngine.Random.Range(0, alphabet.Length);
        return alphabet[rndPos];
    }

    #region Mouse left click event
    /// <summary>
    /// Input is ignored once touchAllowed is cleared by a found word or a used hint.
    /// </summary>
    void Update()
    {
        if (touchAllowed && !gameEnded)
        {
            if (Input.GetMouseButtonDown(0))
            {
                isMouseMoving = true;
                // The press itself picks the tile under the pointer.
                CheckMouseMoveOverLetters(Input.mousePosition);
                countMove = 0;
            }
            else if (Input.GetMouseButtonUp(0))
            {
                isMouseMoving = false;
                countMove = 0;
                // Release ends the drag and judges the letters picked.
                CheckResult();
            }

            if (isMouseMoving)
            {
                countMove++;
                // While held, the pointer is tested every second frame rather than every frame.
                if (countMove == 2)
                {
                    CheckMouseMoveOverLetters(Input.mousePosition);
                    countMove = 0;
                }
            }
        }
    }
    #endregion

    private void ResetTouchArr(int numRow, int numCol)
    {
        for (int i = 0; i < numRow; i++)
        {
            for (int j = 0; j < numCol; j++)
            {
                // Only picked cells are reset, back to the plain sprite and base scale.
                if (touchArr[i, j])
                {
                    touchArr[i, j] = false;
                    letters[i, j].transform.localScale = new Vector2(1f * item_scale, 1f * item_scale);
                    letters[i, j].GetComponent<SpriteRenderer>().sprite = letterPrefab.GetComponent<SpriteRenderer>().sprite;
                }
            }
        }
    }

    private void CheckResult()
    {
        Debug.Log(resultStr);
        // This is an exact, case-sensitive string match, so the same letters picked along a
        // different path also count.
        if (resultStr == keyStr)
        {
            Debug.Log("found.");
            touchAllowed = false;
            StartCoroutine(GameSuccess(0.1f));
        }
        else
        {
            // On a wrong word, clears the text, hides the fill image and drops the picks, tile
            // highlights, line and arrows, ready for a new drag.
            resultStr = string.Empty;
            imgFill.gameObject.transform.localScale = new Vector2(1f, 1f);
            imgFill.gameObject.SetActive(false);
            UpdateText(textFill, resultStr);
            touchIndexLst.Clear();
            ResetTouchArr(max_row, max_col);
            ResetLineRenderer();
        }
    }

    private IEnumerator GameSuccess(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        // The stored level is 0-based, so stored+1 is both the finished level's shown number and
        // the next level to save; if 0 is stored, the panel shows 1 and 1 is saved.
        int currLevel = Common.GetIntVal(Common.CURR_LEVEL) + 1;
        canvasGS.gameObject.SetActive(true);
        UpdateText(textWords, modelStr + " vs. " + keyStr);
        UpdateText(textLevel, currLevel.ToString());
        Common.SetIntVal(Common.CURR_LEVEL, currLevel);
        // RndInt(1, 3) is 1 or 2, so the ad comes 0.1 or 0.2 seconds later.
        StartCoroutine(ShowAds(RndInt(1, 3) / 10f));
    }

    #region Instantiate GameObject
    /// <summary>
    /// Creates a tile from _go scaled to gDesignWidth and named after its letter, with a glyph from
    /// letterPrefabLst as a child one sorting order higher. The glyph is picked by the letter's
    /// place in alphabet, so letterPrefabLst must follow the same order.
    /// </summary>
    private GameObject InstGO(GameObject _go, Vector2 pos, float gDesignWidth, string name, int zOrder = 0)
    {
        GameObject temp = Instantiate(_go, pos, Quaternion.identity);
        temp.GetComponent<SpriteRenderer>().sortingOrder = zOrder;

        float scale = gDesignWidth / temp.GetComponent<SpriteRenderer>().sprite.rect.width;

        temp.transform.localScale = new Vector2(scale, scale);
        temp.name = name;

        int index = FindIndex(name);
        if (index >= 0)
        {
            GameObject letterInst = Instantiate(letterPrefabLst[index], pos, Quaternion.identity);
            letterInst.GetComponent<SpriteRenderer>().sortingOrder = zOrder + 1;
            // Glyphs are sized to 35% of the cell width, but "i" is sized by its height to half
            // the cell instead.
            float letterScale = (gDesignWidth * 0.35f) / letterInst.GetComponent<SpriteRenderer>().sprite.rect.width;
            if (alphabet[index] == "i")
            {
                letterScale = (gDesignWidth * 0.5f) / letterInst.GetComponent<SpriteRenderer>().sprite.rect.height;
            }
            letterInst.transform.localScale = new Vector2(letterScale, letterScale);
            letterInst.transform.parent = temp.transform;
        }
        else
        {
            // A name not in alphabet gets a tile with no glyph.
            Debug.Log("Something wrong !");
        }
        return temp;
    }
    #endregion

    /// <summary>
    /// Linear search of alphabet that returns -1 when the letter is not found.
    /// </summary>
    private int FindIndex(string _letter)
    {
        int index = -1;
        for (int i = 0; i < alphabet.Length; i++)
        {
            if (alphabet[i] == _letter)
            {
                index = i;
                break;
            }
        }
        return index;
    }

    #region Function draw line
    /// <summary>
    /// Places an arrow at the midpoint between the last two picks and chooses its sprite by
    /// direction; from GetPos, row index grows upward on screen and column index to the right.
    /// </summary>
    private void DrawArrow()
    {
        if (touchIndexLst.Count >= 2)
        {
            int lastOrder = touchIndexLst.Count;
            INDEX currIndex = touchIndexLst[lastOrder - 1];
            INDEX preIndex = touchIndexLst[lastOrder - 2];
            float posX = 0f;
            float posY = 0f;
            Vector2 pos;
            int arrowIndex = 0;
            // When both row and column change, one of arrows 4 to 7 is used: from (1,1), moving to
            // (2,2) gives 4, to (0,2) gives 5, to (0,0) gives 6 and to (2,0) gives 7.
            if (preIndex.i != currIndex.i && preIndex.j != currIndex.j)
            {
                posX = (gPosArr[preIndex.i, preIndex.j].x + gPosArr[currIndex.i, currIndex.j].x) / 2f;
                posY = (gPosArr[preIndex.i, preIndex.j].y + gPosArr[currIndex.i, currIndex.j].y) / 2f;
                pos = new Vector2(posX, posY);
                if (preIndex.i < currIndex.i && preIndex.j < currIndex.j)
                {
                    arrowIndex = 4;
                }
                else if (preIndex.i > currIndex.i && preIndex.j < currIndex.j)
                {
                    arrowIndex = 5;
                }
                else if (preIndex.i > currIndex.i && preIndex.j > currIndex.j)
                {
                    arrowIndex = 6;
                }
                else
                {
                    arrowIndex = 7;
                }
            }
            else if (preIndex.i == currIndex.i)
            {
                // In the same row, 0 is for a move to a higher column and 2 for a lower one.
                posY = gPosArr[preIndex.i, preIndex.j].y;
                posX = (gPosArr[preIndex.i, preIndex.j].x + gPosArr[currIndex.i, currIndex.j].x) / 2f;
                pos = new Vector2(posX, posY);
                if (preIndex.j < currIndex.j)
                {
                    arrowIndex = 0;
                }
                else
                {
                    arrowIndex = 2;
                }
            }
            else
            {
                // In the same column, 3 is for a move to a higher row and 1 for a lower one.
                posX = gPosArr[preIndex.i, preIndex.j].x;
                posY = (gPosArr[preIndex.i, preIndex.j].y + gPosArr[currIndex.i, currIndex.j].y) / 2f;
                pos = new Vector2(posX, posY);
                if (preIndex.i < currIndex.i)
                {
                    arrowIndex = 3;
                }
                else
                {
                    arrowIndex = 1;
                }
            }
            GameObject tempArrow = Instantiate(arrowPrefabLst[arrowIndex], pos, Quaternion.identity);
            // An arrow is 0.3 of a cell wide on a 750 px wide screen and scales with screen width.
            float arrowScale = 0.3f * (Screen.width / 750f);
            float newScale = (arrowScale * gDesignWidth) / tempArrow.GetComponent<SpriteRenderer>().sprite.rect.width;
            tempArrow.transform.localScale = new Vector2(newScale, newScale);
            arrowInstLst.Add(tempArrow);
        }
    }
    #endregion

    #region Check mouse move over letters
    /// <summary>
    /// Picks at most one untouched tile per call: the first, by row then column, whose square of
    /// side gDesignWidth around its screen position contains pos. Any untouched tile can be picked,
    /// whether or not it touches the last one.
    /// </summary>
    private void CheckMouseMoveOverLetters(Vector2 pos)
    {
        for (int i = 0; i < max_row; i++)
        {
            bool isMoveOver = false;
            for (int j = 0; j < max_col; j++)
            {
                if (!touchArr[i, j])
                {
                    Vector2 imgPos = Camera.main.WorldToScreenPoint(letters[i, j].transform.position);
                    Rect rectLetter = new Rect(imgPos.x - gDesignWidth / 2f, imgPos.y - gDesignWidth / 2f, gDesignWidth, gDesignWidth);
                    if (rectLetter.Contains(pos))
                    {
                        touchArr[i, j] = true;
                        letters[i, j].GetComponent<SpriteRenderer>().sprite = letterFocusPrefab.GetComponent<SpriteRenderer>().sprite;
                        letters[i, j].transform.localScale = new Vector2(1.15f * item_scale, 1.15f * item_scale);
                        TouchSound();
                        touchIndexLst.Add(new INDEX(i, j));
                        DrawLineRenderer();
                        DrawArrow();
                        // A tile's name is its letter, so resultStr grows by one letter per pick.
                        resultStr += letters[i, j].name;
                        UpdateText(textFill, resultStr);
                        isMoveOver = true;
                        break;
                    }
                }
            }
            if (isMoveOver)
            {
                break;
            }
        }
    }
    #endregion

    #region Get position
    /// <summary>
    /// Lays out a numCol-wide grid centred horizontally with a 6% margin on each side and returns
    /// world-space cell centres. On a 750 px wide screen with 4 columns, wid = 660/4.9 ≈ 134.7,
    /// padding ≈ 40.4 and the pitch ≈ 175.1, so the centres run from x ≈ 112.3 to ≈ 637.5, leaving
    /// 45 px at each side.
    /// </summary>
    private Vector2[,] GetPos(int numRow, int numCol, ref float _gDesignWidth)
    {
        Vector2[,] arr = new Vector2[numRow, numCol];

        float posX = (Screen.width * 0.12f) / 2f;
        float wid = (0.88f * Screen.width) / (numCol + 0.9f);
        float padding = 0.333f * (wid * 0.9f);
        _gDesignWidth = wid;
        // Only the returned width is capped; the spacing still uses the uncapped wid.
        if (_gDesignWidth > 300f)
        {
            _gDesignWidth = 300f;
        }

        // Rows start at (height - width)/2 and go upward, with the first row's centre at that line
        // plus padding.
        float posY = (Screen.height - Screen.width) / 2f;
        float bornY = posY - wid;
        for (int i = 0; i < numRow; i++)
        {
            bornY += (padding + wid);
            float bornX = posX - padding - wid / 2;
            for (int j = 0; j < numCol; j++)
            {
                bornX += (padding + wid);
                arr[i, j] = Camera.main.ScreenToWorldPoint(new Vector2(bornX, bornY));
            }
        }
        return arr;
    }
    #endregion

    private void TouchSound()
    {
        Common.TouchSound();
    }

    #region Line renderer
    private void DrawLineRenderer()
    {
        // The line runs through the centres of all picks in order and is rebuilt in full on each
        // pick.
        lineRenderer.positionCount = touchIndexLst.Count;
        for (int i = 0; i < touchIndexLst.Count; i++)
        {
            lineRenderer.SetPosition(i, gPosArr[touchIndexLst[i].i, touchIndexLst[i].j]);
        }
    }

    private void ResetLineRenderer()
    {
        lineRenderer.positionCount = 0;
        // Destroys every arrow, taking the first one each time, until the list is empty.
        int arrowCount = arrowInstLst.Count;
        for (int i = 0; i < arrowCount; i++)
        {
            GameObject tempArrow = arrowInstLst[0];
            arrowInstLst.RemoveAt(0);
            Destroy(tempArrow);
        }
    }
    #endregion

    private void UpdateText(Text txt, string s)
    {
        txt.text = s;
    }

    #region Read line in text file
    private string ReadLineAt(TextAsset textFile, int pos)
    {
        // Splitting on '\n' and stripping '\r' lets the file use either line ending; pos must be
        // below the line count.
        string[] allLines = textFile.text.Split('\n');
        for (int i = 0; i < allLines.Length; i++)
        {
            allLines[i] = allLines[i].Replace("\n", string.Empty).Replace("\r", string.Empty);
        }
        return allLines[pos];
    }
    #endregion

    #region UI EVENT
    public void NextOnClick()
    {
        Common.ClickSound();
        // Reloading the scene runs Start again, which reads the newly saved level.
        SceneManager.LoadScene("GameScene");
    }

    public void RateOnClick()
    {
        Common.ClickSound();
        Common.Rate();
    }

    public void HomeOnClick()
    {
        Common.ClickSound();
        Common.Home();
    }

    /// <summary>
    /// MoreHintsOnClick, HintPlusOnClick and MoreHintsInGame all play the click sound and request a
    /// rewarded ad in the same way.
    /// </summary>
    public void MoreHintsOnClick()
    {
        Common.ClickSound();
        MoreHints();
    }

    public void HintPlusOnClick()
    {
        Common.ClickSound();
        MoreHints();
    }

    private void MoreHints()
    {
        Common.PlayReward();
    }

    public void MoreHintsInGame()
    {
        Common.ClickSound();
        MoreHints();
    }


    public void AnswerOnClick()
    {
        Common.ClickSound();
        int currHints = Common.GetIntVal(Common.CURR_HINTS);
        // Spends one hint and solves the level at once. With no hints, or once the level is solved,
        // nothing happens.
        if (currHints > 0 && touchAllowed)
        {
            Common.SetIntVal(Common.CURR_HINTS, currHints - 1);
            UpdateText(textAnswerAvail, "Answer(" + (currHints - 1) + ")");
            touchAllowed = false;
            StartCoroutine(GameSuccess(0.2f));
        }
    }

    /// <summary>
    /// Adds bonusVal to the saved hint count and refreshes the Answer label to match.
    /// </summary>
    public void RewardSuccess(int bonusVal)
    {
        int currHints = Common.GetIntVal(Common.CURR_HINTS) + bonusVal;
        Common.SetIntVal(Common.CURR_HINTS, currHints);
        UpdateText(textAnswerAvail, "Answer("+currHints+")");
    }

    private IEnumerator ShowAds(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        Common.ShowAds();
    }

    /// <summary>
    /// Hides the guide panel shown on first run.
    /// </summary>
    public void GuideOnClick()
    {
        Common.ClickSound();
        canvasGuide.SetActive(false);
    }
    #endregion

}
