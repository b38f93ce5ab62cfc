using System;
using UnityEngine;

[Serializable]
public class direksiyonkontrol : MonoBehaviour
{
    /// <summary>
    /// Start and Update have empty bodies; this component adds no behaviour.
    /// </summary>
    public virtual void Start()
    {
    }
    
    public virtual void Update()
    {
    }
}
