/*
 * Keeps a level's end state in statics other scripts read: Start clears gameEnded and sets
 * nextLevel, and GameOver shows the result screen.
 */
using UnityEngine;
[System.Serializable]
public class LevelManager : MonoBehaviour {

	public static bool gameEnded;
	public static int nextLevel;
	public int level;
	public GUIText messageText;
	public GameObject resultScreen;

	// Every level starts unfinished, however it was reached.
	void Start () {
		gameEnded = false;
		nextLevel = level + 1;
	}

	public void GameOver (string message) {
		gameEnded = true;
		messageText.text = message;
		resultScreen.SetActive(true);
	}
}
