using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public enum AlignmentScreenpoint
{
    /// <summary>
    /// Eight anchors on screen edges and corners; none for the centre.
    /// </summary>
    TopLeft,
    
    TopMiddle,
    
    TopRight,
    
    LeftMiddle,
    
    RightMiddle,
    
    BottomLeft,
    
    BottomMiddle,
    
    BottomRight,
}
