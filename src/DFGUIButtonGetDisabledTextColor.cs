using HutongGames.PlayMaker;
using UnityEngine;

// ReSharper disable CheckNamespace

#pragma warning disable 0618	// ignore obsoletion warnings.

[Tooltip("Gets the component's DisabledTextColor property")]
[ActionCategory("Daikon Forge GUI - Button")]
public sealed class DFGUIButtonGetDisabledTextColor : FsmStateAction
{
	#region Fields
	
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
	/// Variable-only, since the action writes the colour into it.
	/// </summary>
	[UIHint(UIHint.Variable)]
	[RequiredField]
	[Tooltip("Stores the DisabledTextColor value")]
	public FsmColor storeDisabledTextColor;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	#endregion Fields

	#region Methods

	/// <summary>
	/// Reset our public properties to their default values
	/// </summary>
	public override void Reset()
	{
		this.cachedTarget = null;
		this.target = null;

		this.storeDisabledTextColor = new FsmColor();

		// everyFrame
		// - Whether to run the action every frame.
		this.everyFrame = false;
	}

	public override void OnEnter()
	{
		// Found again on every entry: the dragged-in component first, otherwise the target
		// GameObject's dfButton. A missing button makes the next read throw.
		this.cachedTarget = this.targetComponent ?? this.Fsm.GetOwnerDefaultTarget( this.target ).GetComponent<dfButton>();
		this.storeDisabledTextColor.Value	= this.cachedTarget.DisabledTextColor;
		
		// Read once and finished unless everyFrame is set; in that case OnUpdate keeps the
		// variable in step.
		if ( !this.everyFrame )
		{
			this.Finish();
		}
	}
	
	public override void OnUpdate()
	{
		if ( this.everyFrame )
		{
			this.storeDisabledTextColor.Value	= this.cachedTarget.DisabledTextColor;
		}
	}

	public override void OnExit()
	{
		// Released so the next entry looks the button up again.
		this.cachedTarget = null;
	}
	#endregion Methods
}
