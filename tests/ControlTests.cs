/*
 * Runs the plain control's Get, Set and event actions through the host's shared jobs. It then
 * checks what those jobs leave out: a one-shot Set, how an action picks its target, focus held by
 * a child, and where events go. Each test's Host objects are disposed on leaving, which removes
 * their GameObjects from the scene that the broadcast and the frame step go through.
 */
using System;
using System.Collections.Generic;
using HutongGames.PlayMaker;
using UnityEngine;
using Xunit;

public class ControlTests
{
	/// <summary>
	/// The two values of each case differ, so a Get that copies only on entry can be told from one
	/// that copies each frame.
	/// </summary>
	public static IEnumerable<object[]> GetCases()
	{
		yield return new object[] { "Height", 1f, 2f };
		yield return new object[] { "DisabledColor", Host.Red, Host.Green };
		yield return new object[] { "HotZoneScale", new Vector2( 1f, 2f ), new Vector2( 3f, 4f ) };
		yield return new object[] { "IsEnabled", false, true };
		yield return new object[] { "IsInteractive", false, true };
		yield return new object[] { "HasFocus", true, false };
		yield return new object[] { "ContainsFocus", true, false };
		yield return new object[] { "ContainsMouse", true, false };
	}

	[Theory]
	[MemberData( nameof( GetCases ) )]
	public void GetActionsCopyTheProperty( string property, object v1, object v2 )
	{
		using( var host = new Host() )
		{
			var control = host.Owner.AddComponent<dfControl>();
			// Focus and mouse state are reached through the control's own calls rather than by
			// setting the property; Contains("Focus") covers both HasFocus and ContainsFocus.
			Action<object> set = null;
			if( property.Contains( "Focus" ) )
				set = v => { if( (bool)v ) control.Focus(); else control.Unfocus(); };
			if( property == "ContainsMouse" )
				set = v => { if( (bool)v ) control.RaiseMouseEnter(); else control.RaiseMouseLeave(); };
			host.GetJob( control, "DFGUIControlGet" + property, property, v1, v2, set );
		}
	}

	/// <summary>
	/// v0 is the value from before entry that resetOnExit must bring back; it differs from v1, the
	/// last value written.
	/// </summary>
	public static IEnumerable<object[]> SetCases()
	{
		yield return new object[] { "Color", Host.Red, Host.Green, Host.Blue };
		yield return new object[] { "DisabledColor", Host.Red, Host.Green, Host.Blue };
		yield return new object[] { "Height", 1f, 2f, 3f };
		yield return new object[] { "HotZoneScale", new Vector2( 1f, 1f ), new Vector2( 2f, 2f ), new Vector2( 3f, 3f ) };
		yield return new object[] { "IsEnabled", true, false, true };
		yield return new object[] { "IsInteractive", true, false, true };
	}

	[Theory]
	[MemberData( nameof( SetCases ) )]
	public void SetActionsWriteAndRestoreTheProperty( string property, object v0, object v1, object v2 )
	{
		using( var host = new Host() )
		{
			host.SetJob( host.Owner.AddComponent<dfControl>(), "DFGUIControlSet" + property, property, v0, v1, v2 );
		}
	}

	[Fact]
	public void OneShotSetWithoutResetKeepsItsValue()
	{
		using( var host = new Host() )
		{
			var control = host.Owner.AddComponent<dfControl>();
			control.Height = 1f;
			// The test sets neither everyFrame nor resetOnExit and expects a single write on
			// entry.
			var action = host.Add( "DFGUIControlSetHeight", ("storeHeight", 2f) );
			host.State.OnEnter();
			// A change to the variable after entry must not reach the control, either in a frame
			// or on exit.
			Host.Set( action, "storeHeight", 3f );
			host.Frame();
			Assert.Equal( 2f, control.Height );
			host.State.OnExit();
			Assert.Equal( 2f, control.Height );
		}
	}

	[Fact]
	public void TargetIsTheDraggedComponentElseTheOwnersOrTheNamedObjects()
	{
		using( var host = new Host() )
		using( var other = new Host( "other" ) )
		{
			var own = host.Owner.AddComponent<dfControl>();
			var dragged = other.Owner.AddComponent<dfControl>();
			var named = new FsmOwnerDefault { OwnerOption = OwnerDefaultOption.SpecifyGameObject, GameObject = other.Owner };
			// With no target fields the action works on the owner's control; targetComponent
			// points the next action at the other object's control.
			host.Add( "DFGUIControlSetHeight", ("storeHeight", 5f) );
			host.Add( "DFGUIControlSetHeight", ("storeHeight", 6f), ("targetComponent", dragged) );
			host.State.OnEnter();
			Assert.Equal( 5f, own.Height );
			Assert.Equal( 6f, dragged.Height );
			host.Add( "DFGUIControlSetHeight", ("storeHeight", 7f), ("target", named) );
			// Entry runs all three actions again in order, so the third, which names other's
			// GameObject, writes 7 over the second's 6, while own gets 5 again.
			host.State.OnEnter();
			Assert.Equal( 7f, dragged.Height );
			Assert.Equal( 5f, own.Height );
		}
	}

