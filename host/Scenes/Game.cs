// The Game scene: the slimes' home. The camera carries GameManager and the managers it reads from
// its own object; the canvas holds the HUD, the item and evolution popups, the menu with its
// panels, the daily login popup and the tutorial overlay.
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

public static partial class Scenes
{
    public static void Game()
    {
        Camera camera = MainCamera();
        // The five managers are added to the one camera object in this order. The references wired
        // below go to these instances, which were added to the camera object itself.
        GameManager gameManager = camera.gameObject.AddComponent<GameManager>();
        UIManager ui = camera.gameObject.AddComponent<UIManager>();
        BackgroundSceneManager background = camera.gameObject.AddComponent<BackgroundSceneManager>();
        SlotManager slotManager = camera.gameObject.AddComponent<SlotManager>();
        camera.gameObject.AddComponent<TravelManager>();
        background.mainCamera = camera;
        // Background and Characters are empty root objects outside the canvas. The managers are
        // given only these parents here and no children.
        background.backgroundGroup = Obj("Background");
        slotManager.characterGroup = Obj("Characters");

        // The HUD and every popup hang under this one canvas. Screen walks children in sibling
        // order, so the HUD's texts are listed before those of the popups made after it.
        GameObject canvas = Canvas();
        GameObject hud = Obj("HUD", canvas);
        ui.goldText = Label("GoldText", hud);
        ui.xenText = Label("XenText", hud);
        // XenButton is an Image and not a Btn, so it has no Button component and no listener here.
        // Any reaction to a tap must come from ButtonBuyXENScript.
        Image xenButton = Img("XenButton", hud);
        xenButton.gameObject.AddComponent<ButtonBuyXENScript>();
        Label("Text", xenButton.gameObject, "+ XEN");
        ui.slotText = Label("SlotText", hud);
        ui.slotImage = Img("SlotImage", hud);

        // The four bar images are children of AttributeBar, so they are shown or hidden together
        // with it. They are also handed to it as fields.
        ui.attributeBar = Obj<AttributeBar>("AttributeBar", hud);
        ui.attributeBar.happyBar = Img("HappyBar", ui.attributeBar.gameObject);
        ui.attributeBar.hygieneBar = Img("HygieneBar", ui.attributeBar.gameObject);
        ui.attributeBar.hungryBar = Img("HungryBar", ui.attributeBar.gameObject);
        ui.attributeBar.healthBar = Img("HealthBar", ui.attributeBar.gameObject);

        ui.experienceBar = Obj<ExperienceBar>("ExperienceBar", hud);
        ui.experienceBar.bar = Img("Bar", ui.experienceBar.gameObject);
        ui.experienceBar.text = Label("ExperienceText", ui.experienceBar.gameObject);
        // ExperienceText sits on the same object as the Text that ExperienceBar holds as text.
        ui.experienceBar.text.gameObject.AddComponent<ExperienceText>();

        Button insurance = Btn("InsuranceButton", hud);
        Label("Text", insurance.gameObject, "Insurance");
        insurance.gameObject.AddComponent<Animator>();
        // InsuranceTicketNotif holds the Button as ticketButton and is also its click target.
        // UIManager keeps the script and not the button.
        ui.insuranceTicketUI = insurance.gameObject.AddComponent<InsuranceTicketNotif>();
        ui.insuranceTicketUI.ticketButton = insurance;
        insurance.onClick.AddListener(ui.insuranceTicketUI.insuranceOnClick);

        // The item strip: an attribute's button opens its items, to drag onto the slime.
        GameObject items = Obj("ItemPopUp", canvas);
        // GameSnapStrip fills scrollRect and scrollContentLayout through out parameters and
        // returns the snap component, so one call sets three ItemPopUp fields.
        ui.itemPopUp = items.AddComponent<ItemPopUp>();
        ui.itemPopUp.horizontalScrollSnap = GameSnapStrip(items, out ui.itemPopUp.scrollRect, out ui.itemPopUp.scrollContentLayout);
        // All four HUD buttons share one ItemPopUp and differ only in the int they pass. For
        // example, the Hygiene button calls
        // showItemPopUp((int)AttributeData.ATTRIBUTE_TYPE.HYGIENIS).
        GameItemButton(hud, "HappyButton", "Happy", ui.itemPopUp, AttributeData.ATTRIBUTE_TYPE.HAPPY);
        GameItemButton(hud, "HygieneButton", "Hygiene", ui.itemPopUp, AttributeData.ATTRIBUTE_TYPE.HYGIENIS);
        GameItemButton(hud, "HungryButton", "Food", ui.itemPopUp, AttributeData.ATTRIBUTE_TYPE.HUNGRY);
        GameItemButton(hud, "HealthButton", "Health", ui.itemPopUp, AttributeData.ATTRIBUTE_TYPE.HEALTH);

        // The evolution popup hides itself in its Start.
        GameObject evolution = Obj("EvolutionPopUp", canvas);
        EvolutionManager evo = evolution.AddComponent<EvolutionManager>();
        // The two dark layers are PanelBlackScript objects that each carry their own Image. The
        // panel below them holds every other part of the popup.
        evo.blackScreen = GameBlackPanel("BlackScreen", evolution);
        evo.backgroundLightCharScreen = GameBlackPanel("BackgroundLight", evolution);
        evo.whiteScreen = Img("WhiteScreen", evolution);
        evo.panel = Img("Panel", evolution).gameObject;
        evo.slimePicture = Obj("SlimePicture", evo.panel);
        // The loop runs over the orbPlacer array that EvolutionManager already has, so the number
        // of placers follows that array's length. Placer i sits at x = -240 + 120·i, so i = 0, 1
        // and 2 give -240, -120 and 0, all at y = 200.
        for (int i = 0; i < evo.orbPlacer.Length; i++)
        {
            Button placer = Btn("OrbPlacer" + (i + 1), evo.panel);
            placer.transform.localPosition = new Vector3(-240 + 120 * i, 200, 0);
            // Besides its Button, each placer gets a 100 by 100 BoxCollider2D.
            placer.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(100, 100);
            // The OrbPlacerInfo is stored in the slot the loop is filling, and its onClick becomes
            // the Button's listener. Its prefabOrbPlacer is an empty Orb child.
            evo.orbPlacer[i] = placer.gameObject.AddComponent<OrbPlacerInfo>();
            evo.orbPlacer[i].prefabOrbPlacer = Obj("Orb", placer.gameObject);
            placer.onClick.AddListener(evo.orbPlacer[i].onClick);
        }
        GameObject orbs = Obj("OrbList", evo.panel);
        // The orb list reuses the strip helper, so the manager's scrollRect and
        // scrollContentLayout point into OrbList and its Content child.
        evo.horizontalScrollSnap = GameSnapStrip(orbs, out evo.scrollRect, out evo.scrollContentLayout);
        Label("Text", Btn("InfuseButton", evo.panel, evo.infuseCharacter).gameObject, "Infuse");

        Button evolutionButton = Btn("EvolutionButton", hud);
        Label("Text", evolutionButton.gameObject, "Evolution");
        evolutionButton.gameObject.AddComponent<Animator>();
        // As with insurance, the button gets an Animator and a script that is its click target.
        // That script receives the EvolutionManager as EvoPopUp.
        ui.evolutionButtonScript = evolutionButton.gameObject.AddComponent<EvolutionButtonScript>();
        ui.evolutionButtonScript.EvoPopUp = evo;
        evolutionButton.onClick.AddListener(ui.evolutionButtonScript.EvolutionOnClick);

        // GameMenu has to run before MenuButton is made, because the button binds displayPanelMenu
        // on the UIMenuScript that GameMenu returns.
        gameManager.UIMenuScript = GameMenu(canvas);
        Label("Text", Btn("MenuButton", hud, gameManager.UIMenuScript.displayPanelMenu).gameObject, "Menu");

        // Daily login: one paper per day of the week, and the claim.
        GameObject dailyObject = Obj("DailyLoginPopUp", canvas, false);
        // The popup object is created inactive, so its panel, papers and claim button stay out of
        // Find and Screen until it is activated.
        DailyLoginPopUp daily = dailyObject.AddComponent<DailyLoginPopUp>();
        daily.blackScreen = Img("BlackScreen", dailyObject);
        daily.dailyLoginPanel = Img("DailyLoginPanel", dailyObject).gameObject;
        // The loop runs over the dailyLoginDayPaperList array that DailyLoginPopUp already has.
        // Names start from 1, so element 0 is Day1.
        for (int i = 0; i < daily.dailyLoginDayPaperList.Length; i++)
        {
            DailyLoginDayPaper paper = Obj<DailyLoginDayPaper>("Day" + (i + 1), daily.dailyLoginPanel);
            paper.image = Img("Image", paper.gameObject);
            paper.text = Label("Text", paper.gameObject);
            daily.dailyLoginDayPaperList[i] = paper;
        }
        Label("Text", Btn("ClaimButton", daily.dailyLoginPanel, daily.redeemDailyLoginBonus).gameObject, "Claim");
        gameManager.DailyLoginPopUpScript = daily;

        // The tutorial overlay also starts inactive. Its touch button calls nextOnClick, and
        // GameManager keeps the script as UITutorial.
        GameObject tutorialObject = Obj("TutorialInGame", canvas, false);
        TutorialInGame tutorial = tutorialObject.AddComponent<TutorialInGame>();
        tutorial.blackPanel = Img("BlackPanel", tutorialObject);
        tutorial.tutorialImagePanel = Img("TutorialImage", tutorialObject);
        tutorial.panelOnTouch = Btn("TutorialTouch", tutorialObject, tutorial.nextOnClick);
        Label("Text", tutorial.panelOnTouch.gameObject, "Tap to continue");
        gameManager.UITutorial = tutorial;
    }

