/*
 * Lays out a GUITexture as one of several on-screen buttons, chosen by tipoBoton, and handles
 * presses for the buttons that change scene. Start computes pixelInset once from the screen size,
 * so a later resolution change is not picked up. Update sets the alpha to 0.38 on every frame and
 * then reads touches on iPhone and Android, or a left mouse press elsewhere. On touch, the menu,
 * repetir and siguiente buttons also activate reklamgoster and update the carpmacar PlayerPrefs
 * value; the mouse path leaves both untouched.
 */
using UnityEngine;

[System.Serializable]
public class y_BotonesResultado : MonoBehaviour
{
       public Boton tipoBoton;
       public GameObject reklamgoster;
       public int scaledWidth;
       public int scaledHeight;
       public float imageRatio;
       public int originalWidth;
       public float xpos;
       public int originalHeight;
       public float screenRatio;
       
      public virtual void  Start (){
       if(tipoBoton == Boton.siguiente){
       Rect inset = guiTexture.pixelInset;
       // Height is also derived from Screen.width, so the button is square. On 1280x720 each side
       // is about 196.9, with x at 640+142=782 and y at 180.
       inset.width=Screen.width/6.5f;
       inset.height=Screen.width/6.5f;
       inset.x=Screen.width/2+Screen.width/9;
       inset.y=Screen.height/2-Screen.height/4;
       guiTexture.pixelInset = inset;
       }
       if(tipoBoton == Boton.kutu){
       Rect inset = guiTexture.pixelInset;
       // On 1280x720 the box measures about 752.9 by 480, with x at 640-365.7≈274.3 and y at 144.
       inset.width=Screen.width/1.7f;
       inset.height=Screen.height/1.5f;
       inset.x=Screen.width/2-Screen.width/3.5f;
       inset.y=Screen.height/5f;
       guiTexture.pixelInset = inset;
       }
        if(tipoBoton == Boton.menu){
       Rect inset = guiTexture.pixelInset;
       inset.width=Screen.width/6.5f;
       inset.height=Screen.width/6.5f;
       inset.x=Screen.width/2-Screen.width/4;
       inset.y=Screen.height/2-Screen.height/4;
       guiTexture.pixelInset = inset;
       }
       if(tipoBoton == Boton.repetir){
       Rect inset = guiTexture.pixelInset;
       inset.width=Screen.width/6.5f;
       inset.height=Screen.width/6.5f;
       inset.x=Screen.width/2-Screen.width/15;
       inset.y=Screen.height/2-Screen.height/4;
       guiTexture.pixelInset = inset;
       }
         if(tipoBoton == Boton.yildiz){
       Rect inset = guiTexture.pixelInset;
       inset.width=Screen.width/3.5f;
       inset.height=Screen.width/11f;
       inset.x=Screen.width/2-Screen.width/7.5f;
       inset.y=Screen.height/2+Screen.height/25f;
       guiTexture.pixelInset = inset;
       }
       
               if(tipoBoton == Boton.fren){
       Rect inset = guiTexture.pixelInset;
       inset.width=Screen.width/8.5f;
       inset.height=Screen.width/7f;
       inset.x=Screen.width-Screen.width/3.2f;
       // Screen.height/1f equals Screen.height, so y resolves to 0, which means no vertical offset
       // from the transform position.
       inset.y=Screen.height-Screen.height/1f;
       guiTexture.pixelInset = inset;
       }
       if(tipoBoton == Boton.vites){
       Rect inset = guiTexture.pixelInset;
       inset.width=Screen.width/6.7f;
       inset.height=Screen.width/7f;
       inset.x=Screen.width-Screen.width/6.7f;
       inset.y=Screen.height-Screen.height/1.7f;
       guiTexture.pixelInset = inset;
       }
       if(tipoBoton == Boton.gaz){
       Rect inset = guiTexture.pixelInset;
       inset.width=Screen.width/8.5f;
       inset.height=Screen.width/5f;
       inset.x=Screen.width-Screen.width/6.7f;
       inset.y=Screen.height-Screen.height/1f;
       guiTexture.pixelInset = inset;
       }


                if(tipoBoton == Boton.timer){
       Rect inset = guiTexture.pixelInset;
       inset.width=Screen.width/10f;
       inset.height=Screen.width/12f;
       // Negative offsets shift the texture left of and below its transform position, by about
       // 37.6 and 51.4 pixels on 1280x720.
       inset.x=-Screen.width/34f;
       inset.y=-Screen.height/14f;
       guiTexture.pixelInset = inset;
       }
        if(tipoBoton == Boton.pause){
       Rect inset = guiTexture.pixelInset;
       inset.width=Screen.width/12.5f;
       inset.height=Screen.width/12.5f;
       // x leaves room for the width plus 4 pixels: 1280-102.4-4=1173.6 on 1280x720, with y at
       // 720-106.7≈613.3.
       inset.x=Screen.width-Screen.width/12.5f-4;
       inset.y=Screen.height-Screen.width/12f;
       guiTexture.pixelInset = inset;
       }
       
if(tipoBoton == Boton.cameraa){
       Rect inset = guiTexture.pixelInset;
       inset.width=Screen.width/12f;
       inset.height=Screen.width/12f;
       inset.x=Screen.width/22f;
       inset.y=Screen.height-Screen.height/3.5f;
       guiTexture.pixelInset = inset;
       }
        if(tipoBoton == Boton.cameraaleft){
       Rect inset = guiTexture.pixelInset;
       inset.width=Screen.width/12f;
       inset.height=Screen.width/12f;
       inset.x=2;
       inset.y=Screen.height-Screen.width/12f;
       guiTexture.pixelInset = inset;
       }
        if(tipoBoton == Boton.cameraright){
       Rect inset = guiTexture.pixelInset;
       inset.width=Screen.width/12f;
       inset.height=Screen.width/12f;
       // Shifted by one button width plus 10 pixels, so it sits to the right of cameraaleft, which
       // starts at x 2 and has the same width.
       inset.x=10+Screen.width/12f;
       inset.y=Screen.height-Screen.width/12f;
       guiTexture.pixelInset = inset;
       }
}



	 


 
   
