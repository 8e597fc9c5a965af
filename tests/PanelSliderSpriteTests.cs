/*
 * Exercises the PlayMaker actions for several dfGUI control families. Each case adds a control of
 * the named family to a Host's owner. It then passes that control and an action class name built
 * as "DFGUI" + family + verb + property to the Host's GetJob, SetJob or EventJob helper. Data rows
 * feed the xUnit theories, while the facts check control behaviour the actions expose, namely
 * progress value clamping and panel fitting. Every test builds and disposes its own Host, so tests
 * share no scene state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HutongGames.PlayMaker;
using UnityEngine;
using Xunit;

/// <summary>
/// Panel, ScrollPanel, ProgressBar, Slider, Sprite, WebSprite and RichTextLabel actions.
/// </summary>
public class PanelSliderSpriteTests
{
	/// <summary>
	/// Maps a family name to the control type added to owner; any name not listed, "RichTextLabel"
	/// included, falls through to dfRichTextLabel.
	/// </summary>
	private static dfControl Make( GameObject owner, string family )
	{
		switch( family )
		{
			case "ScrollPanel": return owner.AddComponent<dfScrollPanel>();
			case "ProgressBar": return owner.AddComponent<dfProgressBar>();
			case "Slider": return owner.AddComponent<dfSlider>();
			case "Sprite": return owner.AddComponent<dfSprite>();
			case "WebSprite": return owner.AddComponent<dfWebSprite>();
			default: return owner.AddComponent<dfRichTextLabel>();
		}
	}

	#region Get and Set

	/// <summary>
	/// Rows list family, property and two different values, handed to GetJob as v1 and v2; family
	/// and property also make up the action class name.
	/// </summary>
	public static IEnumerable<object[]> GetCases()
	{
		yield return new object[] { "ScrollPanel", "AutoLayout", true, false };
		yield return new object[] { "ScrollPanel", "AutoReset", true, false };
		yield return new object[] { "ScrollPanel", "BackgroundColor", Host.Red, Host.Green };
		yield return new object[] { "ScrollPanel", "BackgroundSprite", "a", "b" };
		yield return new object[] { "ScrollPanel", "CanFocus", true, false };
		yield return new object[] { "ScrollPanel", "ScrollPosition", new Vector2( 1f, 2f ), new Vector2( 3f, 4f ) };
		yield return new object[] { "ScrollPanel", "ScrollWheelAmount", 1, 2 };
		yield return new object[] { "ProgressBar", "ActAsSlider", true, false };
		yield return new object[] { "ProgressBar", "BackgroundSprite", "a", "b" };
		yield return new object[] { "ProgressBar", "MaxValue", 2f, 3f };
		yield return new object[] { "ProgressBar", "MinValue", 0.25f, 0.5f };
		yield return new object[] { "ProgressBar", "ProgressColor", Host.Red, Host.Green };
		yield return new object[] { "ProgressBar", "ProgressSprite", "a", "b" };
		yield return new object[] { "ProgressBar", "Value", 0.25f, 0.75f };
		yield return new object[] { "Slider", "ThumbOffset", new Vector2( 1f, 2f ), new Vector2( 3f, 4f ) };
		yield return new object[] { "Slider", "Value", 1f, 2f };
		yield return new object[] { "Sprite", "FillAmount", 0.25f, 0.5f };
		yield return new object[] { "Sprite", "InvertFill", true, false };
		yield return new object[] { "Sprite", "SpriteName", "a", "b" };
		yield return new object[] { "WebSprite", "AutoDownload", true, false };
		yield return new object[] { "WebSprite", "ErrorImage", new Texture2D( 1, 1 ), new Texture2D( 2, 2 ) };
	}

	[Theory]
	[MemberData( nameof( GetCases ) )]
	public void GetActionsCopyTheProperty( string family, string property, object v1, object v2 )
	{
		using( var host = new Host() )
		{
			// The class name is composed from the row, so "ScrollPanel" and "AutoLayout" give
			// "DFGUIScrollPanelGetAutoLayout"; the bare property name is passed on separately.
			host.GetJob( Make( host.Owner, family ), "DFGUI" + family + "Get" + property, property, v1, v2 );
		}
	}

	/// <summary>
	/// Rows carry three values, v0, v1 and v2, all handed to SetJob in that order.
	/// </summary>
	public static IEnumerable<object[]> SetCases()
	{
		yield return new object[] { "ScrollPanel", "AutoLayout", true, false, true };
		yield return new object[] { "ScrollPanel", "AutoReset", true, false, true };
		yield return new object[] { "ScrollPanel", "BackgroundColor", Host.Red, Host.Green, Host.Blue };
		yield return new object[] { "ScrollPanel", "BackgroundSprite", "a", "b", "c" };
		yield return new object[] { "ScrollPanel", "ScrollPosition", new Vector2( 1f, 1f ), new Vector2( 2f, 2f ), new Vector2( 3f, 3f ) };
		yield return new object[] { "ProgressBar", "ActAsSlider", true, false, true };
		yield return new object[] { "ProgressBar", "BackgroundSprite", "a", "b", "c" };
		yield return new object[] { "ProgressBar", "MaxValue", 1f, 2f, 3f };
		yield return new object[] { "ProgressBar", "MinValue", 0f, 0.25f, 0.5f };
		yield return new object[] { "ProgressBar", "ProgressColor", Host.Red, Host.Green, Host.Blue };
		yield return new object[] { "ProgressBar", "ProgressSprite", "a", "b", "c" };
		yield return new object[] { "Slider", "StepSize", 1f, 2f, 3f };
		yield return new object[] { "Slider", "ThumbOffset", new Vector2( 1f, 1f ), new Vector2( 2f, 2f ), new Vector2( 3f, 3f ) };
		yield return new object[] { "Slider", "Value", 1f, 2f, 3f };
		yield return new object[] { "Sprite", "FillAmount", 0.25f, 0.5f, 0.75f };
		yield return new object[] { "Sprite", "InvertFill", true, false, true };
		yield return new object[] { "Sprite", "SpriteName", "a", "b", "c" };
		yield return new object[] { "WebSprite", "AutoDownload", true, false, true };
	}

	[Theory]
	[MemberData( nameof( SetCases ) )]
	public void SetActionsWriteAndRestoreTheProperty( string family, string property, object v0, object v1, object v2 )
	{
		using( var host = new Host() )
		{
			host.SetJob( Make( host.Owner, family ), "DFGUI" + family + "Set" + property, property, v0, v1, v2 );
		}
	}

	[Fact]
	public void ProgressValueIsKeptWithinTheRange()
	{
		using( var host = new Host() )
		{
			// No Min or Max action has run yet, so 0.5 is accepted here; the range is only applied
			// once the state is entered.
			var bar = host.Owner.AddComponent<dfProgressBar>();
			bar.Value = 0.5f;
			// The two Set actions are added before the Get action, so on entry the range 2 to 4 is
			// in place by the time the value is read.
			host.Add( "DFGUIProgressBarSetMinValue", ("storeMinValue", 2f) );
			var max = host.Add( "DFGUIProgressBarSetMaxValue", ("storeMaxValue", 4f) );
			var get = host.Add( "DFGUIProgressBarGetValue" );
			host.State.OnEnter();
			// 0.5 lies below the minimum of 2, so it reads back as 2.
			Assert.Equal( 2f, Host.Get( get, "storeValue" ) );
			bar.Value = 10f;
			host.State.OnEnter();
			// 10 lies above the maximum of 4, so it reads back as 4.
			Assert.Equal( 4f, Host.Get( get, "storeValue" ) );
			// Lowering the Set action's stored maximum to 3 and entering again pulls the value,
			// which sat above 3, down to 3.
			Host.Set( max, "storeMaxValue", 3f );
			host.State.OnEnter();
			Assert.Equal( 3f, Host.Get( get, "storeValue" ) );
			bar.Value = -1f;
			host.State.OnEnter();
			// -1 lies below the minimum of 2.
			Assert.Equal( 2f, Host.Get( get, "storeValue" ) );
		}
	}

	#endregion

	#region Panel

	[Fact]
	public void PanelFitsItsChildrenOnceOrEveryFrame()
	{
		using( var host = new Host() )
		using( var child = new Host( "child" ) )
		{
			var panel = host.Owner.AddComponent<dfPanel>();
			// The child is parented before it gets its control, so the panel counts it as content.
			child.Owner.transform.parent = host.Owner.transform;
			var control = child.Owner.AddComponent<dfControl>();
			control.Width = 10f;
			control.Height = 5f;
			child.Owner.transform.position = new Vector3( 20f, 30f, 0f );
			var action = host.Add( "DFGUIPanelCallFitToContents" );
			host.State.OnEnter();
			// The panel sits at the origin, so its size is the child's far corner: 20+10 by 30+5.
			Assert.Equal( (30f, 35f), (panel.Width, panel.Height) );
			child.Owner.transform.Translate( new Vector3( 5f, 5f, 0f ) );
			host.Frame();
			// Without everyFrame the fit runs on entry only, so the move by 5 on each axis is not
			// picked up.
			Assert.Equal( (30f, 35f), (panel.Width, panel.Height) );
			host.State.OnExit();

			Host.Set( action, "everyFrame", true );
			host.State.OnEnter();
			// Re-entering with everyFrame fits at once to the moved child: 25+10 by 35+5.
			Assert.Equal( (35f, 40f), (panel.Width, panel.Height) );
			child.Owner.transform.Translate( new Vector3( 5f, 10f, 0f ) );
			host.Frame();
			// The following frame fits again to the child's new place: 30+10 by 45+5.
			Assert.Equal( (40f, 50f), (panel.Width, panel.Height) );
		}
	}

	[Fact]
	public void FitReachesTheFarthestChildEdgeOnEachAxisFromThePanelsCorner()
	{
		using( var host = new Host() )
		{
			var panel = host.Owner.AddComponent<dfPanel>();
			host.Owner.transform.position = new Vector3( 100f, 50f, 0f );
			dfControl Child( string name, float x, float y, float width, float height )
			{
				var gameObject = new GameObject( name );
				gameObject.transform.parent = host.Owner.transform;
				gameObject.transform.position = new Vector3( x, y, 0f );
				var control = gameObject.AddComponent<dfControl>();
				control.Width = width;
				control.Height = height;
				return control;
			}
			Child( "tall", 110f, 60f, 40f, 100f );
			var wide = Child( "wide", 180f, 55f, 20f, 5f );
			// A child GameObject with no dfControl adds nothing to the fit, as the expected sizes
			// show.
			new GameObject( "no control" ).transform.parent = host.Owner.transform;
			host.Add( "DFGUIPanelCallFitToContents" );
			host.State.OnEnter();
			// Each axis takes its own farthest edge, measured from the panel at 100, 50: the width
			// comes from the wide child, 180+20-100 = 100, and the height from the tall one,
			// 60+100-50 = 110.
			Assert.Equal( (100f, 110f), (panel.Width, panel.Height) );
			wide.transform.position = new Vector3( 120f, 55f, 0f );
			// Moved to x 120, the wide child ends 40 from the panel, so the tall child's right
			// edge, 110+40-100 = 50, now sets the width.
			host.State.OnEnter();
			Assert.Equal( (50f, 110f), (panel.Width, panel.Height) );
		}
	}

	#endregion

	#region Events

	/// <summary>
	/// Rows give the family, the event name, the changed property, the Set action class, and two
	/// values. The Set action class is null for RichTextLabel, whose property is then written
	/// directly.
	/// </summary>
	public static IEnumerable<object[]> EventCases()
	{
		yield return new object[] { "Slider", "ValueChanged", "Value", "DFGUISliderSetValue", 1f, 2f };
		yield return new object[] { "Sprite", "SpriteNameChanged", "SpriteName", "DFGUISpriteSetSpriteName", "a", "b" };
		yield return new object[] { "RichTextLabel", "TextChanged", "Text", null, "a", "b" };
	}

	/// <summary>
	/// Writes the property through the family's Set action, run in the setter's state, or where
	/// the family has none, as the library would.
	/// </summary>
	private static Action<object> Writer( Host setter, dfControl control, string property, string setClass )
	{
		// With no Set action class the value goes straight to the control through
		// Host.SetProperty.
		if( setClass == null )
			return v => Host.SetProperty( control, property, v );
		// One Set action aimed at the control is added to setter and reused for every write.
		var action = setter.Add( setClass, ("targetComponent", control) );
		return v =>
		{
			// The field is "store" + property, so for the slider each write lands in storeValue
			// before the state is entered to run the action.
			Host.Set( action, "store" + property, v );
			setter.State.OnEnter();
			setter.State.OnExit();
		};
	}

	[Theory]
	[MemberData( nameof( EventCases ) )]
	public void EventActionsHearTheChangeWhileActive( string family, string name, string property, string setClass, object v1, object v2 )
	{
		using( var host = new Host() )
		using( var setter = new Host( "setter" ) )
		{
			var control = Make( host.Owner, family );
			var write = Writer( setter, control, property, setClass );
			// A second copy of the event action, in host's state, sends "broadcast" to every FSM
			// and finishes when it fires.
			var broadcast = host.Add( "DFGUI" + family + name + "Event", ("targetComponent", control), ("sendEvent", new FsmEvent( "broadcast" )), ("broadcastEvent", true), ("finishWhenEventFired", true) );
			// The trigger writes v1 on its first call and v2 on each later call; v1 is also the
			// value EventJob expects in _value.
			object next = v1;
			host.EventJob( control, "DFGUI" + family + name + "Event", () => { write( next ); next = v2; }, "_control", "_value", v1 );
			Assert.True( broadcast.Finished );
			// Single throws unless the setter FSM got exactly one event, so the broadcast left
			// host exactly once.
			Assert.Equal( "broadcast", setter.Fsm.ReceivedEvents.Single().Name );
		}
	}

	[Theory]
	[MemberData( nameof( EventCases ) )]
	public void ChangeEventIsRaisedOnlyWhenTheValueChanges( string family, string name, string property, string setClass, object v1, object v2 )
	{
		using( var host = new Host() )
		using( var setter = new Host( "setter" ) )
		{
			var control = Make( host.Owner, family );
			var write = Writer( setter, control, property, setClass );
			host.Add( "DFGUI" + family + name + "Event", ("targetComponent", control), ("sendEvent", Host.Fired) );
			host.State.OnEnter();
			write( v1 );
			// Writing the same value a second time raises no further change event.
			write( v1 );
			Assert.Single( host.Fsm.ReceivedEvents );
			write( v2 );
			Assert.Equal( 2, host.Fsm.ReceivedEvents.Count );
		}
	}

	#endregion
}
