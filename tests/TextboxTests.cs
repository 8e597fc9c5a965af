/*
 * Checks the PlayMaker Get and Set actions for dfTextbox, one theory row per property, through
 * Host.GetJob and Host.SetJob. A final theory traces how SelectionStart and SelectionEnd, written
 * by Set actions, come back as a selection length and the selected text.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class TextboxTests
{
	/// <summary>
	/// Rows list the property and two different values; the property also names the action class,
	/// such as DFGUITextboxGetMaxLength.
	/// </summary>
	public static IEnumerable<object[]> GetCases()
	{
		yield return new object[] { "CursorBlinkTime", 0.5f, 1f };
		yield return new object[] { "CursorColor", Host.Red, Host.Green };
		yield return new object[] { "CursorIndex", 1, 2 };
		yield return new object[] { "CursorWidth", 1, 2 };
		yield return new object[] { "HideMobileInputField", true, false };
		yield return new object[] { "IsPasswordField", true, false };
		yield return new object[] { "MaxLength", 10, 20 };
		yield return new object[] { "MobileAutoCorrect", true, false };
		yield return new object[] { "PasswordCharacter", "*", "#" };
		yield return new object[] { "ReadOnly", true, false };
		yield return new object[] { "SelectOnFocus", true, false };
		yield return new object[] { "SelectedText", "ab", "cde" };
		yield return new object[] { "SelectionBackgroundColor", Host.Red, Host.Green };
		yield return new object[] { "SelectionEnd", 1, 2 };
		yield return new object[] { "SelectionLength", 2, 3 };
		yield return new object[] { "SelectionSprite", "a", "b" };
		yield return new object[] { "SelectionStart", 1, 2 };
		yield return new object[] { "Shadow", true, false };
		yield return new object[] { "ShadowColor", Host.Red, Host.Green };
		yield return new object[] { "ShadowOffset", new Vector2( 1f, 2f ), new Vector2( 3f, 4f ) };
		yield return new object[] { "Text", "a", "b" };
		yield return new object[] { "TextColor", Host.Red, Host.Green };
		yield return new object[] { "TextScale", 1f, 2f };
	}

	[Theory]
	[MemberData( nameof( GetCases ) )]
	public void GetActionsCopyTheProperty( string property, object v1, object v2 )
	{
		using( var host = new Host() )
		{
			var textbox = host.Owner.AddComponent<dfTextbox>();
			// set stays null except for the two selection values, which are produced by arranging
			// the text and the selection rather than by assigning them.
			Action<object> set = null;
			if( property == "SelectionLength" )
				set = v => { textbox.Text = "hello"; textbox.SelectionStart = 1; textbox.SelectionEnd = 1 + (int)v; };
			if( property == "SelectedText" )
				set = v => { textbox.Text = "<" + v + ">"; textbox.SelectionStart = 1; textbox.SelectionEnd = 1 + ( (string)v ).Length; };
			host.GetJob( textbox, "DFGUITextboxGet" + property, property, v1, v2, set );
		}
	}

	/// <summary>
	/// The selection length and selected text have no rows here; they are covered by the selection
	/// theory further down.
	/// </summary>
	public static IEnumerable<object[]> SetCases()
	{
		yield return new object[] { "CursorBlinkTime", 0.5f, 1f, 2f };
		yield return new object[] { "CursorColor", Host.Red, Host.Green, Host.Blue };
		yield return new object[] { "CursorIndex", 1, 2, 3 };
		yield return new object[] { "CursorWidth", 1, 2, 3 };
		yield return new object[] { "HideMobileInputField", true, false, true };
		yield return new object[] { "IsPasswordField", true, false, true };
		yield return new object[] { "MaxLength", 10, 20, 30 };
		yield return new object[] { "MobileAutoCorrect", true, false, true };
		yield return new object[] { "PasswordCharacter", "*", "#", "-" };
		yield return new object[] { "ReadOnly", true, false, true };
		yield return new object[] { "SelectOnFocus", true, false, true };
		yield return new object[] { "SelectionBackgroundColor", Host.Red, Host.Green, Host.Blue };
		yield return new object[] { "SelectionEnd", 1, 2, 3 };
		yield return new object[] { "SelectionSprite", "a", "b", "c" };
		yield return new object[] { "SelectionStart", 1, 2, 3 };
		yield return new object[] { "Shadow", true, false, true };
		yield return new object[] { "ShadowColor", Host.Red, Host.Green, Host.Blue };
		yield return new object[] { "ShadowOffset", new Vector2( 1f, 1f ), new Vector2( 2f, 2f ), new Vector2( 3f, 3f ) };
		yield return new object[] { "Text", "a", "b", "c" };
		yield return new object[] { "TextColor", Host.Red, Host.Green, Host.Blue };
	}

	[Theory]
	[MemberData( nameof( SetCases ) )]
	public void SetActionsWriteAndRestoreTheProperty( string property, object v0, object v1, object v2 )
	{
		using( var host = new Host() )
		{
			host.SetJob( host.Owner.AddComponent<dfTextbox>(), "DFGUITextboxSet" + property, property, v0, v1, v2 );
		}
	}

	[Theory]
	[InlineData( 0, 5, 5, "hello" )]
	[InlineData( 3, 3, 0, "" )]
	[InlineData( 11, 6, 5, "world" )]
	public void SelectionIsReadAsItsLengthAndText( int start, int end, int length, string text )
	{
		using( var host = new Host() )
		{
			host.Owner.AddComponent<dfTextbox>();
			// The actions are added text first, so the selection is set on "hello world", which
			// has 11 characters.
			host.Add( "DFGUITextboxSetText", ("storeText", "hello world") );
			host.Add( "DFGUITextboxSetSelectionStart", ("storeSelectionStart", start) );
			host.Add( "DFGUITextboxSetSelectionEnd", ("storeSelectionEnd", end) );
			var getLength = host.Add( "DFGUITextboxGetSelectionLength" );
			var getText = host.Add( "DFGUITextboxGetSelectedText" );
			host.State.OnEnter();
			// The rows trace the result: 0 to 5 gives 5 and "hello", 3 to 3 gives 0 and "", and
			// the reversed pair 11, 6 still gives 5 and "world".
			Assert.Equal( length, Host.Get( getLength, "storeSelectionLength" ) );
			Assert.Equal( text, Host.Get( getText, "storeSelectedText" ) );
		}
	}
}
