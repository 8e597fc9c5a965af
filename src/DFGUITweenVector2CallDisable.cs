#if UNITY_EDITOR || UNITY_STANDALONE
#define PLAYMAKER_ON_PLATFORM
#elif UNITY_ANDROID
#if DF_ANDROID_DEVICE
#define PLAYMAKER_ON_PLATFORM
#endif
#elif UNITY_IPHONE
#define PLAYMAKER_ON_PLATFORM
#endif

using UnityEngine;
using HutongGames.PlayMaker;

// Note: DO NOT put DFGUI classes in a namespace.
// Playmaker doesn't understand namespaces, and will
// not be able to locate the specified component.

[ActionCategory("Daikon Forge GUI - TweenVector2")]
public sealed class DFGUITweenVector2CallDisable : FsmStateAction
{
	#region Private properties

	private dfTweenVector2 cachedTarget;

	#endregion

	#region Fsm properties

	[RequiredField]
	[CheckForComponent( typeof( dfTweenVector2 ) )]
	[Tooltip( "The GameObject containing the dfTweenVector2 component" )]
	public FsmOwnerDefault target;

	[Tooltip( "If there is more than one dfTweenVector2 component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfTweenVector2 targetComponent;

	[Tooltip( "If checked, the action runs each frame." )]
	public bool everyFrame;

	#endregion

	#region Public methods

	public override void Reset()
	{
		cachedTarget = null;
		target = null;
		everyFrame = false;
	}

	public override void OnEnter()
	{

		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfTweenVector2>();
		cachedTarget.Disable();

		if( !everyFrame )
			Finish();

	}

	public override void OnUpdate()
	{
		if ( everyFrame )
		{
			cachedTarget.Disable();
		}
	}

	public override void OnExit()
	{
		cachedTarget = null;
	}

	#endregion

}
