/*
 * Writes an FSM string into a dfTabstrip's BackgroundSprite, once on entering the state or every
 * frame while it is active. OnEnter caches the tabstrip, saves the current sprite name if
 * resetOnExit is set, and then applies the new name. OnExit puts the saved name back under the
 * same setting and clears both cached values.
 */
using HutongGames.PlayMaker;

    [ActionCategory("Daikon Forge GUI - Tabstrip")]
    [Tooltip("Sets the component's BackgroundSprite property")]
    public sealed class DFGUITabstripSetBackgroundSprite : FsmStateAction
    {
        /// <summary>
        /// Sprite name captured on entry; used only when resetOnExit is set.
        /// </summary>
        string _previousValue;
		dfTabstrip cachedTarget;
		
		[RequiredField]
		[Tooltip("The GameObject containing the dfTabstrip instance")]
        [CheckForComponent(typeof(dfTabstrip))]
        public FsmOwnerDefault target;

        [Tooltip("If there is more than one dfTabstrip component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
        public dfTabstrip targetComponent;

		[RequiredField]
		[Tooltip("Stores the BackgroundSprite value")]
		public FsmString storeBackgroundSprite;
        [Tooltip("If checked, the action runs each frame.")]
        public bool everyFrame;
        [Tooltip("If checked, resets the value of BackgroundSprite when exiting.")]
        public bool resetOnExit;
	
		public override void Reset()
		{
			cachedTarget = null;
			target = null;
			_previousValue = null;
			storeBackgroundSprite = new FsmString();
            everyFrame = false;
            resetOnExit = false;
		}

        public override void OnEnter()
        {
        	cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfTabstrip>();
            
            // Must be read before the assignment below: with "A" showing and "B" supplied, this
            // saves "A", so OnExit restores "A" rather than "B".
            if (resetOnExit)
                _previousValue = cachedTarget.BackgroundSprite;

            cachedTarget.BackgroundSprite = storeBackgroundSprite.Value;
            // With everyFrame off the sprite is applied once; later changes to the variable are
            // ignored.
            if (!everyFrame) Finish();
        }

        public override void OnUpdate()
        {
            // Re-applies the variable each frame, overriding other sprite changes while the state
            // is active.
            if (everyFrame)
                cachedTarget.BackgroundSprite = storeBackgroundSprite.Value;
        }
        
        public override void OnExit()
        {
            if (resetOnExit)
                cachedTarget.BackgroundSprite = _previousValue;

            _previousValue = null;
        	cachedTarget = null;
        }

	}
