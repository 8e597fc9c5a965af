using HutongGames.PlayMaker;
using UnityEngine;

// ReSharper disable CheckNamespace

#pragma warning disable 0618	// ignore obsoletion warnings.

[Tooltip("Gets the component's AutoSize property")]
[ActionCategory("Daikon Forge GUI - Button")]
public sealed class DFGUIButtonGetAutoSize : FsmStateAction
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
	/// Limited to variables in the editor because this action writes into it.
	/// </summary>
	[RequiredField]
	[Tooltip("Stores the AutoSize value")]
	[UIHint(UIHint.Variable)]
	public FsmBool storeAutoSize;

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

		this.storeAutoSize = new FsmBool();

		// everyFrame
		// - Whether to run the action every frame.
		this.everyFrame = false;
	}

	public override void OnEnter()
	{
		// Looked up on every entry, not just the first run. A dragged-in component wins; otherwise
		// the first dfButton on the target GameObject is used. If neither exists, the read below
		// throws.
		this.cachedTarget = this.targetComponent ?? this.Fsm.GetOwnerDefaultTarget( this.target ).GetComponent<dfButton>();
		this.storeAutoSize.Value	= this.cachedTarget.AutoSize;
		
		// Without everyFrame the value is read once and the action finishes, so OnUpdate stops
		// being called.
		if ( !this.everyFrame )
		{
			this.Finish();
		}
	}
	
	public override void OnUpdate()
	{
		if ( this.everyFrame )
		{
			this.storeAutoSize.Value	= this.cachedTarget.AutoSize;
		}
	}

	public override void OnExit()
	{
		// Dropped on exit so the next entry resolves the target again.
		this.cachedTarget = null;
	}
	#endregion Methods
}
