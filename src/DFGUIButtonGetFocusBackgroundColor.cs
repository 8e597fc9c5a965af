using HutongGames.PlayMaker;
using UnityEngine;

// ReSharper disable CheckNamespace

#pragma warning disable 0618	// ignore obsoletion warnings.

[ActionCategory("Daikon Forge GUI - Button")]
[Tooltip("Gets the component's FocusBackgroundColor property")]
public sealed class DFGUIButtonGetFocusBackgroundColor : FsmStateAction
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
	/// Only a variable can be chosen, because the colour is written into it.
	/// </summary>
	[RequiredField]
	[UIHint(UIHint.Variable)]
	[Tooltip("Stores the FocusBackgroundColor value")]
	public FsmColor storeFocusBackgroundColor;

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

		this.storeFocusBackgroundColor = new FsmColor();

		// everyFrame
		// - Whether to run the action every frame.
		this.everyFrame = false;
	}

	public override void OnEnter()
	{
		// Looked up on every entry. The dragged-in component wins; otherwise the first dfButton on
		// the target is used. If there is none, the read below throws.
		this.cachedTarget = this.targetComponent ?? this.Fsm.GetOwnerDefaultTarget( this.target ).GetComponent<dfButton>();
		this.storeFocusBackgroundColor.Value	= this.cachedTarget.FocusBackgroundColor;
		
		// Without everyFrame, one read finishes the action; with it, OnUpdate keeps copying the
		// colour every frame.
		if ( !this.everyFrame )
		{
			this.Finish();
		}
	}
	
	public override void OnUpdate()
	{
		if ( this.everyFrame )
		{
			this.storeFocusBackgroundColor.Value	= this.cachedTarget.FocusBackgroundColor;
		}
	}

	public override void OnExit()
	{
		// Dropped so the following entry resolves the button anew.
		this.cachedTarget = null;
	}
	#endregion Methods
}
