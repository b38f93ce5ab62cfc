/*
 * Names eight serializable screen anchor points: four corners and four edge midpoints.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public enum AlignmentScreenpoint
{
    TopLeft,
    
    TopMiddle,
    
    TopRight,
    
    LeftMiddle,
    
    RightMiddle,
    
    BottomLeft,
    
    BottomMiddle,
    
    BottomRight,
}
