/*
 * Copies a dfTextbox's TextColor into a PlayMaker colour variable when the state starts and, if
 * everyFrame is set, on each later update. The component is resolved once in OnEnter, cached, and
 * released in OnExit.
 */
using UnityEngine;
using HutongGames.PlayMaker;

[ActionCategory( "BriraTro GUI - Textbox" )]
[Tooltip( "Gets the component's TextColor property" )]
public sealed class DFGUITextboxGetTextColor : FsmStateAction
{
	private dfTextbox cachedTarget;

	[RequiredField]
	[CheckForComponent( typeof( dfTextbox ) )]
	[Tooltip( "The GameObject containing the dfTextbox instance" )]
	public FsmOwnerDefault target;

	[Tooltip( "If there is more than one dfTextbox component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise." )]
	public dfTextbox targetComponent;
	
	[Tooltip( "Stores the TextColor value" )]
	[UIHint( UIHint.Variable )]
	[RequiredField]
	public FsmColor storeTextColor;

	[Tooltip( "If checked, the action runs each frame." )]
	public bool everyFrame;
	
	
	public override void Reset()
	{
		cachedTarget = null;
		target = null;
		storeTextColor = new FsmColor();
		everyFrame = false;
	}

	public override void OnEnter()
	{
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget( target ).GetComponent<dfTextbox>();
		// The colour is stored in the float-channel FsmColor, so a byte channel of 255 becomes
		// 1.0.
		storeTextColor.Value = cachedTarget.TextColor;
		
		if( !everyFrame )
			Finish();
	}
	
	public override void OnUpdate()
	{
		if( everyFrame )
		{
			// Repeats the read so the variable follows colour changes made while the state stays
			// active.
			storeTextColor.Value = cachedTarget.TextColor;
		}
	}
	
	public override void OnExit()
	{
		cachedTarget = null;
	}
}
