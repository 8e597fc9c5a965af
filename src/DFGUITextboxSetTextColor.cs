/*
 * Writes a PlayMaker colour into a dfTextbox's TextColor on state entry and, with everyFrame, on
 * each update. When resetOnExit is set, the colour in place before the state is saved in OnEnter
 * and restored in OnExit; the saved value and cached component are then cleared.
 */
using UnityEngine;
using HutongGames.PlayMaker;

[Tooltip( "Sets the component's TextColor property" )]
[ActionCategory( "BriraTro GUI - Textbox" )]
public sealed class DFGUITextboxSetTextColor : FsmStateAction
{
	private Color32 _previousValue;
	private dfTextbox cachedTarget;

	[CheckForComponent( typeof( dfTextbox ) )]
	[Tooltip( "The GameObject containing the dfTextbox instance" )]
	[RequiredField]
	public FsmOwnerDefault target;

	[Tooltip( "If there is more than one dfTextbox component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise." )]
	public dfTextbox targetComponent;
	
	[Tooltip( "Stores the TextColor value" )]
	[RequiredField]
	public FsmColor storeTextColor;

	[Tooltip( "If checked, the action runs each frame." )]
	public bool everyFrame;

	[Tooltip( "If checked, resets the value of TextColor when exiting." )]
	public bool resetOnExit;
	
	
	public override void Reset ()
	{
		cachedTarget = null;
		target = null;
		_previousValue = default(Color32);
		storeTextColor = new FsmColor();
		everyFrame = false;
		resetOnExit = false;
	}

	public override void OnEnter ()
	{
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget( target ).GetComponent<dfTextbox>();
		// Saved before the write below; otherwise OnExit would restore the colour this action just
		// set.
		if( resetOnExit ) _previousValue = cachedTarget.TextColor;
		// Converted to Color32, so the channels are stored as bytes.
		cachedTarget.TextColor = storeTextColor.Value;
		
		if( !everyFrame )
			Finish();
	}
	
	public override void OnUpdate ()
	{
		if( everyFrame )
		{
			cachedTarget.TextColor = storeTextColor.Value;
		}
	}
	
	public override void OnExit ()
	{
		// Writes back the saved Color32 unchanged, so the original channels return exactly. OnExit
		// needs cachedTarget here, so the restore comes before the cache is cleared.
		if( resetOnExit ) cachedTarget.TextColor = _previousValue;
		
		_previousValue = default(Color32);
		cachedTarget = null;
	}
}
