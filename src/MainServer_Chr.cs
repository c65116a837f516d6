/*
 * Loads the player's hero cards from the game server and draws the lobby's hero cards from them.
 * Awake fetches the "item" and "character" tables, parses each hero's typed cell into an
 * ObscuredInt, stores each table's first-row inDate in public fields, and then sets every card's
 * level label, count label and colours. The public update methods redraw the cards from whatever
 * the count and level fields hold when they are called. Start waits one frame before calling
 * MainServer's daily map check.
 */
using System.Collections;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using BackEnd;
using LitJson;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// The lobby's heroes: card counts from the "item" row (item.character), levels from the
/// "character" row (character.character_Level), and each hero card's labels and colours.
/// Level 0 means the hero is not owned.
/// </summary>
public class MainServer_Chr : MonoBehaviour
{
    /// <summary>
    /// The whole parsed reply for the "character" table is kept public so other scripts can read
    /// its rows. The "item" reply stays private.
    /// </summary>
    public JsonData character;
    JsonData item_Json;

    /// <summary>
    /// Both values come from rows[0] and are set only in Awake. Calling Count_Read or Level_Read
    /// again later does not refresh them.
    /// </summary>
    [HideInInspector]
    public ObscuredString inDate, inDate2; // rows of "item" and "character"

    public StringBuilder sb = new StringBuilder();

    public Color normal = new Color(1f, 1f, 1f, 1f);
    /// <summary>
    /// Card back colours by group, as CheckZero assigns them: back_knight for the five king's
    /// knights and sentries, back_skeleton for the three skeleton heroes plus Grand and Skeleton,
    /// back_home for Merry, Duver and Durabel, and back_king for King, Queen and Princess. normal
    /// is opaque white, so an image tinted with it shows its sprite unchanged.
    /// </summary>
    public Color back_knight = new Color(0.42f, 0.52f, 0.68f, 1f);
    public Color back_skeleton = new Color(0.48f, 0.55f, 0.47f, 1f);
    public Color back_home = new Color(0.66f, 0.43f, 0.40f, 1f);
    public Color back_king = new Color(0.72f, 0.63f, 0.38f, 1f);

    // Same grey as MainServer_Potion.CheckZero.
    Color grey = new Color(0.33f, 0.33f, 0.33f, 1f);

    /// <summary>
    /// Card counts per hero, filled by Count_Read.
    /// </summary>
    [HideInInspector]
    public ObscuredInt black_knight, white_knight, king_knight, king_women_knigh, king_Sentry, skeleton_king, skeleton_knight, skeleton_Sentry;
    [HideInInspector]
    public ObscuredInt grand, skeleton, merry, duver, durabel, king, queen, princess;

    /// <summary>
    /// Hero levels, filled by Level_Read. 0 marks a hero that is not owned.
    /// </summary>
    [HideInInspector]
    public ObscuredInt black_knight_Level, white_knight_Level, king_knight_Level, king_women_knigh_Level, king_Sentry_Level, skeleton_king_Level, skeleton_knight_Level, skeleton_Sentry_Level;
    [HideInInspector]
    public ObscuredInt grand_Level, skeleton_Level, merry_Level, duver_Level, durabel_Level, king_Level, queen_Level, princess_Level;

    /// <summary>
    /// Every label and image below must be assigned in the Inspector. One left empty makes the
    /// update methods throw a NullReferenceException partway through, leaving later cards undrawn.
    /// </summary>
    public Text black_knight_Lv_Text, white_knight_Lv_Text, king_knight_Lv_Text, king_women_knigh_Lv_Text, king_Sentry_Lv_Text, skeleton_king_Lv_Text, skeleton_knight_Lv_Text, skeleton_Sentry_Lv_Text;
    public Text grand_Lv_Text, skeleton_Lv_Text, merry_Lv_Text, duver_Lv_Text, durabel_Lv_Text, king_Lv_Text, queen_Lv_Text, princess_Lv_Text;

