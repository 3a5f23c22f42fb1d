// One test for each part of the menu, through the scripts as the example joins them. The engine's
// state is static, so the tests run one at a time.
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UPersian.Utils;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// xUnit builds a new instance for each test, so each gets a freshly started MenuScene, while
/// SceneManager, Input, Time and MessageManager's static members carry over between tests.
/// </summary>
public class MenuTests
{
    readonly MenuScene scene = new MenuScene();

    static string ActiveScene() => SceneManager.GetActiveScene().name;

    /// <summary>
    /// Order is message box, waiting panel, reward panel, as the arrays in the asserts read.
    /// </summary>
    static bool[] Panels(MessageManager m) => new[] { m.Message.activeSelf, m.Wait.activeSelf, m.Reward.activeSelf };

    static bool[] Buttons(MessageManager m) => new[] { m.btnOkBrown.gameObject.activeSelf, m.btnYesGreen.gameObject.activeSelf, m.btnNoRed.gameObject.activeSelf };

    static bool[] Pages(MenuManager menu) => Array.ConvertAll(menu.pages, page => page.Page.activeSelf);

    /// <summary>
    /// Captures standard output; finally restores the old writer even if the action throws, so
    /// later output is not swallowed.
    /// </summary>
    static string Printed(Action action)
    {
        var console = Console.Out;
        var printed = new StringWriter();
        Console.SetOut(printed);
        try { action(); } finally { Console.SetOut(console); }
        return printed.ToString();
    }

    [Fact]
    public void LoadingShowsPercentAndLoadsGameTOnceFull()
    {
        // At deltaTime 2 the test expects 67 % after one Update, with Loading still active, then
        // 100 % and GameT after the second.
        var loading = Program.BuildLoadingScene();
        SceneManager.LoadScene("Loading");
        Time.deltaTime = 2f;
        loading.SendMessage("Update");
        Assert.Equal("67 %", loading.txtValueLoading.text);
        Assert.Equal("Loading", ActiveScene());
        loading.SendMessage("Update");
        Assert.Equal("100 %", loading.txtValueLoading.text);
        Assert.Equal("GameT", ActiveScene());
    }

    [Fact]
    public void MenuLoadsScenesAndBackSetsDontGame()
    {
        scene.Menu.PlayWithPlayer();
        Assert.Equal("Loading", ActiveScene());
        // Stepped by hand rather than through StartCoroutine, which runs it through at once, so
        // each one-second wait is seen before Game loads at the end.
        IEnumerator game = scene.Menu.StartGame();
        for (int i = 0; i < 5; i++)
        {
            Assert.True(game.MoveNext());
            Assert.Equal(1f, ((WaitForSeconds)game.Current).seconds);
            Assert.Equal("Loading", ActiveScene());
        }
        Assert.False(game.MoveNext());
        Assert.Equal("Game", ActiveScene());

        // blnDontGame is private, so reflection reads it; an Update without Escape must leave it
        // false.
        var dontGame = typeof(MenuManager).GetField("blnDontGame", BindingFlags.Instance | BindingFlags.NonPublic);
        scene.Menu.SendMessage("Update");
        Assert.False((bool)dontGame.GetValue(scene.Menu));
        Input.keysDown.Add(KeyCode.Escape);
        scene.Menu.SendMessage("Update");
        // keysDown is static; clearing it right away keeps Escape from staying down in other
        // tests.
        Input.keysDown.Clear();
        Assert.True((bool)dontGame.GetValue(scene.Menu));

        // A fresh scene, so only Close_Play can have set blnDontGame here.
        var closed = new MenuScene().Menu;
        closed.Close_Play();
        Assert.True((bool)dontGame.GetValue(closed));
        Assert.False(closed.btnClose.enabled);
    }

    [Fact]
    public void ToastShowsTheGivenText()
    {
        // The stub's toast writes its text with Console.WriteLine, hence the trailing newline.
        Assert.Equal("Saved" + Environment.NewLine, Printed(() => scene.Menu.ShowToastMessage("Saved")));
    }

    [Fact]
    public void PanelsShowAndHide()
    {
        var m = scene.Messages;
        MessageManager.Waiting(true);
        Assert.Equal(new[] { false, true, false }, Panels(m));
        Assert.Same(m.Warning, m.Bg.sprite);
        Assert.True(MessageManager.IsShowMessage);
        MessageManager.Waiting(false);
        Assert.Equal(new[] { false, false, false }, Panels(m));
        Assert.False(MessageManager.IsShowMessage);

        // The first argument is expected in txtGem, the second in txtCoin.
        MessageManager.GetReward(3, 40);
        Assert.Equal(new[] { false, false, true }, Panels(m));
        Assert.Equal(("3", "40"), (m.txtGem.text, m.txtCoin.text));
        m.GetCoin();
        Assert.Equal(new[] { false, false, false }, Panels(m));

        MessageManager.GetReward(0, 0);
        m.OnClick_Close();
        Assert.Equal(new[] { false, false, false }, Panels(m));
        MessageManager.Waiting(true);
        MessageManager.Close();
        Assert.Equal(new[] { false, false, false }, Panels(m));
        Assert.False(MessageManager.IsShowMessage);
    }

