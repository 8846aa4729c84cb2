// Each test loads the host's scenes (example/Scenes.cs), drives them with frames, taps, clicks and
// typed text, and reads what the game shows, prints or saves.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Xunit;
using static Scenes;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a reset engine and an emptied PlayerPrefs file, and it captures console
/// output so that printed sounds, errors and ad messages can be asserted. The tests share the
/// console, static input and the prefs file, so the assembly attribute runs them one at a time.
/// </summary>
public class GameTests : IDisposable
{
    /// <summary>
    /// Receives everything written to Console, including the "♪ name" sound lines and the "Error: "
    /// lines from Debug.
    /// </summary>
    readonly StringWriter Log = new StringWriter();

    /// <summary>
    /// The console is redirected before the reset so that output from the reset is captured too.
    /// DeleteAll clears the cached prefs and rewrites the file, so no save from an earlier test
    /// carries over.
    /// </summary>
    public GameTests()
    {
        Console.SetOut(Log);
        Engine.Reset();
        PlayerPrefs.DeleteAll();
    }

    /// <summary>
    /// Points Console back at standard output, so later writes do not go into this test's
    /// StringWriter.
    /// </summary>
    public void Dispose() => Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });

    static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();
    static LocalDataManager Data => Find<LocalDataManager>();
    static string Scene => SceneManager.GetActiveScene().name;
    /// <summary>
    /// Shown counts a null result from GameObject.Find as hidden, so Text is only for objects the
    /// test expects to be present.
    /// </summary>
    static string Text(string _Name) => GameObject.Find(_Name).GetComponent<Text>().text;
    static bool Shown(string _Name) => GameObject.Find(_Name) != null;

    /// <summary>
    /// Fails the test instead of clicking when the button is not interactable, then advances one
    /// frame after invoking the handlers.
    /// </summary>
    static void Click(string _Name)
    {
        var button = GameObject.Find(_Name).GetComponent<Button>();
        Assert.True(button.interactable, _Name + " takes no clicks");
        button.onClick.Invoke();
        Engine.Frame();
    }

    /// <summary>
    /// A tap is Mouse0 pressed for one engine frame, which GetMouseButtonDown reports as button 0.
    /// </summary>
    static void Tap()
    {
        Input.Press(KeyCode.Mouse0);
        Engine.Frame();
    }

    /// <summary>The title scene with the managers loaded and, when given, the save changed first.</summary>
    static void Title(Action<PlayerData> _Save = null)
    {
        // The optional action edits the live PlayerData and SaveData then writes it, so the scenes
        // the test loads next see the changed save.
        Scenes.Start("Logo");
        Wait(0.1f);
        _Save?.Invoke(Data.Player_Data);
        Data.SaveData();
    }

    static void Load(string _Scene)
    {
        SceneManager.LoadScene(_Scene);
        Wait(0.1f);
    }

    static void MainScene(Action<PlayerData> _Save)
    {
        Title(_Save);
        Load("Main");
    }

    [Fact]
    public void SplashFadesTheMaskInAndOutThenLoadsTheTitle()
    {
        // The timeline checked here: at 1.1 s the mask is almost transparent; at 5.0 s it is about
        // half opaque and Splash is still active; at 5.7 s Logo is active.
        Scenes.Start();
        var mask = Find<LogoControl>().MaskImage;
        Wait(1.1f);
        Assert.True(mask.color.a < 0.05f);
        Wait(3.9f);
        Assert.InRange(mask.color.a, 0.3f, 0.7f);
        Assert.Equal("Splash", Scene);
        Wait(0.7f);
        Assert.Equal("Logo", Scene);
    }

    [Fact]
    public void TitleFadesInOnceLoadedAndStartRoutesByFirstStatus()
    {
        Scenes.Start("Logo");
        var story = Find<StoryManager>();
        // While StoryManager is disabled, the title's fade manager stays off; once StoryManager is
        // enabled again, the mask starts to clear within 0.2 s.
        story.enabled = false;
        Wait(1);
        Assert.False(Find<LogoManager>().Fade_Manager.enabled);
        story.enabled = true;
        Wait(0.2f);
        Assert.True(Find<LogoManager>().Fade_Manager.Mask.color.a < 1);

        // FirstStatus 0 leads to Name and plays bgm_02, 1 leads to Story and resets the planted
        // CurrentStory of 9 to 0, and 2 goes straight to Main. The log is cleared each round, so
        // only sounds from this click count.
        foreach (var (status, scene) in new[] { (0, "Name"), (1, "Story"), (2, "Main") })
        {
            Title(_Data => _Data.FirstStatus = status);
            Log.GetStringBuilder().Clear();
            Find<StoryManager>().CurrentStory = 9;
            Click("Start");
            Wait(1);
            Assert.Equal(scene, Scene);
            Assert.Equal(status == 0, Log.ToString().Contains("♪ bgm_02"));
            if (status == 1) Assert.Equal(0, Find<StoryManager>().CurrentStory);
        }
    }

    [Fact]
    public void TitleShowsTheReplayLayoutAfterTheEndingAndCanWipeTheSave()
    {
        // With IsAllEnd set, the title shows Rabbit and moves the player button to x = -253. A
        // clicked Rabbit turns non-interactable and can be clicked again after 1.1 s.
        PlayerPrefs.SetInt("IsAllEnd", 1);
        Title();
        Assert.True(Shown("Rabbit"));
        Assert.Equal(-253f, Find<LogoManager>().Player_Btn.transform.localPosition.x);
        Click("Rabbit");
        Assert.False(GameObject.Find("Rabbit").GetComponent<Button>().interactable);
        Wait(1.1f);
        Click("Rabbit");

        Scenes.Start("Logo");
        // IsDeleted set on a fresh title wipes both the ending flag and the saved PlayerData
        // string, and Rabbit is no longer shown.
        Find<LogoManager>().IsDeleted = true;
        Wait(0.1f);
        Assert.Equal(0, PlayerPrefs.GetInt("IsAllEnd"));
        Assert.Equal(string.Empty, PlayerPrefs.GetString("PlayerData"));
        Assert.False(Shown("Rabbit"));
    }

    [Fact]
    public void NamingRefusesAnEmptyNameThenSavesBothAndPlaysTheIntro()
    {
        Title();
        Load("Name");
        // An empty name opens a one-button dialog (no Cancel) that DialogOK closes. With both
        // names typed, OK saves them, sets FirstStatus to 1 and reaches Story within a second.
        Click("OK");
        Assert.Equal("不可低於一個字元", Text("DialogMessage"));
        Assert.False(Shown("DialogCancel"));
        Click("DialogOK");
        Assert.False(Shown("DialogPanel"));
        GameObject.Find("NameInput").GetComponent<Text>().text = "Alice";
        GameObject.Find("PetNameInput").GetComponent<Text>().text = "Momo";
        Click("OK");
        Wait(1);
        Assert.Equal("Story", Scene);
        Assert.Equal(("Alice", "Momo", 1), (Data.Player_Data.PlayerName, Data.Player_Data.PetName, (int)Data.Player_Data.FirstStatus));
    }

    [Fact]
    public void StoryCrossfadesTypesTheCaptionAndMovesTheSaveOn()
    {
        Title(_Data => _Data.FirstStatus = 1);
        Click("Start");
        // Measured from the Start click: Story is active by 0.85 s. At 1.35 s the first image is
        // mid-fade and the caption is only a typed prefix of its full text. By 2.95 s the caption
        // is complete and the image is gone, by 4.55 s the caption has faded, and by 10.05 s the
        // game is back in Main with FirstStatus 2.
        Wait(0.85f);
        var anim = Find<FadeImgAnim>();
        Assert.Equal("Story", Scene);
        Wait(0.5f);
        Assert.InRange(anim.Img_A.color.a, 0.3f, 0.8f);
        Assert.StartsWith(anim.Txt.text, "Story 0 (1/2)\nplaceholder");
        Assert.NotEqual("Story 0 (1/2)\nplaceholder", anim.Txt.text);
        Wait(1.6f);
        Assert.Equal("Story 0 (1/2)\nplaceholder", anim.Txt.text);
        Assert.Equal(0f, anim.Img_A.color.a);
        Wait(1.6f);
        Assert.Equal(0f, anim.Txt.color.a);
        Wait(5.5f);
        Assert.Equal("Main", Scene);
        Assert.Equal((2, 0), ((int)Data.Player_Data.FirstStatus, (int)Data.Player_Data.StoryIndex));

        // Replaying story 1 through SetCurrentStory and reloading Story also ends in Main, with
        // StoryIndex now 1.
        Find<StoryManager>().SetCurrentStory(1, true);
        Load("Story");
        Wait(9);
        Assert.Equal("Main", Scene);
        Assert.Equal(1, (int)Data.Player_Data.StoryIndex);
    }

    [Fact]
    public void TapsEarnXPShowTheBarAndAFloatingNumberThenPlayTheNextStory()
    {
        // At Level 1 a tap earns 2 XP on a 30 XP bar and shows a floating +2 that rises to about y
        // = 2 in half a second. After 1.1 s another tap leaves a single number in the pool. The
        // total of 6/30 then plays story 1.
        MainScene(_Data => { _Data.FirstStatus = 2; _Data.Level = 1; });
        Tap();
        Assert.Equal("2/30", Text("BarText"));
        var num = Find<Num>();
        Assert.Equal("+2", num.Txt.text);
        Wait(0.5f);
        Assert.InRange(num.transform.position.y, 1.9f, 2.1f);
        Wait(0.6f);
        Tap();
        Assert.Single(Find<NumPool>().Num_Pool);
        Tap();
        Assert.Equal("6/30", Text("BarText"));
        Wait(1);
        Assert.Equal("Story", Scene);
        Assert.Equal(1, Find<StoryManager>().CurrentStory);
    }

    [Fact]
    public void AFullChapterShowsContinueResetsTurboAndItsStoryLevelsUp()
    {
        // From 28 XP at Level 3, one tap fills the 30 XP bar and sets Level back to 0. A full bar
        // shows Continue instead of the ad buttons, and further taps add nothing.
        MainScene(_Data => { _Data.FirstStatus = 2; _Data.StoryIndex = 5; _Data.XP = 28; _Data.Level = 3; });
        Tap();
        Assert.Equal((30, 0), ((int)Data.Player_Data.XP, (int)Data.Player_Data.Level));
        Assert.True(Shown("Continue"));
        Assert.False(Shown("AdsBtnGroup"));
        Tap();
        Assert.Equal(30, (int)Data.Player_Data.XP);
        // Continue plays the chapter's story and returns to Main in chapter 1, titled 第二章, with XP
        // cleared and StoryIndex 6.
        Click("Continue");
        Wait(10);
        Assert.Equal("Main", Scene);
        Assert.Equal((1, 0, 6), ((int)Data.Player_Data.Chapter, (int)Data.Player_Data.XP, (int)Data.Player_Data.StoryIndex));
        Assert.Equal("第二章", Text("Chapter"));
    }

    [Fact]
    public void AutoAsksShowsTheAdThenTapsEveryHalfSecond()
    {
        MainScene(_Data => _Data.FirstStatus = 2);
        // After DialogOK shows the ad, Auto mode turns on between 0.6 and 0.8 s later and disables
        // the Auto button. With auto running, 1.05 s more gives 2 XP at Level 0.
        Click("Auto");
        Assert.Equal("是否觀看影片進入自動模式", Text("DialogMessage"));
        Assert.True(Shown("DialogCancel"));
        Click("DialogOK");
        Assert.Contains("(stand-in ad shown)", Log.ToString());
        Wait(0.6f);
        Assert.False(Find<GamePlay>().IsAuto);
        Wait(0.2f);
        Assert.True(Find<GamePlay>().IsAuto);
        Assert.False(Shown("DialogPanel"));
        Assert.False(GameObject.Find("Auto").GetComponent<Button>().interactable);
        Wait(1.05f);
        Assert.Equal(2, (int)Data.Player_Data.XP);

        // When the ad provider is not ready, Turbo shows a one-button notice instead of the
        // confirmation.
        Find<StubAdsClass>().IsReady = false;
        Click("Turbo");
        Assert.Equal("目前無法調用廣告", Text("DialogMessage"));
        Assert.False(Shown("DialogCancel"));
    }

    [Fact]
    public void TurboAsksShowsTheAdThenRaisesTheLevel()
    {
        MainScene(_Data => _Data.FirstStatus = 2);
        // After the ad, Turbo raises Level from 0 to 1, shown as Lv.1, and a tap then earns 2 XP.
        Click("Turbo");
        Assert.Equal("是否觀看影片升級加速模式", Text("DialogMessage"));
        Click("DialogOK");
        Wait(0.8f);
        Assert.Equal(1, (int)Data.Player_Data.Level);
        Assert.Equal("Lv.1", Text("TurboLevel"));
        Tap();
        Assert.Equal("2/30", Text("BarText"));
    }

    [Fact]
    public void RemovedAdsRunTheRewardAtOnceWhileOtherwiseTheProviderShowsOne()
    {
        Title();
        var ads = Find<AdsControl>();
        int runs = 0;
        // Before IAPRemoveAds, the interstitial's reward runs only after the ad, so 0 becomes 1
        // within 0.8 s, and reward ads report not ready. Afterwards both kinds run their rewards
        // at once, taking runs from 1 to 3, and the ad message stays in the log once, which splits
        // the log into two parts.
        Assert.True(ads.GetInterstitialAds());
        ads.ShowInterstitialAd(() => runs++);
        Assert.Equal(0, runs);
        Wait(0.8f);
        Assert.Equal(1, runs);
        Assert.False(ads.GetRewardAds());

        ads.IAPRemoveAds();
        Assert.True(ads.GetRewardAds());
        ads.ShowRewardedAd(() => runs++);
        ads.ShowInterstitialAd(() => runs++);
        Assert.Equal(3, runs);
        Assert.Equal(2, Log.ToString().Split("(stand-in ad shown)").Length);
    }

    [Fact]
    public void ProgressSurvivesARestartOfTheEngine()
    {
        Title();
        Data.SetName("Alice", "Momo");
        Data.AddXP(7);
        Data.TurboLevelUp();
        // The second Title starts the scenes again, so the name, XP and turbo level must come back
        // from the save.
        Title();
        Assert.Equal(("Momo", 7, 1), (Data.Player_Data.PetName, (int)Data.Player_Data.XP, (int)Data.Player_Data.Level));
    }

    [Fact]
    public void SoundEffectsPlayByNameAndKeepTheirMuteFlag()
    {
        Title();
        var se = Find<AudioControl>();
        // A name with no clip logs an error instead of a sound. MuteSetting(false) is saved, so
        // after the next Title, Status reads 1 and se_close prints nothing.
        se.PlayAudio("se_ok");
        se.PlayAudio("se_none");
        Assert.Contains("♪ se_ok", Log.ToString());
        Assert.Contains("Error: 沒找到SE:se_none", Log.ToString());
        se.MuteSetting(false);

        Title();
        Find<AudioControl>().PlayAudio("se_close");
        Assert.Equal(1, Find<AudioControl>().Status);
        Assert.DoesNotContain("♪ se_close", Log.ToString());
    }

    [Fact]
    public void MusicFadesToANewClipAndFollowsItsRules()
    {
        Title();
        var bgm = Find<BGMControl>();
        var source = bgm.GetComponent<AudioSource>();
        // The timeline checked here: at 0.3 s the volume is about half, by 0.6 s the clip is
        // bgm_04, and by 1.2 s the volume is 1 and the controller has disabled itself. Asking for
        // the clip already playing leaves the volume at 1.
        bgm.SetBGM("bgm_04");
        Wait(0.3f);
        Assert.InRange(source.volume, 0.3f, 0.7f);
        Wait(0.3f);
        Assert.Equal("bgm_04", source.clip.name);
        Wait(0.6f);
        Assert.Equal((1f, false), (source.volume, bgm.enabled));
        bgm.SetBGM("bgm_04");
        Wait(0.2f);
        Assert.Equal(1f, source.volume);

        // The second name goes to the child source. FadeOut stops playback within 0.6 s, and a
        // later SetBGM starts it again.
        bgm.SetBGM("bgm_05", "bgm_02");
        Wait(1.5f);
        Assert.Equal(("bgm_05", "bgm_02"), (source.clip.name, Find<BGMControl_Child>().GetComponent<AudioSource>().clip.name));
        bgm.FadeOut();
        Wait(0.6f);
        Assert.False(source.isPlaying);
        bgm.SetBGM("bgm_05");
        Wait(1.2f);
        Assert.True(source.isPlaying);
        // An empty name clears the clip at once, and ResetBGM outside Main keeps it cleared. A
        // later pair of names sets the clip and starts the child again.
        bgm.SetBGM(string.Empty);
        Assert.Null(source.clip);
        bgm.ResetBGM();
        Wait(0.1f);
        Assert.Null(source.clip);
        bgm.SetBGM("bgm_04", "bgm_02");
        Wait(1.8f);
        Assert.Equal(("bgm_04", true), (source.clip?.name, Find<BGMControl_Child>().GetComponent<AudioSource>().isPlaying));

        Load("Main");
        // In Main, ResetBGM picks BGM00. MuteSetting(false) is stored as 1 under BGM_Stuats.
        bgm.ResetBGM();
        Wait(0.7f);
        Assert.Equal("BGM00", source.clip.name);
        bgm.MuteSetting(false);
        Assert.Equal(1, PlayerPrefs.GetInt("BGM_Stuats"));
    }

    [Fact]
    public void MainMusicFollowsTheChapterAndTheEndingShowsTheAlbumDialog()
    {
        // Main's music follows chapter and story index: chapter 2 at index 14 plays bgm_04,
        // chapter 3 at 20 has no clip, and chapter 3 at 22 and chapter 4 at 23 play bgm_05.
        foreach (var (chapter, index, clip) in new[] { (2, 14, "bgm_04"), (3, 20, null), (3, 22, "bgm_05"), (4, 23, "bgm_05") })
        {
            MainScene(_Data => { _Data.FirstStatus = 2; _Data.Chapter = chapter; _Data.StoryIndex = index; });
            Wait(0.7f);
            Assert.Equal(clip, Find<BGMControl>().GetComponent<AudioSource>().clip?.name);
        }

        // A save with IsAllEnd 1 shows the album dialog in Main, and the flag reads 0 after the
        // next Title.
        MainScene(_Data => _Data.IsAllEnd = 1);
        Assert.Equal("最終劇情相簿已解鎖。", Text("DialogMessage"));
        Click("DialogOK");
        Assert.False(Shown("DialogPanel"));
        Title();
        Assert.Equal(0, (int)Data.Player_Data.IsAllEnd);
    }

    [Fact]
    public void ChapterDisplayShowsTheTitleAndTheBarSpritesForItsSize()
    {
        // Chapters 1, 2 and 4 select bar sprite sets 2, 1 and 0, and only set 1 moves the fill
        // area to x = -30.
        foreach (var (chapter, title, set) in new[] { (1, "第二章", 2), (2, "第三章", 1), (4, "第五章", 0) })
        {
            MainScene(_Data => { _Data.FirstStatus = 2; _Data.Chapter = chapter; });
            var bar = Find<ProgressBarControl>();
            Assert.Equal(title, Text("Chapter"));
            Assert.Same(bar.Background_Arr[set], bar.Bg.sprite);
            Assert.Same(bar.OutLine_Arr[set], bar.OutLine.sprite);
            Assert.Equal(set == 1 ? -30f : 0f, bar.Fill_Area.transform.localPosition.x);
        }
    }

    [Fact]
    public void ProgressBarShowsTheRatioAndGrowsTheOverPointWhenFull()
    {
        MainScene(_Data => _Data.FirstStatus = 2);
        var bar = Find<ProgressBarControl>();
        // A value of 3 of 4 shows 3/4 at 0.75 with the over-point hidden. A full bar grows the
        // over-point's scale to about half by 0.1 s and to 1 by 0.3 s.
        bar.SetValue(3, 4);
        Assert.Equal(("3/4", 0.75f, false), (bar.txt.text, bar.Bar.value, bar.OverPoint.activeSelf));
        bar.SetValue(4, 4);
        Wait(0.1f);
        Assert.InRange(bar.OverPoint.transform.localScale.x, 0.3f, 0.7f);
        Wait(0.2f);
        Assert.Equal(1f, bar.OverPoint.transform.localScale.x);
    }

    [Fact]
    public void AlbumSizesThePictureByItsWidthAndTheBigImageHidesTheBanner()
    {
        MainScene(_Data => _Data.FirstStatus = 2);
        // The album entry is 640 wide, and Picture2 carries Index 1. Picture1's info image is 480
        // by 676 and Picture2's is 380 wide. Opening the big image hides the banner, and closing
        // it shows the banner again.
        var first = GameObject.Find("Picture1").GetComponent<PictureClass>();
        Assert.Equal(("Picture 1", 640f), (first.Title, first.Img.rectTransform.sizeDelta.x));
        Assert.Equal(1, GameObject.Find("Picture2").GetComponent<PictureClass>().Index);
        Click("Picture1");
        Assert.Equal((480f, 676f), (Find<PictureInfo>().Img.rectTransform.sizeDelta.x, Find<PictureInfo>().Img.rectTransform.sizeDelta.y));
        Click("AlbumClose");
        Assert.False(Shown("Album"));
        Click("Picture2");
        Assert.Equal(380f, Find<PictureInfo>().Img.rectTransform.sizeDelta.x);
        Click("BigImgOpen");
        Assert.Equal((true, false), (Shown("BigImg"), Shown("Banner")));
        Click("BigImgClose");
        Assert.Equal((false, true), (Shown("BigImg"), Shown("Banner")));
    }

    [Fact]
    public void TheStoryAfterTheLastThresholdEndsTheGame()
    {
        // At chapter 4, story 23, with 4 XP, one tap fills the bar. The story after Continue ends
        // the game: FirstStatus and StoryIndex return to 0, IsAllEnd becomes 1, and the title then
        // offers Rabbit.
        MainScene(_Data => { _Data.FirstStatus = 2; _Data.Chapter = 4; _Data.StoryIndex = 23; _Data.XP = 4; });
        Tap();
        Click("Continue");
        Wait(10);
        Assert.Equal("Main", Scene);
        Assert.Equal("最終劇情相簿已解鎖。", Text("DialogMessage"));
        Assert.Equal((0, 0, 1), ((int)Data.Player_Data.FirstStatus, (int)Data.Player_Data.StoryIndex, (int)Data.Player_Data.IsAllEnd));
        Title();
        Assert.True(Shown("Rabbit"));
    }

    [Fact]
    public void AnimationHelpersMoveAndFadeAsTheirEventsAsk()
    {
        Title();
        Wait(1);
        var fade = Find<logo_fade>();
        Assert.True(fade.img.color.a > 0.9f);
        // Each helper is built by hand on its own GameObject and runs on the same frames as the
        // title's logo_fade. After 0.1 s the camera size is 11.8 to 11.9 and Follow sits at (3,
        // 3), Space above the target. The egg reaches y = 13 by 0.2 s and is back at 0 by 0.4 s,
        // when it disables itself.
        var camera = new GameObject("Camera").AddComponent<Camera>();
        camera.gameObject.AddComponent<fix_camera>().camera = camera;
        var follow = new GameObject("Follow").AddComponent<Follow>();
        follow.Target = new GameObject("Target").transform;
        follow.Space = 2;
        follow.Target.position = new Vector3(3, 1, 0);
        var flash = new GameObject("Flash").AddComponent<FlashAnim>();
        flash.Img = flash.gameObject.AddComponent<Image>();
        flash.speed = 2;
        flash.SetFlish();
        var egg = new GameObject("Egg").AddComponent<logo_egg>();
        egg.img = egg.gameObject.AddComponent<Image>();
        egg.egg_img = new[] { new Sprite(), new Sprite() };
        egg.setEgg(1);
        egg.up();
        fade.fadeOut();
        Wait(0.1f);
        Assert.InRange(camera.orthographicSize, 11.8f, 11.9f);
        Assert.Equal((3f, 3f), (follow.transform.position.x, follow.transform.position.y));
        Assert.Same(egg.egg_img[1], egg.img.sprite);
        Wait(0.1f);
        Assert.Equal(13f, egg.transform.localPosition.y);
        Wait(0.2f);
        Assert.Equal(0f, egg.transform.localPosition.y);
        Assert.False(egg.enabled);
        Assert.True(flash.Img.color.a < 0.4f);
        Wait(0.3f);
        Assert.Equal((0f, false), (flash.Img.color.a, flash.enabled));
        Wait(0.6f);
        Assert.True(fade.img.color.a < 0.1f);

        // end_up holds the egg at 0 for 0.75 s, then raises it to 13 by 1.15 s and disables it.
        egg.end_up();
        Wait(0.75f);
        Assert.Equal(0f, egg.transform.localPosition.y);
        Wait(0.4f);
        Assert.Equal((13f, false), (egg.transform.localPosition.y, egg.enabled));
    }

    [Fact]
    public void TestModeTapsWithSpaceRaisesTurboWithUpArrowAndGivesATestReward()
    {
        MainScene(_Data => { _Data.FirstStatus = 2; _Data.Level = 4; });
        // Test mode is set before Main is reloaded. A Space press gives 5 XP at Level 4, and two
        // frames with UpArrow end at Lv.5. Test prints the test reward once the ad delay has
        // passed.
        Data.IsTest = true;
        Load("Main");
        Input.Press(KeyCode.Space);
        Wait(0.1f);
        Assert.Equal(5, (int)Data.Player_Data.XP);
        for (int i = 0; i < 2; i++)
        {
            Input.Press(KeyCode.UpArrow);
            Engine.Frame();
        }
        Assert.Equal("Lv.5", Text("TurboLevel"));
        Find<AdsControl>().Test();
        Wait(0.8f);
        Assert.Contains("測試用獎勵", Log.ToString());
    }
}