    public Text black_knight_Count_Text, white_knight_Count_Text, king_knight_Count_Text, king_women_knigh_Count_Text, king_Sentry_Count_Text, skeleton_king_Count_Text, skeleton_knight_Count_Text, skeleton_Sentry_Count_Text;
    public Text grand_Count_Text, skeleton_Count_Text, merry_Count_Text, duver_Count_Text, durabel_Count_Text, king_Count_Text, queen_Count_Text, princess_Count_Text;

    public Image black_knight_Image, white_knight_Image, king_knight_Image, king_women_knigh_Image, king_Sentry_Image, skeleton_king_Image, skeleton_knight_Image, skeleton_Sentry_Image;
    public Image grand_Image, skeleton_Image, merry_Image, duver_Image, durabel_Image, king_Image, queen_Image, princess_Image;

    public Image black_knight_Back_Image, white_knight_Back_Image, king_knight_Back_Image, king_women_knigh_Back_Image, king_Sentry_Back_Image, skeleton_king_Back_Image, skeleton_knight_Back_Image, skeleton_Sentry_Back_Image;
    public Image grand_Back_Image, skeleton_Back_Image, merry_Back_Image, duver_Back_Image, durabel_Back_Image, king_Back_Image, queen_Back_Image, princess_Back_Image;

    /// <summary>
    /// Loads in Awake: MainServer_Stage, Setting, Tutorial and Main_Server_Chr_Select read
    /// character and the levels in their Start.
    /// </summary>
    void Awake()
    {
        // The reads must come first, because the two inDate lines index item_Json and character,
        // which these calls set.
        Count_Read();
        Level_Read();
        // If either table has no rows, indexing [0] throws and the rest of Awake does not run.
        inDate = item_Json["rows"][0]["inDate"]["S"].ToString();
        inDate2 = character["rows"][0]["inDate"]["S"].ToString();

        // Drawing happens only after both reads, so the labels and colours match the fetched
        // values.
        Chr_Text_Update();
        Count_Text_Update();
        CheckZero();
    }

    void Start()
    {
        StartCoroutine(Day_Map_Check_Co());
    }

    IEnumerator Day_Map_Check_Co()
    {
        // Day_Map_Check reads MainServer.item_Json, which MainServer loads in its own Start, and
        // Starts run in no fixed order. One frame later every Start of the scene has run.
        yield return null;
        MainServer.mainServer_static.Day_Map_Check();
    }

    public void Count_Read()
    {
        // This is a blocking call that returns the player's whole "item" table. Only the first row
        // is used below.
        item_Json = Backend.GameInfo.GetPrivateContents("item").GetReturnValuetoJSON();
        // The counts sit in the first element of the row's "character" list. Each hero key maps to
        // a typed cell such as {"N": "3"}.
        JsonData count = item_Json["rows"][0]["character"][0];

        // Keys must match the server's spelling exactly, apostrophes included. A missing key
        // throws, since LitJson's string indexer reads straight from its dictionary.
        black_knight = Read_N(count, "Black_knight");
        white_knight = Read_N(count, "White_knight");
        king_knight = Read_N(count, "King's_knight");
        king_women_knigh = Read_N(count, "King's_women_knight");
        king_Sentry = Read_N(count, "King's_Sentry");
        skeleton_king = Read_N(count, "Skeleton_king");
        skeleton_knight = Read_N(count, "Skeleton_knight");
        skeleton_Sentry = Read_N(count, "Skeleton_Sentry");
        grand = Read_N(count, "Grand");
        skeleton = Read_N(count, "Skeleton");
        merry = Read_N(count, "Merry");
        duver = Read_N(count, "Duver");
        durabel = Read_N(count, "Durabel");
        king = Read_N(count, "King");
        queen = Read_N(count, "Queen");
        princess = Read_N(count, "Princess");
    }

