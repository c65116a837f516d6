/*
 * Starts the backend SDK and logs the result of each of its utility calls. Each query comes in two
 * forms: a blocking one that returns a BackendReturnObject, and an A-prefixed one that passes a
 * callback. Both forms end in the same Do handler, so all result parsing lives in one place.
 */
using UnityEngine;
using BackEnd;
using LitJson;

public class BackendUtilsTest : MonoBehaviour
{
	private static BackEnd.Util.FinishChecker.isCompleted bdy = null;

	void Start ()
	{
		Backend.Initialize (backendCallback);
	}

	private void backendCallback()
	{
		// Runs only after Initialize has completed. It logs out any session, then logs the Google
		// hash when the hash is not empty.
		if (Backend.IsInitialized)
		{
			Debug.Log(Backend.BMember.Logout());

			if (!Backend.Utils.GetGoogleHash().Equals(string.Empty))
				Debug.Log(Backend.Utils.GetGoogleHash());
		}
		else
		{
			Debug.LogError("Failed to initialize the backend");
		}
	}

	public void GetServerTime()
	{
		Debug.Log(Backend.Utils.GetServerTime());
	}

	public void AGetServerTime()
	{
		Backend.Utils.GetServerTime((callback) => {
			Debug.Log(callback);
		});
	}

	public void GetServerStatus()
	{
		BackendReturnObject serverStatusBRO = Backend.Utils.GetServerStatus();
		DoServerStatus(serverStatusBRO);
	}

	public void AGetServerStatus()
	{
		Backend.Utils.GetServerStatus(DoServerStatus);
	}

    private void DoServerStatus(BackendReturnObject serverStatusBRO)
	{
		Debug.Log (serverStatusBRO);

		if (serverStatusBRO.IsSuccess ())
		{
			// The serverStatus field is cast to int. Codes 0, 1 and 2 each log a label; any other
			// code is ignored.
			switch ((int)serverStatusBRO.GetReturnValuetoJSON () ["serverStatus"])
			{
			case 0:
				Debug.Log("온라인");
				break;

			case 1:
				Debug.Log("오프라인");
				break;
			case 2:
				Debug.Log("점검");
				break;

			default:
				break;
			}
		}
	}

    public void GetLatestVersion()
	{
		BackendReturnObject bro = Backend.Utils.GetLatestVersion();
		DoLatestVersion(bro);
	}

    public void AGetLatestVersion()
	{
		Backend.Utils.GetLatestVersion(DoLatestVersion);
	}

	private void DoLatestVersion(BackendReturnObject bro)
	{
		Debug.Log (bro);

		if (bro.IsSuccess ())
		{
			string version = bro.GetReturnValuetoJSON () ["version"].ToString ();

			// Types 1 and 2 log the version string with a label appended directly after it, with
			// no space between them.
			switch ((int)bro.GetReturnValuetoJSON () ["type"])
			{
			case 1:
				Debug.Log (version + "선택 업데이트");
				break;
			case 2:
				Debug.Log (version + "강제 업데이트");
				break;

			default:
				break;
			}
		}
	}
}
