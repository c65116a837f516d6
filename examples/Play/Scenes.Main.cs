using UnityEngine;

namespace Play
{
    public static partial class Scenes
    {
        static void Main(SceneFile s)
        {
            Manager(s);
            s.Add<Hack_Detector>();
        }
    }
}