    public void Level_Read()
    {
        character = Backend.GameInfo.GetPrivateContents("character").GetReturnValuetoJSON();
        JsonData level = character["rows"][0]["character_Level"][0];

        // Level keys are the count keys with "_Level" appended, read from the first element of
        // rows[0].character_Level.
        black_knight_Level = Read_N(level, "Black_knight_Level");
        white_knight_Level = Read_N(level, "White_knight_Level");
        king_knight_Level = Read_N(level, "King's_knight_Level");
        king_women_knigh_Level = Read_N(level, "King's_women_knight_Level");
        king_Sentry_Level = Read_N(level, "King's_Sentry_Level");
        skeleton_king_Level = Read_N(level, "Skeleton_king_Level");
        skeleton_knight_Level = Read_N(level, "Skeleton_knight_Level");
        skeleton_Sentry_Level = Read_N(level, "Skeleton_Sentry_Level");
        grand_Level = Read_N(level, "Grand_Level");
        skeleton_Level = Read_N(level, "Skeleton_Level");
        merry_Level = Read_N(level, "Merry_Level");
        duver_Level = Read_N(level, "Duver_Level");
        durabel_Level = Read_N(level, "Durabel_Level");
        king_Level = Read_N(level, "King_Level");
        queen_Level = Read_N(level, "Queen_Level");
        princess_Level = Read_N(level, "Princess_Level");
    }

    /// <summary>
    /// The "N" cell holds the number as text, so int.Parse turns "12" into 12, and the implicit
    /// conversion wraps it as an ObscuredInt. A non-integer such as "1.5" throws FormatException,
    /// and a value beyond int's range throws OverflowException.
    /// </summary>
    ObscuredInt Read_N(JsonData map, string key)
    {
        return int.Parse(map[key]["N"].ToString());
    }

    public void Chr_Text_Update()
    {
        // Produces "Lv 3" for level 3. An unowned hero reads "Lv 0", and CheckZero greys that
        // label.
        black_knight_Lv_Text.text = "Lv " + black_knight_Level;
        white_knight_Lv_Text.text = "Lv " + white_knight_Level;
        king_knight_Lv_Text.text = "Lv " + king_knight_Level;
        king_women_knigh_Lv_Text.text = "Lv " + king_women_knigh_Level;
        king_Sentry_Lv_Text.text = "Lv " + king_Sentry_Level;
        skeleton_king_Lv_Text.text = "Lv " + skeleton_king_Level;
        skeleton_knight_Lv_Text.text = "Lv " + skeleton_knight_Level;
        skeleton_Sentry_Lv_Text.text = "Lv " + skeleton_Sentry_Level;
        grand_Lv_Text.text = "Lv " + grand_Level;
        skeleton_Lv_Text.text = "Lv " + skeleton_Level;
        merry_Lv_Text.text = "Lv " + merry_Level;
        duver_Lv_Text.text = "Lv " + duver_Level;
        durabel_Lv_Text.text = "Lv " + durabel_Level;
        king_Lv_Text.text = "Lv " + king_Level;
        queen_Lv_Text.text = "Lv " + queen_Level;
        princess_Lv_Text.text = "Lv " + princess_Level;
    }

    public void Count_Text_Update()
    {
        // The ObscuredInt fields pass as int through their implicit conversion.
        black_knight_Count_Text.text = Count_Text(black_knight, black_knight_Level);
        white_knight_Count_Text.text = Count_Text(white_knight, white_knight_Level);
        king_knight_Count_Text.text = Count_Text(king_knight, king_knight_Level);
        king_women_knigh_Count_Text.text = Count_Text(king_women_knigh, king_women_knigh_Level);
        king_Sentry_Count_Text.text = Count_Text(king_Sentry, king_Sentry_Level);
        skeleton_king_Count_Text.text = Count_Text(skeleton_king, skeleton_king_Level);
        skeleton_knight_Count_Text.text = Count_Text(skeleton_knight, skeleton_knight_Level);
        skeleton_Sentry_Count_Text.text = Count_Text(skeleton_Sentry, skeleton_Sentry_Level);
        grand_Count_Text.text = Count_Text(grand, grand_Level);
        skeleton_Count_Text.text = Count_Text(skeleton, skeleton_Level);
        merry_Count_Text.text = Count_Text(merry, merry_Level);
        duver_Count_Text.text = Count_Text(duver, duver_Level);
        durabel_Count_Text.text = Count_Text(durabel, durabel_Level);
        king_Count_Text.text = Count_Text(king, king_Level);
        queen_Count_Text.text = Count_Text(queen, queen_Level);
        princess_Count_Text.text = Count_Text(princess, princess_Level);
    }