    /// <summary>The menu overlay: its backdrop, the menu items and every panel they open.</summary>
    private static UIMenuScript GameMenu(GameObject canvas)
    {
        // The UIMenuScript is created before anything else in the menu, because the backdrop, the
        // items and every panel's close need this instance.
        GameObject menuObject = Obj("UIMenu", canvas);
        UIMenuScript menu = menuObject.AddComponent<UIMenuScript>();
        menu.blackScreen = Img("BlackScreen", menuObject);
        // The backdrop has no Button. Its UIMenuPanelBlackScript holds the menu, and it is the
        // same component that each panel's close object gets in GameMenuPanel.
        menu.blackScreen.gameObject.AddComponent<UIMenuPanelBlackScript>().uiMenuScript = menu;

        menu.panelMenu = Obj("PanelMenu", menuObject);
        PanelBorderMenuScript border = menu.panelMenu.AddComponent<PanelBorderMenuScript>();
        // PanelMenu carries both the border script, which collects the item buttons, and
        // AllMenuButtonOnClick, whose handlers become the items' listeners.
        AllMenuButtonOnClick buttons = menu.panelMenu.AddComponent<AllMenuButtonOnClick>();
        buttons.uiMenuScript = menu;
        // Each item's label, empty at first, goes into a text field of the menu. The menu holds
        // the labels, and the border's listMenu holds the buttons.
        menu.textSlimeInfo = GameMenuItem(border, "SlimeInfoButton", buttons.menuSlimeInfoOnClick);
        menu.textRelocation = GameMenuItem(border, "RelocationButton", buttons.menuRelocationOnClick);
        menu.textTravel = GameMenuItem(border, "TravelButton", buttons.menuTravelOnClick);
        menu.textEncyclopedia = GameMenuItem(border, "EncyclopediaButton", buttons.menuEncyclopediaOnClick);
        menu.textShop = GameMenuItem(border, "ShopButton", buttons.menuShopOnClick);
        menu.textArcade = GameMenuItem(border, "ArcadeButton", buttons.menuArcadeOnClick);
        menu.textSettings = GameMenuItem(border, "SettingsButton", buttons.menuSettingsOnClick);

        menu.panelSettings = GameMenuPanel(menu, "PanelSettings");
        AllOptionsScript options = menu.panelSettings.AddComponent<AllOptionsScript>();
        options.uiMenuScript = menu;
        // The toggles are bare Toggle components. Each listener ignores the new on value and
        // always passes its own code, so switching either toggle on or off calls toggleLanguage
        // with that code.
        options.tID = Obj<Toggle>("ToggleID", menu.panelSettings);
        Label("Label", options.tID.gameObject, "Bahasa Indonesia");
        options.tID.onValueChanged.AddListener(on => options.toggleLanguage("id"));
        options.tEN = Obj<Toggle>("ToggleEN", menu.panelSettings);
        Label("Label", options.tEN.gameObject, "English");
        options.tEN.onValueChanged.AddListener(on => options.toggleLanguage("en"));
        // These six labels start empty and are handed to AllOptionsScript as fields. Screen lists
        // them only once they have text.
        options.textHelp = Label("Text", Btn("HelpButton", menu.panelSettings, options.HelpOnClick).gameObject);
        options.textCredit = Label("Text", Btn("CreditButton", menu.panelSettings, options.CreditOnClick).gameObject);
        options.textSaveCloud = Label("Text", Btn("SaveCloudButton", menu.panelSettings, options.SaveGoogleCloudOnClick).gameObject);
        options.textLoadCloud = Label("Text", Btn("LoadCloudButton", menu.panelSettings, options.LoadGoogleCloudOnClick).gameObject);
        options.textResetTutorial = Label("Text", Btn("ResetTutorialButton", menu.panelSettings, options.resetTutorialOnClick).gameObject);
        options.textClearSaveData = Label("Text", Btn("ClearSaveDataButton", menu.panelSettings, options.clearSaveDataOnClick).gameObject);

        menu.panelSlimeInfo = GameMenuPanel(menu, "PanelSlimeInfo");
        PanelBorderSlimeInfoScript slimeInfo = menu.panelSlimeInfo.AddComponent<PanelBorderSlimeInfoScript>();
        slimeInfo.uiMenuScript = menu;
        // One slot is made for each element of the ListPanelSlimeMonitoring array the script
        // already has, named SlimePanel1 upward.
        for (int i = 0; i < slimeInfo.ListPanelSlimeMonitoring.Length; i++)
        {
            GameObject item = Img("SlimePanel" + (i + 1), menu.panelSlimeInfo).gameObject;
            // The Button and the CanvasGroup are added without a listener, and the release button
            // inside is also made without one.
            item.AddComponent<Button>();
            item.AddComponent<CanvasGroup>();
            PanelItemSmallMonitoringScript monitor = item.AddComponent<PanelItemSmallMonitoringScript>();
            monitor.blackPanel = Img("BlackPanel", item).gameObject;
            monitor.slimePicture = Obj("SlimePicture", item);
            monitor.iHappy = Img("HappyBar", item);
            monitor.iHungry = Img("HungryBar", item);
            monitor.iHygiene = Img("HygieneBar", item);
            monitor.iHealth = Img("HealthBar", item);
            monitor.tName = Label("NameText", item);
            monitor.releaseButton = Btn("ReleaseButton", item);
            Label("Text", monitor.releaseButton.gameObject, "Release");
            slimeInfo.ListPanelSlimeMonitoring[i] = monitor;
        }

        // Relocation and Travel each get a script and an empty List child. The script is given
        // that child as its list.
        menu.panelRelocation = GameMenuPanel(menu, "PanelRelocation");
        menu.panelRelocation.AddComponent<PanelBorderRelocationScript>().listRelocation = Obj("List", menu.panelRelocation);

        menu.panelTravel = GameMenuPanel(menu, "PanelTravel");
        menu.panelTravel.AddComponent<AllMenuTravelOnClick>().listTravel = Obj("List", menu.panelTravel);

        menu.panelHelp = GameMenuPanel(menu, "PanelHelp");
        // The help script gets an empty HelpGroups child.
        menu.panelHelp.AddComponent<PanelBorderHelpScript>().panelHelpGroup = Obj("HelpGroups", menu.panelHelp);

        menu.panelArcade = GameMenuPanel(menu, "PanelArcade");
        menu.panelArcade.AddComponent<PanelBorderArcadeScript>();
        AllArcadeButtonOnClick arcade = menu.panelArcade.AddComponent<AllArcadeButtonOnClick>();
        // The two arcade buttons call JanKenOnClick and PairsOnClick on the AllArcadeButtonOnClick
        // added to the same panel.
        Label("Text", Btn("JanKenButton", menu.panelArcade, arcade.JanKenOnClick).gameObject, "JanKen");
        Label("Text", Btn("PairsButton", menu.panelArcade, arcade.PairsOnClick).gameObject, "Pairs");

        menu.panelCredit = GameMenuPanel(menu, "PanelCredit");
        // The credit panel's script is given no fields here.
        menu.panelCredit.AddComponent<PanelBorderCreditScript>();
        return menu;
    }

