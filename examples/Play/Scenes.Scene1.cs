using UnityEngine;
using UnityEngine.UI;

namespace Play
{
    public static partial class Scenes
    {
        // The prologue: the knights on the castle wall at night (cam1), the walk to the tower (cam2
        // behind the hero) and the tower's door (cam3); the chat box types TypeEffect's steps 1-17.
        static void Scene1(SceneFile s)
        {
            Manager(s);
            Scene2 scene2 = s.Add<Scene2>();

            GameObject chat = s.Object("chat");
            Chat bounce = s.Add<Chat>(chat);
            bounce.arrowImage = s.Part<Image>("chatArrow", chat.transform);
            bounce.arrowRectTransform = bounce.arrowImage.gameObject.AddComponent<RectTransform>();
            // The box opens with the sentry speaking; the hero's portrait shows on his lines.
            GameObject chrMain = s.Object("chr_main", chat.transform, null, false);
            GameObject chrMain2 = s.Object("chr_main_2", chat.transform);
            Text line = Label(s, "chatText", chat);
            line.fontStyle = FontStyle.Bold;
            TypeEffect typeEffect = s.Add<TypeEffect>(line.gameObject);
            typeEffect.chat = scene2.chat = chat;
            typeEffect.chr_main = chrMain;
            typeEffect.chr_main_2 = chrMain2;
            typeEffect.sentry = Label(s, "sentryName", chrMain2);
            typeEffect.sentry.fontStyle = FontStyle.Bold;
            s.Unset(typeEffect, "durabal", "duver", "black_knight", "grand", "skeleton_king",
                "tutorial_Stage1", "quest_Stage", "scene1_Ending", "map");
            // The screen's tap area (its click is TypeEffect.NextText2).
            scene2.image = s.Part<Image>("image");

            GameObject knight = s.Object("knight");
            PlayerColoiderCheck check = s.Add<PlayerColoiderCheck>(knight);
            scene2.knight = knight.transform;
            scene2.sentry = s.Object("sentry").transform;
            scene2.sentry.position = new Vector3(1.5f, 0, 0);
            scene2.cam1 = s.Part<Camera>("cam1");
            scene2.cam1.transform.position = new Vector3(0, 2, -6);
            scene2.cam2 = check.cam2 = s.Part<Camera>("cam2", knight.transform, false);
            scene2.cam2.transform.localPosition = new Vector3(0, 2, -5);
            check.cam3 = s.Part<Camera>("cam3", null, false);
            check.cam3.transform.position = new Vector3(0, 3, 50);
            scene2.skeletons = s.Object("skeletons", null, null, false);
            scene2.skeletons.transform.position = new Vector3(3, 0, 5);
            scene2.princess = s.Object("princess", scene2.skeletons.transform, null, false);
            scene2.rightLeftAroow = check.rightLeftAroow = s.Object("rightLeftAroow", null, null, false);
            check.arrow = s.Object("arrow", null, null, false);
            check.image = scene2.image;
            s.Object("tower").transform.position = new Vector3(0, 0, 60);
        }
    }
}
