/*
 * Builds the lobby scene from code. It adds the lobby's scripts to the SceneFile, then creates the
 * objects and labels those scripts expect and stores them in the scripts' public fields; most
 * panels start hidden. LobbyLabels turns a short text spec into many labels. LobbyInside uses
 * reflection to create whatever public parts a script still lacks, and LobbyGet reads a field back
 * by name. Order matters: LobbyInside fills only fields that are still null, so objects set by
 * hand must come before it. Calls to LobbyGet must come after it, once the fields it reads exist.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace Play
{
    public static partial class Scenes
    {
        // The heroes' field stems in card order (card_index 0..15), as MainServer_Chr,
        // Main_Server_Chr_Select and Rank_Animation name their fields.
        static readonly string[] lobbyHeroes = { "black_knight", "white_knight", "king_knight", "king_women_knigh", "king_Sentry", "skeleton_king", "skeleton_knight", "skeleton_Sentry", "grand", "skeleton", "merry", "duver", "durabel", "king", "queen", "princess" };
        /// <summary>
        /// Twelve floor ranges, one per stage: entry n-1 belongs to stage n. The stage map uses all
        /// twelve. The ranking uses the first eleven, so "85 ~ 89" appears only on the map.
        /// </summary>
        static readonly string[] lobbyFloors = { "1 ~ 4", "5 ~ 12", "13 ~ 20", "21 ~ 28", "29 ~ 36", "37 ~ 44", "45 ~ 52", "53 ~ 60", "61 ~ 68", "69 ~ 76", "77 ~ 84", "85 ~ 89" };
        /// <summary>
        /// The colour given to the parts of every stage after the first, which greys them out on
        /// the map.
        /// </summary>
        static readonly Color lobbyGrey = new Color(0.33f, 0.33f, 0.33f, 1f);

        /// <summary>The lobby: the hero on show, the counts, the start button and its stage map, and the
        /// panels a button opens (settings, shop, quests, ranking, inventory, popups), hidden at first.</summary>
        static void Main(SceneFile s)
        {
            Manager(s);
            MainServer server = s.Add<MainServer>();
            MainServer_Potion potion = s.Add<MainServer_Potion>();
            MainServer_Chr chr = s.Add<MainServer_Chr>();
            Main_Server_Chr_Select select = s.Add<Main_Server_Chr_Select>();
            MainServer_Stage stage = s.Add<MainServer_Stage>();
            MainSound sound = s.Add<MainSound>();
            Translation tr = s.Add<Translation>();
            Main_Ad mainAd = s.Add<Main_Ad>();
            AD_Controller adController = s.Add<AD_Controller>();
            s.Unset(adController, "item", "save"); // the stage scenes' scripts
            GameObject ads = s.Object("AD");
            s.Add<AD>(ads);
            s.Add<InAppPurchaser>(ads);
            LevelMove level = s.Add<LevelMove>();
            Achivement quests = s.Add<Achivement>();
            ChageLevelImage startImage = s.Add<ChageLevelImage>();
            Tutorial tutorial = s.Add<Tutorial>();
            s.Add<Hack_Detector>();
            sound.randomSound = s.Part<AudioSource>("randomSound");
            sound.randomSound.clip = new AudioClip();

            // The lobby itself.
            GameObject lobby = s.Object("lobby");
            server.coin_amount = Label(s, "coin_amount", lobby);
            server.gem_amount = Label(s, "gem_amount", lobby);
            server.hp_amount = Label(s, "hp_amount", lobby);
            server.map_amount = Label(s, "map_amount", lobby);
            select.nickname = level.nickname = Label(s, "nickname", lobby);
            // Each entry is "field:row". For example, "shop:122" makes a label named shop inside
            // lobby, stores it in tr.shop and gives it row 122.
            LobbyLabels(s, tr, lobby, "shop:122 notice_Board:12 character:13 inventory:14 setting:54 map_of_the_tower:38 quest:83");
            level.startButton = s.Object("startButton", lobby.transform);
            // One Image is stored in both scripts. A sprite set by LevelMove or by ChageLevelImage
            // changes the same button.
            level.buttonImage = startImage.StartButton = level.startButton.AddComponent<Image>();
            // The button starts with the first of its two sprites, so StartFirstImage and the
            // button's sprite are the same object.
            startImage.StartFirstImage = startImage.StartButton.sprite = new Sprite { name = "StartFirstImage" };
            startImage.StartSecondImage = new Sprite { name = "StartSecondImage" };
            // LevelMove's text and the translation's game_Start are the same label, on the start
            // button, with row 36.
            level.text = tr.game_Start = Label(s, "game_Start", level.startButton, 36);
            level.settingButton = s.Object("settingButton", lobby.transform);
            // This is the first of two hidden images named "fadeImage". Tutorial gets its own
            // below, so a lookup by that name finds only one of them.
            level.fadeImage = s.Part<Image>("fadeImage", null, false);
            // Fully transparent black. The start fade below starts fully opaque.
            level.fadeImage.color = new Color(0, 0, 0, 0);
            level.startFade = s.Part<Image>("startFade");
            level.startFade.color = new Color(0, 0, 0, 1);
            level.moveTop = s.Object("moveTop", null, null, false);
            level.moveMain = s.Object("moveMain", null, null, false);
            tutorial.startArrow = s.Object("startArrow", lobby.transform, null, false);
            tutorial.stageArrow = s.Object("stageArrow", null, null, false);
            // The tutorial's stage arrow also carries a Chat, which gets its own RectTransform and
            // Image on the same object.
            Chat arrow = s.Add<Chat>(tutorial.stageArrow);
            arrow.arrowRectTransform = tutorial.stageArrow.AddComponent<RectTransform>();
            arrow.arrowImage = tutorial.stageArrow.AddComponent<Image>();
            s.Unset(arrow, "clickText");
            tutorial.fadeImage = s.Part<Image>("fadeImage", null, false);
            tutorial.gameStartFadeImage = s.Part<Image>("gameStartFadeImage", null, false);
            tutorial.gameStageFadeImage = s.Part<Image>("gameStageFadeImage", null, false);

            // The hero on show: one model of each, the King's knight out (Awake takes it as current).
            Animator hero = s.Part<Animator>("hero");
            // The lobby's hero selection and its level mover drive one shared Animator.
            select.animator = level.animator = hero;
            hero.transform.localPosition = new Vector3(0.029f, -0.884f, -0.9724897f);

            // The stage map, opened by the start button (LevelMove.MoveLevel).
            level.levelImage = s.Object("levelImage", null, null, false);
            LobbyLabels(s, tr, level.levelImage, "map_of_the_tower_2:38");
            // The stage map's own parts are created here. The loop below reads them back, so it
            // must come after this call.
            LobbyInside(s, stage, level.levelImage);
            // Stage 1 keeps its colours and effects. Stages 2 to 12 lose their shadow and outline
            // and have their images and texts set to lobbyGrey. For n = 2 that covers stage2_Icon,
            // stage2_button, stage2_Outline, stage2_Innder, stage2_floor, stage2_BestTime and
            // stage2_Start.
            for (int n = 1; n <= 12; n++)
            {
                // For n = 1 this gives "1 ~ 4" followed by the text of Ko(87).
                LobbyGet<Text>(stage, "stage" + n + "_floor").text = lobbyFloors[n - 1] + Ko(87);
                LobbyGet<Text>(stage, "stage" + n + "_BestTime").text = "BEST TIME";
                if (n == 1) continue;
                // Each name here must be a public field of MainServer_Stage. If it is not,
                // GetField returns null and the call throws.
                LobbyGet<Shadow>(stage, "stage" + n + "_Start_Shadow").enabled = false;
                LobbyGet<Outline>(stage, "stage" + n + "_Floor_Outline").enabled = false;
                foreach (string part in new[] { "_Icon", "_button", "_Outline", "_Innder" }) LobbyGet<Image>(stage, "stage" + n + part).color = lobbyGrey;
                foreach (string part in new[] { "_floor", "_BestTime", "_Start" }) LobbyGet<Text>(stage, "stage" + n + part).color = lobbyGrey;
            }

            // Popups.
            server.warningPopUp = s.Object("warningPopUp", null, null, false);
            server.waringText = Label(s, "waringText", server.warningPopUp);
            LobbyLabels(s, tr, server.warningPopUp, "notice:100");
            server.CheckPurchasePopUp = s.Object("CheckPurchasePopUp", null, null, false);
            // The purchase check text and the translation's Are_you_sure_buy are one label, with
            // row 104.
            server.CheckPurchasePopUp_Text = tr.Are_you_sure_buy = Label(s, "Are_you_sure_buy", server.CheckPurchasePopUp, 104);
            LobbyLabels(s, tr, server.CheckPurchasePopUp, "notice_2:100 Purchase:102 cancel:98");
            server.nickNameSetPopUp = s.Object("nickNameSetPopUp", null, null, false);
            server.nickNameText = Label(s, "nickNameText", server.nickNameSetPopUp);
            server.checkNinkNamteText = Label(s, "checkNinkNamteText", server.nickNameSetPopUp);
            LobbyLabels(s, tr, server.nickNameSetPopUp, "notice_3:100 nickname_set:105 nickname_input_box:106 decide+2:107 cancel_2:98");
            server.white_fade = s.Part<Image>("white_fade", null, false);
            server.white_fade.color = new Color(1, 1, 1, 0);
            server.blakc_fade = s.Object("blakc_fade", null, null, false);
            server.day_Reward = s.Object("day_Reward", null, null, false);
            server.day_Reward_Gem = s.Object("day_Reward_Gem", null, null, false);
            server.day_Reward_x = s.Object("day_Reward_x", null, null, false);
            server.day_Reward_Text = Label(s, "day_Reward_Text", null, -1, false);
            level.exit_Popup = s.Object("exit_Popup", null, null, false);
            LobbyLabels(s, tr, level.exit_Popup, "notice_6:100 exit_3:178 exit_content:179 yes_3:169 no_3:170");
            GameObject review = s.Object("reviewPopup", null, null, false);
            LobbyLabels(s, tr, review, "notice_7:100 enjoy:168 yes+2:169 no+2:170 review_googleplay:174 tellme:173 content:172 send:171");
            GameObject notices = s.Object("noticeBoard", null, null, false);
            LobbyLabels(s, tr, notices, "notice_4:100");
            tr.notice_board_content = Label(s, "notice_board_content", notices);
            // Three texts joined with a blank line between each pair.
            tr.notice_board_content.text = Ko(9) + "\n\n" + Ko(10) + "\n\n" + Ko(11);

            // Settings, with the coupon box and the language choice it opens.
            GameObject settings = s.Object("settingPanel", null, null, false);
            Setting setting = s.Add<Setting>(settings);
            s.Unset(setting, "ui"); // the stage scenes' UI
            foreach (string button in new[] { "button_Music_On", "button_Music_Off", "button_Sfx_On", "button_Sfx_Off", "joyStick_Right", "joyStick_Left", "push_On", "push_Off" })
                Field(setting, button, s.Object(button, settings.transform));
            setting.materVolumeSlider = s.Part<Slider>("materVolumeSlider", settings.transform);
            setting.google_Image = s.Part<Image>("google_Image", settings.transform);
            // The Google connection label sits on the google_Image object and is shared by Setting
            // and Translation.
            setting.google_Text = tr.google_Connection = Label(s, "google_Connection", setting.google_Image.gameObject, 52);
            LobbyLabels(s, tr, settings, "music:44 sFX:45 master_Volume:46 joystick:47 push:48 coupon:49 language:50 review:51 logout:53");
            setting.coupon_canvas = s.Object("coupon_canvas", null, null, false);
            setting.coupon_Text = Label(s, "coupon_Text", setting.coupon_canvas);
            LobbyLabels(s, tr, setting.coupon_canvas, "notice_5:100 coupon2:49 coupon_input_box:131 check:130 cancel_3:98");
            GameObject languages = s.Object("languagePanel", null, null, false);
            LobbyLabels(s, tr, languages, "notice_8:100 language_2:50");

            // Inventory: the potions.
            GameObject inventory = s.Object("inventoryPanel", null, null, false);
            LobbyLabels(s, tr, inventory, "item_2:125 blue_potion:39 orange_potion:40 red_potion:41 rare_potion:42 rainbow_potion:43");
            LobbyInside(s, potion, inventory);

            // Quests and achievements.
            GameObject questPanel = s.Object("questPanel", null, null, false);
            LobbyLabels(s, tr, questPanel, "achievement:135 quest_1:144 quest_1_explanation:8 quest_2:6 quest_2_explanation:7 quest_3:145 quest_3_explanation:146 quest_4:147 quest_4_explanation:148 quest_5:149 quest_5_explanation:150 reward+12:81 process+17:82 in_progress+5:137 challenge+13:138 get_rewarded+4:101");
            // The counts named in the six tiers of each quest. Tier i uses tiers[i - 1].
            int[] tiers = { 10, 30, 50, 100, 300, 999 };
            for (int i = 1; i <= 6; i++)
            {
                // Tier 1 uses the bare field names and later tiers add "_i". For i = 3, the
                // poisoned_3 label reads Ko(139) + "3", and poisoned_explnation_3 reads Ko(140) +
                // "50" + Ko(141).
                string suffix = i == 1 ? "" : "_" + i;
                Field(tr, "looking_for_innocence" + suffix, Label(s, "looking_for_innocence" + suffix, questPanel)).text = Ko(2) + (i == 1 ? "" : i.ToString());
                Field(tr, "poisoned" + suffix, Label(s, "poisoned" + suffix, questPanel)).text = Ko(139) + (i == 1 ? "" : i.ToString());
                Field(tr, "innocence_explnation" + suffix, Label(s, "innocence_explnation" + suffix, questPanel)).text = Ko(142) + tiers[i - 1] + Ko(143);
                Field(tr, "poisoned_explnation" + suffix, Label(s, "poisoned_explnation" + suffix, questPanel)).text = Ko(140) + tiers[i - 1] + Ko(141);
            }
            // This comes after the quest labels are set, so only the Achivement fields still null
            // get new objects.
            LobbyInside(s, quests, questPanel);

            // Ranking: the panel, hidden, with the labels of its controller, which sits on its own
            // object of the lobby (its Start loads the HP board as the lobby opens; the counters'
            // reset calls into it).
            GameObject rankPanel = s.Object("rankPanel", null, null, false);
            RankController rank = s.Add<RankController>();
            Rank_Animation podium = s.Add<Rank_Animation>(rankPanel);
            LobbyLabels(s, tr, rankPanel, "my_ranking:89 Highest_Record:90 Number_of_attempts:91 Number_of_successes:92 probability_of_success:93 update_cycle:88");
            LobbyInside(s, rank, rankPanel);
            // Ranking has eleven stage rows: stage1_Text to stage11_Text take lobbyFloors[0] to
            // lobbyFloors[10].
            for (int n = 1; n <= 11; n++) LobbyGet<Text>(rank, "stage" + n + "_Text").text = lobbyFloors[n - 1] + Ko(87);
            // The podium's missing parts are created inactive inside the ranking panel.
            LobbyInside(s, podium, rankPanel, false);

            // The shop: items, gems and the ad rewards, and the heroes (cards, detail, purchase popup).
            select.canvas = s.Object("shopCanvas", null, null, false);
            GameObject shop = select.canvas;
            LobbyLabels(s, tr, shop, "exit+2:35 item:125 gem_#8:56 coin_#8:55 or_#14:86 hp_10_Recovery:117 hp_40_Recovery:118 hp_80_Recovery:119 hp_50p_Recovery:120 hp_100p_Recovery:121 etc+2:68 gem_4_houres:58 coin_2_houres:59 map_2_houres:60 random_potion_houres:57 nickname_Change:61 Use_once:64 Number_of_attempts_and_successes:63 Initialize_success_rate:62 only_one_purchase:66 thirty_Day_Package:67 per_day:65 hpsystem:157 hpsystem_2:158 hpsystem_3:159");
            // The entries come in pairs: the field name at even index i and its shown text at i +
            // 1. For i = 2, gem_312 shows "₩ 3,000". The count must stay even, or prices[i + 1]
            // runs past the end.
            string[] prices = { "gem_100", "₩ 1,000", "gem_312", "₩ 3,000", "gem_525", "₩ 5,000", "gem_1060", "₩ 11,000", "gem_3210", "₩ 33,000", "gem_5500", "₩ 55,000", "month_gem", "₩ 11,000" };
            for (int i = 0; i < prices.Length; i += 2) Field(tr, prices[i], Label(s, prices[i], shop)).text = prices[i + 1];
            server.shop_Month_Gem = s.Object("shop_Month_Gem", shop.transform, null, false);
            server.shop_Remove_Ad = s.Object("shop_Remove_Ad", shop.transform, null, false);
            server.shop_Unlimited_Map = s.Object("shop_Unlimited_Map", shop.transform, null, false);
            // The shop's labels are set above, so only Main_Ad's remaining null fields are created
            // here.
            LobbyInside(s, mainAd, shop);

            // The hero canvas holds three views: the player's own heroes, active, and the hero
            // shop and hero detail, both hidden.
            select.canvas_Chr = s.Object("canvas_Chr", shop.transform);
            select.canvas_Chr_My = s.Object("canvas_Chr_My", select.canvas_Chr.transform);
            select.canvas_Chr_Shop = s.Object("canvas_Chr_Shop", select.canvas_Chr.transform, null, false);
            select.canvas_Chr_Info = s.Object("canvas_Chr_Info", select.canvas_Chr.transform, null, false);
            LobbyLabels(s, tr, select.canvas_Chr, "character_Shop+2:34 my_character+2:33 black_knight+2:17 white_knight+2:18 kings_Knight+2:19 kings_Female_Knight+2:20 kings_Sentry+2:21 skeleton_king+2:22 skeleton_Knight+2:23 skeletal_Sentry+2:24 grand+2:25 skeleton+2:26 mary+2:27 duver+2:28 durabel+2:29 king:30 queen:31 princess:32 random_character+4:69 hidden_chr_box+2:70 normal_chr_box+2:71 king_Guard_Set+2:84 skeletons_Set+2:85 level_up:72 number_remaining_until_next_level:80");
            select.content_Parent = s.Object("content_Parent", select.canvas_Chr_My.transform);
            select.card_Parent = s.Object("card_Parent", select.canvas_Chr_My.transform);
            select.content_Parent2 = s.Object("content_Parent2", select.canvas_Chr_Shop.transform);
            // The four card pack objects start hidden inside the hero shop's content.
            foreach (string pack in new[] { "random_Card", "random_Card2", "set1_Card", "set2_Card" })
                Field(select, pack, s.Object(pack, select.content_Parent2.transform, null, false));
            GameObject info = select.canvas_Chr_Info;
            select.level_Text = Label(s, "level_Text", info);
            select.chr_Change_Or_Purchase_Text = Label(s, "chr_Change_Or_Purchase_Text", info);
            select.chr_Count_Text = Label(s, "chr_Count_Text", info);
            select.chr_Ability = Label(s, "chr_Ability", info);
            select.level_Up_Image = s.Part<Image>("level_Up_Image", info.transform);
            select.level_Up_Image_Text = Label(s, "level_Up_Image_Text", select.level_Up_Image.gameObject);
            select.slider = s.Part<Slider>("slider", info.transform);
            select.level_Up_Sound = s.Part<AudioSource>("level_Up_Sound");
            select.level_Up_Sound.clip = new AudioClip();
            select.startarrow = s.Object("startarrow", select.canvas_Chr.transform, null, false);
            select.fade_Object = s.Object("fade_Object", shop.transform, null, false);
            select.chr_Purchase_Canvas = s.Object("chr_Purchase_Canvas", shop.transform, null, false);
            GameObject popup = select.chr_Purchase_Canvas;
            select.chr_Purchase_Parent = s.Object("chr_Purchase_Parent", popup.transform);
            select.chr_Shop_Coin = s.Object("chr_Shop_Coin", popup.transform);
            select.chr_Shop_Gem = s.Object("chr_Shop_Gem", popup.transform);
            select.chr_Shop_Gem.AddComponent<RectTransform>();
            select.coin_Text = Label(s, "coin_Text", select.chr_Shop_Coin);
            select.gem_Text = Label(s, "gem_Text", select.chr_Shop_Gem);
            select.descriptionText = Label(s, "descriptionText", popup, -1, false);
            s.Unset(select, "current_Chr", "save_current_Chr", "current_Card"); // set in play; the code tests two for null

            // For each of the sixteen heroes this creates a model under the hero object, and only
            // king_knight's is active. It also creates a card under content_Parent; MainServer_Chr
            // gets that card's Image, a back image, a level label and a count label. For
            // "skeleton_king", that means select.skeleton_king, select.skeleton_king_Card and
            // chr.skeleton_king_Image, among others.
            for (int i = 0; i < lobbyHeroes.Length; i++)
            {
                string h = lobbyHeroes[i];
                Field(select, h, s.Object(h, hero.transform, null, h == "king_knight"));
                // Field's result is used as the card object itself, so the parts below hang on the
                // same card.
                GameObject card = Field(select, h + "_Card", s.Object(h + "_Card", select.content_Parent.transform));
                Field(chr, h + "_Image", card.AddComponent<Image>());
                Field(chr, h + "_Back_Image", s.Part<Image>(h + "_Back_Image", card.transform));
                Field(chr, h + "_Lv_Text", Label(s, h + "_Lv_Text", card));
                Field(chr, h + "_Count_Text", Label(s, h + "_Count_Text", card));
            }
        }

        /// <summary>
        /// Reads a public field by name and casts it to T. A wrong T throws InvalidCastException. A
        /// field the script does not declare makes GetField return null, and the GetValue call then
        /// throws.
        /// </summary>
        static T LobbyGet<T>(object script, string field)
        {
            return (T)script.GetType().GetField(field).GetValue(script);
        }

        // Labels of the script's fields inside parent, each with its menu row's Korean text: "field:row";
        // "field+N:row" is field, field_2 .. field_N; "field_#N:row" is field_1 .. field_N.
        static void LobbyLabels(SceneFile s, Component script, GameObject parent, string spec)
        {
            // Entries are split on single spaces. A doubled space gives an empty entry, and that
            // entry's int.Parse of "" throws FormatException.
            foreach (string entry in spec.Split(' '))
            {
                // "decide+2:107" splits into decide, 2 and 107. "gem_#8:56" splits into gem_, 8
                // and 56. "shop:122" splits into only shop and 122, so it has a count of 1.
                string[] p = entry.Split(':', '+', '#');
                // A count appears only in three-part entries. The last part is always the row,
                // whichever form is used.
                int count = p.Length == 3 ? int.Parse(p[1]) : 1;
                for (int i = 1; i <= count; i++)
                {
                    // For "#" the number is appended directly, giving gem_1 to gem_8. For "+" the
                    // first field is bare and later ones get "_i", giving decide and decide_2.
                    // Plain entries use the name as it stands.
                    string field = entry.Contains("#") ? p[0] + i : i == 1 ? p[0] : p[0] + "_" + i;
                    // The label is created inside parent with the entry's row. It is then stored
                    // in the script field of the same name.
                    Field(script, field, Label(s, field, parent, int.Parse(p[p.Length - 1])));
                }
            }
        }

        // The script's labels, images, sliders, shadows and objects the scene has not set, inside parent.
        static void LobbyInside(SceneFile s, Component script, GameObject parent, bool active = true)
        {
            // Only public instance fields are visited. Fields that are already set, and fields of
            // other types, are left as they are.
            foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                Type t = f.FieldType;
                // Shadow is matched with its subclasses, so a field typed Outline also counts as a
                // part and gets an Outline component.
                bool part = t == typeof(Text) || t == typeof(Image) || t == typeof(Slider) || t == typeof(RectTransform) || typeof(Shadow).IsAssignableFrom(t);
                if (f.GetValue(script) != null || (!part && t != typeof(GameObject))) continue;
                // The new object takes the field's name, so look and lookups by name can find it.
                // Its active state follows the active parameter.
                GameObject go = s.Object(f.Name, parent.transform, null, active);
                // A part field gets a component of the field's exact type added to the new object.
                // A GameObject field gets the object itself.
                f.SetValue(script, part ? (object)go.AddComponent(t) : go);
            }
        }
    }
}
