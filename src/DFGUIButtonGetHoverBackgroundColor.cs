using HutongGames.PlayMaker;
using UnityEngine;

// ReSharper disable CheckNamespace

#pragma warning disable 0618	// ignore obsoletion warnings.

[Tooltip("Gets the component's HoverBackgroundColor property")]
[ActionCategory("Daikon Forge GUI - Button")]
public sealed class DFGUIButtonGetHoverBackgroundColor : FsmStateAction
{
	#region Fields
	
	/// <summary>
	/// Cached reference to the component instance specified by the FsmOwnerDefault.
	/// We cache the reference the first time the action runs and store it here for
	/// later re-use for performance.
	/// </summary>
	private dfButton cachedTarget;
	
	[RequiredField]
	[CheckForComponent( typeof( dfButton ) )]
	[Tooltip("The GameObject containing the dfButton instance")]
	public FsmOwnerDefault target;

	/// <summary>
	/// You can drag-and-drop a specific instance onto this slot if the target contains multiple
	/// components of this type.
	/// </summary>
	[Tooltip( "If there is more than one dfButton component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise." )]
	public dfButton targetComponent;
	
	/// <summary>
	/// Must be a variable, because the colour read from the button is written into it.
	/// </summary>
	[RequiredField]
	[Tooltip("Stores the HoverBackgroundColor value")]
	[UIHint(UIHint.Variable)]
	public FsmColor storeHoverBackgroundColor;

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

		this.storeHoverBackgroundColor = new FsmColor();

		// everyFrame
		// - Whether to run the action every frame.
		this.everyFrame = false;
	}

	public override void OnEnter()
	{
		// Resolved again on every entry. An explicit component wins over the first dfButton on the
		// target GameObject. Finding none makes the read below throw.
		this.cachedTarget = this.targetComponent ?? this.Fsm.GetOwnerDefaultTarget( this.target ).GetComponent<dfButton>();
		this.storeHoverBackgroundColor.Value	= this.cachedTarget.HoverBackgroundColor;
		
		// Reads once and finishes unless everyFrame is set; in that case OnUpdate tracks changes
		// each frame.
		if ( !this.everyFrame )
		{
			this.Finish();
		}
	}
	
	public override void OnUpdate()
	{
		if ( this.everyFrame )
		{
			this.storeHoverBackgroundColor.Value	= this.cachedTarget.HoverBackgroundColor;
		}
	}

	public override void OnExit()
	{
		// Released on exit so a later entry resolves the target again.
		this.cachedTarget = null;
	}
	#endregion Methods
}
