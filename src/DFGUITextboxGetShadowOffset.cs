/*
 * Copies a dfTextbox's ShadowOffset vector into a PlayMaker Vector2 variable, once when the state
 * is entered or on every update if everyFrame is set. The component found in OnEnter is cached for
 * OnUpdate and dropped in OnExit.
 */
using UnityEngine;
using HutongGames.PlayMaker;

[ActionCategory( "BriraTro GUI - Textbox" )]
[Tooltip( "Gets the component's ShadowOffset property" )]
public sealed class DFGUITextboxGetShadowOffset : FsmStateAction
{
	private dfTextbox cachedTarget;

	[CheckForComponent( typeof( dfTextbox ) )]
	[Tooltip( "The GameObject containing the dfTextbox instance" )]
	[RequiredField]
	public FsmOwnerDefault target;

	[Tooltip( "If there is more than one dfTextbox component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise." )]
	public dfTextbox targetComponent;
	
	[Tooltip( "Stores the ShadowOffset value" )]
	[UIHint( UIHint.Variable )]
	[RequiredField]
	public FsmVector2 storeShadowOffset;

	[Tooltip( "If checked, the action runs each frame." )]
	public bool everyFrame;
	
	
	public override void Reset()
	{
		cachedTarget = null;
		target = null;
		storeShadowOffset = new FsmVector2();
		everyFrame = false;
	}

	public override void OnEnter()
	{
		// When targetComponent is assigned it is used as is. Only otherwise is the owner-default
		// GameObject searched, which lets one dfTextbox be picked among several.
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget( target ).GetComponent<dfTextbox>();
		storeShadowOffset.Value = cachedTarget.ShadowOffset;
		
		if( !everyFrame )
			Finish();
	}
	
	public override void OnUpdate()
	{
		if( everyFrame )
		{
			storeShadowOffset.Value = cachedTarget.ShadowOffset;
		}
	}
	
	public override void OnExit()
	{
		cachedTarget = null;
	}
}
