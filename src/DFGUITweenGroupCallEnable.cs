using System;

using HutongGames.PlayMaker;

using UnityEngine;

using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

/// <summary>
/// Calls the <b>Enable</b> method on the component
/// </summary>
[ActionCategory("Daikon Forge GUI - TweenGroup")]
public sealed class DFGUITweenGroupCallEnable : FsmStateAction
{
	#region Variables
	private dfTweenGroup cachedTarget;

	#endregion

	#region FSM Action Parameters

	/// <summary>
	/// The GameObject containing the dfTweenGroup component
	/// </summary>
	[RequiredField]
	[CheckForComponent(typeof(dfTweenGroup))]
	[Tooltip("The GameObject containing the dfTweenGroup component")]
	public FsmOwnerDefault target;

	/// <summary>
	/// If there is more than one dfTweenGroup component on the GameObject, drag the
	/// specific instance onto this slot. Leave blank otherwise.
	/// </summary>
	[Tooltip( "If there is more than one dfTweenGroup component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise." )]
	public dfTweenGroup targetComponent;

	/// <summary>
	/// If checked, the action runs each frame.
	/// </summary>
	[Tooltip( "If checked, the action runs each frame." )]
	public bool everyFrame;

	#endregion

	#region FSM Action Methods

	public override void Reset()
	{
		cachedTarget = null;
		target = null;
		everyFrame = false;
	}

	public override void OnEnter()
	{
		// targetComponent wins when assigned; otherwise the first dfTweenGroup on the target
		// GameObject is used.
		cachedTarget = targetComponent ?? this.Fsm.GetOwnerDefaultTarget( this.target ).GetComponent<dfTweenGroup>();

		cachedTarget.Enable();

		// Without everyFrame Enable is called once and the action finishes at once.
		if ( !everyFrame )
		{
			Finish();
		}
	}

	public override void OnUpdate()
	{
		if ( everyFrame == true )
		{
			// With everyFrame Enable is called again on every frame the state stays active, not
			// just once.
			cachedTarget.Enable();
		}
	}

	public override void OnExit()
	{
		// Dropping the reference on exit keeps the action from holding a component that may be
		// destroyed before the state is entered again.
		cachedTarget = null;
	}

	#endregion
}
