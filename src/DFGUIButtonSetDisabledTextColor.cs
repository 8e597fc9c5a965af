using HutongGames.PlayMaker;
using UnityEngine;

// ReSharper disable CheckNamespace

#pragma warning disable 0618	// ignore obsoletion warnings.

[ActionCategory("Daikon Forge GUI - Button")]
[Tooltip("Sets the component's DisabledTextColor property")]
public sealed class DFGUIButtonSetDisabledTextColor : FsmStateAction
{
	#region Fields
	
	/// <summary>
	/// Kept as Color32, so each channel is saved as a byte from 0 to 255.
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
	/// No variable-only hint, so a constant colour can be entered directly.
	/// </summary>
	[RequiredField]
	[Tooltip("Stores the DisabledTextColor value")]
	public FsmColor storeDisabledTextColor;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	[Tooltip("If checked, resets the value of DisabledTextColor when exiting.")]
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

		this.storeDisabledTextColor = new FsmColor();

		// everyFrame
		// - Whether to run the action every frame.
		this.everyFrame = false;

		// resetOnExit
		// - Should this action reset the value of the flag when it exits?
		this.resetOnExit = false;
	}

	public override void OnEnter()
	{
		// Resolved on each entry; the slot component overrides the lookup on the target
		// GameObject.
		this.cachedTarget = this.targetComponent ?? this.Fsm.GetOwnerDefaultTarget( this.target ).GetComponent<dfButton>();

		// Must come before the write below; reading afterwards would save the new colour instead
		// of the old one.
		if ( this.resetOnExit )
		{
			this._previousValue = this.cachedTarget.DisabledTextColor;
		}

		this.cachedTarget.DisabledTextColor = this.storeDisabledTextColor.Value;
		
		if ( !this.everyFrame )
		{
			this.Finish();
		}
	}
	
	public override void OnUpdate()
	{
		// Reapplied each frame, which overrides changes made elsewhere while the state is active.
		if ( this.everyFrame )
		{
			this.cachedTarget.DisabledTextColor = this.storeDisabledTextColor.Value;
		}
	}

	public override void OnExit()
	{
		// Runs at state exit even after an early Finish, so the original colour returns only when
		// the state is left.
		if ( this.resetOnExit ) 
		{
			this.cachedTarget.DisabledTextColor = this._previousValue;
		}

		this._previousValue = new Color32();
		this.cachedTarget = null;
	}
	#endregion Methods
}
