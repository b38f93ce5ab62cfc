using UnityEngine;
[System.Serializable]
public class GameManager : MonoBehaviour {

	// Set by the level menu and the result screen before they open the loading scene.
	public static string levelToLoad;

	// The loading scene's script: it opens the chosen level.
	void Start () {
		Application.LoadLevel(levelToLoad);
	}
}
