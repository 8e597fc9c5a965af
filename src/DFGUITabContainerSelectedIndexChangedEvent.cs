/*
 * Turns a dfTabContainer's SelectedIndexChanged notifications into a PlayMaker FSM event for as
 * long as the state is active. OnEnter resolves the container and subscribes OnEventRaised; OnExit
 * unsubscribes from the same cached container, so the two steps have to stay paired or the handler
 * would keep firing after the state is left. Each notification can store the sender and the new
 * index in FSM variables before the event is sent.
 */
using HutongGames.PlayMaker;

    [ActionCategory("Daikon Forge GUI - TabContainer")]
    [Tooltip("Sends an FSM event when a component's SelectedIndexChanged event is raised")]
    public sealed class DFGUITabContainerSelectedIndexChangedEvent : FsmStateAction
    {
        /// <summary>
        /// Holds the container subscribed in OnEnter, so OnExit removes the handler from that same
        /// instance.
        /// </summary>
        dfTabContainer cachedTarget;
        
        [RequiredField]
        [Tooltip("The dfTabContainer instance")]
        [CheckForComponent(typeof(dfTabContainer))]
        public FsmOwnerDefault target;

        [Tooltip("If there is more than one dfTabContainer component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
        public dfTabContainer targetComponent;

        [RequiredField]
        [Tooltip("The FSM event to send when the event is raised.")]
        public FsmEvent sendEvent;
        [Tooltip("If checked, the event will be broadcast globally")]
        public bool broadcastEvent;

        /// <summary>
        /// When set, the first notification also finishes the action; the subscription itself stays
        /// until OnExit.
        /// </summary>
        public bool finishWhenEventFired;
	
        [UIHint(UIHint.Variable)]
        public FsmObject _control;
        
        [UIHint(UIHint.Variable)]
        public FsmInt _value;
	
        public override void Reset()
        {
            cachedTarget = null;
            target = null;
            sendEvent = null;
            _control = null;
            _value = null;
        }

        public override void OnEnter()
        {
            cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfTabContainer>();
            cachedTarget.SelectedIndexChanged += OnEventRaised;
        }

        public override void OnExit()
        {
            cachedTarget.SelectedIndexChanged -= OnEventRaised;
            cachedTarget = null;
        }

        void OnEventRaised( dfControl control, int value )
        {
            // Either output variable may be left unset; a null variable skips that store.
            _control?.Value = control;
            _value?.Value = value;

            // Broadcasting reaches every PlayMaker FSM; otherwise only the FSM that owns this
            // action receives the event.
            if (broadcastEvent)
            {
                PlayMakerFSM.BroadcastEvent(sendEvent);
            }
            else
            {
                Fsm.Event(sendEvent);
            }

            if (finishWhenEventFired)
                Finish();
        }
    }
