/*
 * Single popup used for messages, a waiting state and reward display. Its static methods act on
 * the instance that Awake stores in I, so they fail if called before that Awake runs. ShowMessage
 * fills the text, picks the background sprite and buttons, and stores callbacks; the button
 * handlers close the popup and then run the matching callback. Each mode turns on one of the
 * Message, Wait and Reward panels and turns the others off, and IsShowMessage tracks whether the
 * popup is open.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class MessageManager : MonoBehaviour
{
    static MessageManager I;

    [Header("MessageManager")]
    public Animator anim;
    public Image Bg;
    /// <summary>
    /// Static so other scripts can check whether a popup is open without a reference to it.
    /// </summary>
    public static bool IsShowMessage;
    public Sprite Information;
    public Sprite Error;
    public Sprite Warning;
    public GameObject Header;

    [Header("Message")]
    public Button btnYesGreen;
    public Button btnNoRed;
    public Button btnOkBrown;
    public Button btn_Close;
    public GameObject Message;
    public Text txtMessage;

    [Header("Reward")]
    public GameObject Reward;
    public GameObject Coin;
    public GameObject Gem;
    public Text txtCoin;
    public Text txtGem;

    [Header("Reward")]
    public GameObject Wait;

    private bool isGoToMainMenu;

    /// <summary>
    /// Callbacks stored by ShowMessage; each stays set until the next ShowMessage call replaces it.
    /// </summary>
    private Action actionBrown;
    private Action actionRed;
    private Action actionGreen;
    private Action CLOSE;

    void Awake()
    {
        I = this;
    }
    /// <summary>
    /// Closes the popup and then runs the close callback, which OnClickGreen and OnClickRed also
    /// reach when their own callback is null.
    /// </summary>
    public void OnClick_Close()
    {
        I.anim.Play("Close");
        I.Message.SetActive(false);
        I.Wait.SetActive(false);
        I.Reward.SetActive(false);
        IsShowMessage = false;
        if (CLOSE != null)
        {
            CLOSE();
        }
    }
    /// <summary>
    /// Passing true shows the wait panel with the warning background; false hides every panel but
    /// leaves the header as it was.
    /// </summary>
    public static void Waiting(bool IsShow)
    {
        if (IsShow)
        {
            I.Bg.sprite = I.Warning;
            I.Header.SetActive(true);
        }
        IsShowMessage = IsShow;
        if (IsShow)
        {
            I.Message.SetActive(false);
            I.Wait.SetActive(true);
            I.Reward.SetActive(false);
            I.anim.Play("Show");
        }
        else
        {
            I.anim.Play("Close");
            I.Message.SetActive(false);
            I.Wait.SetActive(false);
            I.Reward.SetActive(false);
        }
    }

    /// <summary>
    /// After the brown callback runs, a message shown with goToMainMenu switches the menu to page 2
    /// through MenuManager.I.
    /// </summary>
    public void OnClickBrown()
    {
        I.anim.Play("Close");
        I.Message.SetActive(false);
        I.Wait.SetActive(false);
        I.Reward.SetActive(false);
        IsShowMessage = false;
        if (actionBrown != null)
        {
            actionBrown();
        }
        if (isGoToMainMenu)
        {
            MenuManager.I.OnClick_btns_Down(2);
        }
    }
    public void GetCoin()
    {
        OnClickBrown();
    }

    public void OnClickGreen()
    {
        if (actionGreen == null)
        {
            OnClick_Close();
        }
        else
        {
            I.anim.Play("Close");
            I.Message.SetActive(false);
            I.Wait.SetActive(false);
            I.Reward.SetActive(false);
            IsShowMessage = false;
            actionGreen();
        }
    }

    public void OnClickRed()
    {
        if (actionRed == null)
        {
            OnClick_Close();
        }
        else
        {
            I.anim.Play("Close");
            I.Message.SetActive(false);
            I.Wait.SetActive(false);
            I.Reward.SetActive(false);
            IsShowMessage = false;
            actionRed();
        }
    }
    public static void Close()
    {
        I.OnClick_Close();
    }
    public enum Type_M
    {
        Information,
        Error,
        Warning
    }
    public enum Type_MB
    {
        One,
        Two,
        Three
    }

    public static void ShowMessage(string message, Type_M type, Type_MB buttons, Action green = null, Action red = null, Action brown = null, Action close = null, bool goToMainMenu = false)
    {
        // Information and Error pick their own sprites; any other type falls through to Warning.
        I.Bg.sprite = type == Type_M.Information ? I.Information : type == Type_M.Error ? I.Error : I.Warning;
        I.Header.SetActive(true);
        I.txtMessage.text = message;
        // The buttons map as follows: One shows only brown, Two shows green and red, and Three
        // shows all three.
        I.btnOkBrown.gameObject.SetActive(buttons != Type_MB.Two);
        I.btnYesGreen.gameObject.SetActive(buttons != Type_MB.One);
        I.btnNoRed.gameObject.SetActive(buttons != Type_MB.One);
        I.actionGreen = green;
        I.actionRed = red;
        I.actionBrown = brown;
        I.CLOSE = close;
        I.isGoToMainMenu = goToMainMenu;
        I.Message.SetActive(true);
        I.Wait.SetActive(false);
        I.Reward.SetActive(false);
        I.anim.Play("Show");
        IsShowMessage = true;
    }

    /// <summary>
    /// Both the gem and coin rows are shown even when an amount is zero.
    /// </summary>
    public static void GetReward(int Gem, int Coin)
    {
        I.Header.SetActive(true);
        I.Gem.SetActive(true);
        I.Coin.SetActive(true);
        I.txtGem.text = Gem.ToString();
        I.txtCoin.text = Coin.ToString();
        I.Message.SetActive(false);
        I.Wait.SetActive(false);
        I.Reward.SetActive(true);
        I.anim.Play("Show");
        IsShowMessage = true;
    }
}
