/*
 * The host's scene builders: what Unity's scene files would hold, with the inspector values set as
 * there and the art left blank. Each scene is built when SceneManager loads it; the program and the
 * tests start the game through Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

/// <summary>
/// Each builder creates objects and sets their fields directly. None of their Awake or Start runs
/// until the frame after the load, so the builders can wire references in any order.
/// </summary>
public static class Scenes
{
    /// <summary>Resets the engine and loads the first scene, which stands after one frame.</summary>
    public static void Start(string _First = "Splash")
    {
        // Reset clears the sceneLoaded handlers, so calling Start again, as each new test may,
        // does not build every scene twice.
        Engine.Reset();
        SceneManager.sceneLoaded += (_Scene, _Mode) => Build(_Scene.name);
        // LoadScene only records the name. The frame below destroys the roots that are not kept,
        // then raises sceneLoaded, which runs Build.
        SceneManager.LoadScene(_First);
        Engine.Frame();
    }

    /// <summary>Runs the frames of that many seconds, and at least one.</summary>
    public static void Wait(float _Seconds)
    {
        // The count assumes thirty frames a second and is rounded: 0.5 s gives 15 frames, and 0.01
        // s rounds to 0, which is raised to 1.
        for (int i = 0; i < System.Math.Max(1, (int)System.Math.Round(_Seconds * 30)); i++) Engine.Frame();
    }

    static void Build(string _Name)
    {
        switch (_Name)
        {
            case "Splash":
                var splashMask = Add<Image>("Mask");
                splashMask.color = Color.black;
                Add<LogoControl>("LogoControl").MaskImage = splashMask;
                break;
            case "Logo": LogoScene(); break;
            case "Name": NameScene(); break;
            case "Story": StoryScene(); break;
            case "Main": MainScene(); break;
        }
    }

    static void LogoScene()
    {
        // The managers are children of this root, whose Awake marks it kept, so they survive later
        // loads: a load destroys only the roots that are not kept, together with their children.
        var root = Add<SingletonObject>("SingletonObject").transform;
        var localData = Add<LocalDataManager>("LocalDataManager", root);
        localData.Level_Arr = new[] { 1, 2, 3, 4, 5, 6 };
        localData.XP_Arr = new[] { 30, 30, 25, 30, 5 };
        var ads = Add<AdsControl>("AdsControl", root);
        ads.Ads_Arr = new AdsClass[] { Add<StubAdsClass>("StubAds", ads.transform) };
        var story = Add<StoryManager>("StoryManager", root);
        var bgm = Add<AudioSource>("BGM", root).gameObject.AddComponent<BGMControl>();
        bgm._Child = Add<AudioSource>("BGM_Child", bgm.transform).gameObject.AddComponent<BGMControl_Child>();
        Add<AudioSource>("SE", root).gameObject.AddComponent<AudioControl>();
        var dialog = Add<SystemDialog>("SystemDialog", root);
        // The panel is built active and hidden only after its texts and buttons exist. OK gets no
        // listener here because SetMessage replaces OK's listeners each time it shows the dialog.
        dialog.Dialog_Obj = Obj("DialogPanel", dialog.transform);
        dialog.Title_Txt = Add<Text>("DialogTitle", dialog.Dialog_Obj.transform);
        dialog.Message_Txt = Add<Text>("DialogMessage", dialog.Dialog_Obj.transform);
        dialog.OK_Btn = Btn("DialogOK", null, dialog.Dialog_Obj.transform);
        dialog.Cancel_Btn = Btn("DialogCancel", dialog.Close, dialog.Dialog_Obj.transform);
        dialog.Dialog_Obj.SetActive(false);

        var logo = Add<LogoManager>("LogoManager");
        logo.Fade_Manager = Fade();
        // While disabled, the fade gets Awake but neither Start nor Update until something enables
        // it.
        logo.Fade_Manager.enabled = false;
        logo.LocalData_Manager = localData;
        logo.Story_Manager = story;
        logo.Player_Btn = Btn("Start", logo.Detection);
        logo.Img = Add<Image>("TitleImg");
        logo.startImg = Blank();
        logo.AgainPlayBtn_Img = Blank();
        // The rabbit's action animation ends a second later in RabbitAnim's event.
        logo.Rabbit_Btn = Btn("Rabbit", null);
        var rabbitManager = logo.Rabbit_Btn.gameObject.AddComponent<RabbitManager>();
        rabbitManager.Rabbit_Btn = logo.Rabbit_Btn;
        var rabbitAnim = Add<RabbitAnim>("RabbitAnim", logo.Rabbit_Btn.transform);
        rabbitAnim.Rabbit_Manager = rabbitManager;
        // The listener runs the coroutine on RabbitAnim, a child of the rabbit, so hiding the
        // rabbit before the second has passed drops the pending ActionOver.
        logo.Rabbit_Btn.onClick.AddListener(() =>
        {
            logo.Rabbit_Btn.interactable = false;
            rabbitAnim.StartCoroutine(After(1f, rabbitAnim.ActionOver));
        });
        logo.Rabbit_Btn.gameObject.SetActive(false);
        var titleLogo = Add<logo_fade>("TitleLogo");
        titleLogo.img = titleLogo.gameObject.AddComponent<Image>();
        titleLogo.fadeIn();
    }

    static void NameScene()
    {
        var creatName = Add<CreatName>("CreatName");
        creatName.Name_Txt = Add<Text>("NameInput");
        creatName.PetName_Txt = Add<Text>("PetNameInput");
        creatName.Fade_Manager = Fade();
        Btn("OK", creatName.Determine);
    }

    /// <summary>Two MovieTest clips with placeholder captions for StoryManager's current story.</summary>
    static void StoryScene()
    {
        // No field here keeps this FadeManager; StoryManager.StoryOver reaches it with
        // FindObjectOfType.
        Fade();
        var fadeImg = Add<FadeImgAnim>("StoryImage");
        fadeImg.Img_A = Add<SpriteRenderer>("ImgA", fadeImg.transform);
        fadeImg.Img_B = Add<SpriteRenderer>("ImgB", fadeImg.transform);
        fadeImg.Txt = Add<TextMesh>("Caption", fadeImg.transform);
        // StoryManager is found on the kept root, so the Logo scene must have been loaded before
        // Story.
        var story = Object.FindObjectOfType<StoryManager>();
        var timeline = Add<TimelinePlayer>("Timeline");
        // The key matches each clip's exposedName, and TimelinePlayer, acting as its own resolver,
        // looks it up in Bindings.
        timeline.Bindings["FadeImg"] = fadeImg;
        for (int i = 0; i < 2; i++)
        {
            // With CurrentStory 3, the first clip's text is "Story 3 (1/2)^placeholder".
            timeline.Clips.Add(new MovieTest
            {
                FadeImg_Anim = new ExposedReference<FadeImgAnim> { exposedName = "FadeImg" },
                Info_str = "Story " + story.CurrentStory + " (" + (i + 1) + "/2)^placeholder",
                str_timer = 0.5f,
                str_speed = 0.05f,
                str_Delay = 0.2f,
                str_color = Color.white,
                Img_Arr = new[] { Blank(), Blank() },
                Index = i,
            });
        }
        // With the default ClipLength of 4 s, StoryOver runs once 8 s of frame time have passed,
        // right after the second clip pauses.
        timeline.Stopped = story.StoryOver;
    }

    static void MainScene()
    {
        Fade();
        var target = Obj("Target");
        // The Num template sits under Prefabs, which is hidden, so Find and FindObjectsOfType skip
        // it. Copies made by Instantiate have no parent and so are active.
        var numObj = Obj("Num", Obj("Prefabs").transform);
        numObj.transform.parent.gameObject.SetActive(false);
        // Num's Text is on its own object, so Instantiate points each copy's Txt at that copy's
        // own Text.
        numObj.AddComponent<Num>().Txt = numObj.AddComponent<Text>();
        var numPool = Add<NumPool>("NumPool");
        numPool.NumObj = numObj;
        numPool.Num_Pool = new List<Num>();

        var bar = Add<ProgressBarControl>("ProgressBar");
        bar.Bar = Add<Slider>("Slider", bar.transform);
        bar.txt = Add<Text>("BarText", bar.transform);
        bar.Bg = Add<Image>("Bg", bar.transform);
        bar.Mask = Add<Image>("BarMask", bar.transform);
        bar.OutLine = Add<Image>("OutLine", bar.transform);
        bar.Background_Arr = new[] { Blank(), Blank(), Blank() };
        bar.Mask_Arr = new[] { Blank(), Blank(), Blank() };
        bar.OutLine_Arr = new[] { Blank(), Blank(), Blank() };
        bar.Fill_Area = Obj("FillArea", bar.transform);
        bar.OverPoint = Obj("OverPoint", bar.transform);
        bar.OverPoint.SetActive(false);
        var dataDisplay = Add<DataDisplay>("DataDisplay");
        dataDisplay.ProgressBar_Control = bar;
        dataDisplay.Chapter_txt = Add<Text>("Chapter");
        Add<MainBGMControl>("MainBGMControl").System_Dialog = Object.FindObjectOfType<SystemDialog>();

        var gamePlay = Add<GamePlay>("GamePlay");
        var adsBtnGroup = Add<AdsBtnGroup>("AdsBtnGroup");
        // Auto calls GamePlay and is kept by AdsBtnGroup, which turns off its clicks. Turbo also
        // calls GamePlay, but no field keeps it.
        adsBtnGroup.Auto_Btn = Btn("Auto", gamePlay.AutoBtnClick, adsBtnGroup.transform);
        Btn("Turbo", gamePlay.TurboBtnClick, adsBtnGroup.transform);
        adsBtnGroup.Turbo_Txt = Add<Text>("TurboLevel", adsBtnGroup.transform);
        gamePlay.Target = target;
        gamePlay.Num_Pool = numPool;
        gamePlay.ProgressBar_Control = bar;
        gamePlay.AD_BtnGroup = adsBtnGroup.gameObject;
        gamePlay.AdsBtn_Group = adsBtnGroup;
        gamePlay.ContinueBtn = Btn("Continue", gamePlay.PlayStory).gameObject;
        gamePlay.ContinueBtn.SetActive(false);
        gamePlay.IsClick = true;
        var camera = Add<Camera>("Camera");
        camera.gameObject.AddComponent<fix_camera>().camera = camera;

        // The album's buttons are built while the panel is active. Then the panel and its big
        // image are hidden, so none of them is found until they are shown.
        var pictureInfo = Add<PictureInfo>("Album");
        pictureInfo.Img = Add<Image>("AlbumImg", pictureInfo.transform);
        pictureInfo.BigImg_Obj = Obj("BigImg", pictureInfo.transform);
        pictureInfo.Big_Img = pictureInfo.BigImg_Obj.AddComponent<Image>();
        Btn("BigImgOpen", pictureInfo.ShowBigImg, pictureInfo.transform);
        Btn("BigImgClose", pictureInfo.CloseBigImg, pictureInfo.BigImg_Obj.transform);
        Btn("AlbumClose", pictureInfo.Close, pictureInfo.transform);
        pictureInfo.BigImg_Obj.SetActive(false);
        pictureInfo.gameObject.SetActive(false);
        pictureInfo.AdsObj = Add<Image>("Banner").gameObject;
        Picture("Picture1", pictureInfo).SetData(Blank(640, 900), "Picture 1", "placeholder", string.Empty, 0, true);
        Picture("Picture2", pictureInfo).SetData(Blank(540, 900), 1, true);
    }

    static PictureClass Picture(string _Name, PictureInfo _Info)
    {
        // Picture adds its own listener rather than passing one to Btn, because that listener
        // needs the PictureClass created on this line.
        var picture = Btn(_Name, null).gameObject.AddComponent<PictureClass>();
        picture.GetComponent<Button>().onClick.AddListener(() => _Info.ShowInfo(picture));
        return picture;
    }

    static FadeManager Fade()
    {
        var fade = Add<FadeManager>("FadeManager");
        fade.Mask = Add<Image>("FadeMask");
        fade.Mask.color = Color.black;
        return fade;
    }

    static GameObject Obj(string _Name, Transform _Parent = null)
    {
        var obj = new GameObject(_Name);
        // SetParent with null leaves the object a root, which a scene load destroys unless it is
        // kept.
        obj.transform.SetParent(_Parent);
        return obj;
    }

    static T Add<T>(string _Name, Transform _Parent = null) where T : Component, new() => Obj(_Name, _Parent).AddComponent<T>();

    static Button Btn(string _Name, UnityAction _Click, Transform _Parent = null)
    {
        // The Image is added first so that Button.image finds it on the same object.
        var button = Add<Image>(_Name, _Parent).gameObject.AddComponent<Button>();
        if (_Click != null) button.onClick.AddListener(_Click);
        return button;
    }

    /// <summary>
    /// Program prints sprites by their name, so every blank one shows as "blank".
    /// </summary>
    static Sprite Blank(int _Width = 64, int _Height = 64) => new Sprite { name = "blank", texture = new Texture2D(_Width, _Height) };

    /// <summary>
    /// The engine checks the WaitForSeconds each frame and resumes the routine only once that many
    /// seconds of frame time have passed.
    /// </summary>
    static IEnumerator After(float _Seconds, UnityAction _Action)
    {
        yield return new WaitForSeconds(_Seconds);
        _Action();
    }
}
