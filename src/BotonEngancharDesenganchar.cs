/*
 * Drives a GUITexture button that sets or clears the truck's AttachedTrailer flag and switches the
 * follow camera to match. On Android and iPhone, touches that begin inside the texture count;
 * elsewhere, a left mouse press inside it counts. When enganchado is true, a press clears
 * AttachedTrailer, calls Desenganchar and selects the near camera. Otherwise the press does
 * something only if permitirEnganchar is true: it then sets AttachedTrailer, calls Enganchar and
 * selects the far camera.
 */
using UnityEngine;

[System.Serializable]
public class BotonEngancharDesenganchar : MonoBehaviour
{

    public SmoothFollow smoothFollow;
    public CamionManejo truckScript;
    public EngancheCamion engancheAcopladoScript;
    float newCameraPosition;
    float newCameraPivotPosition;
    // Use this for initialization
    public virtual void Start()
    {
        // Begins with closeCamera set, which is the same view chosen after Desenganchar.
        NearCamera();
    }

    // Update is called once per frame
    public virtual void Update()
    {
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            foreach (Touch touch in Input.touches)
            {
                // Only touches in the Began phase count, so holding a finger on the button does
                // not repeat the action each frame.
                if (guiTexture.HitTest(touch.position) && touch.phase == TouchPhase.Began)
                {
                    if (engancheAcopladoScript.enganchado == true)
                    {
                        truckScript.AttachedTrailer = false;
                        engancheAcopladoScript.Desenganchar();
                        NearCamera();
                    }
                    else
                    {
                        // If permitirEnganchar is false, the press is ignored and the camera stays
                        // as it is.
                        if (engancheAcopladoScript.permitirEnganchar == true)
                        {
                            truckScript.AttachedTrailer = true;
                            engancheAcopladoScript.Enganchar();
                            FarCamera();
                        }
                    }

                }
            }
        }
        else if (Input.GetMouseButtonDown(0))
        {
            if (guiTexture.HitTest(Input.mousePosition))
            {
                if (engancheAcopladoScript.enganchado == true)
                {
                    truckScript.AttachedTrailer = false;
                    engancheAcopladoScript.Desenganchar();
                    NearCamera();
                }
                else
                {
                    if (engancheAcopladoScript.permitirEnganchar == true)
                    {
                        truckScript.AttachedTrailer = true;
                        engancheAcopladoScript.Enganchar();
                        FarCamera();
                    }
                }

            }
        }
    }

    /// <summary>
    /// FarCamera and NearCamera only set SmoothFollow.closeCamera; how the view responds is up to
    /// SmoothFollow.
    /// </summary>
    public virtual void FarCamera()
    {
        smoothFollow.closeCamera = false;
    }
    public virtual void NearCamera()
    {
        smoothFollow.closeCamera = true;
    }
}