    [Fact]
    public void MessageBoxRunsEachButtonsAction()
    {
        var m = scene.Messages;
        string ran = "";
        // ran collects every action that runs, in order, so it shows green ran only the first
        // action and red only the second.
        MessageManager.ShowMessage("Leave?", MessageManager.Type_M.Warning, MessageManager.Type_MB.Two, () => ran += "yes", () => ran += "no");
        Assert.Equal("Leave?", m.txtMessage.text);
        Assert.Same(m.Warning, m.Bg.sprite);
        Assert.Equal(new[] { false, true, true }, Buttons(m));
        Assert.Equal(new[] { true, false, false }, Panels(m));
        Assert.True(MessageManager.IsShowMessage);
        m.OnClickGreen();
        Assert.Equal("yes", ran);
        Assert.Equal(new[] { false, false, false }, Panels(m));
        MessageManager.ShowMessage("Leave?", MessageManager.Type_M.Warning, MessageManager.Type_MB.Two, () => ran += "yes", () => ran += "no");
        m.OnClickRed();
        Assert.Equal("yesno", ran);
        Assert.False(m.Message.activeSelf);

        // With goToMainMenu, the ok click is also expected to leave only the third page shown.
        MessageManager.ShowMessage("Lost", MessageManager.Type_M.Error, MessageManager.Type_MB.One, brown: () => ran += " ok", goToMainMenu: true);
        Assert.Same(m.Error, m.Bg.sprite);
        Assert.Equal(new[] { true, false, false }, Buttons(m));
        m.OnClickBrown();
        Assert.Equal("yesno ok", ran);
        Assert.Equal(new[] { false, false, true }, Pages(scene.Menu));

        // For Type_MB.Three with only a close action, the green click is expected to run that
        // action.
        MessageManager.ShowMessage("Hello", MessageManager.Type_M.Information, MessageManager.Type_MB.Three, close: () => ran += " closed");
        m.OnClickGreen();
        Assert.Equal("yesno ok closed", ran);
        Assert.False(m.Message.activeSelf);
    }

    [Fact]
    public void BottomButtonShowsItsPageAndClosesTheOthers()
    {
        var pages = scene.Menu.pages;
        // Only the chosen page and its bold marker show, and only its flexible width grows to 1.8.
        scene.Menu.OnClick_btns_Down(1);
        Assert.Equal(new[] { false, true, false }, Pages(scene.Menu));
        Assert.Equal(new[] { false, true, false }, Array.ConvertAll(pages, page => page.ButtonsBold.activeSelf));
        Assert.Equal(new[] { 1f, 1.8f, 1f }, Array.ConvertAll(pages, page => page.LayoutElement.flexibleWidth));

        // A missing bold marker is still expected not to stop the page switch.
        pages[0].ButtonsBold = null;
        scene.Menu.OnClick_btns_Down(0);
        Assert.Equal(new[] { true, false, false }, Pages(scene.Menu));
    }

    [Fact]
    public void SoundPlaysLoopsStopsAndQuits()
    {
        var player = scene.Player;
        Assert.Same(player.musicBackground, player.musicAudioSource.clip);
        Assert.True(player.musicAudioSource.isPlaying);
        var effect = new AudioClip();
        player.PlaySounds(effect);
        Assert.Same(effect, player.effectAudioSource.clip);
        Assert.True(player.effectAudioSource.loop);
        Assert.True(player.effectAudioSource.isPlaying);
        player.StopSound();
        Assert.False(player.effectAudioSource.isPlaying);

        bool quit = false;
        Action onQuit = () => quit = true;
        // The event is static, so the handler is removed and does not outlive the test.
        Application.quitting += onQuit;
        player.ExitGame();
        Application.quitting -= onQuit;
        Assert.True(quit);
    }

    [Fact]
    public void PersianTextWrapsFixesEachLineAndPrints()
    {
        var text = scene.PersianText;
        // At 140 wide and font size 14 the stub's TextGenerator fits 10 characters a line, so the
        // 28-character text wraps after the spaces at 9 and 17, giving lines at 0, 10 and 18, each
        // fixed on its own.
        string printed = Printed(() => scene.TextExample.SendMessage("Awake"));
        Assert.Equal("سلام بدون نیاز به تغییر متن!", text.BaseText);
        Assert.Equal(string.Join("\n", "سلام بدون ".RtlFix(), "نیاز به ".RtlFix(), "تغییر متن!".RtlFix()), text.text);
        Assert.Equal(string.Join(Environment.NewLine, text.text, text.BaseText, text.BaseText.RtlFix(), ""), printed);
        text.text = "";
        Assert.Equal("", text.text);
    }

    [Fact]
    public void RtlFixShapesAndIsRtlTellsPersian()
    {
        // Traced through ArabicFixer: س takes its initial form, ل with ا becomes lam-alef 0xFEF5 +
        // 2 × 3 + 1, م after alef stays isolated, and after reversal the run 21 is turned back
        // into 12.
        Assert.Equal("12 \uFEE1\uFEFC\uFEB3", "سلام 12".RtlFix());
        // ک and ی are expected as initial kaf and final yeh, in reversed order.
        Assert.Equal("\uFEF2\uFEDB", "کی".RtlFix());
        Assert.True("سلام".IsRtl());
        Assert.False("Hello".IsRtl());
        Assert.False("".IsRtl());
    }
}
