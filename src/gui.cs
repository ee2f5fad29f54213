/*
 * Enumerations that configure GUI animation: screen anchor alignment, easing curve names, which
 * objects a move applies to, and where a move in starts or a move out ends.
 */
using UnityEngine;

#region Enums

/// <summary>
/// Ten anchors, with Current first, followed by the nine positions of a 3×3 grid.
/// </summary>
public enum eAlignment
{
    Current,
    TopLeft,
    TopCenter,
    TopRight,
    LeftCenter,
    Center,
    RightCenter,
    BottomLeft,
    BottomCenter,
    BottomRight
}

/// <summary>
/// Thirty-two easing names whose values follow declaration order from 0. Unity stores enum fields
/// in the Inspector as numbers, so inserting an entry in the middle shifts saved choices.
/// </summary>
public enum eEaseType
{
	InQuad,
	OutQuad,		
	InOutQuad,						
	InCubic,						
	OutCubic,
	InOutCubic,						
	InQuart,
	OutQuart,							
	InOutQuart,													
	InQuint,						
	OutQuint,			
	InOutQuint,							
	InSine,												
	OutSine,							
	InOutSine,						
	InExpo,			
	OutExpo,	
	InOutExpo,						
	InCirc,			
	OutCirc,					
	InOutCirc,						
	linear,			
	spring,							
	InBounce,						
	OutBounce,					
	InOutBounce,						
	InBack,							
	OutBack,				
	InOutBack,							
	InElastic,			
	OutElastic,				
	InOutElastic
}

/// <summary>
/// MainMenu passes Self to every MoveIn call it makes.
/// </summary>
public enum eGUIMove
{
    Self,
    Children,
    SelfAndChildren
}

/// <summary>
/// Has sixteen entries that pair one to one, in the same order, with ePosMoveOut, each From_ name
/// matching a To_ name.
/// </summary>
public enum ePosMoveIn
{
    From_ParentPosition,
    From_SpecificPosition,
    From_UpperScreenEdge,
    From_LeftScreenEdge,
    From_RightScreenEdge,
    From_BottomScreenEdge,
    From_UpperLeft,
    From_UpperCenter,
    From_UpperRight,
    From_LeftCenter,
    From_Center,
    From_RightCenter,
    From_BottomLeft,
    From_BottomCenter,
    From_BottomRight,
    From_CurrentPos
}

/// <summary>
/// Mirrors ePosMoveIn entry for entry, so any entry added to one should be added at the same
/// position in the other.
/// </summary>
public enum ePosMoveOut
{
    To_ParentPosition,
    To_SpecificPosition,
    To_UpperScreenEdge,
    To_LeftScreenEdge,
    To_RightScreenEdge,
    To_BottomScreenEdge,
    To_UpperLeft,
    To_UpperCenter,
    To_UpperRight,
    To_LeftCenter,
    To_Center,
    To_RightCenter,
    To_BottomLeft,
    To_BottomCenter,
    To_BottomRight,
    To_CurrentPos
}

#endregion
