/*
 * Shows a level-select button whose state comes from PlayerPrefs and starts that level when
 * pressed. Start decides whether the level is unlocked and which star texture to show, then sets
 * the button and star textures. Update checks touches or mouse clicks against the button and, only
 * when the level is unlocked, calls CargarNivel. CargarNivel passes the chosen level through the
 * static GameManager.levelToLoad and switches to the "loading" scene.
 */
using UnityEngine;
[System.Serializable]
public class LoadLevelButton : MonoBehaviour {

	public int levelToLoad;
	public string levelToLoad_name;
	public string levelToLoad_star;
	GameManager gameManagerScript;
	GUITexture levelStars;
	
	public bool nivelDesbloqueado;
	public string levelReached = "unlocked";
	public string star = "0";
	
	
	
	
	// Use this for initialization
	void Start () {
		// The level named "level1" is unlocked no matter what is saved; any other level stays
		// locked until its name key holds "unlocked".
		if(levelToLoad_name=="level1"){
			levelReached="unlocked";
			star=PlayerPrefs.GetString(levelToLoad_star,"0");
		}
		else
		{
		levelReached=PlayerPrefs.GetString(levelToLoad_name,"locked");
		star=PlayerPrefs.GetString(levelToLoad_star,"0");
		}
		if(levelReached=="unlocked") nivelDesbloqueado=true;
		else nivelDesbloqueado=false;
		
		// Index 1 needs at least two GUITexture components on this object and its children, or
		// this throws.
		levelStars = gameObject.GetComponentsInChildren( typeof ( GUITexture ) )[1] as GUITexture;
		
		if(nivelDesbloqueado){
		// For example, levelToLoad 3 with star "2" loads "BotonLevel3" and "Stars_2".
		GetComponent<GUITexture>().texture=Resources.Load("BotonLevel"+levelToLoad) as Texture;
		levelStars.texture=Resources.Load("Stars_"+star) as Texture;
		}
		else{
		GetComponent<GUITexture>().texture=Resources.Load("BotonLevelCandado") as Texture;
		levelStars.texture=Resources.Load("Stars_0") as Texture;
		}
	}
	
	
	
	// Update is called once per frame
	void Update () {
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
			foreach(Touch touch in Input.touches)
			{
				// Only the frame a touch begins counts, so a held finger starts the level once.
				if (GetComponent<GUITexture>().HitTest( touch.position ) && touch.phase==TouchPhase.Began && nivelDesbloqueado)
					CargarNivel(levelToLoad.ToString());
				
			}
		} else {
			if (Input.GetMouseButtonDown(0) && GetComponent<GUITexture>().HitTest(Input.mousePosition) && nivelDesbloqueado)
			{
				CargarNivel(levelToLoad.ToString());
			}
			
		}
	}
	
	
	public virtual  void  CargarNivel ( string levelToLoad  ){
		// For example, 3 becomes "level_3".
		string level="level_"+levelToLoad;
		GameManager.levelToLoad=level;
		Application.LoadLevel("loading");
	}
}
