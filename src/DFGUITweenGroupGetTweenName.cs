using System;

using HutongGames.PlayMaker;

using UnityEngine;

using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

/// <summary>
/// Gets the component's TweenName property
/// </summary>
[ActionCategory("Daikon Forge GUI - TweenGroup")]
[Tooltip("Gets the component's TweenName property")]
public sealed class DFGUITweenGroupGetTweenName : FsmStateAction
{
	#region Variables
	private dfTweenGroup cachedTarget;

	#endregion

	#region FSM Action Parameters

	/// <summary>
	/// The GameObject containing the dfTweenGroup instance
	/// </summary>
	[RequiredField]
	[CheckForComponent(typeof(dfTweenGroup))]
	[Tooltip("The GameObject containing the dfTweenGroup instance")]
	public FsmOwnerDefault target;

	/// <summary>
	/// If there is more than one dfTweenGroup component on the GameObject, drag the
	/// specific instance onto this slot. Leave blank otherwise.
	/// </summary>
	[Tooltip( "If there is more than one dfTweenGroup component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise." )]
	public dfTweenGroup targetComponent;

	/// <summary>
	/// Stores the TweenName value
	/// </summary>
	[RequiredField]
	[UIHint( UIHint.Variable )]
	[Tooltip("Stores the TweenName value")]
	public FsmString storeTweenName;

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
		storeTweenName = new FsmString();
		everyFrame = false;
	}

	public override void OnEnter()
	{
		// targetComponent wins when assigned; otherwise the first dfTweenGroup on the target
		// GameObject is read.
		cachedTarget = targetComponent ?? this.Fsm.GetOwnerDefaultTarget( this.target ).GetComponent<dfTweenGroup>();

		storeTweenName.Value = cachedTarget.TweenName;

		// Without everyFrame the name is copied once on entry and the action finishes at once.
		if ( !everyFrame )
		{
			Finish();
		}
	}

	public override void OnUpdate()
	{
		// The first value comes from OnEnter; each frame only refreshes it while the state stays
		// active.
		if ( everyFrame == true )
		{
			storeTweenName.Value = cachedTarget.TweenName;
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