     public virtual void  Update (){
       
     
  // The alpha is written on every frame, not once, so the texture returns to this transparency
  // each frame.
  Color color = guiTexture.color;
  color.a=0.38f;
  guiTexture.color = color;
    
     if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android){
      foreach(Touch touch in Input.touches){
       if(guiTexture.HitTest(touch.position) & touch.phase==TouchPhase.Began){
         if(tipoBoton == Boton.menu){
         reklamgoster.SetActive(true);
         PlayerPrefs.SetInt("carpmacar",1);
       Application.LoadLevel ("main_menu");
        
       } if(tipoBoton == Boton.repetir){reklamgoster.SetActive(true);
       // Static fields keep their values across scene loads, so gameEnded has to be cleared before
       // the reload or the new level would start as ended.
       LevelManager.gameEnded=false;
          // Each retry increments carpmacar; for example, a stored 1 becomes 2 and then 3. If the
          // key is missing, or a PlayerPrefs call throws, the value is set to 2.
          try{
          if(PlayerPrefs.HasKey("carpmacar") ){
          var tespit=PlayerPrefs.GetInt("carpmacar");
         PlayerPrefs.SetInt("carpmacar",tespit+1);
         }else{
         PlayerPrefs.SetInt("carpmacar",2);
         }
          }catch(System.Exception){
         PlayerPrefs.SetInt("carpmacar",2);
          }
         
        	Application.LoadLevel (Application.loadedLevelName);
        
         }
         
          if(tipoBoton == Boton.siguiente){reklamgoster.SetActive(true);
       LevelManager.gameEnded=false;
         
         // Builds the scene name from LevelManager.nextLevel (for example, 3 gives "level_3") and
         // passes it through the static GameManager.levelToLoad before switching to the loading
         // scene.
         GameManager.levelToLoad="level_"+LevelManager.nextLevel;
           
        	 PlayerPrefs.SetInt("carpmacar",1);
        	Application.LoadLevel ("loading");
        
         }
        	}	
      }
     }else{
        // A press counts only on the frame the button goes down, and only if the cursor is inside
        // the texture.
        if(Input.GetMouseButtonDown(0) & guiTexture.HitTest(Input.mousePosition)){
         if(tipoBoton == Boton.menu){
        	Application.LoadLevel ("main_menu");
        
         }
         
          if(tipoBoton == Boton.repetir){
       LevelManager.gameEnded=false;
        	Application.LoadLevel (Application.loadedLevelName);
        
         }
         
          if(tipoBoton == Boton.siguiente){
       LevelManager.gameEnded=false;
       GameManager.levelToLoad="level_"+LevelManager.nextLevel;
        	Application.LoadLevel ("loading");
        
         }
        	
        }
        
     }
  
     	
    }
    
    
    
    
    
    
}
