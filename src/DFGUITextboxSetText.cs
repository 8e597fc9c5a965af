/*
 * Replaces a dfTextbox's Text with a PlayMaker string on state entry, repeating on each update
 * when everyFrame is checked. With resetOnExit, OnEnter keeps the old text, and OnExit writes it
 * back before clearing the saved text and the cached component.
 */
using UnityEngine;
using HutongGames.PlayMaker;

[ActionCategory( "BriraTro GUI - Textbox" )]
[Tooltip( "Sets the component's Text property" )]
public sealed class DFGUITextboxSetText : FsmStateAction
{
	/// <summary>
	/// Stays null unless resetOnExit was set when the state was entered.
	/// </summary>
	private string _previousValue;
	private dfTextbox cachedTarget;

	[CheckForComponent( typeof( dfTextbox ) )]
	[Tooltip( "The GameObject containing the dfTextbox instance" )]
	[RequiredField]
	public FsmOwnerDefault target;

	[Tooltip( "If there is more than one dfTextbox component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise." )]
	public dfTextbox targetComponent;
	
	[Tooltip( "Stores the Text value" )]
	[RequiredField]
	public FsmString storeText;

	[Tooltip( "If checked, the action runs each frame." )]
	public bool everyFrame;

	[Tooltip( "If checked, resets the value of Text when exiting." )]
	public bool resetOnExit;
	
	
	public override void Reset ()
	{
		cachedTarget = null;
		target = null;
		_previousValue = null;
		storeText = new FsmString();
		everyFrame = false;
		resetOnExit = false;
	}

	public override void OnEnter ()
	{
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget( target ).GetComponent<dfTextbox>();
		if( resetOnExit ) _previousValue = cachedTarget.Text;
		cachedTarget.Text = storeText.Value;
		
		if( !everyFrame )
			Finish();
	}
	
	public override void OnUpdate ()
	{
		if( everyFrame )
		{
			// Rewrites the text on every update, so edits made to the component while the state
			// runs are replaced by the variable's value.
			cachedTarget.Text = storeText.Value;
		}
	}
	
	public override void OnExit ()
	{
		if( resetOnExit ) cachedTarget.Text = _previousValue;
		
		_previousValue = null;
		cachedTarget = null;
	}
}