    /// <summary>A menu item, sliding in and out with the menu; returns its label.</summary>
    private static Text GameMenuItem(PanelBorderMenuScript border, string name, UnityEngine.Events.UnityAction onClick)
    {
        // Items are parented to the border's object and added to listMenu in call order, so
        // listMenu follows the order in which GameMenu makes them.
        Button button = Btn(name, border.gameObject, onClick);
        border.listMenu.Add(button.gameObject);
        // The label starts empty, and the caller stores it in the menu.
        return Label("Text", button.gameObject);
    }

    /// <summary>A menu panel with a close that, like the backdrop, closes every panel.</summary>
    private static GameObject GameMenuPanel(UIMenuScript menu, string name)
    {
        // Panels are children of UIMenu itself and not of PanelMenu, so they are siblings of the
        // backdrop and the item strip.
        GameObject panel = Img(name, menu.gameObject).gameObject;
        // The close is an Image and not a Btn. It behaves only through UIMenuPanelBlackScript, the
        // same component the backdrop has.
        GameObject close = Img("CloseButton", panel).gameObject;
        close.AddComponent<UIMenuPanelBlackScript>().uiMenuScript = menu;
        Label("Text", close, "Close");
        return panel;
    }

    private static void GameItemButton(GameObject hud, string name, string label, ItemPopUp itemPopUp, AttributeData.ATTRIBUTE_TYPE type)
    {
        // The lambda captures itemPopUp and type, and converts type to an int each time the button
        // is clicked.
        Label("Text", Btn(name, hud, () => itemPopUp.showItemPopUp((int)type)).gameObject, label);
    }

    private static PanelBlackScript GameBlackPanel(string name, GameObject parent)
    {
        // PanelBlackScript is added first, then an Image on the same object, which the script
        // holds as image.
        PanelBlackScript black = Obj<PanelBlackScript>(name, parent);
        black.image = black.gameObject.AddComponent<Image>();
        return black;
    }

    /// <summary>A paged strip: a ScrollRect and a HorizontalScrollSnap whose pages go under "Content".</summary>
    private static HorizontalScrollSnap GameSnapStrip(GameObject strip, out ScrollRect scrollRect, out GameObject content)
    {
        // Content is made before the ScrollRect so that the ScrollRect can point at its transform,
        // cast to RectTransform, right after it is added.
        content = Obj("Content", strip);
        scrollRect = strip.AddComponent<ScrollRect>();
        scrollRect.content = (RectTransform)content.transform;
        // The HorizontalScrollSnap is added last, on the same object as the fully set up
        // ScrollRect. Callers store its result and the two out values.
        return strip.AddComponent<HorizontalScrollSnap>();
    }
}
