/*
 * Runs a license check when the scene SceneX loads: clears the GUIText, sends it "UpdateStatus",
 * waits until some receiver writes a result, and quits four seconds later unless the text reads
 * "Authorized Application". On quit it sends "FinishEvent" (only in Game) and
 * "DisconnectFromStore".
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Appstore : MonoBehaviour
{
	public GUIText IntelObject;
	
	public void Start()
	{
		IntelObject.text = "";
		showerror = false;
		if (Application.loadedLevelName == "SceneX") StartCoroutine(CheckStatus());
	}
	
	public IEnumerator CheckStatus()
	{
		IntelObject.text = "";
		IntelObject.SendMessage("UpdateStatus");
		// Polls once per frame; if no receiver ever writes text, this waits indefinitely.
		while(IntelObject.text == "")
		{
			yield return null;
		}
		if (IntelObject.text != "Authorized Application")
		{
			showerror = true;
			yield return new WaitForSeconds(4);
			Application.Quit();
		}else
		{
			IntelObject.text = "";
		}
	}
	
	public IEnumerator OnApplicationQuit()
	{
		if (Application.loadedLevelName == "Game") IntelObject.SendMessage("FinishEvent");
		IntelObject.SendMessage("DisconnectFromStore");
		yield return new WaitForSeconds(2);
	}
	
	/// <summary>
	/// Static, so all instances share it; each Start resets it to false.
	/// </summary>
	public static bool showerror = false;
	
	public void Main(){}
}
