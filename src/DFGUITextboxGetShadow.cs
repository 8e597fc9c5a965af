/*
 * Reads a dfTextbox's Shadow flag into a PlayMaker bool variable when the state is entered, and
 * keeps refreshing it on each update while everyFrame is set. The component is resolved once per
 * entry and reused by OnUpdate.
 */
using UnityEngine;
using HutongGames.PlayMaker;

[Tooltip( "Gets the component's Shadow property" )]
[ActionCategory( "BriraTro GUI - Textbox" )]
public sealed class DFGUITextboxGetShadow : FsmStateAction
{
	/// <summary>
	/// Valid only between OnEnter and OnExit; OnExit nulls it, so the next entry looks the
	/// component up again.
	/// </summary>
	private dfTextbox cachedTarget;

	[CheckForComponent( typeof( dfTextbox ) )]
	[Tooltip( "The GameObject containing the dfTextbox instance" )]
	[RequiredField]
	public FsmOwnerDefault target;

	[Tooltip( "If there is more than one dfTextbox component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise." )]
	public dfTextbox targetComponent;
	
	[Tooltip( "Stores the Shadow value" )]
	[UIHint( UIHint.Variable )]
	[RequiredField]
	public FsmBool storeShadow;

	[Tooltip( "If checked, the action runs each frame." )]
	public bool everyFrame;
	
	
	public override void Reset ()
	{
		cachedTarget = null;
		target = null;
		storeShadow = new FsmBool();
		everyFrame = false;
	}

	public override void OnEnter ()
	{
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget( target ).GetComponent<dfTextbox>();
		storeShadow.Value = cachedTarget.Shadow;
		
		// Without everyFrame, the action finishes right after the single read.
		if( !everyFrame )
			Finish();
	}
	
	public override void OnUpdate()
	{
		if( everyFrame )
		{
			storeShadow.Value = cachedTarget.Shadow;
		}
	}
	
	public override void OnExit()
	{
		cachedTarget = null;
	}
}
