// The Pairs arcade scene: PairsManager with its splash, game and result panels, the card field,
// the miss marks, score, streak bar and grade, the prize list and the back, home and quit buttons.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    public static void PairsGame()
    {
        MainCamera();
        GameObject canvas = Canvas();
        PairsUIManager ui = canvas.AddComponent<PairsUIManager>();
        PairsManager manager = Obj<PairsManager>("PairsManager", canvas);
        for (int i = 0; i < 16; i++) manager.listSpriteFrontImageCard.Add(Sprite.Blank("CardFront" + i));

        manager.splashPanel = Img("SplashPanel", canvas).gameObject;
        Button start = Btn("StartButton", manager.splashPanel, manager.startGameOnClick);
        Label("Text", start.gameObject, "Start");
        Button quit = Btn("QuitButton", manager.splashPanel, ui.QuitButtonOnClick);
        Label("Text", quit.gameObject, "Quit");

        // resetGame clears child 2 of the game panel: the card field.
        manager.gamePanel = Img("GamePanel", canvas).gameObject;
        Label("ScoreText", manager.gamePanel).gameObject.AddComponent<PairsScoreScript>();
        GameObject bar = Obj("StreakBar", manager.gamePanel);
        manager.fieldParent = Obj("CardField", manager.gamePanel).transform;
        // The streak bar switches on its children 3 to 11 as the score rises.
        Img("Background", bar);
        GameObject fill = Img("Fill", bar).gameObject;
        Img("Frame", bar);
        for (int i = 3; i < 12; i++) Img("Mark" + i, bar, false);
        bar.AddComponent<PairsStreakBarScript>().scoreBarFill = fill;
        manager.chScript = Obj<ChanceScript>("Chance", manager.gamePanel);
        manager.chScript.gobjX1 = Img("X1", manager.chScript.gameObject, false).gameObject;
        manager.chScript.gobjX2 = Img("X2", manager.chScript.gameObject, false).gameObject;
        manager.chScript.gobjX3 = Img("X3", manager.chScript.gameObject, false).gameObject;
        manager.chScript.gobjX4 = Img("X4", manager.chScript.gameObject, false).gameObject;
        manager.chScript.gobjX5 = Img("X5", manager.chScript.gameObject, false).gameObject;

        manager.resultPanel = Img("ResultPanel", canvas).gameObject;
        Label("GradeText", manager.resultPanel).gameObject.AddComponent<GradeTextScript>();
        manager.prizePanelList = Obj("PrizeList", manager.resultPanel);
        Button back = Btn("BackButton", manager.resultPanel, () => manager.BackButtonOnClick(false));
        Label("Text", back.gameObject, "Back");
        Button home = Btn("HomeButton", manager.resultPanel, manager.HomeButtonOnClick);
        Label("Text", home.gameObject, "Home");
    }
}
