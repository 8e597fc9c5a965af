/*
 * Switches a dfTextbox's Shadow on or off from a PlayMaker bool when the state is entered,
 * optionally repeating on every update. If resetOnExit is set, the prior setting is saved in
 * OnEnter and written back in OnExit.
 */
using UnityEngine;
using HutongGames.PlayMaker;

[ActionCategory( "BriraTro GUI - Textbox" )]
[Tooltip( "Sets the component's Shadow property" )]
public sealed class DFGUITextboxSetShadow : FsmStateAction
{
	/// <summary>
	/// Holds the Shadow setting from before this state. It is cleared to false in OnExit so no
	/// value carries into the next entry.
	/// </summary>
	private bool _previousValue;
	private dfTextbox cachedTarget;

	[RequiredField]
	[CheckForComponent( typeof( dfTextbox ) )]
	[Tooltip( "The GameObject containing the dfTextbox instance" )]
	public FsmOwnerDefault target;

	[Tooltip( "If there is more than one dfTextbox component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise." )]
	public dfTextbox targetComponent;
	
	[Tooltip( "Stores the Shadow value" )]
	[RequiredField]
	public FsmBool storeShadow;

	[Tooltip( "If checked, the action runs each frame." )]
	public bool everyFrame;

	[Tooltip( "If checked, resets the value of Shadow when exiting." )]
	public bool resetOnExit;
	
	
	public override void Reset ()
	{
		cachedTarget = null;
		target = null;
		_previousValue = false;
		storeShadow = new FsmBool();
		everyFrame = false;
		resetOnExit = false;
	}

	public override void OnEnter ()
	{
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget( target ).GetComponent<dfTextbox>();
		if( resetOnExit ) _previousValue = cachedTarget.Shadow;
		cachedTarget.Shadow = storeShadow.Value;
		
		if( !everyFrame )
			Finish();
	}
	
	public override void OnUpdate ()
	{
		if( everyFrame )
		{
			cachedTarget.Shadow = storeShadow.Value;
		}
	}
	
	public override void OnExit ()
	{
		// Restores only if resetOnExit is set. It needs cachedTarget, so it runs before the cache
		// is cleared.
		if( resetOnExit ) cachedTarget.Shadow = _previousValue;
		
		_previousValue = false;
		cachedTarget = null;
	}
}
