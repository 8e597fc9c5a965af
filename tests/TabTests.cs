/*
 * Tests the PlayMaker actions for dfTabContainer and dfTabstrip through a Scene. A Scene puts one
 * of these controls on a Host's owner, with a chosen number of plain dfControl children standing
 * for pages or tabs. Get, set and selection-event cases run through the Host's GetJob, SetJob and
 * EventJob helpers. The facts check enable and disable tab calls, which pages are shown, and that
 * setting the same index again raises no event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HutongGames.PlayMaker;
using UnityEngine;
using Xunit;

public class TabTests
{
	/// <summary>
	/// A host whose owner holds a dfTabContainer or dfTabstrip with child controls (its pages or
	/// tabs) under it; the children leave the scene with the host.
	/// </summary>
	private sealed class Scene : IDisposable
	{
		public readonly Host Host = new Host();
		public readonly dfControl Control;
		public readonly dfControl[] Children;

		public Scene( string family, int children = 0 )
		{
			// Any family other than "TabContainer" gets a dfTabstrip.
			this.Control = family == "TabContainer" ? this.Host.Owner.AddComponent<dfTabContainer>() : this.Host.Owner.AddComponent<dfTabstrip>();
			// Each child is parented under the owner before its dfControl is added, and is named
			// child0, child1 and so on.
			this.Children = Enumerable.Range( 0, children ).Select( i =>
			{
				var child = new GameObject( "child" + i );
				child.transform.parent = this.Host.Owner.transform;
				return child.AddComponent<dfControl>();
			} ).ToArray();
		}

		/// <summary>
		/// Both properties return a fresh snapshot in child order, for comparison with expected
		/// arrays.
		/// </summary>
		public bool[] Enabled => this.Children.Select( c => c.IsEnabled ).ToArray();

		public bool[] Visible => this.Children.Select( c => c.IsVisible ).ToArray();

		public void Dispose()
		{
			// The children are destroyed first, then the host.
			foreach( var child in this.Children )
				UnityEngine.Object.Destroy( child.gameObject );
			this.Host.Dispose();
		}
	}

	public static IEnumerable<object[]> GetCases()
	{
		yield return new object[] { "TabContainer", "BackgroundSprite", "a", "b" };
		yield return new object[] { "TabContainer", "SelectedIndex", 1, 2 };
		yield return new object[] { "Tabstrip", "AllowKeyboardNavigation", true, false };
		yield return new object[] { "Tabstrip", "BackgroundSprite", "a", "b" };
		yield return new object[] { "Tabstrip", "SelectedIndex", 1, 2 };
	}

	[Theory]
	[MemberData( nameof( GetCases ) )]
	public void GetActionsCopyTheProperty( string family, string property, object v1, object v2 )
	{
		using( var scene = new Scene( family ) )
		{
			scene.Host.GetJob( scene.Control, "DFGUI" + family + "Get" + property, property, v1, v2 );
		}
	}

	public static IEnumerable<object[]> SetCases()
	{
		yield return new object[] { "TabContainer", "BackgroundSprite", "a", "b", "c" };
		yield return new object[] { "TabContainer", "SelectedIndex", 0, 1, 2 };
		yield return new object[] { "Tabstrip", "AllowKeyboardNavigation", true, false, true };
		yield return new object[] { "Tabstrip", "BackgroundSprite", "a", "b", "c" };
		yield return new object[] { "Tabstrip", "SelectedIndex", 0, 1, 2 };
	}

	[Theory]
	[MemberData( nameof( SetCases ) )]
	public void SetActionsWriteAndRestoreTheProperty( string family, string property, object v0, object v1, object v2 )
	{
		using( var scene = new Scene( family ) )
		{
			scene.Host.SetJob( scene.Control, "DFGUI" + family + "Set" + property, property, v0, v1, v2 );
		}
	}

	[Theory]
	[InlineData( "Disable", false )]
	[InlineData( "Enable", true )]
	public void TabCallsSwitchTheTabAtTheIndexOnceOrEveryFrame( string call, bool on )
	{
		using( var scene = new Scene( "Tabstrip", 3 ) )
		{
			// Every tab starts in the opposite state, so only the action's own change can produce
			// the expected pattern.
			foreach( var tab in scene.Children )
				tab.IsEnabled = !on;
			// Index 1 picks the middle one of the three tabs.
			var action = scene.Host.Add( "DFGUITabstripCall" + call + "Tab", ("_index", new FsmInt { Value = 1 }) );
			scene.Host.State.OnEnter();
			Assert.Equal( new[] { !on, on, !on }, scene.Enabled );
			scene.Children[ 1 ].IsEnabled = !on;
			scene.Host.Frame();
			// Without everyFrame the call is not repeated, so the reset of tab 1 stays.
			Assert.Equal( !on, scene.Children[ 1 ].IsEnabled );
			scene.Host.State.OnExit();

			Host.Set( action, "everyFrame", true );
			scene.Host.State.OnEnter();
			scene.Children[ 1 ].IsEnabled = !on;
			scene.Host.Frame();
			// With everyFrame the frame switches tab 1 back, while tabs 0 and 2 are left
			// untouched.
			Assert.Equal( new[] { !on, on, !on }, scene.Enabled );
		}
	}

	[Theory]
	[InlineData( "TabContainer" )]
	[InlineData( "Tabstrip" )]
	public void SelectionBySetActionReachesTheEventAction( string family )
	{
		using( var scene = new Scene( family, 3 ) )
		using( var other = new Host( "other" ) )
		{
			// The Set action lives in another host's FSM and reaches the control through
			// targetComponent.
			var set = other.Add( "DFGUI" + family + "SetSelectedIndex", ("targetComponent", scene.Control) );
			int index = 0;
			Action select = () =>
			{
				// The pre-increment stores 1 on the first selection, which is the _value EventJob
				// expects, and 2, 3 and so on after that, so each selection is a new index.
				Host.Set( set, "storeSelectedIndex", ++index );
				other.State.OnEnter();
			};
			scene.Host.EventJob( scene.Control, "DFGUI" + family + "SelectedIndexChangedEvent", select, "_control", "_value", 1 );
		}
	}

	[Fact]
	public void TheSelectedPageAloneIsShown()
	{
		using( var scene = new Scene( "TabContainer", 3 ) )
		{
			( (dfTabContainer)scene.Control ).SelectedIndex = 1;
			Assert.Equal( new[] { false, true, false }, scene.Visible );
			scene.Host.Add( "DFGUITabContainerSetSelectedIndex", ("storeSelectedIndex", 2), ("resetOnExit", true) );
			scene.Host.State.OnEnter();
			Assert.Equal( new[] { false, false, true }, scene.Visible );
			scene.Host.State.OnExit();
			// With resetOnExit the exit restores index 1, and with it the earlier visibility.
			Assert.Equal( new[] { false, true, false }, scene.Visible );
		}
	}

	[Theory]
	[InlineData( "TabContainer" )]
	[InlineData( "Tabstrip" )]
	public void NoEventWhenTheSameIndexIsSetAgain( string family )
	{
		using( var scene = new Scene( family, 3 ) )
		{
			scene.Host.Add( "DFGUI" + family + "SelectedIndexChangedEvent", ("sendEvent", Host.Fired) );
			// With everyFrame the Set action writes index 1 on entry and on both frames, yet only
			// one event reaches the FSM.
			scene.Host.Add( "DFGUI" + family + "SetSelectedIndex", ("storeSelectedIndex", 1), ("everyFrame", true) );
			scene.Host.State.OnEnter();
			scene.Host.Frame();
			scene.Host.Frame();
			Assert.Single( scene.Host.Fsm.ReceivedEvents );
		}
	}
}
