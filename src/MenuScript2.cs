/*
 * Runs a menu scene: Start shows the saved high score and plays a sound once for a new record. Of
 * the public handlers, play hides four menu objects, shows the loading object and chains into
 * LoadSelectLevel, which loads the next scene. The rest open store pages in the browser, quit, or
 * load the settings scene.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class MenuScript2 : MonoBehaviour
{
	public GUISkin myskin;

	public GUISkin defskin;

	public int highscore;

	public int ishighscore;

	public GameObject loadingobj;

	public GameObject btnplay;

	public GameObject btnmoregames;

	public GameObject highobj;

	public GameObject sniperobj;

	public GameObject highscoreparticle;

	public virtual void Start()
	{
		GameObject.Find("highlbl").guiText.text = PlayerPrefs.GetInt("HighScore").ToString();
		ishighscore = PlayerPrefs.GetInt("IsHighScore");
		if (ishighscore == 1)
		{
			GameObject.Find("highscoresound").audio.Play();
			// Clearing the saved flag stops the sound from replaying on later visits until the
			// flag is set to 1 again.
			ishighscore = 0;
			PlayerPrefs.SetInt("IsHighScore", 0);
		}
	}

	public virtual void Update()
	{
	}

	public virtual IEnumerator play()
	{
		yield return new WaitForSeconds(0.25f);
		loadingobj.SetActiveRecursively(true);
		btnplay.SetActiveRecursively(false);
		btnmoregames.SetActiveRecursively(false);
		highobj.SetActiveRecursively(false);
		sniperobj.SetActiveRecursively(false);
		StartCoroutine(LoadSelectLevel());
	}

	public virtual void moregames()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample%20Studio&hl=en");
	}

	public virtual void quit()
	{
		GameObject.Find("btnselectsound").audio.Play();
		Application.Quit();
	}

	public virtual void setting()
	{
		GameObject.Find("btnselectsound").audio.Play();
		Application.LoadLevel("finalsettings");
	}

	public virtual void rate()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game");
	}

	public virtual IEnumerator LoadSelectLevel()
	{
		Handheld.StartActivityIndicator();
		// A zero-second wait still yields one frame, so the activity indicator starts before
		// LoadLevel runs.
		yield return new WaitForSeconds(0f);
		Application.LoadLevel("!!FPS Prefab Sandbox city");
	}

	public virtual void Main()
	{
	}
}
