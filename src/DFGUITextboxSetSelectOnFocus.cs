/*
 * Writes a PlayMaker bool into a dfTextbox's SelectOnFocus flag when the state is entered, and
 * optionally on every update. With resetOnExit, OnEnter saves the current flag before overwriting
 * it, and OnExit restores that flag and then clears the cache.
 */
using UnityEngine;
using HutongGames.PlayMaker;

[Tooltip( "Sets the component's SelectOnFocus property" )]
[ActionCategory( "BriraTro GUI - Textbox" )]
public sealed class DFGUITextboxSetSelectOnFocus : FsmStateAction
{
	private bool _previousValue;
	private dfTextbox cachedTarget;

	[RequiredField]
	[CheckForComponent( typeof( dfTextbox ) )]
	[Tooltip( "The GameObject containing the dfTextbox instance" )]
	public FsmOwnerDefault target;

	[Tooltip( "If there is more than one dfTextbox component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise." )]
	public dfTextbox targetComponent;
	
	/// <summary>
	/// Despite the tooltip, this is the source value written to the component, and it may be a
	/// constant rather than a variable.
	/// </summary>
	[Tooltip( "Stores the SelectOnFocus value" )]
	[RequiredField]
	public FsmBool storeSelectOnFocus;

	[Tooltip( "If checked, the action runs each frame." )]
	public bool everyFrame;

	[Tooltip( "If checked, resets the value of SelectOnFocus when exiting." )]
	public bool resetOnExit;
	
	
	public override void Reset ()
	{
		cachedTarget = null;
		target = null;
		_previousValue = false;
		storeSelectOnFocus = new FsmBool();
		everyFrame = false;
		resetOnExit = false;
	}

	public override void OnEnter ()
	{
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget( target ).GetComponent<dfTextbox>();
		// The capture must come before the write below, or the restore would put back the new
		// value instead of the old one.
		if( resetOnExit ) _previousValue = cachedTarget.SelectOnFocus;
		cachedTarget.SelectOnFocus = storeSelectOnFocus.Value;
		
		if( !everyFrame )
			Finish();
	}
	
	public override void OnUpdate ()
	{
		if( everyFrame )
		{
			cachedTarget.SelectOnFocus = storeSelectOnFocus.Value;
		}
	}
	
	public override void OnExit ()
	{
		if( resetOnExit ) cachedTarget.SelectOnFocus = _previousValue;
		
		_previousValue = false;
		cachedTarget = null;
	}
}
