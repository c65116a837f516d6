/*
 * Builds a tower stage scene (stages 1 to 12) object by object. Stage first creates the manager,
 * the player with its hidden hero models, the camera rig, the HUD and the panels that start
 * hidden. It then adds the dialogue, the ads, the floors, the corner turners and the fall walls,
 * hands floor 1 to StageHazards, and adds the tutorial on stage 1 or the ending on stage 12.
 * Scripts are wired by direct assignment, or through Field where a field's name is built from a
 * floor number or a label name; fields a stage has no object for are cleared with s.Unset. The
 * floor array must be filled before the turners, fall walls, hazards and ending read it, and
 * firstTurn must be set before the tutorial branch uses it.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Play
{
    public static partial class Scenes
    {
        // The tower of the twelve stages: a square tower whose faces are its floors (floor 1 runs
        // along +x on the face z = -10.47, each floor turns a corner onto the next face, 1: +x,
        // 2: +z, 3: -x, 4: -z), with RotatorColider1..7 at the corners (tagged "Cam1" for the
        // player's camera turn) and RotatorColider8 at the top. Stage 1 has 4 floors, stage 12
        // has 5, the others 8. Each stage's hazards sit on floor 1, adding a kind per stage.
        static void Stage(SceneFile s, int number)
        {
            // Manager adds the GameManager with its hidden loading image; UI goes onto that same
            // object rather than a new one.
            GameManager gm = Manager(s);
            UI ui = s.Add<UI>(gm.gameObject);
            // Floor count: stage 1 gives 4, stage 12 gives 5 and any other stage 8; it bounds the
            // floor, turner and fall-wall loops below.
            int floors = number == 1 ? 4 : number == 12 ? 5 : 8;

            // The player, its model (the heroes' models inside it) and the stage's data hub.
            GameObject playerObject = s.Object("Player", null, "Player");
            s.Add<CharacterController>(playerObject);
            Player player = s.Add<Player>(playerObject);
            player.damage = 5;
            GameObject model = s.Object("Model", playerObject.transform);
            PlayerControler playerControler = s.Add<PlayerControler>(model);
            playerControler.animator = model.AddComponent<Animator>();
            Item item = s.Add<Item>();
            item.what_Stage = number;
            // Each of the sixteen names becomes a hidden child of the model with a Renderer, and
            // is stored by reflection in the Item field of exactly that name, so every name here
            // must match a public field on Item.
            foreach (string name in new[] { "black_knight", "white_knight", "king_knight", "king_women_knigh", "king_Sentry", "skeleton_king", "skeleton_knight", "skeleton_Sentry", "grand", "skeleton", "merry", "duver", "durabel", "king", "queen", "princess" })
            {
                GameObject hero = s.Object(name, model.transform, null, false);
                hero.AddComponent<Renderer>();
                Field(item, name, hero);
            }
            // Placed once its model is inside it, so that the model stands on it.
            playerObject.transform.position = new Vector3(-9f, 0.5f, -10.47f);

            // Camera (a pivot at the tower's axis that turns at each corner), light, ambience.
            GameObject pivot = s.Object("CamraTracking");
            // The pivot sits on the tower's vertical axis, and its starting position is also the
            // tracker's first target.
            pivot.transform.position = new Vector3(0f, 3.67f, 0f);
            CamraTracking tracking = s.Add<CamraTracking>(pivot);
            tracking.targetPosition = pivot.transform.position;
            GameObject cameraObject = s.Object("Main Camera", pivot.transform);
            // This is set in world space after parenting: the same height as the pivot and
            // 17.51652 out along -z, so the camera faces floor 1's face (z = -10.47) from outside,
            // and turning the pivot swings it round the tower.
            cameraObject.transform.position = new Vector3(0f, 3.67f, -17.51652f);
            Camera cam = cameraObject.AddComponent<Camera>();
            cam.orthographicSize = 6.4f;
            s.Add<FollowCam>(cameraObject).target = pivot.transform;
            // DeathCam gets the same Camera component that Save is given below, plus a hidden
            // poison overlay.
            DeathCam deathCam = s.Add<DeathCam>(cameraObject);
            deathCam.cam = cam;
            deathCam.PoisonImage = s.Object("PoisonImage", null, null, false);
            GameObject lightObject = s.Object("Directional Light");
            lightObject.transform.rotation = Quaternion.Euler(39.56f, 321.6f, 0f);
            s.Add<RotateLight>(lightObject).enabled = false;
            s.Add<FollowPlayer>();
            s.Add<SkyboxRotator>();
            s.Add<FogController>();

            // Sounds that several scripts share.
            AudioSource music = s.Part<AudioSource>("BackgroundMusic");
            // Each of these AudioSources is one instance handed to several scripts: the music goes
            // to UI, ClearPopup, Save and, on stage 12, the ending; the cannon sound goes to UI
            // and the cannon spawner; the rotate sound goes to Player and Save.
            AudioSource cannonSound = s.Part<AudioSource>("CannonSound");
            player.audioSource = s.Part<AudioSource>("RotateSound");

            // HUD: hp, the floor banner, the potion bar, the timer, the controls.
            ui.hp = Label(s, "hp", null);
            ui.hpSlider = s.Part<Slider>("hpSlider");
            ChageHpColor hpColor = s.Add<ChageHpColor>();
            hpColor.hpImage = s.Part<Image>("hpFill", ui.hpSlider.transform);
            // The fill's starting sprite and normalImage are one and the same new Sprite object.
            hpColor.hpImage.sprite = hpColor.normalImage = new Sprite { name = "normalImage" };
            ui.pause = s.Part<Image>("pauseButton");
            ui.bag = s.Part<Image>("bag");
            ui.fade = s.Part<Image>("fade");
            // The fade image starts opaque black and active, while the death fade starts fully
            // transparent and hidden.
            ui.fade.color = new Color(0f, 0f, 0f, 1f);
            ui.image = s.Part<Image>("deathFade", null, false);
            ui.image.color = new Color(0f, 0f, 0f, 0f);
            ui.audioSource = music;
            ui.cannonSound = cannonSound;
            ui.floorBackGroundRect = StageRect(s, "floorBackGround", null, false, 0f, 0f);
            ui.floorBackGroundImage = ui.floorBackGroundRect.gameObject.AddComponent<Image>();
            Translation_Stage tr = s.Add<Translation_Stage>();
            // One hidden label serves as both UI.floorText and Translation_Stage.tower_of_Failure,
            // and row -1 leaves its text unset.
            ui.floorText = tr.tower_of_Failure = Label(s, "floorText", null, -1, false);
            GameObject inven = s.Object("inven");
            // For each of the five colours, a text label inside the inventory fills Item's
            // <colour>_potion_text and an image fills <colour>_potion_Image, both matched by name.
            foreach (string potion in new[] { "blue", "orange", "red", "purple", "rainbow" })
            {
                StageLabels(s, item, inven, potion + "_potion_text");
                Field(item, potion + "_potion_Image", s.Part<Image>(potion + "_potion_Image", inven.transform));
            }
            Timer timer = s.Add<Timer>();
            // The timer label is shared with Item.timer_Text; only its Text component is disabled,
            // and its object stays active.
            timer.text = item.timer_Text = Label(s, "timer", null);
            timer.text.enabled = false;
            RectTransform stick = StageRect(s, "Joystick", null, true, 0f, -5f);
            s.Add<FloatingJoystick>(stick.gameObject);
            s.Add<JoyButton>(StageRect(s, "JumpButton", null, true, 0f, 539.2323f).gameObject);
            JoyController joy = s.Add<JoyController>();
            joy.joystick_background = StageRect(s, "JoystickBackground", null, true, 0f, 173f);

            // Panels that start hidden, with their labels inside.
            GameObject pausePanel = ui.PauseBagBackGround = s.Object("PauseBagBackGround", null, null, false);
            // The pause panel's captions belong to Translation_Stage, while its current-floor
            // label belongs to Item.
            StageLabels(s, tr, pausePanel, "stage_continue", "setting", "stop", "setting_floor");
            StageLabels(s, item, pausePanel, "setting_floor_current");

            GameObject settingPanel = s.Object("Setting", null, null, false);
            Setting setting = s.Add<Setting>(settingPanel);
            s.Unset(setting, "mainServer", "mainServer_Chr");
            StageLabels(s, tr, settingPanel, "setting_2", "music", "sfx", "master_Volume");
            setting.materVolumeSlider = s.Part<Slider>("materVolumeSlider", settingPanel.transform);
            joy.Change_Left_Right_Image = s.Part<Image>("Change_Left_Right_Image", settingPanel.transform);

            GameObject deathPopup = s.Object("DeathPopup", null, null, false);
            // The death popup's Canvas is also UI.canvas, and the popup's panel, slider, countdown
            // and fade all sit inside it.
            ui.canvas = deathPopup.AddComponent<Canvas>();
            PopUpUi popUp = s.Add<PopUpUi>(deathPopup);
            popUp.rectTransform = StageRect(s, "popupPanel", deathPopup.transform, true, 0f, 0f);
            popUp.slider = s.Part<Slider>("countdownSlider", deathPopup.transform);
            popUp.text = Label(s, "countdown", deathPopup);
            StageLabels(s, popUp, deathPopup, "There_is_still_chance", "you_can_revive");
            popUp.ad = s.Object("ad", deathPopup.transform);
            popUp.ad_2 = s.Object("ad_2", deathPopup.transform, null, false);
            popUp.image = s.Part<Image>("popupFade", deathPopup.transform, false);
            popUp.image.color = new Color(0f, 0f, 0f, 0f);
            StageLabels(s, item, deathPopup, "floor_reward_Text");
            StageLabels(s, tr, deathPopup, "retry");
            item.gem_warnning = s.Object("gem_warnning", null, null, false);
            // The warning's text comes from menu row 129 through Ko, in Korean.
            Label(s, "gem_warnning_text", item.gem_warnning, 129);

            GameObject clearObject = s.Object("ClearPopup", null, null, false);
            ClearPopup clear = s.Add<ClearPopup>(clearObject);
            clear.rectTransform = StageRect(s, "clearPanel", clearObject.transform, true, 0f, 0f);
            clear.rectTransform2 = StageRect(s, "clearLight", clearObject.transform, true, 0f, 0f);
            clear.image = s.Part<Image>("clearBackdrop", clearObject.transform);
            clear.image.color = new Color(0f, 0f, 0f, 0f);
            clear.image2 = s.Part<Image>("clearFade", clearObject.transform, false);
            clear.backGoundSound = music;
            StageLabels(s, item, clearObject, "clearTime_Text", "bestTime_Text", "new_text", "reward_Text", "reward_x2_Text", "reward_x2_Text_2");
            // This works only after the StageLabels call above, which is what assigns
            // item.new_text; if moved earlier, it would dereference null.
            item.new_text.text = "NEW";
            item.chr_Bonus_Text = Label(s, "chr_Bonus_Text", clearObject, -1, false);
            item.reward_x2_Image = s.Part<Image>("reward_x2_Image", clearObject.transform);
            item.reward_x2_Image_2 = s.Part<Image>("reward_x2_Image_2", clearObject.transform);
            StageLabels(s, tr, clearObject, "rewardx2");

            item.server_warnning = s.Object("server_warnning", null, null, false);
            StageLabels(s, tr, item.server_warnning, "notice", "check_network");

            // The revive handler, sharing what it resets with the HUD and the camera.
            Save save = s.Add<Save>();
            save.DeathPopup = deathPopup;
            save.BackGround = ui.image.gameObject;
            save.cam = cam;
            // The reset target is the model, not the Player root, and the animator is the one
            // added to that same model.
            save.chrReset = model;
            save.animator = playerControler.animator;
            save.backGoundSound = music;
            save.rotateSound = player.audioSource;
            save.pause = ui.pause.gameObject;
            save.bag = ui.bag.gameObject;

            // Dialogue: the chat box (quests, tutorial), its typed text and the quest NPC.
            GameObject chatPanel = s.Object("chat", null, null, false);
            Chat chat = s.Add<Chat>(chatPanel);
            // The chat panel starts hidden; its arrow rect is created first and the Image is then
            // added to that same object.
            chat.arrowRectTransform = StageRect(s, "chatArrow", chatPanel.transform, true, 0f, 0f);
            chat.arrowImage = chat.arrowRectTransform.gameObject.AddComponent<Image>();
            chat.clickText = Label(s, "clickText", chatPanel);
            // TypeEffect lives on the chatText label's own object and points back at the panel.
            TypeEffect typeEffect = s.Add<TypeEffect>(Label(s, "chatText", chatPanel).gameObject);
            typeEffect.chat = chatPanel;
            typeEffect.chr_main = s.Object("chr_main", chatPanel.transform);
            typeEffect.chr_main_2 = s.Object("chr_main_2", chatPanel.transform, null, false);
            typeEffect.map = s.Object("map", null, null, false);
            // scene2 is set only in the prologue scene, so here it is cleared.
            s.Unset(typeEffect, "scene2");
            // Each quest stage names its own speaker; TypeEffect.Start fills the first one set
            // (stage 12's is the skeleton king; no stage's dialogue is grand's).
            string[] speakers = { "sentry", "durabal", "duver", "black_knight", "grand", "skeleton_king" };
            // These are stage numbers matched to speakers index for index. Stage 3 matches sentry
            // (index 0), so only that label is made and the other five fields are cleared. Stage
            // 12 gets skeleton_king. grand's 0 matches no stage that Build accepts. A stage listed
            // nowhere, such as 5, clears all six.
            int[] speakerStage = { 3, 6, 9, 11, 0, 12 };
            for (int i = 0; i < speakers.Length; i++)
            {
                if (speakerStage[i] == number) Field(typeEffect, speakers[i], Label(s, speakers[i], chatPanel));
                else s.Unset(typeEffect, speakers[i]);
            }
            Quest_Stage quest = s.Add<Quest_Stage>();
            quest.enabled = false;
            quest.chat_object = chatPanel;
            quest.nickname = Label(s, "nickname", chatPanel);
            s.Add<Stage_Quest_Achivement>();
            GameObject npcObject = item.quest_npc_object = s.Object("QuestNpc", null, null, false);
            s.Add<Npc>(npcObject).animator = npcObject.AddComponent<Animator>();
            // On stage 12 the rock is a top-level, active object with ending set. On other stages
            // it is a child of the hidden quest NPC, so it stays inactive in the hierarchy while
            // the NPC is hidden.
            Rock rock = s.Add<Rock>(number == 12 ? s.Object("Rock") : s.Object("Rock", npcObject.transform));
            rock.ending = number == 12;
            s.Unset(rock, "poison");

            // Ads: the scene's bridge and the ad service (kept across scenes, with the store).
            GameObject adObject = s.Object("AD");
            // The purchaser and the ad bridge share one object, while the AD_Controller has
            // main_Ad and mainServer cleared.
            s.Add<InAppPurchaser>(adObject);
            s.Add<AD>(adObject);
            s.Unset(s.Add<AD_Controller>(), "main_Ad", "mainServer");

            // The floors and the corners between them.
            GameObject[] stage = new GameObject[9];
            for (int f = 1; f <= 8; f++)
            {
                // Only floor 1 starts active. Save receives stage1 to stage7 by name, and only for
                // floors that exist.
                stage[f] = f <= floors ? s.Object("stage" + f, null, null, f == 1) : null;
                if (f <= 7 && stage[f] != null) Field(save, "stage" + f, stage[f]);
            }
            // There is one corner per turn, in floor order, each about 9.8 higher than the last.
            // The first is at the +x end of floor 1 on the face z = -10.47, and the second at the
            // +z end of floor 2 on the face x = 10.47.
            Vector3[] corner = { new Vector3(10.65f, 4f, -10.47f), new Vector3(10.47f, 13.8f, 10.65f), new Vector3(-10.57f, 23.5f, 10.49f), new Vector3(-10.47f, 33.3f, -10.63f), new Vector3(10.6f, 43f, -10.43f), new Vector3(10.47f, 52.8f, 10.73f), new Vector3(-10.66f, 62.6f, 10.39f) };
            System.Type[] rotators = { typeof(RotatorColider), typeof(RotatorColider2), typeof(RotatorColider3), typeof(RotatorColider4), typeof(RotatorColider5), typeof(RotatorColider6), typeof(RotatorColider7) };
            RotatorColider firstTurn = null;
            // This makes floors - 1 turners: 3 on stage 1 (RotatorColider to RotatorColider3), 4
            // on stage 12 and 7 elsewhere. Turner f gets floors f and f + 1 by name, and since f +
            // 1 never passes the floor count, neither is null.
            for (int f = 1; f < floors; f++)
            {
                GameObject turn = s.Object(rotators[f - 1].Name, null, "Cam1");
                turn.transform.position = corner[f - 1];
                Component rotator = turn.AddComponent(rotators[f - 1]);
                Field(rotator, "stage" + f, stage[f]);
                Field(rotator, "stage" + (f + 1), stage[f + 1]);
                // This keeps the first turner. ?? evaluates its right side only while firstTurn is
                // null, so the cast runs just on the first pass, where the type is RotatorColider
                // itself.
                firstTurn = firstTurn ?? (RotatorColider)rotator;
            }
            GameObject top = s.Object("RotatorColider8");
            // Top trigger height: 4 floors gives 33.2, 5 gives 43 and 8 gives 72.4.
            top.transform.position = new Vector3(0f, 9.8f * floors - 6f, 0f);
            s.Add<RotatorColider8>(top).clearPopup = clear;

            // Falls: one floor down, four floors down (from floor 5..8 to 1..4), the very bottom.
            s.Add<FailWall>(s.Object("FailWall", stage[2].transform));
            System.Type[] falls = { typeof(FailWall1), typeof(FailWall2), typeof(FailWall3), typeof(FailWall4) };
            // Floors 5 and up each get a wall linked to the floor four below. Stage 1 gets none,
            // stage 12 gets FailWall1 on floor 5, and the others get FailWall1 to FailWall4 on
            // floors 5 to 8.
            for (int f = 5; f <= floors; f++)
            {
                Component fall = s.Object(falls[f - 5].Name, stage[f].transform).AddComponent(falls[f - 5]);
                Field(fall, "stage" + (f - 4), stage[f - 4]);
                Field(fall, "stage" + f, stage[f]);
            }
            s.Add<VeryBottomFailWall>(s.Object("VeryBottomFailWall")).transform.position = new Vector3(0f, -20f, 0f);

            StageHazards(s, number, stage[1].transform, cannonSound);

            // Stage 1 has at least one turner, so firstTurn is set. The chained assignment gives
            // one hidden arrow to both the tutorial and that first turner; other stages clear both
            // fields instead.
            if (number == 1) StageTutorial(s, ui, inven, chatPanel).signal_Arrow = firstTurn.signal_Arrow = s.Object("signal_Arrow", null, null, false);
            else
            {
                s.Unset(typeEffect, "tutorial_Stage1");
                s.Unset(firstTurn, "signal_Arrow");
            }
            if (number == 12)
            {
                Scene1_Ending ending = s.Add<Scene1_Ending>();
                ending.background_music = music;
                ending.clearbox = s.Object("clearbox", null, null, false);
                // The skeleton king and the princess asleep (lying) at the top; the memory and the
                // curse's light over the screen start hidden.
                ending.skeleton_King = s.Object("SkeletonKing", stage[floors].transform);
                ending.princess = s.Object("Princess", stage[floors].transform);
                ending.princess.transform.rotation = Quaternion.Euler(0f, 0f, 90f);
                ending.memory = s.Part<Image>("memory", null, false);
                ending.memory.color = new Color(1f, 1f, 1f, 0f);
                ending.curse_Light = s.Part<Image>("curse_Light", null, false);
                ending.curse_Light.color = new Color(1f, 1f, 1f, 0f);
            }
            else
            {
                // Outside stage 12, the ending fields on UI and TypeEffect are cleared.
                s.Unset(ui, "scene1_Ending");
                s.Unset(typeEffect, "scene1_Ending");
            }
        }

        // A label inside the panel for each named Text field of the script.
        static void StageLabels(SceneFile s, Component script, GameObject panel, params string[] fields)
        {
            // Each name serves as both the new label's object name and the script's field name.
            foreach (string field in fields) Field(script, field, Label(s, field, panel));
        }

        static RectTransform StageRect(SceneFile s, string name, Transform parent, bool active, float x, float y)
        {
            RectTransform rect = s.Part<RectTransform>(name, parent, active);
            rect.anchoredPosition = new Vector2(x, y);
            return rect;
        }

        static GameObject StagePiece(SceneFile s, string name, Transform floor, string tag, float x, float y, bool active = true)
        {
            GameObject piece = s.Object(name, floor, tag, active);
            // x and y are world coordinates, and z is fixed at -10.47 (floor 1's face) whatever
            // the parent, so a piece that needs another depth has its position overwritten
            // afterwards.
            piece.transform.position = new Vector3(x, y, -10.47f);
            return piece;
        }

        // Floor 1's hazards, a kind more each stage: spikes, a ladder and a bird (1); side spikes,
        // a second ladder and a sinking floor (2); a lift and a cannon (3); a spear (4); a saw (5);
        // a falling log (6); poison (7 on).
        static void StageHazards(SceneFile s, int number, Transform floor, AudioSource cannonSound)
        {
            // This is the base kit every stage gets. Each if below adds to it, so stage 4 gets the
            // pieces of stages 1 to 4.
            s.Add<DamgeDirection>(StagePiece(s, "Spike", floor, "Damge", -6f, 0f));
            s.Add<Ladder>(StagePiece(s, "Ladder", floor, "Ladder", -3f, 2f));
            StagePiece(s, "LadderTop", floor, "LadderTop", -3f, 5f);
            GameObject bird = StagePiece(s, "Bird", floor, null, 0f, 1.5f);
            s.Add<BridControllder>(bird).animator = bird.AddComponent<Animator>();
            if (number >= 2)
            {
                GameObject side = StagePiece(s, "SideSpike", floor, "Damge2", -6f, 0f);
                // The position is overwritten to z = -10 after StagePiece's -10.47, moving the
                // side spike slightly off the face; the side poison zone below is moved the same
                // way.
                side.transform.position = new Vector3(-6f, 0f, -10f);
                s.Add<DamgeSideDirection>(side);
                s.Add<Ladder2>(StagePiece(s, "Ladder2", floor, "Ladder", 1f, 2f));
                s.Add<Down>(StagePiece(s, "SinkFloor", floor, "Down", 2f, 0f));
            }
            if (number >= 3)
            {
                s.Add<Up>(StagePiece(s, "Lift", floor, null, 4f, 0f));
                GameObject cannon = StagePiece(s, "Cannon", floor, null, 9f, 1f);
                // The ball starts hidden at the cannon's spot, tagged Damge and carrying
                // DamgeDirection. The spawner holds the ball and the barrel's CannonMove.
                CannonBallSpawn spawn = s.Add<CannonBallSpawn>(cannon);
                spawn.cannonSound = cannonSound;
                spawn.cannonMove = s.Add<CannonMove>(s.Object("CannonBarrel", cannon.transform));
                GameObject ball = StagePiece(s, "CannonBall", floor, "Damge", 9f, 1f, false);
                spawn.cannonBall = s.Add<CannonBall>(ball);
                s.Add<DamgeDirection>(ball);
            }
            if (number >= 4)
            {
                GameObject spear = StagePiece(s, "Spear", floor, "Spear", 5.5f, 0f);
                spear.transform.localScale = new Vector3(1f, 0.88936f, 1f);
                // SpearTip is a child of the spear, so it moves with it, but StagePiece still
                // places it in world space.
                s.Add<DamgeDirection>(StagePiece(s, "SpearTip", spear.transform, "Damge", 5.5f, 0.5f));
                // The controller is given its Shake and a time of 1, and the check trigger 3 above
                // the spear points back at it.
                SpearControl control = s.Add<SpearControl>(spear);
                control.shake = s.Add<Shake>(spear);
                control.time = 1f;
                s.Add<SpearCheck>(StagePiece(s, "SpearCheck", floor, null, 5.5f, 3f)).spearControl = control;
            }
            if (number >= 5)
            {
                // The saw is a child of its rail, both placed at (0, 3), and the blade is a child
                // of the saw.
                GameObject saw = StagePiece(s, "Saw", StagePiece(s, "SawRail", floor, null, 0f, 3f).transform, "Damge", 0f, 3f);
                s.Add<DamgeDirection>(saw);
                s.Add<RepeatMovement>(saw).rotater = s.Add<Rotater>(s.Object("Blade", saw.transform));
            }
            if (number >= 6)
            {
                WoodSpawn spawn = s.Add<WoodSpawn>(StagePiece(s, "WoodSpawn", floor, null, 6f, 10f));
                // The log starts hidden at the spawner's position; the spawner gets its
                // TopToBottom and a new Rigidbody.
                GameObject wood = StagePiece(s, "Wood", floor, "TopToBottom", 6f, 10f, false);
                spawn.wood = s.Add<TopToBottom>(wood);
                spawn.rb = wood.AddComponent<Rigidbody>();
            }
            if (number >= 7)
            {
                s.Add<DamgeDirectionPosion>(StagePiece(s, "PoisonZone", floor, null, 7f, 0f));
                GameObject side = StagePiece(s, "SidePoisonZone", floor, null, 7f, 0f);
                side.transform.position = new Vector3(7f, 0f, -10f);
                s.Add<DamgeSideDirection2>(side);
            }
        }

        // Stage 1's tutorial: its hints start hidden, its nine step triggers lie along the floor
        // (all inside it, so they go when it turns itself off for a player past stage 1).
        static Tutorial_Stage1 StageTutorial(SceneFile s, UI ui, GameObject inven, GameObject chatPanel)
        {
            // The tutorial object itself is active, while its arrows, rock image and fades start
            // hidden.
            GameObject tutorialObject = s.Object("Tutorial_Stage1");
            Tutorial_Stage1 tutorial = s.Add<Tutorial_Stage1>(tutorialObject);
            tutorial.chat = chatPanel;
            tutorial.bag = ui.bag.gameObject;
            tutorial.inven = inven;
            tutorial.joyStick_Controller = StageRect(s, "joyStick_Controller", tutorialObject.transform, false, 0f, 0f);
            tutorial.upDownArrow = s.Object("upDownArrow", tutorialObject.transform, null, false);
            tutorial.chat_2 = s.Part<Chat>("upDownArrowChat", tutorial.upDownArrow.transform);
            tutorial.upDownArrow2 = s.Object("upDownArrow2", tutorialObject.transform, null, false);
            tutorial.upDownRockImage = s.Part<Image>("upDownRockImage", tutorialObject.transform, false);
            tutorial.bagFadeImage = s.Part<Image>("bagFadeImage", tutorialObject.transform, false);
            tutorial.invenFade = s.Part<Image>("invenFade", tutorialObject.transform, false);
            tutorial.move_end = Label(s, "move_end", tutorialObject);
            // Nine triggers sit at x = -8, -6 ... 8 (i = 0 gives -8, i = 8 gives 8) and y = 0.5,
            // all children of the tutorial object.
            for (int i = 0; i < 9; i++)
                s.Add<Tutorial_Collider>(StagePiece(s, "Tutorial_Collider", tutorialObject.transform, null, -8f + 2f * i, 0.5f));
            return tutorial;
        }
    }
}
