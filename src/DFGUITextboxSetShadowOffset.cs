/*
 * Writes a PlayMaker Vector2 into a dfTextbox's ShadowOffset when the state is entered and, if
 * everyFrame is set, on every update. With resetOnExit, OnEnter saves the current offset before
 * overwriting it, and OnExit puts that offset back.
 */
using UnityEngine;
using HutongGames.PlayMaker;

[Tooltip( "Sets the component's ShadowOffset property" )]
[ActionCategory( "BriraTro GUI - Textbox" )]
public sealed class DFGUITextboxSetShadowOffset : FsmStateAction
{
	/// <summary>
	/// Zeroed in Reset and OnExit. It holds a real offset only between an entry with resetOnExit
	/// set and the matching exit.
	/// </summary>
	private Vector2 _previousValue;
	private dfTextbox cachedTarget;

	[RequiredField]
	[CheckForComponent( typeof( dfTextbox ) )]
	[Tooltip( "The GameObject containing the dfTextbox instance" )]
	public FsmOwnerDefault target;

	[Tooltip( "If there is more than one dfTextbox component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise." )]
	public dfTextbox targetComponent;
	
	[Tooltip( "Stores the ShadowOffset value" )]
	[RequiredField]
	public FsmVector2 storeShadowOffset;

	[Tooltip( "If checked, the action runs each frame." )]
	public bool everyFrame;

	[Tooltip( "If checked, resets the value of ShadowOffset when exiting." )]
	public bool resetOnExit;
	
	
	public override void Reset ()
	{
		cachedTarget = null;
		target = null;
		_previousValue = default(Vector2);
		storeShadowOffset = new FsmVector2();
		everyFrame = false;
		resetOnExit = false;
	}

	public override void OnEnter ()
	{
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget( target ).GetComponent<dfTextbox>();
		// Order matters. For example, offset (1,-1) is saved, (3,-3) is written, and exit restores
		// (1,-1).
		if( resetOnExit ) _previousValue = cachedTarget.ShadowOffset;
		cachedTarget.ShadowOffset = storeShadowOffset.Value;
		
		if( !everyFrame )
			Finish();
	}
	
	public override void OnUpdate ()
	{
		if( everyFrame )
		{
			cachedTarget.ShadowOffset = storeShadowOffset.Value;
		}
	}
	
	public override void OnExit ()
	{
		if( resetOnExit ) cachedTarget.ShadowOffset = _previousValue;
		
		_previousValue = default(Vector2);
		cachedTarget = null;
	}
}
