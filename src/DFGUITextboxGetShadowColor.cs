/*
 * Copies a dfTextbox's ShadowColor into a PlayMaker colour variable on state entry, and again on
 * every update when everyFrame is checked. OnEnter resolves and caches the component that OnUpdate
 * then reads.
 */
using UnityEngine;
using HutongGames.PlayMaker;

[ActionCategory( "BriraTro GUI - Textbox" )]
[Tooltip( "Gets the component's ShadowColor property" )]
public sealed class DFGUITextboxGetShadowColor : FsmStateAction
{
	private dfTextbox cachedTarget;

	[CheckForComponent( typeof( dfTextbox ) )]
	[Tooltip( "The GameObject containing the dfTextbox instance" )]
	[RequiredField]
	public FsmOwnerDefault target;

	[Tooltip( "If there is more than one dfTextbox component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise." )]
	public dfTextbox targetComponent;
	
	[Tooltip( "Stores the ShadowColor value" )]
	[UIHint( UIHint.Variable )]
	[RequiredField]
	public FsmColor storeShadowColor;

	[Tooltip( "If checked, the action runs each frame." )]
	public bool everyFrame;
	
	
	public override void Reset()
	{
		cachedTarget = null;
		target = null;
		storeShadowColor = new FsmColor();
		everyFrame = false;
	}

	public override void OnEnter()
	{
		// An explicitly assigned targetComponent takes precedence over the lookup on the target
		// GameObject.
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget( target ).GetComponent<dfTextbox>();
		// FsmColor holds float channels, so a stored byte such as 51 reads back as 51/255 = 0.2.
		storeShadowColor.Value = cachedTarget.ShadowColor;
		
		if( !everyFrame )
			Finish();
	}
	
	public override void OnUpdate()
	{
		if( everyFrame )
		{
			storeShadowColor.Value = cachedTarget.ShadowColor;
		}
	}
	
	public override void OnExit()
	{
		cachedTarget = null;
	}
}
