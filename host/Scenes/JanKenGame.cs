// The JanKen arcade scene: three rounds of rock, scissors, paper against Dorat, then a prize.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// JanKenManager sits on the canvas. Its splash, game and result panels are all created active,
    /// and the back button sits outside all three.
    /// </summary>
    public static void JanKenGame()
    {
        MainCamera();
        GameObject canvas = Canvas();
        JanKenManager manager = canvas.AddComponent<JanKenManager>();

        // The title panel: a tap anywhere starts the game.
        Button splash = Btn("SplashPanel", canvas, manager.StartGameOnClick);
        // The whole splash panel is the Button, so the manager gets the tap target as splashPanel.
        // The tap text starts empty.
        manager.splashPanel = splash.gameObject;
        manager.tapToBattleText = Label("TapToBattleText", splash.gameObject);

        GameObject game = Obj("GamePanel", canvas);
        manager.gamePanel = game;
        manager.playerNameText = Label("PlayerNameText", game);
        manager.enemyNameText = Label("EnemyNameText", game);
        manager.middleText = Label("MiddleText", game);
        // The player row passes isFromLeft true and isEnemy false.
        manager.playerBullet = JanKenBulletRow("PlayerBullet", game, true, false);
        // The manager already gives the enemy row the enemy's own result, so it must not flip it.
        manager.enemyBullet = JanKenBulletRow("EnemyBullet", game, false, false);
        // Both hands start at UNKNOWN. The three choice buttons are hands too, each starting on
        // its own sign.
        manager.playerDisplay = JanKenHand(Img("PlayerHand", game).gameObject, JanKenPonData.JANKENPON.UNKNOWN);
        manager.enemyDisplay = JanKenHand(Img("EnemyHand", game).gameObject, JanKenPonData.JANKENPON.UNKNOWN);
        // Rock, Scissors and Paper pass 1, 2 and 3 to PlayerSelectOnClick, in the same order as
        // batuDisplay, guntingDisplay and kertasDisplay.
        manager.batuDisplay = JanKenChoice("BatuButton", game, JanKenPonData.JANKENPON.BATU, "Rock", () => manager.PlayerSelectOnClick(1));
        manager.guntingDisplay = JanKenChoice("GuntingButton", game, JanKenPonData.JANKENPON.GUNTING, "Scissors", () => manager.PlayerSelectOnClick(2));
        manager.kertasDisplay = JanKenChoice("KertasButton", game, JanKenPonData.JANKENPON.KERTAS, "Paper", () => manager.PlayerSelectOnClick(3));
        Button next = Btn("NextRoundButton", game, manager.NextRoundOnClick);
        // The manager keeps the next round button's object and not the Button itself, under the
        // name nextRoundPanel.
        manager.nextRoundPanel = next.gameObject;
        Label("Text", next.gameObject, "Next round");

        GameObject result = Obj("ResultPanel", canvas);
        manager.resultPanel = result;
        // The result row uses the player row's flags. The prize panel holds a note and an empty
        // PrizeList.
        manager.resultBullet = JanKenBulletRow("ResultBullet", result, true, false);
        manager.resultText = Label("ResultText", result);
        manager.prizePanel = Obj("PrizePanel", result);
        manager.prizeNote = Label("PrizeNote", manager.prizePanel);
        manager.prizePanelList = Obj("PrizeList", manager.prizePanel);
        // Play again calls StartScene, and the manager keeps the button's object as resetButton.
        Button reset = Btn("ResetButton", result, manager.StartScene);
        manager.resetButton = reset.gameObject;
        Label("Text", reset.gameObject, "Play again");

        // Back calls BackButtonOnClick(false).
        Button back = Btn("BackButton", canvas, () => manager.BackButtonOnClick(false));
        Label("Text", back.gameObject, "Back");
    }

    /// <summary>Three result slots, each an Image whose first child shows the mark.</summary>
    static JanKenBulletScoreScript JanKenBulletRow(string name, GameObject parent, bool isFromLeft, bool isEnemy)
    {
        // The win, draw and lose sprites come from Sprite.Blank under JanKen/ names.
        JanKenBulletScoreScript row = Obj<JanKenBulletScoreScript>(name, parent);
        row.isFromLeft = isFromLeft;
        row.isEnemy = isEnemy;
        row.winSprite = Sprite.Blank("JanKen/Win");
        row.drawSprite = Sprite.Blank("JanKen/Draw");
        row.loseSprite = Sprite.Blank("JanKen/Lose");
        row.images = new List<Image>();
        // Slots are numbered from 1 and added to images in order, so images[0] is Slot1. Each Mark
        // is made first under its slot and is not stored.
        for (int i = 1; i <= 3; i++)
        {
            Image slot = Img("Slot" + i, row.gameObject);
            Img("Mark", slot.gameObject);
            row.images.Add(slot);
        }
        return row;
    }

    /// <summary>A hand on an object that has an Image: the three sprites, showing one at first.</summary>
    static JanKenPonDisplay JanKenHand(GameObject go, JanKenPonData.JANKENPON shown)
    {
        // The three sign sprites come from Sprite.Blank, and defaultDisplay takes the sign passed
        // in.
        JanKenPonDisplay hand = go.AddComponent<JanKenPonDisplay>();
        hand.defaultDisplay = shown;
        hand.batu = Sprite.Blank("JanKen/Batu");
        hand.gunting = Sprite.Blank("JanKen/Gunting");
        hand.kertas = Sprite.Blank("JanKen/Kertas");
        return hand;
    }

    static JanKenPonDisplay JanKenChoice(string name, GameObject parent, JanKenPonData.JANKENPON shown, string label, UnityEngine.Events.UnityAction onClick)
    {
        // The label is made before the display is added. The method returns the display and not
        // the Button, so the button is reachable only through the display's object.
        Button button = Btn(name, parent, onClick);
        Label("Text", button.gameObject, label);
        return JanKenHand(button.gameObject, shown);
    }
}
