/*
 * Defines three serializable direction values, numbered 0 to 2 in declaration order.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public enum Directions
{
    derecha,
    
    izquierda,
    
    benim,
}
