/*
 * Sets a dfTextbox's SelectionStart from a PlayMaker int on state entry, and on every update with
 * everyFrame. With resetOnExit, OnEnter records the prior value before writing, and OnExit writes
 * it back and then clears both the saved value and the cached component.
 */
using UnityEngine;
using HutongGames.PlayMaker;

[ActionCategory( "BriraTro GUI - Textbox" )]
[Tooltip( "Sets the component's SelectionStart property" )]
public sealed class DFGUITextboxSetSelectionStart : FsmStateAction
{
	private int _previousValue;
	private dfTextbox cachedTarget;

	[RequiredField]
	[CheckForComponent( typeof( dfTextbox ) )]
	[Tooltip( "The GameObject containing the dfTextbox instance" )]
	public FsmOwnerDefault target;

	[Tooltip( "If there is more than one dfTextbox component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise." )]
	public dfTextbox targetComponent;
	
	[Tooltip( "Stores the SelectionStart value" )]
	[RequiredField]
	public FsmInt storeSelectionStart;

	[Tooltip( "If checked, the action runs each frame." )]
	public bool everyFrame;

	[Tooltip( "If checked, resets the value of SelectionStart when exiting." )]
	public bool resetOnExit;
	
	
	public override void Reset ()
	{
		cachedTarget = null;
		target = null;
		_previousValue = 0;
		storeSelectionStart = new FsmInt();
		everyFrame = false;
		resetOnExit = false;
	}

	public override void OnEnter ()
	{
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget( target ).GetComponent<dfTextbox>();
		// Read before the assignment below so the saved value is the one from before this state.
		// For example, if the start is 3 and this action sets it to 0, exiting restores 3.
		if( resetOnExit ) _previousValue = cachedTarget.SelectionStart;
		cachedTarget.SelectionStart = storeSelectionStart.Value;
		
		if( !everyFrame )
			Finish();
	}
	
	public override void OnUpdate ()
	{
		if( everyFrame )
		{
			// Re-applied on each update, so a change to the variable while the state runs reaches
			// the component.
			cachedTarget.SelectionStart = storeSelectionStart.Value;
		}
	}
	
	public override void OnExit ()
	{
		if( resetOnExit ) cachedTarget.SelectionStart = _previousValue;
		
		_previousValue = 0;
		cachedTarget = null;
	}
}
