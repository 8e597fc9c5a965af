using HutongGames.PlayMaker;
using UnityEngine;

// ReSharper disable CheckNamespace

#pragma warning disable 0618	// ignore obsoletion warnings.

[Tooltip("Gets the component's ClickWhenSpacePressed property")]
[ActionCategory("Daikon Forge GUI - Button")]
public sealed class DFGUIButtonGetClickWhenSpacePressed : FsmStateAction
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
	/// Restricted to variables because the action stores into it.
	/// </summary>
	[UIHint(UIHint.Variable)]
	[RequiredField]
	[Tooltip("Stores the ClickWhenSpacePressed value")]
	public FsmBool storeClickWhenSpacePressed;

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

		this.storeClickWhenSpacePressed = new FsmBool();

		// everyFrame
		// - Whether to run the action every frame.
		this.everyFrame = false;
	}

	public override void OnEnter()
	{
		// Resolved afresh on every entry. The dragged-in component wins over a lookup on the
		// GameObject. With no dfButton found, the next line throws.
		this.cachedTarget = this.targetComponent ?? this.Fsm.GetOwnerDefaultTarget( this.target ).GetComponent<dfButton>();
		this.storeClickWhenSpacePressed.Value	= this.cachedTarget.ClickWhenSpacePressed;
		
		// A single read finishes the action at once; only with everyFrame does OnUpdate keep
		// polling for changes made elsewhere.
		if ( !this.everyFrame )
		{
			this.Finish();
		}
	}
	
	public override void OnUpdate()
	{
		if ( this.everyFrame )
		{
			this.storeClickWhenSpacePressed.Value	= this.cachedTarget.ClickWhenSpacePressed;
		}
	}

	public override void OnExit()
	{
		// Cleared so a later entry cannot reuse a button from a previous run.
		this.cachedTarget = null;
	}
	#endregion Methods
}
