/*
 * Sets a dfLabel's ShowGradient flag from an FSM bool when the state is entered, again on each
 * update when everyFrame is checked, and with resetOnExit returns the flag to its earlier value on
 * exit.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;

[ActionCategory("Daikon Forge GUI - Label"), Tooltip("Sets the component's ShowGradient property")]
public sealed class DFGUILabelSetShowGradient : FsmStateAction {

		/// <summary>
		/// The gradient flag read before the first write; OnExit uses it only when resetOnExit is
		/// set.
		/// </summary>
		private bool _previousValue;
		private dfLabel cachedTarget;

	    [CheckForComponent(typeof(dfLabel))
	        , RequiredField
	        , Tooltip(@"The GameObject containing the dfLabel instance")]
		public FsmOwnerDefault target;

	    [Tooltip(@"If there is more than one dfLabel component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
		public dfLabel targetComponent;
        
	    [RequiredField
	        , Tooltip(@"Stores the ShowGradient value")]
		public FsmBool storeShowGradient;
		
	    [Tooltip("If checked, the action runs each frame.")]
		public bool everyFrame;
		
	    [Tooltip("If checked, resets the value of ShowGradient when exiting.")]
		public bool resetOnExit;
		
		public override void Reset()
		{
			cachedTarget 	= null;
			target 			= null;
			_previousValue  = false;
			storeShowGradient 	= new FsmBool(  );
			everyFrame 		= false;
			resetOnExit 	= false;
		}

		public override void OnEnter()
		{
			// Only a null targetComponent sends the lookup to the target GameObject, so a
			// dragged-in label takes precedence.
			cachedTarget 	= targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfLabel>();
			
			// This must happen before the write below, or the saved flag would already be the new
			// one.
			if ( resetOnExit )
				_previousValue = cachedTarget.ShowGradient;

			cachedTarget.ShowGradient = storeShowGradient.Value ;

			if ( !everyFrame )
				Finish();
		}

		public override void OnUpdate()
		{
			if ( everyFrame )
				cachedTarget.ShowGradient = storeShowGradient.Value ;			
		}

		public override void OnExit()
		{
			if ( resetOnExit )
				cachedTarget.ShowGradient = _previousValue;

			_previousValue 	= false;
			cachedTarget 	= null;
		}

}