	[Fact]
	public void FocusOnAChildIsContainedByItsParent()
	{
		using( var host = new Host() )
		using( var child = new Host( "child" ) )
		{
			var parent = host.Owner.AddComponent<dfControl>();
			child.Owner.transform.parent = host.Owner.transform;
			// Only the child control is focused, so the parent should report that it contains
			// focus without having it.
			child.Owner.AddComponent<dfControl>().Focus();
			var contains = host.Add( "DFGUIControlGetContainsFocus" );
			var has = host.Add( "DFGUIControlGetHasFocus" );
			host.State.OnEnter();
			Assert.Equal( true, Host.Get( contains, "storeContainsFocus" ) );
			Assert.Equal( false, Host.Get( has, "storeHasFocus" ) );
		}
	}

	public static IEnumerable<object[]> EventCases()
	{
		// One raise both focuses and unfocuses, so the enter, got, leave and lost focus events
		// each fire from the same call.
		Action<dfControl> focusCycle = c => { c.Focus(); c.Unfocus(); };
		yield return new object[] { "DragStart", "_dragEvent", (Action<dfControl>)( c => c.RaiseDragStart() ) };
		yield return new object[] { "EnterFocus", "_args", focusCycle };
		yield return new object[] { "GotFocus", "_args", focusCycle };
		yield return new object[] { "LeaveFocus", "_args", focusCycle };
		yield return new object[] { "LostFocus", "_args", focusCycle };
		yield return new object[] { "IsEnabledChanged", "_value", (Action<dfControl>)( c => c.IsEnabled = !c.IsEnabled ) };
		yield return new object[] { "IsVisibleChanged", "_value", (Action<dfControl>)( c => c.IsVisible = !c.IsVisible ) };
		// A single RaiseKeyPress is expected to fire key down, press and up alike.
		yield return new object[] { "KeyDown", "_keyEvent", (Action<dfControl>)( c => c.RaiseKeyPress( 'a' ) ) };
		yield return new object[] { "KeyPress", "_keyEvent", (Action<dfControl>)( c => c.RaiseKeyPress( 'a' ) ) };
		yield return new object[] { "KeyUp", "_keyEvent", (Action<dfControl>)( c => c.RaiseKeyPress( 'a' ) ) };
		yield return new object[] { "MouseDown", "_mouseEvent", (Action<dfControl>)( c => c.RaiseMouseDown() ) };
		yield return new object[] { "MouseEnter", "_mouseEvent", (Action<dfControl>)( c => c.RaiseMouseEnter() ) };
	}

	[Theory]
	[MemberData( nameof( EventCases ) )]
	public void EventActionsStoreAndSendWhileActive( string name, string valueField, Action<dfControl> raise )
	{
		using( var host = new Host() )
		{
			var control = host.Owner.AddComponent<dfControl>();
			// No expected value is passed, so EventJob only requires the value field to hold
			// something non-null after the raise.
			host.EventJob( control, "DFGUIControl" + name + "Event", () => raise( control ), "_control", valueField );
		}
	}

	[Fact]
	public void EventsGoToEveryFsmOnlyWhenBroadcastAndFinishOnlyWhenAsked()
	{
		using( var host = new Host() )
		using( var other = new Host( "other" ) )
		{
			var control = host.Owner.AddComponent<dfControl>();
			var local = host.Add( "DFGUIControlMouseDownEvent", ("sendEvent", new FsmEvent( "local" )) );
			// broadcastEvent sends to every live PlayMakerFSM, this one and other's;
			// finishWhenEventFired marks only this action finished.
			var broadcast = host.Add( "DFGUIControlMouseDownEvent", ("sendEvent", new FsmEvent( "broadcast" )), ("broadcastEvent", true), ("finishWhenEventFired", true) );
			host.State.OnEnter();
			control.RaiseMouseDown();
			// The owner hears local and then broadcast, in the order the actions were added; other
			// hears only the broadcast.
			Assert.Equal( new[] { "local", "broadcast" }, host.Fsm.ReceivedEvents.ConvertAll( e => e.Name ) );
			Assert.Equal( new[] { "broadcast" }, other.Fsm.ReceivedEvents.ConvertAll( e => e.Name ) );
			Assert.False( local.Finished );
			Assert.True( broadcast.Finished );
		}
	}
}
