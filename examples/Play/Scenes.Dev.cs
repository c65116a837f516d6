using Assets.SimpleAndroidNotifications;
using EasyMobile.Demo;
using UnityEngine;
using UnityEngine.UI;

namespace Play
{
    public static partial class Scenes
    {
        // The developer tools and the plugins' bundled demos, on one test canvas.
        static void Dev(SceneFile s)
        {
            Manager(s);
            // The developer account the sign-up and login buttons use; its password field starts
            // with the same word.
            global::Server server = s.Add<global::Server>();
            server.id2 = server.id3 = "devtester";
            server.password = Label(s, "password", null);
            server.password.text = "devtester";
            s.Add<BackendUtilsTest>();
            s.Add<NotificationExample>();
            s.Add<SharingDemo>().onthetoptext = s.Object("onthetoptext", null, null, false);

            // A screen-space canvas: its centre sits at the middle of a 1080 x 1920 screen.
            GameObject canvas = s.Object("Canvas");
            canvas.transform.position = new Vector3(540, 960, 0);
            s.Add<IconPreview>(s.Object("iconPreview", canvas.transform)).icons = new[] { new Sprite { name = "icon" } };
            ChageImage anim = s.Add<ChageImage>(s.Object("chageImage", canvas.transform));
            anim.image = s.Part<Image>("image", anim.transform);
            anim.sprites = new[] { new Sprite { name = "frame0" }, new Sprite { name = "frame1" }, new Sprite { name = "frame2" } };
            anim.animationSpeed = 0.1f;
            // The pull-up panel rests at the bottom of its track (local y -294 to -120).
            s.Add<Drag>(s.Object("dragPanel", canvas.transform)).transform.localPosition = new Vector3(0, -294, 0);
            // The element is authored first among its siblings and comes to the front when enabled.
            GameObject popups = s.Object("popups", canvas.transform);
            s.Add<BringToFront>(s.Object("frontElement", popups.transform));
            s.Object("backElement", popups.transform);
        }
    }
}
