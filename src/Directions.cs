using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public enum Directions
{
    /// <summary>
    /// Declaration order gives the underlying values 0, 1 and 2.
    /// </summary>
    derecha,
    
    izquierda,
    
    benim,
}
