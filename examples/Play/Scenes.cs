// What each scene holds, as the scene files would: the scripts, the objects they reach, the panels
// that start hidden and the Korean text the scenes are authored with.
using System.IO;
using LitJson;
using UnityEngine;
using UnityEngine.UI;

namespace Play
{
    public static partial class Scenes
    {
        /// <summary>
        /// This is the parsed menu table. It is cached in a static field on the first Ko call and
        /// reused by every later label in any scene built afterwards.
        /// </summary>
        static JsonData menu;

        /// <summary>
        /// Returns false for a name it doesn't know, and names match case-sensitively. "Stage7" or
        /// "Stage07" parse to 7 and build a stage, while "Stage" (an empty number) or "Stage13"
        /// fall through to false.
        /// </summary>
        public static bool Build(string name, SceneFile s)
        {
            switch (name)
            {
                case "Intro": Intro(s); return true;
                case "Scene1": Scene1(s); return true;
                case "Main": Main(s); return true;
                case "Dev": Dev(s); return true;
            }
            int stage;
            if (name.StartsWith("Stage") && int.TryParse(name.Substring(5), out stage) && stage >= 1 && stage <= 12)
            {
                Stage(s, stage);
                return true;
            }
            return false;
        }

        // The scenes' own labels are the Korean text.
        static string Ko(int row)
        {
            // Reads Resources/menu.json beside the running program; the file is read and parsed
            // only while menu is still null.
            if (menu == null) menu = JsonMapper.ToObject(File.ReadAllText(Path.Combine(System.AppContext.BaseDirectory, "Resources", "menu.json")));
            // The row index picks an entry of the table, and "ko" picks its Korean string.
            return menu[row]["ko"].ToString();
        }

        static Text Label(SceneFile s, string name, GameObject parent, int row = -1, bool active = true)
        {
            Text t = s.Part<Text>(name, parent == null ? null : parent.transform, active);
            // A negative row, the default, leaves the label's text untouched.
            if (row >= 0) t.text = Ko(row);
            return t;
        }

        // Sets the script's inspector field of that name (fields named in a pattern, set in a loop).
        static T Field<T>(object script, string field, T value)
        {
            // GetField by name finds only a public instance field. If none has that name it
            // returns null and the call throws, and a value of the wrong type makes SetValue
            // throw. The value is returned so callers can chain it into another assignment.
            script.GetType().GetField(field).SetValue(script, value);
            return value;
        }

        static GameManager Manager(SceneFile s)
        {
            // The loading image starts hidden.
            GameManager gm = s.Add<GameManager>();
            gm.loadingImage = s.Object("loadingImage", null, null, false);
            return gm;
        }

        static void Intro(SceneFile s)
        {
            Manager(s);
            global::Intro intro = s.Add<global::Intro>();
            Translation_Intro tr = s.Add<Translation_Intro>();

            intro.leftHead = s.Object("leftHead");
            // The two heads start tilted 74 degrees to opposite sides about z, and the title and
            // start text start transparent and hidden.
            intro.leftHead.transform.rotation = Quaternion.Euler(0, 0, -74f);
            intro.rightHead = s.Object("rightHead");
            intro.rightHead.transform.rotation = Quaternion.Euler(0, 0, 74f);
            intro.whiteImage = s.Part<Image>("whiteImage");
            intro.title = s.Part<Image>("title", null, false);
            intro.title.color = new Color(1, 1, 1, 0);
            // Chained assignments make one label serve Intro and Translation_Intro at once; the
            // numbers are rows of the menu table.
            intro.startTouchText = tr.touch_to_Start = Label(s, "startTouchText", null, 94, false);
            intro.startTouchText.color = new Color(1, 1, 1, 0);
            intro.touchImage = s.Part<Image>("touchImage", null, false);

            intro.login = s.Object("login", null, null, false);
            tr.goole_login = Label(s, "goole_login", intro.login, 95);
            tr.guest_login = Label(s, "guest_login", intro.login, 96);
            tr.guest_login_Warning = Label(s, "guest_login_Warning", intro.login, 97);

            intro.nickNameCanvas = s.Object("nickNameCanvas", null, null, false);
            intro.text1 = s.Object("text1", intro.nickNameCanvas.transform);
            intro.text2 = s.Object("text2", intro.nickNameCanvas.transform, null, false);
            tr.nickname_set = Label(s, "nickname_set", intro.text1, 105);
            tr.nickname_input_box = Label(s, "nickname_input_box", intro.text1, 106);
            // nickNameText and nick are the same label, with no menu row, so its text stays unset.
            intro.nickNameText = intro.nick = Label(s, "nickNameText", intro.text1);
            tr.decide = Label(s, "decide", intro.text1, 107);
            intro.checkNinkNamteText = Label(s, "checkNinkNamteText", intro.nickNameCanvas);
            tr.notice_3 = Label(s, "notice_3", intro.text2, 100);
            tr.decide_2 = Label(s, "decide_2", intro.text2, 107);
            tr.cancel_2 = Label(s, "cancel_2", intro.text2, 98);
            tr.agree = Label(s, "agree", intro.text2, 99);

            intro.warningCanvas = s.Object("warningCanvas", null, null, false);
            tr.notice = Label(s, "notice", intro.warningCanvas, 100);
            intro.warningText = tr.network_check = Label(s, "warningText", intro.warningCanvas, 113);

            intro.move_Update = s.Object("move_Update", null, null, false);
            tr.notice_2 = Label(s, "notice_2", intro.move_Update, 100);
            intro.update_text = tr.you_have_to_update = Label(s, "update_text", intro.move_Update, 110);
            intro.update = tr.update = Label(s, "update", intro.move_Update, 111);
            tr.cancel = Label(s, "cancel", intro.move_Update, 98);
        }
    }
}
