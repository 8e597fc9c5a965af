using HutongGames.PlayMaker;
using UnityEngine;

// ReSharper disable CheckNamespace

#pragma warning disable 0618	// ignore obsoletion warnings.

[ActionCategory("Daikon Forge GUI - Button")]
[Tooltip("Sets the component's FocusBackgroundColor property")]
public sealed class DFGUIButtonSetFocusBackgroundColor : FsmStateAction
{
	#region Fields
	
	/// <summary>
	/// Stored as Color32, one byte per channel from 0 to 255.
	/// </summary>
	private Color32 _previousValue;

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
	/// Lacks a variable-only hint, so a literal colour can be set instead of a variable.
	/// </summary>
	[RequiredField]
	[Tooltip("Stores the FocusBackgroundColor value")]
	public FsmColor storeFocusBackgroundColor;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	[Tooltip("If checked, resets the value of FocusBackgroundColor when exiting.")]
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
		this._previousValue = new Color32();

		this.storeFocusBackgroundColor = new FsmColor();

		// everyFrame
		// - Whether to run the action every frame.
		this.everyFrame = false;

		// resetOnExit
		// - Should this action reset the value of the flag when it exits?
		this.resetOnExit = false;
	}

	public override void OnEnter()
	{
		// Resolved again on each entry; an assigned component takes precedence over the owner's
		// dfButton.
		this.cachedTarget = this.targetComponent ?? this.Fsm.GetOwnerDefaultTarget( this.target ).GetComponent<dfButton>();

		// The old colour is saved before the write below; reversing the order would make the
		// restore a no-op.
		if ( this.resetOnExit )
		{
			this._previousValue = this.cachedTarget.FocusBackgroundColor;
		}

		this.cachedTarget.FocusBackgroundColor = this.storeFocusBackgroundColor.Value;
		
		if ( !this.everyFrame )
		{
			this.Finish();
		}
	}
	
	public override void OnUpdate()
	{
		// Forced every frame, overriding any other change while the state runs.
		if ( this.everyFrame )
		{
			this.cachedTarget.FocusBackgroundColor = this.storeFocusBackgroundColor.Value;
		}
	}

	public override void OnExit()
	{
		// Called on state exit regardless of Finish, so the saved colour is put back at that
		// point.
		if ( this.resetOnExit ) 
		{
			this.cachedTarget.FocusBackgroundColor = this._previousValue;
		}

		this._previousValue = new Color32();
		this.cachedTarget = null;
	}
	#endregion Methods
}
