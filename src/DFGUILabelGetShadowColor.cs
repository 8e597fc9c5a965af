using UnityEngine;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;

/// <summary>
/// Copies a dfLabel's ShadowColor into an FSM color variable when the state starts and, if
/// everyFrame is checked, on every update after that.
/// </summary>
[ActionCategory("Daikon Forge GUI - Label"), Tooltip("Gets the component's ShadowColor property")]
public sealed class DFGUILabelGetShadowColor : FsmStateAction {

		private dfLabel cachedTarget;

	    [CheckForComponent(typeof(dfLabel))
	        , RequiredField
	        , Tooltip(@"The GameObject containing the dfLabel instance")]
		public FsmOwnerDefault target;

	    [Tooltip(@"If there is more than one dfLabel component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
		public dfLabel targetComponent;
        
	    /// <summary>
	    /// This must name an FSM variable, because the value that is read gets written into it.
	    /// </summary>
	    [RequiredField, UIHint(UIHint.Variable)
	        , Tooltip(@"Stores the ShadowColor value")]
		public FsmColor storeShadowColor;
		
	    [Tooltip("If checked, the action runs each frame.")]
		public bool everyFrame;
		
		public override void Reset()
		{
			cachedTarget 	= null;
			target 			= null;
			storeShadowColor 	= new FsmColor(  );
			everyFrame 		= false;
		}

		public override void OnEnter()
		{
			// The ?? checks targetComponent for a null reference; when it is empty, the first
			// dfLabel on the target GameObject is used.
			cachedTarget 	= targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfLabel>();

			storeShadowColor.Value = cachedTarget.ShadowColor;

			// A one-shot read calls Finish right away; with everyFrame the action stays active so
			// that OnUpdate can keep reading.
			if ( !everyFrame )
				Finish();
		}

		public override void OnUpdate ()
		{
			if ( everyFrame )
				storeShadowColor.Value = cachedTarget.ShadowColor;
		}

		public override void OnExit ()
		{
			cachedTarget = null;
		}

}
