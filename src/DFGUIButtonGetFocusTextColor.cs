using HutongGames.PlayMaker;
using UnityEngine;

// ReSharper disable CheckNamespace

#pragma warning disable 0618	// ignore obsoletion warnings.

[Tooltip("Gets the component's FocusTextColor property")]
[ActionCategory("Daikon Forge GUI - Button")]
public sealed class DFGUIButtonGetFocusTextColor : FsmStateAction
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
	/// Variable-only, as the action stores the colour into it.
	/// </summary>
	[RequiredField]
	[UIHint(UIHint.Variable)]
	[Tooltip("Stores the FocusTextColor value")]
	public FsmColor storeFocusTextColor;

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

		this.storeFocusTextColor = new FsmColor();

		// everyFrame
		// - Whether to run the action every frame.
		this.everyFrame = false;
	}

	public override void OnEnter()
	{
		// Resolved on every entry: the slot component first, then GetComponent on the target. If
		// no dfButton is found, the next line throws.
		this.cachedTarget = this.targetComponent ?? this.Fsm.GetOwnerDefaultTarget( this.target ).GetComponent<dfButton>();
		this.storeFocusTextColor.Value	= this.cachedTarget.FocusTextColor;
		
		// A one-shot read finishes here; everyFrame keeps OnUpdate refreshing the variable.
		if ( !this.everyFrame )
		{
			this.Finish();
		}
	}
	
	public override void OnUpdate()
	{
		if ( this.everyFrame )
		{
			this.storeFocusTextColor.Value	= this.cachedTarget.FocusTextColor;
		}
	}

	public override void OnExit()
	{
		// Cleared so the next run does not hold on to this button.
		this.cachedTarget = null;
	}
	#endregion Methods
}
