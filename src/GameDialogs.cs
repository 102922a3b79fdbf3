using UnityEngine;

/// <summary>
/// The level's dialogs, on the MainCamera. Dia_Success also saves the progress that level select
/// reads; fighter is whoever the player controls now.
/// </summary>
public class GameDialogs : MonoBehaviour {

	public GameObject successDialog;
	public GameObject failedDialog;
	public GameObject timesUpDialog;
	public GameObject pausedDialog;
	public GameObject fighter;

	public void Dia_Success () {
		successDialog.SetActive (true);
		// Finishing scene N unlocks the first N level buttons; scene 2 is the first level, so
		// finishing it opens the second button.
		if (PlayerPrefs.GetInt ("LevelOpen") < Application.loadedLevel) {
			PlayerPrefs.SetInt ("LevelOpen", Application.loadedLevel);
		}
	}

	public void Dia_Failed () {
		failedDialog.SetActive (true);
	}

	public void Dia_TimesUp () {
		timesUpDialog.SetActive (true);
	}

	/// <summary>
	/// Shows or hides the pause panel; false, from the resume button, ends the pause as well.
	/// </summary>
	public void Dia_Paused (bool value) {
		pausedDialog.SetActive (value);
		if (!value) {
			TimeController.isGamePaused = false;
			Time.timeScale = 1;
		}
	}

	/// <summary>
	/// The end dialogs' button: time runs again and level select (scene 1) loads.
	/// </summary>
	public void btn_LevelSelect () {
		Time.timeScale = 1;
		Application.LoadLevel (1);
	}
}
