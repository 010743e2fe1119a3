/*
 * Title-screen handler whose play button plays a click sound and loads the game scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StartController : MonoBehaviour
{
    void Start()
    {
        
    }

    #region UI EVENT
    public void PlayOnClick()
    {
        Common.ClickSound();
        SceneManager.LoadScene("GameScene");
    }
    #endregion
}
