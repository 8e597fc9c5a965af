using HutongGames.PlayMaker;
using UnityEngine;

// ReSharper disable CheckNamespace

#pragma warning disable 0618	// ignore obsoletion warnings.

[ActionCategory("Daikon Forge GUI - Button")]
[Tooltip("Sets the component's ClickWhenSpacePressed property")]
public sealed class DFGUIButtonSetClickWhenSpacePressed : FsmStateAction
{
	#region Fields
	
	private bool _previousValue;

	/// <summary>
	/// Cached reference to the component instance specified by the FsmOwnerDefault.
	/// We cache the reference the first time the action runs and store it here for
	/// later re-use for performance.
	/// </summary>
	private dfButton cachedTarget;
	
	[RequiredField]
	[Tooltip("The GameObject containing the dfButton instance")]
	[CheckForComponent( typeof( dfButton ) )]
	public FsmOwnerDefault target;

	/// <summary>
	/// You can drag-and-drop a specific instance onto this slot if the target contains multiple
	/// components of this type.
	/// </summary>
	[Tooltip( "If there is more than one dfButton component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise." )]
	public dfButton targetComponent;
	
	/// <summary>
	/// Without a variable-only hint, this slot accepts a typed constant or a variable.
	/// </summary>
	[RequiredField]
	[Tooltip("Stores the ClickWhenSpacePressed value")]
	public FsmBool storeClickWhenSpacePressed;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	[Tooltip("If checked, resets the value of ClickWhenSpacePressed when exiting.")]
	public bool resetOnExit;

	#endregion Fields

	#region Methods

	/// <summary>
	/// Reset our public properties to their default values
	/// </summary>
	public override void Reset()
	{
		this.cachedTarget = null;
		this.target = null;

		// internal. used to store value if resetOnExit enabled.
		this._previousValue = false;

		this.storeClickWhenSpacePressed = new FsmBool();

		// everyFrame
		// - Whether to run the action every frame.
		this.everyFrame = false;

		// resetOnExit
		// - Should this action reset the value of the flag when it exits?
		this.resetOnExit = false;
	}

	public override void OnEnter()
	{
		// Looked up again on each entry. The slot component takes priority over GetComponent on
		// the owner target.
		this.cachedTarget = this.targetComponent ?? this.Fsm.GetOwnerDefaultTarget( this.target ).GetComponent<dfButton>();

		// Capture before writing, otherwise the saved value would already be the new setting and
		// the restore would change nothing.
		if ( this.resetOnExit )
		{
			this._previousValue = this.cachedTarget.ClickWhenSpacePressed;
		}

		this.cachedTarget.ClickWhenSpacePressed = this.storeClickWhenSpacePressed.Value;
		
		if ( !this.everyFrame )
		{
			this.Finish();
		}
	}
	
	public override void OnUpdate()
	{
		// With everyFrame, the setting is forced back each frame, overriding other scripts for as
		// long as the state runs.
		if ( this.everyFrame )
		{
			this.cachedTarget.ClickWhenSpacePressed = this.storeClickWhenSpacePressed.Value;
		}
	}

	public override void OnExit()
	{
		// OnExit runs at state exit whether or not Finish was called, so the previous value comes
		// back then.
		if ( this.resetOnExit ) 
		{
			this.cachedTarget.ClickWhenSpacePressed = this._previousValue;
		}

		this._previousValue = default(bool);
		this.cachedTarget = null;
	}
	#endregion Methods
}
