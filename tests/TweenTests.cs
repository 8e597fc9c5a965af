/*
 * Drives the PlayMaker actions for dfTween components. Call and event action classes are found by
 * reflection over the assembly holding DFGUIControlGetHeight, so each "DFGUITween" class gets its
 * own theory case. Target builds the component an action expects, Raise makes that component fire
 * a named event, and EngineLoop.Step moves time on so that tweens complete. The rule facts check
 * play, pause and resume timing and how a group switches and completes its members.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HutongGames.PlayMaker;
using UnityEngine;
using Xunit;

public class TweenTests
{
	#region Scene

	/// <summary>
	/// The tween action classes whose names contain part, one case each.
	/// </summary>
	private static IEnumerable<object[]> ActionsNamed( string part )
	{
		// Sorting by name keeps the case order the same on each run.
		return typeof( DFGUIControlGetHeight ).Assembly.GetTypes()
			.Select( type => type.Name )
			.Where( name => name.StartsWith( "DFGUITween" ) && name.Contains( part ) )
			.OrderBy( name => name )
			.Select( name => new object[] { name } );
	}

	/// <summary>
	/// The component an action class works on, added to the host's owner: a float tween where the
	/// action takes any tween; a group with one member named "member"; tweens run 0.25 s.
	/// </summary>
	private static dfTweenPlayableBase Target( Host host, string className )
	{
		// The type of the action's targetComponent field decides what is added, and an abstract
		// type is replaced by dfTweenFloat.
		var type = Host.ActionType( className ).GetField( "targetComponent" ).FieldType;
		if( type.IsAbstract )
			type = typeof( dfTweenFloat );
		// AddComponent<T> is invoked by reflection because the type is known only at run time.
		var target = (dfTweenPlayableBase)typeof( GameObject ).GetMethod( "AddComponent" ).MakeGenericMethod( type ).Invoke( host.Owner, null );
		// A group gets one 0.25 s member named "member", so a group and a single tween both run
		// 0.25 s.
		if( target is dfTweenGroup group )
			Member( host, group, "member", 0.25f );
		else
			( (dfTween)target ).Length = 0.25f;
		return target;
	}

	private static dfTween Member( Host host, dfTweenGroup group, string name, float length )
	{
		// The member sits on the same owner and is appended to group.Tweens; names may repeat, as
		// the group rule test relies on.
		var tween = host.Owner.AddComponent<dfTweenFloat>();
		tween.TweenName = name;
		tween.Length = length;
		group.Tweens.Add( tween );
		return tween;
	}

	private static void Call( object target, string method )
	{
		// Type.EmptyTypes picks the public method of that name that takes no parameters.
		target.GetType().GetMethod( method, Type.EmptyTypes ).Invoke( target, null );
	}

	/// <summary>
	/// "TweenCompleted" from "DFGUITweenFloatTweenCompletedEvent".
	/// </summary>
	private static string EventName( string className )
	{
		// The search starts past the "DFGUITween" prefix: "DFGUITweenFloatTweenCompletedEvent"
		// finds "Tween" at 15, giving "TweenCompletedEvent", and the trailing "Event" is then cut
		// off.
		string name = className.Substring( className.IndexOf( "Tween", "DFGUITween".Length ) );
		return name.Substring( 0, name.Length - "Event".Length );
	}

	/// <summary>
	/// Makes the target raise the named event the way the library does: completion by playing it
	/// through its 0.25 s of frames.
	/// </summary>
	private static void Raise( dfTweenPlayableBase target, string eventName )
	{
		if( eventName == "TweenCompleted" )
		{
			Call( target, "Play" );
			EngineLoop.Step( 0.25f );
			return;
		}
		// Start is excluded because Play also raises TweenStarted, and Single would throw on two
		// matches.
		Call( target, RaisedBy.Single( pair => pair.Value == eventName && pair.Key != "Start" ).Key );
	}

	/// <summary>
	/// Maps a method name to the event it raises; Start stays in the table for the call tests,
	/// which look it up by method.
	/// </summary>
	private static readonly Dictionary<string, string> RaisedBy = new Dictionary<string, string>
	{
		{ "Play", "TweenStarted" },
		{ "Start", "TweenStarted" },
		{ "Stop", "TweenStopped" },
		{ "Pause", "TweenPaused" },
		{ "Resume", "TweenResumed" },
		{ "Reset", "TweenReset" },
	};

	#endregion

	#region Jobs

	public static IEnumerable<object[]> CallCases()
	{
		return ActionsNamed( "Call" );
	}

	/// <summary>
	/// A Call action makes its call on entry and no more; with everyFrame, again each frame. What
	/// shows the call: the event it raises, or the switch it turns.
	/// </summary>
	[Theory]
	[MemberData( nameof( CallCases ) )]
	public void CallActionsCallOnEntryAndWithEveryFrameEachFrame( string className )
	{
		using( var host = new Host() )
		{
			var target = Target( host, className );
			var member = ( target as dfTweenGroup )?.Tweens[ 0 ];
			// The method is the part after "Call", so "DFGUITweenFloatCallPlay" gives "Play".
			string method = className.Substring( className.IndexOf( "Call" ) + "Call".Length );
			Action prepare;
			Func<bool> done;
			switch( method )
			{
				case "Enable":
					prepare = () => target.enabled = false;
					done = () => target.enabled;
					break;
				case "Disable":
					prepare = () => target.enabled = true;
					done = () => !target.enabled;
					break;
				case "EnableTween":
					prepare = () => member.enabled = false;
					done = () => member.enabled;
					break;
				case "DisableTween":
					prepare = () => member.enabled = true;
					done = () => !member.enabled;
					break;
				default:
					int raised = 0;
					// Counts the event the method raises, and prepare resets the count before each
					// check.
					target.GetType().GetEvent( RaisedBy[ method ] ).AddEventHandler( target, (TweenNotification)( sender => raised++ ) );
					// AutoStart is off for every method but Start, so the tween does not start on
					// its own.
					Host.SetProperty( target, "AutoStart", method == "Start" );
					if( method == "Start" )
					{
						// The engine sends Start on the first frame: an AutoStart tween plays then.
						EngineLoop.Step( 0f );
						Assert.True( raised > 0 );
					}
					prepare = () => raised = 0;
					done = () => raised > 0;
					break;
			}
			var fields = new List<(string, object)> { ("targetComponent", target) };
			// The ...Tween methods act on the group member named "member" that Target made.
			if( method.EndsWith( "Tween" ) )
				fields.Add( ("_TweenName", new FsmString { Value = "member" }) );

			prepare();
			var action = host.Add( className, fields.ToArray() );
			host.State.OnEnter();
			Assert.True( done() );
			prepare();
			host.Frame();
			// Without everyFrame the call is made on entry only, so once prepare undoes it, a
			// frame leaves it undone.
			Assert.False( done() );
			host.State.OnExit();

			Host.Set( action, "everyFrame", true );
			prepare();
			host.State.OnEnter();
			Assert.True( done() );
			prepare();
			host.Frame();
			// With everyFrame the frame makes the call again after prepare has undone it.
			Assert.True( done() );
			host.State.OnExit();
		}
	}

	public static IEnumerable<object[]> EventCases()
	{
		return ActionsNamed( "Event" );
	}

	/// <summary>
	/// An event action, while its state is active, stores the sender in its bound variable and
	/// sends its event to its own FSM only; with broadcastEvent to every FSM, and with
	/// finishWhenEventFired it finishes.
	/// </summary>
	[Theory]
	[MemberData( nameof( EventCases ) )]
	public void EventActionsStoreAndSendWhileActive( string className )
	{
		using( var host = new Host() )
		using( var other = new Host( "other" ) )
		{
			var target = Target( host, className );
			string eventName = EventName( className );
			host.EventJob( target, className, () => Raise( target, eventName ), "_sender", null );
			// The other FSM has heard nothing from host's event action.
			Assert.Empty( other.Fsm.ReceivedEvents );

			var broadcast = other.Add( className, ("targetComponent", target), ("sendEvent", Host.Fired), ("broadcastEvent", true), ("finishWhenEventFired", true) );
			other.State.OnEnter();
			// host's event count is taken before the raise, so the check can see that the
			// broadcast from other's action reaches host exactly once.
			int heard = host.Fsm.ReceivedEvents.Count;
			Raise( target, eventName );
			Assert.Equal( heard + 1, host.Fsm.ReceivedEvents.Count );
			Assert.True( broadcast.Finished );
			other.State.OnExit();
		}
	}

	public static IEnumerable<object[]> GetCases()
	{
		yield return new object[] { "PlayableBase", "TweenName", "a", "b" };
		yield return new object[] { "PlayableBase", "IsPlaying", true, false };
		yield return new object[] { "Group", "AutoStart", true, false };
		yield return new object[] { "Group", "TweenName", "a", "b" };
		yield return new object[] { "Group", "IsPlaying", true, false };
	}

	[Theory]
	[MemberData( nameof( GetCases ) )]
	public void GetActionsCopyTheProperty( string kind, string property, object v1, object v2 )
	{
		using( var host = new Host() )
		{
			string className = "DFGUITween" + kind + "Get" + property;
			var target = Target( host, className );
			Action<object> set = null;
			if( property == "IsPlaying" )
				set = v => Call( target, (bool)v ? "Play" : "Stop" );
			host.GetJob( target, className, property, v1, v2, set );
		}
	}

	public static IEnumerable<object[]> SetCases()
	{
		yield return new object[] { "PlayableBase", "TweenName", "a", "b", "c" };
		yield return new object[] { "Group", "AutoStart", false, true, false };
		yield return new object[] { "Group", "TweenName", "a", "b", "c" };
	}

	[Theory]
	[MemberData( nameof( SetCases ) )]
	public void SetActionsWriteAndRestoreTheProperty( string kind, string property, object v0, object v1, object v2 )
	{
		using( var host = new Host() )
		{
			string className = "DFGUITween" + kind + "Set" + property;
			host.SetJob( Target( host, className ), className, property, v0, v1, v2 );
		}
	}

	#endregion

	#region Rules

	[Fact]
	public void APlayedTweenCompletesByFramesOnceItsLengthHasRunAndNotBefore()
	{
		using( var host = new Host() )
		{
			var tween = host.Owner.AddComponent<dfTweenFloat>();
			tween.Length = 0.5f;
			host.Add( "DFGUITweenFloatCallPlay", ("targetComponent", tween) );
			host.Add( "DFGUITweenFloatTweenCompletedEvent", ("targetComponent", tween), ("sendEvent", Host.Fired) );
			host.State.OnEnter();
			// After 0.25 + 0.125 = 0.375 of the 0.5 s length, the tween is still playing and
			// nothing has fired.
			host.Frame( 0.25f );
			host.Frame( 0.125f );
			Assert.Empty( host.Fsm.ReceivedEvents );
			Assert.True( tween.IsPlaying );
			// The third frame reaches 0.5, so the tween completes, fires once and stops.
			host.Frame( 0.125f );
			Assert.Same( Host.Fired, host.Fsm.ReceivedEvents.Single() );
			Assert.False( tween.IsPlaying );
			host.Frame( 0.25f );
			// A further frame after completion raises no second event.
			Assert.Single( host.Fsm.ReceivedEvents );
		}
	}

	[Fact]
	public void APausedTweenDoesNotAdvanceAndRunsOnFromThereWhenResumed()
	{
		using( var host = new Host() )
		{
			var tween = host.Owner.AddComponent<dfTweenFloat>();
			tween.Length = 0.5f;
			host.Add( "DFGUITweenFloatTweenCompletedEvent", ("targetComponent", tween), ("sendEvent", Host.Fired) );
			host.State.OnEnter();
			tween.Play();
			host.Frame( 0.25f );
			tween.Pause();
			// A paused tween counts as playing but does not advance, even across a full second.
			host.Frame( 1f );
			Assert.Empty( host.Fsm.ReceivedEvents );
			Assert.True( tween.IsPlaying );
			tween.Resume();
			host.Frame( 0.125f );
			Assert.Empty( host.Fsm.ReceivedEvents );
			// Resumed at 0.25, it needs two frames of 0.125 to reach 0.5.
			host.Frame( 0.125f );
			Assert.Single( host.Fsm.ReceivedEvents );
		}
	}

	[Fact]
	public void TheGroupSwitchesMembersByNamePlaysTheEnabledOnesAndCompletesWithTheLast()
	{
		using( var host = new Host() )
		{
			var group = host.Owner.AddComponent<dfTweenGroup>();
			var a1 = Member( host, group, "a", 0.25f );
			var b = Member( host, group, "b", 0.25f );
			var a2 = Member( host, group, "a", 0.5f );
			int completed = 0;
			group.TweenCompleted += sender => completed++;

			// DisableTween matches by name, so both members named "a" are switched off and only b
			// plays.
			group.DisableTween( "a" );
			group.Play();
			Assert.Equal( new[] { false, true, false }, new[] { a1.enabled, b.enabled, a2.enabled } );
			Assert.Equal( new[] { false, true, false }, new[] { a1.IsPlaying, b.IsPlaying, a2.IsPlaying } );
			EngineLoop.Step( 0.25f );
			Assert.Equal( 1, completed );

			group.EnableTween( "a" );
			group.Play();
			Assert.Equal( new[] { true, true, true }, new[] { a1.IsPlaying, b.IsPlaying, a2.IsPlaying } );
			EngineLoop.Step( 0.25f );
			// At 0.25 a1 and b are done, but a2 runs 0.5, so the group has not completed.
			Assert.Equal( 1, completed );
			Assert.True( group.IsPlaying );
			EngineLoop.Step( 0.25f );
			// The group completes once its longest enabled member, a2, is done.
			Assert.Equal( 2, completed );
			Assert.False( group.IsPlaying );
		}
	}

	/// <summary>
	/// An event action stores the sender only where the variable is bound; unbound, it stays so
	/// and the event still goes out.
	/// </summary>
	[Theory]
	[MemberData( nameof( EventCases ) )]
	public void AnUnboundSenderVariableIsLeftAlone( string className )
	{
		using( var host = new Host() )
		{
			var group = Target( host, className );
			var action = host.Add( className, ("targetComponent", group), ("sendEvent", Host.Fired) );
			host.State.OnEnter();
			Raise( group, EventName( className ) );
			Assert.Same( Host.Fired, host.Fsm.ReceivedEvents.Single() );
			// The action was given no _sender, so after the event it still reads back null.
			Assert.Null( Host.Get( action, "_sender" ) );
		}
	}

	#endregion
}
