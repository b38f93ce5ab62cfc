/*
 * A Unity component whose Start and Update methods have empty bodies.
 */
using System;
using UnityEngine;

[Serializable]
public class direksiyonkontrol : MonoBehaviour
{
    public virtual void Start()
    {
    }
    
    public virtual void Update()
    {
    }
}
