using UnityEngine;

namespace Play
{
    public static partial class Scenes
    {
        static void Stage(SceneFile s, int number)
        {
            Manager(s);
        }
    }
}
