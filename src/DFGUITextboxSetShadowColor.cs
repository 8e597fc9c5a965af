/*
 * Writes a PlayMaker colour into a dfTextbox's ShadowColor on state entry, and on each update with
 * everyFrame. With resetOnExit, the existing colour is captured in OnEnter before the write and
 * restored in OnExit, after which the saved value and the cached component are cleared.
 */
using UnityEngine;
using HutongGames.PlayMaker;

[Tooltip( "Sets the component's ShadowColor property" )]
[ActionCategory( "BriraTro GUI - Textbox" )]
public sealed class DFGUITextboxSetShadowColor : FsmStateAction
{
	/// <summary>
	/// Held as a Color32, so the restore in OnExit writes back exactly the bytes that were read.
	/// </summary>
	private Color32 _previousValue;
	private dfTextbox cachedTarget;

	[CheckForComponent( typeof( dfTextbox ) )]
	[Tooltip( "The GameObject containing the dfTextbox instance" )]
	[RequiredField]
	public FsmOwnerDefault target;

	[Tooltip( "If there is more than one dfTextbox component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise." )]
	public dfTextbox targetComponent;
	
	[Tooltip( "Stores the ShadowColor value" )]
	[RequiredField]
	public FsmColor storeShadowColor;

	[Tooltip( "If checked, the action runs each frame." )]
	public bool everyFrame;

	[Tooltip( "If checked, resets the value of ShadowColor when exiting." )]
	public bool resetOnExit;
	
	
	public override void Reset ()
	{
		cachedTarget = null;
		target = null;
		_previousValue = default(Color32);
		storeShadowColor = new FsmColor();
		everyFrame = false;
		resetOnExit = false;
	}

	public override void OnEnter ()
	{
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget( target ).GetComponent<dfTextbox>();
		if( resetOnExit ) _previousValue = cachedTarget.ShadowColor;
		// The float colour becomes a Color32, so each channel is stored as a byte.
		cachedTarget.ShadowColor = storeShadowColor.Value;
		
		if( !everyFrame )
			Finish();
	}
	
	public override void OnUpdate ()
	{
		if( everyFrame )
		{
			// The float colour is converted again on each update; for example, a channel of 0.2
			// becomes byte 51.
			cachedTarget.ShadowColor = storeShadowColor.Value;
		}
	}
	
	public override void OnExit ()
	{
		// Happens before cachedTarget is nulled below, which this step relies on.
		if( resetOnExit ) cachedTarget.ShadowColor = _previousValue;
		
		_previousValue = default(Color32);
		cachedTarget = null;
	}
}
