// Does Unity's part for the menu scene and the Loading scene, and no more. It builds the
// objects that each scene holds, sets their fields as Unity's loader would, and calls Awake, Start
// and Update.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UPersian.Components;

/// <summary>The menu scene's objects, built, woken and started.</summary>
public class MenuScene
{
    public readonly MenuManager Menu = new MenuManager { btnPlayWithPlayer = new Button(), btnClose = new Button(), Ui = new RectTransform() };
    public readonly PlayerData Player = new PlayerData { musicAudioSource = new AudioSource(), effectAudioSource = new AudioSource(), musicBackground = new AudioClip() };
    public readonly MessageManager Messages = new MessageManager
    {
        anim = new Animator(), Bg = new Image(), Information = new Sprite(), Error = new Sprite(), Warning = new Sprite(), Header = new GameObject(),
        btnYesGreen = new Button(), btnNoRed = new Button(), btnOkBrown = new Button(), btn_Close = new Button(), Message = new GameObject(), txtMessage = new Text(),
        Reward = new GameObject(), Coin = new GameObject(), Gem = new GameObject(), txtCoin = new Text(), txtGem = new Text(), Wait = new GameObject()
    };
    public readonly UPersianTextExample TextExample = new UPersianTextExample();
    public readonly RtlText PersianText = new RtlText();

    public MenuScene()
    {
        // Ten characters a line at the default font size, so the example's text wraps.
        PersianText.rectTransform.sizeDelta = new Vector2(140, 60);
        typeof(UPersianTextExample).GetField("upText", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(TextExample, PersianText);
        Menu.pages = new Cs_Page[3];
        for (int i = 0; i < Menu.pages.Length; i++)
        {
            Menu.pages[i] = new Cs_Page { Page = new GameObject(), LayoutElement = new LayoutElement(), ButtonsBold = new GameObject() };
        }
        MonoBehaviour[] scripts = { Menu, Player, Messages, TextExample };
        foreach (var script in scripts) script.SendMessage("Awake");
        foreach (var script in scripts) script.SendMessage("Start");
    }
}

public static class Program
{
    /// <summary>The Loading scene's ConnectToServer, its bar empty as the scene holds it.</summary>
    public static ConnectToServer BuildLoadingScene()
    {
        return new ConnectToServer { sliderLoading = new Image { fillAmount = 0 }, txtValueLoading = new Text() };
    }

    public static void Main()
    {
        new MenuScene().Menu.PlayWithPlayer();
        Console.WriteLine("Scene: " + SceneManager.GetActiveScene().name);
        var loading = BuildLoadingScene();
        Time.deltaTime = 0.25f;
        while (SceneManager.GetActiveScene().name != "GameT")
        {
            loading.SendMessage("Update");
            Console.WriteLine(loading.txtValueLoading.text);
        }
        Console.WriteLine("Scene: " + SceneManager.GetActiveScene().name);
    }
}
