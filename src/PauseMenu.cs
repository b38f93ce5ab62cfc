/*
 * Toggles a pause state from a GUITexture button and draws a panel with three buttons while
 * paused. Pausing sets Time.timeScale to 0, pauses the AudioListener, shows the cursor and swaps
 * the texture to playt. Resuming reverses each of these and restores pauset. OnMouseDown handles
 * clicks, and Update handles touches on iPhone only; both run the same toggle. Start resets time
 * scale and audio, so a scene reloaded from the panel does not begin frozen.
 */
using UnityEngine;

[System.Serializable]
public class PauseMenu : MonoBehaviour
{

    public string mainMenuSceneName;
    public Font pauseMenuFont;
    public GUISkin skin;
    public Texture2D pauset,playt;
    bool pauseEnabled, showGraphicsDropDown;

    // Use this for initialization
    public virtual void Start()
    {
        pauseEnabled = false;
        Time.timeScale = 1;
        AudioListener.pause = false;
        Screen.showCursor = false;
    }

    public virtual void OnMouseDown()
    {
        if (pauseEnabled == true )
        {
            pauseEnabled = false;
            Time.timeScale = 1;
            AudioListener.pause = false;
            Screen.showCursor = false;
            guiTexture.texture=pauset;
        }
        else if (pauseEnabled == false)
        {
            pauseEnabled = true;
            AudioListener.pause = true;
            Time.timeScale = 0;
            Screen.showCursor = true;
            guiTexture.texture=playt;
        }
    }
   public virtual void Update (){
   	 if (Application.platform == RuntimePlatform.IPhonePlayer ) {
			if (Input.touchCount > 0){
				for(int i = 0; i < Input.touchCount; i++){
                  Touch touch = Input.GetTouch(i);
		// Only Began-phase touches toggle, so a held finger flips the state once rather than on
		// every frame.
		if(guiTexture.HitTest(touch.position) == true && touch.phase==TouchPhase.Began){
       if(pauseEnabled == true ){
            pauseEnabled = false;
            Time.timeScale = 1;
            AudioListener.pause = false;
            Screen.showCursor = false;
            guiTexture.texture=pauset;
        }
        else if (pauseEnabled == false){
            pauseEnabled = true;
            AudioListener.pause = true;
            Time.timeScale = 0;
            Screen.showCursor = true;
  guiTexture.texture=playt;
        }
      }
   
      }
    }
       
     }
   
   }
   
    public virtual void OnGUI()
    {
        GUI.skin = skin;
        GUI.skin.box.font=pauseMenuFont;
        GUI.skin.button.font=pauseMenuFont;
        if (pauseEnabled == true)
        {
            // Rects scale with the screen. On 1280x720 the box starts at x 640-142=498 (integer
            // division) and y 360-130.9≈229.1, and it measures about 365.7 by 342.9.
            GUI.Box(new Rect(Screen.width/2-Screen.width/9, Screen.height/2-Screen.height/5.5f, Screen.width/3.5f, Screen.height/2.1f), "Oyun Duraklatildi");

            if (GUI.Button(new Rect(Screen.width/2-Screen.width/9, Screen.height/2-Screen.height/12, Screen.width/3.55f, Screen.height/7.9f), "Ana Menu")){
             
                // Time.timeScale is still 0 at this point, because Unity keeps it across scene
                // loads.
                Application.LoadLevel(mainMenuSceneName);
                
                
                }
            // Reloads the current scene; Start in the new copy of this component sets timeScale
            // back to 1 and unpauses audio.
            if (GUI.Button(new Rect(Screen.width/2-Screen.width/9, Screen.height/2+Screen.height/28, Screen.width/3.55f, Screen.height/7.9f), "Yeniden Oyna"))
                Application.LoadLevel(Application.loadedLevel);
            if (GUI.Button(new Rect(Screen.width/2-Screen.width/9, Screen.height/2+Screen.height/6.5f, Screen.width/3.55f, Screen.height/7.9f), "Cikis"))
                Application.Quit();
        }
        
    }

}
