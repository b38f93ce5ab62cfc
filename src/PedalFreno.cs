/*
 * Sets brake to 1 during frames when the pedal is held and to 0 otherwise, fading the pedal's
 * alpha to 0.45 while pressed.
 */
using UnityEngine;
[System.Serializable]
public class PedalFreno : MonoBehaviour
{
    public int brake = 0;

    void Update ()
       {	
	// Reset every frame, so brake stays 1 only while the press continues.
	brake=0;
	
	if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			foreach(Touch touch in Input.touches)
			{
				if (guiTexture.HitTest( touch.position ))
				{
					Color color = guiTexture.color;
					color.a = 0.45f;
					guiTexture.color = color;
					brake=1;
				}
				}
	}
		else
		{
			if (Input.GetMouseButton(0) && guiTexture.HitTest( Input.mousePosition ))
		   {
			Color color = guiTexture.color;
			color.a = 0.45f;
			guiTexture.color = color;
			brake=1;
		  }
		// On desktop the S key brakes like the mouse.
		if (Input.GetKey(KeyCode.S)) 
		  {
			Color color = guiTexture.color;
			color.a = 0.45f;
			guiTexture.color = color;
			brake=1;
		  }
		}
   }
}
