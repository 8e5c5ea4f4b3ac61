/*
 * Shows "Loading...", sends "CheckApplication" to the GUIText one frame later, and waits until the
 * text changes. Unless the result is "Authorized Application" it quits after three seconds;
 * otherwise it sends "StartEvent" and sets allchecks.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Intro : MonoBehaviour
{
	public GUIText IntelObject;
	
	public void Start()
	{
		allchecks = false;
		StartCoroutine(InitializeGame());
	}
	
	public IEnumerator InitializeGame()
	{
		IntelObject.text = "Loading...";
		
		yield return null;
		IntelObject.SendMessage("CheckApplication");
		
		while(IntelObject.text == "Loading...")
		{
			yield return null;
		}

		if (IntelObject.text != "Authorized Application")
		{	
			yield return new WaitForSeconds(3);
			Application.Quit();
		}else
		{
			IntelObject.text = "Loading...";
			IntelObject.SendMessage("StartEvent");
			allchecks = true;
		}
	}
	
	bool allchecks;

	public void Update()
	{
		// Called every frame while allchecks is true, until the scene change to SceneX takes
		// effect.
		if (allchecks) Application.LoadLevel("SceneX");
	}

	public void Main(){}
}
