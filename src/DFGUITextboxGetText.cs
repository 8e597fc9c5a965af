/*
 * Copies a dfTextbox's Text into a PlayMaker string variable on entering the state. While
 * everyFrame is on, it copies again on each update, so the variable follows later changes to the
 * text.
 */
using UnityEngine;
using HutongGames.PlayMaker;

[Tooltip( "Gets the component's Text property" )]
[ActionCategory( "BriraTro GUI - Textbox" )]
public sealed class DFGUITextboxGetText : FsmStateAction
{
	/// <summary>
	/// Resolved in OnEnter; OnUpdate depends on it having been set there first.
	/// </summary>
	private dfTextbox cachedTarget;

	[CheckForComponent( typeof( dfTextbox ) )]
	[Tooltip( "The GameObject containing the dfTextbox instance" )]
	[RequiredField]
	public FsmOwnerDefault target;

	[Tooltip( "If there is more than one dfTextbox component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise." )]
	public dfTextbox targetComponent;
	
	[Tooltip( "Stores the Text value" )]
	[UIHint( UIHint.Variable )]
	[RequiredField]
	public FsmString storeText;

	[Tooltip( "If checked, the action runs each frame." )]
	public bool everyFrame;
	
	
	public override void Reset ()
	{
		cachedTarget = null;
		target = null;
		storeText = new FsmString();
		everyFrame = false;
	}

	public override void OnEnter ()
	{
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget( target ).GetComponent<dfTextbox>();
		storeText.Value = cachedTarget.Text;
		
		// When everyFrame is off, the read happens once and the action completes immediately,
		// letting the state move on.
		if( !everyFrame )
			Finish();
	}
	
	public override void OnUpdate()
	{
		if( everyFrame )
		{
			storeText.Value = cachedTarget.Text;
		}
	}
	
	public override void OnExit()
	{
		cachedTarget = null;
	}
}
