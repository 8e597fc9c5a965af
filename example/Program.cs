using System;
using HutongGames.PlayMaker;
using UnityEngine;

/// <summary>
/// Plays the FSM host's part for a small scene: a control with an FSM whose one state disables
/// it, reads it back and waits for a key; a fighter flying; a camera moved by the input axes.
/// Each step prints what it changed.
/// </summary>
public static class Program
{
	public static void Main()
	{
		var panel = new GameObject( "panel" );
		var fsm = panel.AddComponent<PlayMakerFSM>().Fsm;
		var control = panel.AddComponent<dfControl>();
		var fighter = new GameObject( "fighter" );
		fighter.AddComponent<KW_Fighter2>();
		var camera = new GameObject( "camera" ) { tag = "MainCamera" };
		camera.AddComponent<Camera>();
		new GameObject( "mover" ).AddComponent<MoveCam>();
		Input.SetAxis( "Horizontal", 0.6f );
		Input.SetAxis( "Vertical", 0.3f );

		// The actions are added as the FSM editor adds them: Reset, then the fields set.
		var state = new FsmState( fsm );
		var disable = state.AddAction( new DFGUIControlSetIsEnabled() );
		disable.storeIsEnabled.Value = false;
		disable.resetOnExit = true;
		var read = state.AddAction( new DFGUIControlGetIsEnabled() );
		read.everyFrame = true;
		var keys = state.AddAction( new DFGUIControlKeyDownEvent() );
		keys.sendEvent = new FsmEvent( "KEY_DOWN" );

		Console.WriteLine( "scene: panel.IsEnabled = {0}, fighter at {1}, camera at {2}", control.IsEnabled, fighter.transform.position, camera.transform.position );

		state.OnEnter();
		Console.WriteLine( "enter state: panel.IsEnabled = {0}, read into variable: {1}", control.IsEnabled, read.storeIsEnabled.Value );

		for( int frame = 1; frame <= 3; frame++ )
		{
			state.OnUpdate();
			EngineLoop.Step( 0.1f );
			Console.WriteLine( "frame {0} (0.1 s): fighter at {1}, camera at {2}", frame, fighter.transform.position, camera.transform.position );
		}

		control.RaiseKeyPress( 'k' );
		Console.WriteLine( "key 'k' pressed: fsm received {0}, stored {1}", string.Join( ", ", fsm.ReceivedEvents ), keys._keyEvent );

		state.OnExit();
		Console.WriteLine( "exit state: panel.IsEnabled = {0} (reset on exit)", control.IsEnabled );
	}
}
