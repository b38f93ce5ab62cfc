/*
 * Ends the game with a crash message when this object collides with anything except objects named
 * "Ground" or "Acoplado".
 */
using UnityEngine;
[System.Serializable]
public class Trailer : MonoBehaviour {
    LevelManager levelManager;
    public AudioClip CrashSound;
    void Start()
    {
        levelManager = GameObject.FindGameObjectWithTag("LevelManager").GetComponent<LevelManager>();
    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision.collider.name != "Ground" && collision.collider.name != "Acoplado")
        {
           // The check stops a second collision from playing the sound or calling GameOver again.
           if (LevelManager.gameEnded == false) {
                audio.PlayOneShot(CrashSound);
                levelManager.GameOver("Oh no, you have crashed!");
            }

        }
    }
}
