// The engine assets this project does not hold, built in code as Unity's scene and prefab files
// would hold them: the scenes in build order and the prefabs that the scripts load from Resources.
using System;
using System.Collections.Generic;
using GameFrame;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// Builds the game's scenes as plain code. Register hands the three scene methods by name to
    /// Engine.RegisterScene, and registers each prefab through Engine.NewPrefab and
    /// Engine.RegisterAsset under its Resources path. Program calls Register after each
    /// Engine.Reset, so every start registers everything again.
    /// </summary>
    public static class Scenes
    {
        // An object under a parent, with its components added once it is in place.
        public static GameObject Add(string name, Transform parent, params Type[] components)
        {
            GameObject go = new GameObject(name, typeof(RectTransform));
            // Passing false keeps the new object's local position, rotation and scale, so it
            // starts at its parent's origin with no offset; callers set positions afterwards.
            go.transform.SetParent(parent, false);
            foreach (Type t in components)
            {
                // The components are added after SetParent, so one that wakes inside AddComponent
                // already sees its parent; under an inactive Root, its Awake waits until the root
                // is switched on.
                go.AddComponent(t);
            }
            return go;
        }

        public static Button AddButton(string name, Transform parent)
        {
            // The Image goes on first, then the Button; callers get the Button back so they can
            // wire onClick at once.
            return Add(name, parent, typeof(Image), typeof(Button)).GetComponent<Button>();
        }

        public static Text AddText(string name, Transform parent)
        {
            return Add(name, parent, typeof(Text)).GetComponent<Text>();
        }

        // A scene root that wakes with everything under it set, as a loaded scene does.
        public static GameObject Root(string name)
        {
            GameObject go = new GameObject(name, typeof(RectTransform));
            // The root is inactive from the start, so Awake and OnEnable of everything added under
            // it wait until the scene method calls SetActive(true). The scene methods rely on this
            // to fill every field before any script reads it.
            go.SetActive(false);
            return go;
        }

        // The prefabs the toolbar and the panels load from Resources.
        public static void RegisterPrefabs()
        {
            RegisterShopPrefabs();
            // A toolbar slot with the same Image and ClickOnTools that GameScene gives its five
            // built-in EmptyTool slots, plus a RectTransform added here by hand.
            GameObject empty = Engine.NewPrefab("EmptyTool");
            empty.AddComponent<RectTransform>();
            empty.AddComponent<Image>();
            empty.AddComponent<ClickOnTools>();
            Engine.RegisterAsset("UIRes/EmptyTool", empty);
            GameObject pic = Engine.NewPrefab("ToolPic");
            pic.AddComponent<Image>();
            Engine.RegisterAsset("UIRes/ToolPic", pic);
            GameObject read = Engine.NewPrefab("ReadTool");
            read.AddComponent<Image>();
            read.AddComponent<Button>();
            Engine.RegisterAsset("UIRes/ReadTool", read);
            GameObject paper = Engine.NewPrefab("Paper");
            paper.AddComponent<Image>();
            Engine.RegisterAsset("UsingThings/Paper", paper);
            RegisterMenuPrefabs();
            RegisterRoomPrefabs();
        }

        // The panels that the menu opens (update, more games, clear data) and the tips panels.
        public static void RegisterMenuPrefabs()
        {
            // The children come first, named root/no, root/ok, root/message1 and root/message,
            // which are the paths upDataPanel's Awake looks up. The component is added last, after
            // everything its Awake finds.
            GameObject update = Engine.NewPrefab("upDataPanel");
            Transform root = Add("root", update.transform).transform;
            AddButton("no", root);
            AddButton("ok", root);
            AddText("message1", root);
            AddText("message", root);
            update.AddComponent<upDataPanel>();
            Engine.RegisterAsset("upDataPanel", update);

            GameObject moreGames = Engine.NewPrefab("MoreGamePanel");
            // CreateMoreGameInfo is given its parts through fields. moreGamePre is a prefab of its
            // own, an Image with a Button, and is not a child of the panel.
            CreateMoreGameInfo more = moreGames.AddComponent<CreateMoreGameInfo>();
            more.moreGamePre = Engine.NewPrefab("MoreGame");
            more.moreGamePre.AddComponent<Image>();
            more.moreGamePre.AddComponent<Button>();
            more.content = Add("Content", moreGames.transform).transform;
            more.loading = AddText("Loading", moreGames.transform);
            more.close = AddButton("Close", moreGames.transform);
            Engine.RegisterAsset("UIRes/MoreGamePanel", moreGames);

            GameObject clear = Engine.NewPrefab("ClearDataPanel");
            // Yes and No each hold a Text named Text, so the two texts share a name and differ
            // only by their parent.
            ClearData clearData = clear.AddComponent<ClearData>();
            clearData.clearText = AddText("ClearText", clear.transform);
            clearData.yesB = AddButton("Yes", clear.transform);
            clearData.yes = AddText("Text", clearData.yesB.transform);
            clearData.noB = AddButton("No", clear.transform);
            clearData.no = AddText("Text", clearData.noB.transform);
            clearData.close = AddButton("Close", clear.transform);
            Engine.RegisterAsset("UIRes/ClearDataPanel", clear);

            GameObject about = Engine.NewPrefab("AboutMePanel");
            about.AddComponent<Image>();
            Engine.RegisterAsset("UIRes/AboutMePanel", about);

            GameObject tips = Engine.NewPrefab("TipsPanel");
            // Tips gets its picture, text, page label and three buttons as fields; the buttons are
            // stored as GameObjects, not as Buttons.
            Tips tipsPanel = tips.AddComponent<Tips>();
            tipsPanel.ima_Tips = Add("Picture", tips.transform, typeof(Image)).GetComponent<Image>();
            tipsPanel.text_Tips = AddText("Text", tips.transform);
            tipsPanel.text_TipsPage = AddText("Page", tips.transform);
            tipsPanel.btn_Last = AddButton("Last", tips.transform).gameObject;
            tipsPanel.btn_Next = AddButton("Next", tips.transform).gameObject;
            tipsPanel.btn_Close = AddButton("Close", tips.transform).gameObject;
            Engine.RegisterAsset("UIRes/TipsPanel", tips);

            GameObject lookAd = Engine.NewPrefab("lookAdPanel");
            lookAdpanel look = lookAd.AddComponent<lookAdpanel>();
            look.root = Add("root", lookAd.transform).transform;
            look.ok = AddButton("ok", look.root);
            look.cancel = AddButton("cancel", look.root);
            look.close = AddButton("close", look.root);
            Engine.RegisterAsset("UIRes/lookAdPanel", lookAd);
        }

        // The gold, look-ad, no-video, shop and pay panels and the waiting spinner, built as the
        // scripts' Find paths and fields name their parts.
        public static void RegisterShopPrefabs()
        {
            GameObject gold = Engine.NewPrefab("UnityADPanel");
            // Count sits under Getting and Close under Panel, so their paths from the prefab are
            // Getting/Count and Panel/Close. The UnityADPanel component is added after all of
            // them.
            AddText("Count", Add("Getting", gold.transform).transform);
            AddButton("Video", gold.transform);
            AddButton("PJ", gold.transform);
            AddText("PJToGetCoinsTxt", gold.transform);
            AddButton("Close", Add("Panel", gold.transform).transform);
            AddText("ExplainText", gold.transform);
            gold.AddComponent<UnityADPanel>();
            Engine.RegisterAsset("UIRes/UnityADPanel", gold);

            GameObject look = Engine.NewPrefab("lookAdPanel");
            Transform lookRoot = Add("root", look.transform).transform;
            Button ok = AddButton("Ok", lookRoot);
            Button cancel = AddButton("Cancel", lookRoot);
            Button close = AddButton("Close", lookRoot);
            // The buttons are handed to lookAdpanel through its fields as well as being placed
            // under root.
            lookAdpanel lookAd = look.AddComponent<lookAdpanel>();
            lookAd.root = lookRoot;
            lookAd.ok = ok;
            lookAd.cancel = cancel;
            lookAd.close = close;
            Engine.RegisterAsset("UIRes/lookAdPanel", look);

            GameObject noVideo = Engine.NewPrefab("noVideoPanel");
            noVideo.AddComponent<Image>();
            Engine.RegisterAsset("UIRes/noVideoPanel", noVideo);

            // The object from NewPrefab is reached through the ShopPanel added to it, and s, its
            // transform, is the parent of every part.
            ShopPanel shop = Engine.NewPrefab("ShopPanel").AddComponent<ShopPanel>();
            Transform s = shop.transform;
            shop.unlockText = AddText("UnlockText", s);
            shop.freeTipsT = AddText("FreeTipsText", s);
            shop.viewTipsWithGoldText = AddText("ViewTipsWithGoldText", s);
            shop.alltipsT = AddText("AllTipsText", s);
            shop.levelTipsT = AddText("LevelTipsText", s);
            shop.otherTipsT = AddText("OtherTipsText", s);
            shop.otherTipsT2 = AddText("OtherTipsText2", s);
            shop.goldCountText = AddText("GoldCount", s);
            shop.getFreeTips = AddButton("GetFreeTips", s);
            shop.viewTipsWithGold = AddButton("ViewTipsWithGold", s);
            shop.getAllTips = AddButton("GetAllTips", s);
            // Each of the four buy buttons holds its own Text named BuyText, so the name alone
            // does not tell them apart.
            shop.allTipsBuyText = AddText("BuyText", shop.getAllTips.transform);
            shop.getlevelTips = AddButton("GetLevelTips", s);
            shop.levelTipsBuyText = AddText("BuyText", shop.getlevelTips.transform);
            shop.getOtherTips = AddButton("GetOtherTips", s);
            shop.otherTipsBuyText = AddText("BuyText", shop.getOtherTips.transform);
            shop.getOtherTips2 = AddButton("GetOtherTips2", s);
            shop.otherTipsBuyText2 = AddText("BuyText", shop.getOtherTips2.transform);
            shop.close = AddButton("Close", s);
            shop.notEnoughText = AddText("NotEnough", s);
            // The not-enough message starts hidden.
            shop.notEnoughText.gameObject.SetActive(false);
            Engine.RegisterAsset("UIRes/ShopPanel", shop.gameObject);

            GameObject pay = Engine.NewPrefab("WX_ZFB_payPanel");
            // Every part hangs under root. WXBtn, ZFBBtn and closeBtn carry only an Image and no
            // Button component, and tt is the one Text.
            Transform payRoot = Add("root", pay.transform).transform;
            Add("bg", payRoot, typeof(Image));
            AddText("tt", payRoot);
            Add("WXBtn", payRoot, typeof(Image));
            Add("ZFBBtn", payRoot, typeof(Image));
            Add("closeBtn", payRoot, typeof(Image));
            pay.AddComponent<WX_ZFB_payPanel>();
            Engine.RegisterAsset("WX_ZFB_payPanel", pay);

            GameObject spinner = Engine.NewPrefab("DoRotate");
            // The spinner's Circle child carries the Image; DoRotate sits on the prefab root.
            Add("Circle", spinner.transform, typeof(Image));
            spinner.AddComponent<DoRotate>();
            Engine.RegisterAsset("DoRotate", spinner);
        }

        // The prefabs that room scripts load from Resources whatever the room: the dialogue mask, whose
        // two characters walk from their places to posA or posB to speak.
        public static void RegisterRoomPrefabs()
        {
            GameObject mask = Engine.NewPrefab("DialogueMask");
            // Color.clear makes the mask's Image fully transparent, and the mask itself serves as
            // contentMask.
            mask.AddComponent<Image>().color = Color.clear;
            DialogueControl dialogue = mask.AddComponent<DialogueControl>();
            dialogue.contentMask = mask.transform;
            dialogue.posA = Add("PosA", mask.transform).transform;
            // The two speaking spots lie 300 to either side of the mask's centre and 200 below it.
            dialogue.posA.localPosition = new Vector3(-300, -200, 0);
            dialogue.posB = Add("PosB", mask.transform).transform;
            dialogue.posB.localPosition = new Vector3(300, -200, 0);
            dialogue.characters = new List<Transform>();
            for (int i = 0; i < 2; i++)
            {
                Transform character = Add("Character" + i, mask.transform, typeof(Image)).transform;
                // Character0 waits at x -900 and Character1 at 900, both at y -200 like the spots.
                // Reaching a spot is therefore a move along x alone: 600 units for Character0 to
                // posA at -300, or 1200 to posB.
                character.localPosition = new Vector3(i == 0 ? -900 : 900, -200, 0);
                dialogue.characters.Add(character);
            }
            dialogue.dialogueContent = AddText("Content", mask.transform);
            Engine.RegisterAsset("UIRes/DialogueMask", mask);
        }

        // The scenes in build order (0 MenuScene, 1 the loading scene, 2 GameScene), the prefabs and the
        // first room.
        public static void Register()
        {
            // The prefabs and the first room are registered before the scenes, and all of it
            // before Program loads scene 0.
            RegisterPrefabs();
            // The room is built once, at registration, and stored under A0/A0StartDoor.
            Engine.RegisterAsset("A0/A0StartDoor", FirstRoom());
            Engine.RegisterScene("MenuScene", MenuScene);
            Engine.RegisterScene("LoadingScene", LoadingScene);
            Engine.RegisterScene("GameScene", GameScene);
        }

        // The first room, A0/A0StartDoor, holding a key to pick up.
        public static GameObject FirstRoom()
        {
            GameObject room = Engine.NewPrefab("A0StartDoor");
            // Key is made with new GameObject rather than Add, so it has a plain Transform and no
            // RectTransform.
            GameObject key = new GameObject("Key");
            key.transform.SetParent(room.transform, false);
            // It sits at (1, -1) in the room. Program turns the key's world position into a screen
            // point with Camera.main and presses there, and that press has to land on this
            // BoxCollider2D.
            key.transform.localPosition = new Vector3(1, -1, 0);
            key.AddComponent<SpriteRenderer>();
            key.AddComponent<BoxCollider2D>();
            key.AddComponent<GameContent.PickUpTool>().toolName = "Key";
            return room;
        }

        // A sound, blank: the game's sounds and music are art this project does not hold.
        private static AudioClip Clip(string name)
        {
            return new AudioClip { name = name };
        }

        // MenuScene: the kept managers (sound, with its sounds and music, purchases, game information),
        // those of the menu (more games, bought items, tips) and the menu's buttons.
        public static void MenuScene()
        {
            // All four roots are made inactive and woken at the end, so SoundsManager,
            // GameInformation, PurchaseManager and the managers start with every field below them
            // already set.
            GameObject sound = Root("SoundsManager");
            SoundsManager sounds = sound.AddComponent<SoundsManager>();
            sounds.audiosource = sound.AddComponent<AudioSource>();
            sounds.audiosource.clip = Clip("BGMusic");
            // The background music clip loops on the manager's own AudioSource; the other sounds
            // are separate clips held in fields.
            sounds.audiosource.loop = true;
            sounds.Pick = Clip("Pick");
            sounds.LoadPanel = Clip("LoadPanel");
            sounds.Put = Clip("Put");
            sounds.KeySound = Clip("KeySound");
            sounds.InvokeTool = Clip("InvokeTool");
            sounds.OpenTool = Clip("OpenTool");
            sounds.Back = Clip("Back");
            sounds.puzzleSolve = Clip("PuzzleSolve");
            sounds.RealOpenDoor = Clip("RealOpenDoor");
            sounds.Congratulations = Clip("Congratulations");
            sounds.Bubble = Clip("Bubble");
            sounds.magic = Clip("Magic");
            sounds.speaking = Clip("Speaking");
            // GameInformation's ids and addresses are set before it wakes.
            GameObject info = Root("GameInformation");
            GameInformation information = info.AddComponent<GameInformation>();
            information.switchID = "001";
            information.PJAddress = "http://pj.example/001";
            information.moreGameAddress = "http://moregame.example/001";
            // Nothing listens there: the scripts take the error; tests point these at their own listener.
            information.serverAddress = "http://127.0.0.1:9";
            information.gameInfoAddress = "http://127.0.0.1:9";
            GameObject purchases = Root("PurchaseManager");
            purchases.AddComponent<PurchaseManager>();
            GameObject managers = Root("Managers");
            // Each of the three menu managers gets an object of its own under one Managers root.
            Add("GetMoreGameInfo", managers.transform, typeof(GetMoreGameInfo));
            Add("SaveBuy", managers.transform, typeof(SaveBuy));
            Add("ReadXml", managers.transform, typeof(ReadXml));

            GameObject canvas = Root("Canvas");
            // Program finds Play by the path /Canvas/Panel/Play, so the names Canvas, Panel and
            // Play have to stay as they are.
            Transform panel = Add("Panel", canvas.transform).transform;
            Menu menu = panel.gameObject.AddComponent<Menu>();
            AddButton("Play", panel).onClick.AddListener(menu.ClickPlay);
            AddButton("Zan", panel).onClick.AddListener(menu.Zan);
            AddButton("AboutUs", panel).onClick.AddListener(menu.AboutUs);
            AddButton("MoreGame", panel).onClick.AddListener(menu.MoreGame);
            AddButton("BuyAD", panel).onClick.AddListener(menu.BuyAD);
            AddButton("Restore", panel).onClick.AddListener(menu.Restore);
            AddButton("ReStart", panel).onClick.AddListener(menu.ReStart);

            // The roots are woken in this order, so their Awake and OnEnable calls run in the same
            // order, and the canvas with Menu comes last, after the kept managers.
            sound.SetActive(true);
            info.SetActive(true);
            purchases.SetActive(true);
            managers.SetActive(true);
            canvas.SetActive(true);
        }

        // The loading scene: a text that types "Loading..." while GameScene loads.
        public static void LoadingScene()
        {
            GameObject canvas = Root("Canvas");
            // global:: names the LoadingScene component class, which this method's own name would
            // otherwise hide. Its t is the Loading text placed beside it.
            canvas.AddComponent<global::LoadingScene>().t = AddText("Loading", canvas.transform);
            canvas.SetActive(true);
        }

        // GameScene: the camera, the sparks shown where the screen is tapped, the room roots with
        // GameController, GameSave and the rooms' "Directional light", the UI that UIManager's fields
        // name, and the hunter chase's slider, eye and flash.
        public static void GameScene()
        {
            GameObject camera = Root("Main Camera");
            // MainCamera is the tag Camera.main looks for, and Program needs Camera.main to find
            // the key's screen point.
            camera.tag = "MainCamera";
            camera.AddComponent<Camera>();
            camera.AddComponent<CameraSizeAdjust>();
            camera.transform.position = new Vector3(0, 0, -10);

            GameObject tap = Root("TapToShowP");
            TapToShowP sparks = tap.AddComponent<TapToShowP>();
            // Sparks is a prefab with a ParticleSystem, not a scene object; TapToShowP holds it
            // along with the scene's camera.
            sparks.ps = Engine.NewPrefab("Sparks");
            sparks.ps.AddComponent<ParticleSystem>();
            sparks.mainC = camera.GetComponent<Camera>();

            GameObject game = Root("GameController");
            GameController controller = game.AddComponent<GameController>();
            controller.cam = camera.GetComponent<Camera>();
            // Content holds Main and Secondary. Rooms go under Main, and Program waits until Main
            // has a child before it looks for the first room's key.
            controller.contentRoot = Add("Content", game.transform).transform;
            controller.mainRoot = Add("Main", controller.contentRoot).transform;
            controller.secondaryRoot = Add("Secondary", controller.contentRoot).transform;
            Add("Directional light", controller.contentRoot);
            // GameSave sits on the same object as GameController. Program reads what was saved
            // through the PlayerPrefs keys SaveScene and GameSaveData0.
            game.AddComponent<GameSave>();
            game.AddComponent<SaveBuy>();

            GameObject canvas = Root("Canvas");
            UIManager ui = canvas.AddComponent<UIManager>();
            Transform panel = Add("Panel", canvas.transform).transform;
            ui.totalPanel = panel;
            // RightToolSizeAdjust goes on ToolRoot, whose children are the slots Program lists
            // with their useTimes.
            ui.toolRoot = Add("ToolRoot", panel, typeof(RightToolSizeAdjust)).transform;
            for (int i = 0; i < 5; i++)
            {
                // Five slots are stacked at x 500, from y 300 down in steps of 103: 300, 197, 94,
                // -9 and -112.
                Add("EmptyTool", ui.toolRoot, typeof(Image), typeof(ClickOnTools)).transform.position = new Vector3(500, 300 - 103 * i, 0);
            }
            RightToolSizeAdjust adjust = ui.toolRoot.GetComponent<RightToolSizeAdjust>();
            // tool1 and tool2 are the first two slots, so these lines have to come after the loop
            // that makes them.
            adjust.tool1 = ui.toolRoot.GetChild(0);
            adjust.tool2 = ui.toolRoot.GetChild(1);
            ui.usingRoot = Add("UsingRoot", panel).transform;
            ui.shopRoot = Add("ShopRoot", panel).transform;
            ui.tipsRoot = Add("TipsRoot", panel).transform;
            ui.bigBlackBG = Add("BigBlackBG", panel);
            AddButton("Close", ui.bigBlackBG.transform);
            // The big black background starts hidden, with a Close button inside it.
            ui.bigBlackBG.SetActive(false);
            ui.toolNameShowText = AddText("ToolName", panel);
            ui.optionsContent = Add("Options", panel).transform;
            ui.movePointA = Add("PointA", panel).transform;
            // PointA is at x 700 and PointB at x 400, 300 apart in world x.
            ui.movePointA.position = new Vector3(700, 0, 0);
            ui.movePointB = Add("PointB", panel).transform;
            ui.movePointB.position = new Vector3(400, 0, 0);
            ui.optionButton = AddButton("OptionButton", panel);
            // Gold, BackToMenu, MoreGame and Sound sit under Options, apart from the panel's own
            // buttons.
            ui.goldCreateButton = AddButton("Gold", ui.optionsContent);
            ui.backToMenuButton = AddButton("BackToMenu", ui.optionsContent);
            ui.moreGameButton = AddButton("MoreGame", ui.optionsContent);
            Button soundButton = AddButton("Sound", ui.optionsContent);
            // SoundSet sits on the Sound button, and its SetSound is that button's listener; both
            // sprites are blank and carry only a name.
            SoundSet soundSet = soundButton.gameObject.AddComponent<SoundSet>();
            soundSet.noSoundSprite = new Sprite { name = "NoSound" };
            soundSet.hasSoundSprite = new Sprite { name = "HasSound" };
            soundButton.onClick.AddListener(soundSet.SetSound);
            // UIManager keeps the gold count as the Text's Transform, not as the Text.
            ui.goldCountText = AddText("GoldCount", panel).transform;
            ui.tipsButton = AddButton("TipsButton", panel);
            ui.unityADButton = AddButton("UnityADButton", panel);
            // DOTweenAnimation scales the ad button up from zero whenever it is enabled. The
            // button starts hidden, so nothing plays until something shows it.
            ui.unityADButton.gameObject.AddComponent<DG.Tweening.DOTweenAnimation>();
            ui.unityADButton.gameObject.SetActive(false);
            panel.gameObject.AddComponent<adBtnControl>();
            ui.backToMain = AddButton("BackToMain", panel);
            ui.backToMain.gameObject.SetActive(false);
            HunterComming hunter = Add("HunterComming", panel, typeof(HunterComming)).GetComponent<HunterComming>();
            hunter.hunttingSlider = Add("Slider", hunter.transform, typeof(Slider)).GetComponent<Slider>();
            // The slider runs up to 12 and, like the eye and the flash, starts hidden.
            hunter.hunttingSlider.maxValue = 12;
            hunter.hunttingSlider.gameObject.SetActive(false);
            hunter.eye = Add("Eye", hunter.transform, typeof(Image));
            hunter.eye.SetActive(false);
            hunter.tFShowJustOnce = Add("Flash", hunter.transform, typeof(Image));
            hunter.tFShowJustOnce.SetActive(false);
            ui.choosingToolSprite = Resources.Load<Sprite>("UIRes/ChoosingTool");
            // ScreenBlack starts hidden.
            ui.screenBlack = Add("ScreenBlack", panel, typeof(Image), typeof(ScreenBlack));
            ui.screenBlack.SetActive(false);

            // The camera wakes first and the canvas with UIManager last, so the camera and the
            // controller are awake before the UI.
            camera.SetActive(true);
            tap.SetActive(true);
            game.SetActive(true);
            canvas.SetActive(true);
        }
    }
}
