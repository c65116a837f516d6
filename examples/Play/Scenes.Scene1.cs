using UnityEngine;

namespace Play
{
    public static partial class Scenes
    {
        static void Scene1(SceneFile s)
        {
            Manager(s);
        }
    }
}