    /// <summary>
    /// Cards owned / cards the next level costs (the level), as Main_Server_Chr_Select's
    /// chr_Count_Text; like there, a hero not owned counts as level 1, so buying it leaves the
    /// label right.
    /// </summary>
    string Count_Text(int count, int level)
    {
        // For example, count 5 at level 3 gives "5 / 3", and count 0 at level 0 gives "0 / 1".
        return count + " / " + (level == 0 ? 1 : level);
    }

    /// <summary>
    /// Greys the cards of heroes not owned and shows the others in full colour. It also undoes
    /// Main_Server_Chr_Select.Shop_*, which hides a card's labels and colours it while it sits
    /// in the purchase popup.
    /// </summary>
    public void CheckZero()
    {
        // Each call touches only its own card, so the order of these calls does not matter. Only
        // the last argument picks the group's back colour.
        Card_Color(black_knight_Level, black_knight_Lv_Text, black_knight_Count_Text, black_knight_Image, black_knight_Back_Image, back_knight);
        Card_Color(white_knight_Level, white_knight_Lv_Text, white_knight_Count_Text, white_knight_Image, white_knight_Back_Image, back_knight);
        Card_Color(king_knight_Level, king_knight_Lv_Text, king_knight_Count_Text, king_knight_Image, king_knight_Back_Image, back_knight);
        Card_Color(king_women_knigh_Level, king_women_knigh_Lv_Text, king_women_knigh_Count_Text, king_women_knigh_Image, king_women_knigh_Back_Image, back_knight);
        Card_Color(king_Sentry_Level, king_Sentry_Lv_Text, king_Sentry_Count_Text, king_Sentry_Image, king_Sentry_Back_Image, back_knight);
        Card_Color(skeleton_king_Level, skeleton_king_Lv_Text, skeleton_king_Count_Text, skeleton_king_Image, skeleton_king_Back_Image, back_skeleton);
        Card_Color(skeleton_knight_Level, skeleton_knight_Lv_Text, skeleton_knight_Count_Text, skeleton_knight_Image, skeleton_knight_Back_Image, back_skeleton);
        Card_Color(skeleton_Sentry_Level, skeleton_Sentry_Lv_Text, skeleton_Sentry_Count_Text, skeleton_Sentry_Image, skeleton_Sentry_Back_Image, back_skeleton);
        Card_Color(grand_Level, grand_Lv_Text, grand_Count_Text, grand_Image, grand_Back_Image, back_skeleton);
        Card_Color(skeleton_Level, skeleton_Lv_Text, skeleton_Count_Text, skeleton_Image, skeleton_Back_Image, back_skeleton);
        Card_Color(merry_Level, merry_Lv_Text, merry_Count_Text, merry_Image, merry_Back_Image, back_home);
        Card_Color(duver_Level, duver_Lv_Text, duver_Count_Text, duver_Image, duver_Back_Image, back_home);
        Card_Color(durabel_Level, durabel_Lv_Text, durabel_Count_Text, durabel_Image, durabel_Back_Image, back_home);
        Card_Color(king_Level, king_Lv_Text, king_Count_Text, king_Image, king_Back_Image, back_king);
        Card_Color(queen_Level, queen_Lv_Text, queen_Count_Text, queen_Image, queen_Back_Image, back_king);
        Card_Color(princess_Level, princess_Lv_Text, princess_Count_Text, princess_Image, princess_Back_Image, back_king);
    }

    void Card_Color(int level, Text lv_Text, Text count_Text, Image image, Image back_Image, Color back)
    {
        // The labels are switched back on before recolouring, so a card hidden by the shop popup
        // reappears here.
        lv_Text.gameObject.SetActive(true);
        count_Text.gameObject.SetActive(true);

        // At level 0 the labels, hero image and card back all turn grey. At any other level the
        // labels and image get white and the back gets its group colour. For example, level 2 on a
        // skeleton card gives a white image on back_skeleton.
        Color color = level == 0 ? grey : normal;
        lv_Text.color = color;
        count_Text.color = color;
        image.color = color;
        back_Image.color = level == 0 ? grey : back;
    }
}
