/*
 * Applies the int in storeOutlineSize to a dfLabel's OutlineSize when the state starts, repeats it
 * on each update if everyFrame is checked, and can restore the earlier size when the state exits.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;

[ActionCategory("Daikon Forge GUI - Label"), Tooltip("Sets the component's OutlineSize property")]
public sealed class DFGUILabelSetOutlineSize : FsmStateAction {

		/// <summary>
		/// The outline size captured on entry for the restore in OnExit; it is zero whenever no
		/// capture is pending.
		/// </summary>
		private int _previousValue;
		private dfLabel cachedTarget;

	    [CheckForComponent(typeof(dfLabel))
	        , RequiredField
	        , Tooltip(@"The GameObject containing the dfLabel instance")]
		public FsmOwnerDefault target;

	    [Tooltip(@"If there is more than one dfLabel component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
		public dfLabel targetComponent;
        
	    [RequiredField
	        , Tooltip(@"Stores the OutlineSize value")]
		public FsmInt storeOutlineSize;
		
	    [Tooltip("If checked, the action runs each frame.")]
		public bool everyFrame;
		
	    [Tooltip("If checked, resets the value of OutlineSize when exiting.")]
		public bool resetOnExit;
		
		public override void Reset()
		{
			cachedTarget 	= null;
			target 			= null;
			_previousValue  = 0;
			storeOutlineSize 	= new FsmInt(  );
			everyFrame 		= false;
			resetOnExit 	= false;
		}

		public override void OnEnter()
		{
			cachedTarget 	= targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfLabel>();
			
			// Example: with the label at 2, storeOutlineSize at 5 and resetOnExit checked, 2 is
			// saved here, the label becomes 5, and OnExit sets it back to 2.
			if ( resetOnExit )
				_previousValue = cachedTarget.OutlineSize;

			cachedTarget.OutlineSize = storeOutlineSize.Value ;

			if ( !everyFrame )
				Finish();
		}

		public override void OnUpdate()
		{
			if ( everyFrame )
				cachedTarget.OutlineSize = storeOutlineSize.Value ;			
		}

		public override void OnExit()
		{
			if ( resetOnExit )
				cachedTarget.OutlineSize = _previousValue;

			// Cleared so that an old size does not carry over into a later run.
			_previousValue 	= 0;
			cachedTarget 	= null;
		}

}
