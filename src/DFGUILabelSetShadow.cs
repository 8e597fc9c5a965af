/*
 * Switches a dfLabel's Shadow on or off from an FSM bool when the state is entered, and repeats
 * the write on every update if everyFrame is set. With resetOnExit, the earlier setting is
 * restored on exit.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;

[ActionCategory("Daikon Forge GUI - Label"), Tooltip("Sets the component's Shadow property")]
public sealed class DFGUILabelSetShadow : FsmStateAction {

		/// <summary>
		/// The Shadow flag read from the label in OnEnter, kept only for the restore in OnExit.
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
	        , Tooltip(@"Stores the Shadow value")]
		public FsmBool storeShadow;
		
	    [Tooltip("If checked, the action runs each frame.")]
		public bool everyFrame;
		
	    [Tooltip("If checked, resets the value of Shadow when exiting.")]
		public bool resetOnExit;
		
		public override void Reset()
		{
			cachedTarget 	= null;
			target 			= null;
			_previousValue  = false;
			storeShadow 	= new FsmBool(  );
			everyFrame 		= false;
			resetOnExit 	= false;
		}

		public override void OnEnter()
		{
			cachedTarget 	= targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfLabel>();
			
			if ( resetOnExit )
				_previousValue = cachedTarget.Shadow;

			// Without everyFrame this is the only write, so later changes to storeShadow are not
			// applied.
			cachedTarget.Shadow = storeShadow.Value ;

			if ( !everyFrame )
				Finish();
		}

		public override void OnUpdate()
		{
			if ( everyFrame )
				cachedTarget.Shadow = storeShadow.Value ;			
		}

		public override void OnExit()
		{
			// Restores what OnEnter saved; without resetOnExit, the label keeps the value this
			// action wrote.
			if ( resetOnExit )
				cachedTarget.Shadow = _previousValue;

			_previousValue 	= false;
			cachedTarget 	= null;
		}

}
