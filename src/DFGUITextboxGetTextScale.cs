/*
 * Copies a dfTextbox's TextScale into a PlayMaker float variable, once on state entry or on every
 * update when everyFrame is checked. OnEnter picks the component and caches it for OnUpdate;
 * OnExit clears the cache.
 */
using UnityEngine;
using HutongGames.PlayMaker;

[ActionCategory( "BriraTro GUI - Textbox" )]
[Tooltip( "Gets the component's TextScale property" )]
public sealed class DFGUITextboxGetTextScale : FsmStateAction
{
	private dfTextbox cachedTarget;

	[CheckForComponent( typeof( dfTextbox ) )]
	[Tooltip( "The GameObject containing the dfTextbox instance" )]
	[RequiredField]
	public FsmOwnerDefault target;

	[Tooltip( "If there is more than one dfTextbox component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise." )]
	public dfTextbox targetComponent;
	
	[Tooltip( "Stores the TextScale value" )]
	[UIHint( UIHint.Variable )]
	[RequiredField]
	public FsmFloat storeTextScale;

	[Tooltip( "If checked, the action runs each frame." )]
	public bool everyFrame;
	
	
	public override void Reset()
	{
		cachedTarget = null;
		target = null;
		storeTextScale = new FsmFloat();
		everyFrame = false;
	}

	public override void OnEnter()
	{
		// A dragged-in targetComponent overrides the GameObject lookup, which otherwise takes the
		// first dfTextbox found on it.
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget( target ).GetComponent<dfTextbox>();
		storeTextScale.Value = cachedTarget.TextScale;
		
		if( !everyFrame )
			Finish();
	}
	
	public override void OnUpdate()
	{
		// The flag is checked here as well, so an update writes the variable only when everyFrame
		// is set.
		if( everyFrame )
		{
			storeTextScale.Value = cachedTarget.TextScale;
		}
	}
	
	public override void OnExit()
	{
		cachedTarget = null;
	}
}
