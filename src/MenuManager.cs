using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MenuManager : MonoBehaviour
{
    public static MenuManager I;
    [Space(5f)]
    public Button btnPlayWithPlayer;
    public Button btnClose;
    public RectTransform Ui;
    public Cs_Page[] pages;

    [Header("Search For Opponent")]
    [Header("Audio")]
    private bool blnDontGame;
    [HideInInspector]
    public bool blnTournament;

    void Awake()
    {
        I = this;
    }

    /// <summary>
    /// Gets the current Android activity through UnityPlayer and posts the toast to its UI thread,
    /// since Android toasts must be made there; 0 is the short toast duration.
    /// </summary>
    public void ShowToastMessage(string message)
    {
        AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject unityActivity = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        if (unityActivity != null)
        {
            AndroidJavaClass toastClass = new AndroidJavaClass("android.widget.Toast");
            unityActivity.Call("runOnUiThread", new AndroidJavaRunnable(delegate ()
            {
                AndroidJavaObject toastObject = toastClass.CallStatic<AndroidJavaObject>("makeText", unityActivity, message, 0);
                toastObject.Call("show");
            }));
        }
    }
    public void PlayWithPlayer()
    {
        SceneManager.LoadScene("Loading");
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Back();
        }
    }

    public void Back()
    {
        blnDontGame = true;
    }

    /// <summary>
    /// Coroutine that waits one second five times, so the Game scene loads about five seconds after
    /// StartCoroutine starts it.
    /// </summary>
    public IEnumerator StartGame()
    {
        for (int i = 5; i > 0; i--)
        {
            yield return new WaitForSeconds(1f);
        }
        SceneManager.LoadScene("Game");
    }

    public void Close_Play()
    {
        btnClose.enabled = false;
        blnDontGame = true;
    }

    /// <summary>
    /// Shows only the page at index and closes all the others; for example, index 2 with four pages
    /// closes pages 0, 1 and 3. An index outside the array closes every page.
    /// </summary>
    public void OnClick_btns_Down(int index)
    {
        for (int i = 0; i < pages.Length; i++)
        {
            if (i == index)
            {
                pages[i].ShowPage();
            }
            else
            {
                pages[i].ClosePage();
            }
        }
    }
}
