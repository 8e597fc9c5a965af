using HutongGames.PlayMaker;
using UnityEngine;

// ReSharper disable CheckNamespace

#pragma warning disable 0618	// ignore obsoletion warnings.

[ActionCategory("Daikon Forge GUI - Button")]
[Tooltip("Sets the component's AutoSize property")]
public sealed class DFGUIButtonSetAutoSize : FsmStateAction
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
	/// There is no variable-only hint here, so a fixed value can be typed in as well as picked from
	/// a variable.
	/// </summary>
	[RequiredField]
	[Tooltip("Stores the AutoSize value")]
	public FsmBool storeAutoSize;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	[Tooltip("If checked, resets the value of AutoSize when exiting.")]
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

		this.storeAutoSize = new FsmBool();

		// everyFrame
		// - Whether to run the action every frame.
		this.everyFrame = false;

		// resetOnExit
		// - Should this action reset the value of the flag when it exits?
		this.resetOnExit = false;
	}

	public override void OnEnter()
	{
		// Resolved on each entry. The dragged-in component takes precedence over the GameObject's
		// own dfButton.
		this.cachedTarget = this.targetComponent ?? this.Fsm.GetOwnerDefaultTarget( this.target ).GetComponent<dfButton>();

		// The old value has to be captured before the write below, or OnExit would put back the
		// new one.
		if ( this.resetOnExit )
		{
			this._previousValue = this.cachedTarget.AutoSize;
		}

		this.cachedTarget.AutoSize = this.storeAutoSize.Value;
		
		if ( !this.everyFrame )
		{
			this.Finish();
		}
	}
	
	public override void OnUpdate()
	{
		// Reapplied every frame, so any change made elsewhere is overridden while the state is
		// active.
		if ( this.everyFrame )
		{
			this.cachedTarget.AutoSize = this.storeAutoSize.Value;
		}
	}

	public override void OnExit()
	{
		// Called when the state is left, even if the action already finished in OnEnter, so the
		// restore happens at state exit.
		if ( this.resetOnExit ) 
		{
			this.cachedTarget.AutoSize = this._previousValue;
		}

		this._previousValue = default(bool);
		this.cachedTarget = null;
	}
	#endregion Methods
}
