/*
 * Works as a forward/reverse gear lever that flips palancaReversa and swaps its texture each time
 * it is pressed. On mobile a press counts when a touch ends over it; elsewhere, on the frame the
 * left mouse button goes down over it.
 */
using UnityEngine;
[System.Serializable]
public class PalancaCambios : MonoBehaviour {
	
	public Texture2D texturaForward;
	public Texture2D texturaReverse;
	public GUITexture gTexture;
	public bool palancaReversa;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
			foreach(Touch touch in Input.touches)
			{
				// Each touch ending over the lever in one frame toggles it once, so two such
				// touches cancel out.
				if (gTexture.HitTest( touch.position ) && touch.phase==TouchPhase.Ended) {
					if (palancaReversa) {
						palancaReversa = false;
						gTexture.texture = texturaForward;
					} else {
						palancaReversa = true;
						gTexture.texture = texturaReverse;
					}
				}
			}
		} else {
			if (Input.GetMouseButtonDown(0) && gTexture.HitTest(Input.mousePosition))
			{	
				if (palancaReversa) {
					palancaReversa = false;
					gTexture.texture = texturaForward;
				} else {
					palancaReversa = true;
					gTexture.texture = texturaReverse;
				}
			}
			
		}
	}	
}
