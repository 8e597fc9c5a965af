using HutongGames.PlayMaker;
using UnityEngine;

// ReSharper disable CheckNamespace

#pragma warning disable 0618	// ignore obsoletion warnings.

[ActionCategory("Daikon Forge GUI - Button")]
[Tooltip("Sets the component's FocusTextColor property")]
public sealed class DFGUIButtonSetFocusTextColor : FsmStateAction
{
	#region Fields
	
	/// <summary>
	/// Stored as Color32, so each channel is saved as a byte from 0 to 255.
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
	/// No variable-only hint, so either a typed colour or a variable can be used.
	/// </summary>
	[RequiredField]
	[Tooltip("Stores the FocusTextColor value")]
	public FsmColor storeFocusTextColor;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	[Tooltip("If checked, resets the value of FocusTextColor when exiting.")]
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

		this.storeFocusTextColor = new FsmColor();

		// everyFrame
		// - Whether to run the action every frame.
		this.everyFrame = false;

		// resetOnExit
		// - Should this action reset the value of the flag when it exits?
		this.resetOnExit = false;
	}

	public override void OnEnter()
	{
		// Looked up anew on each entry; the dragged-in component overrides the GameObject lookup.
		this.cachedTarget = this.targetComponent ?? this.Fsm.GetOwnerDefaultTarget( this.target ).GetComponent<dfButton>();

		// Taken before the assignment below so that OnExit restores the colour the button had
		// before this state.
		if ( this.resetOnExit )
		{
			this._previousValue = this.cachedTarget.FocusTextColor;
		}

		this.cachedTarget.FocusTextColor = this.storeFocusTextColor.Value;
		
		if ( !this.everyFrame )
		{
			this.Finish();
		}
	}
	
	public override void OnUpdate()
	{
		// Rewritten every frame, overriding changes from elsewhere while the state is active.
		if ( this.everyFrame )
		{
			this.cachedTarget.FocusTextColor = this.storeFocusTextColor.Value;
		}
	}

	public override void OnExit()
	{
		// Runs when the state exits, even if the action finished in OnEnter; only then does the
		// old colour return.
		if ( this.resetOnExit ) 
		{
			this.cachedTarget.FocusTextColor = this._previousValue;
		}

		this._previousValue = new Color32();
		this.cachedTarget = null;
	}
	#endregion Methods
}
