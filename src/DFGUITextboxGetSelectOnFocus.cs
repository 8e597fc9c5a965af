/*
 * Copies a dfTextbox's SelectOnFocus flag into a PlayMaker bool variable once when the state is
 * entered, or on every update while everyFrame is set. OnEnter must run first, because it resolves
 * the component that OnUpdate reads.
 */
using UnityEngine;
using HutongGames.PlayMaker;

[Tooltip( "Gets the component's SelectOnFocus property" )]
[ActionCategory( "BriraTro GUI - Textbox" )]
public sealed class DFGUITextboxGetSelectOnFocus : FsmStateAction
{
	/// <summary>
	/// Set in OnEnter and cleared in OnExit, so it holds a component only while the state is
	/// active.
	/// </summary>
	private dfTextbox cachedTarget;

	[CheckForComponent( typeof( dfTextbox ) )]
	[Tooltip( "The GameObject containing the dfTextbox instance" )]
	[RequiredField]
	public FsmOwnerDefault target;

	[Tooltip( "If there is more than one dfTextbox component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise." )]
	public dfTextbox targetComponent;
	
	[Tooltip( "Stores the SelectOnFocus value" )]
	[UIHint( UIHint.Variable )]
	[RequiredField]
	public FsmBool storeSelectOnFocus;

	[Tooltip( "If checked, the action runs each frame." )]
	public bool everyFrame;
	
	
	public override void Reset ()
	{
		cachedTarget = null;
		target = null;
		storeSelectOnFocus = new FsmBool();
		everyFrame = false;
	}

	public override void OnEnter ()
	{
		// A component dragged into targetComponent takes precedence; otherwise the first dfTextbox
		// on the resolved GameObject is used.
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget( target ).GetComponent<dfTextbox>();
		storeSelectOnFocus.Value = cachedTarget.SelectOnFocus;
		
		if( !everyFrame )
			Finish();
	}
	
	public override void OnUpdate()
	{
		if( everyFrame )
		{
			storeSelectOnFocus.Value = cachedTarget.SelectOnFocus;
		}
	}
	
	public override void OnExit()
	{
		cachedTarget = null;
	}
}
