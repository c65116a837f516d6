/*
 * Logs the detected cheat type to the backend's Hack_Log with an empty callback, then quits the
 * app without waiting for the log result.
 */
using UnityEngine;
using BackEnd;
public class Hack_Detector : MonoBehaviour
{

    public void Hack_Detection_Dll_Inject()
    {
        Param param = new Param();
        param.Add("What_Hack", "Dll_Inject");

        Backend.GameInfo.InsertLog(
            "Hack_Log",
            param,
            (callback) => { });
        Application.Quit();
    }
    public void Hack_Detection_SppedHack()
    {
        Param param = new Param();
        param.Add("What_Hack", "SppedHack");

        Backend.GameInfo.InsertLog(
            "Hack_Log",
            param,
            (callback) => { });
        Application.Quit();
    }
}
