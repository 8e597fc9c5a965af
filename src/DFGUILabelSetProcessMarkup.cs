/*
 * Sets a dfLabel's ProcessMarkup flag from an FSM bool when the state is entered, again on each
 * update when everyFrame is on, and can put the original flag back on exit.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;

[ActionCategory("Daikon Forge GUI - Label"), Tooltip("Sets the component's ProcessMarkup property")]
public sealed class DFGUILabelSetProcessMarkup : FsmStateAction {

		private bool _previousValue;
		private dfLabel cachedTarget;

	    [CheckForComponent(typeof(dfLabel))
	        , RequiredField
	        , Tooltip(@"The GameObject containing the dfLabel instance")]
		public FsmOwnerDefault target;

	    [Tooltip(@"If there is more than one dfLabel component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
		public dfLabel targetComponent;
        
	    /// <summary>
	    /// There is no UIHint.Variable here, so the value can be typed in as a constant as well as
	    /// taken from an FSM variable.
	    /// </summary>
	    [RequiredField
	        , Tooltip(@"Stores the ProcessMarkup value")]
		public FsmBool storeProcessMarkup;
		
	    [Tooltip("If checked, the action runs each frame.")]
		public bool everyFrame;
		
	    [Tooltip("If checked, resets the value of ProcessMarkup when exiting.")]
		public bool resetOnExit;
		
		public override void Reset()
		{
			cachedTarget 	= null;
			target 			= null;
			_previousValue  = false;
			storeProcessMarkup 	= new FsmBool(  );
			everyFrame 		= false;
			resetOnExit 	= false;
		}

		public override void OnEnter()
		{
			// targetComponent is used when it is not null; an empty slot falls back to the first
			// dfLabel on the target GameObject.
			cachedTarget 	= targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfLabel>();
			
			if ( resetOnExit )
				_previousValue = cachedTarget.ProcessMarkup;

			cachedTarget.ProcessMarkup = storeProcessMarkup.Value ;

			if ( !everyFrame )
				Finish();
		}

		public override void OnUpdate()
		{
			if ( everyFrame )
				cachedTarget.ProcessMarkup = storeProcessMarkup.Value ;			
		}

		public override void OnExit()
		{
			// Even with everyFrame, this restores the flag from before the first write, because
			// the flag is captured only in OnEnter.
			if ( resetOnExit )
				cachedTarget.ProcessMarkup = _previousValue;

			_previousValue 	= false;
			cachedTarget 	= null;
		}

}
