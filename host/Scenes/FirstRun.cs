// The scenes of the first run: Splash, GameSplash, Story, SelectCharacter and BeforeGame.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Hands SplashValretiaScript the five images it holds as fields. All five are created active
    /// and are parented straight to the canvas, in the order of these calls.
    /// </summary>
    public static void Splash()
    {
        MainCamera();
        GameObject canvas = Canvas();
        SplashValretiaScript splash = canvas.AddComponent<SplashValretiaScript>();
        splash.backgroundPanel = Img("BackgroundPanel", canvas);
        splash.valretiaBlack = Img("ValretiaBlack", canvas);
        splash.valretiaWhite = Img("ValretiaWhite", canvas);
        splash.fenmevioForBGWhite = Img("FenmevioForBGWhite", canvas);
        splash.fenmevioForBGBlack = Img("FenmevioForBGBlack", canvas);
    }

    /// <summary>
    /// The listener is the manager's touchToStart method, bound to this manager instance while the
    /// scene is built. VersionText starts with empty text, and Screen lists a Text only when it is
    /// not empty.
    /// </summary>
    public static void GameSplash()
    {
        MainCamera();
        GameObject canvas = Canvas();
        SplashGameManager manager = canvas.AddComponent<SplashGameManager>();
        Img("Background", canvas);
        Button touch = Btn("TouchToStart", canvas, manager.touchToStart);
        Label("Text", touch.gameObject, "Touch to Start");
        Label("VersionText", canvas).gameObject.AddComponent<VersionText>();
    }

    /// <summary>
    /// StoryManager is given its three background images and the story label as fields. Next calls
    /// onNextClick.
    /// </summary>
    public static void Story()
    {
        MainCamera();
        GameObject canvas = Canvas();
        StoryManager story = canvas.AddComponent<StoryManager>();
        story.BGHome = Img("BGHome", canvas);
        story.BGSlimeForest = Img("BGSlimeForest", canvas);
        story.BGDark = Img("BGDark", canvas);
        Btn("Next", canvas, story.onNextClick);
        story.storyText = Label("StoryText", canvas);
        // SkipButton is created inactive, so while it stays off, neither it nor its Skip label is
        // matched by Find or listed by Screen.
        story.skipButton = Btn("SkipButton", canvas, story.skipStory, false);
        Label("Text", story.skipButton.gameObject, "Skip");
    }

    public static void SelectCharacter()
    {
        Camera camera = MainCamera();
        // Slimes is a root object outside the canvas, so the slimes under it are placed in world
        // units and not in canvas pixels.
        GameObject slimes = Obj("Slimes");
        GameObject canvas = Canvas();
        SelectSlimeManager select = canvas.AddComponent<SelectSlimeManager>();
        select.mainCamera = camera;
        select.slimeGO = new GameObject[3];
        string[] names = { "OrcSlime", "FairySlime", "ElfSlime" };
        // The slots follow the names array: slimeGO[0] is OrcSlime at x = -7.65, slimeGO[1] is
        // FairySlime at 0, and slimeGO[2] is ElfSlime at 7.65. Each one gets an empty
        // SpriteRenderer and an Animator.
        for (int i = 0; i < 3; i++)
        {
            select.slimeGO[i] = Obj(names[i], slimes);
            select.slimeGO[i].transform.localPosition = new Vector3(-7.65f + 7.65f * i, 0, 0);
            select.slimeGO[i].AddComponent<SpriteRenderer>();
            select.slimeGO[i].AddComponent<Animator>();
        }
        select.NamePanel = Img("NamePanel", canvas).gameObject;
        select.NameplateText = Label("NameplateText", select.NamePanel);
        select.DescriptionPanel = Img("DescriptionPanel", canvas).gameObject;
        select.DescriptionText = Label("DescriptionText", select.DescriptionPanel);
        // The arrows pass -1 and +1 to SelectSlime. Each lambda captures select, so it calls the
        // manager made above.
        select.LeftArrow = Btn("LeftArrow", canvas, () => select.SelectSlime(-1));
        select.RightArrow = Btn("RightArrow", canvas, () => select.SelectSlime(1));
        select.HatchButton = Btn("HatchButton", canvas, select.hatchOnClick);
        Label("Text", select.HatchButton.gameObject, "Hatch");
    }

    /// <summary>
    /// BeforeGame has no canvas, only a camera and a root object that carries BeforeGameManager.
    /// </summary>
    public static void BeforeGame()
    {
        MainCamera();
        Obj<BeforeGameManager>("BeforeGameManager");
    }
}
