/*
 * Finds every Get and Set action class of the button, dropdown and label families by name and runs
 * each one through the host's shared jobs. Sample values are picked by the type of each action's
 * store field. The last two tests chain actions to check dropdown selection and the rounding of
 * button colours.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HutongGames.PlayMaker;
using UnityEngine;
using Xunit;

public class ButtonDropdownLabelTests
{
	private static readonly string[] Families = { "Button", "Dropdown", "Label" };

	/// <summary>
	/// Three distinct values a variable of each type can hold; strings are the dropdown's items.
	/// </summary>
	private static readonly Dictionary<Type, object[]> Samples = new Dictionary<Type, object[]>
	{
		{ typeof( FsmBool ), new object[] { true, false, true } },
		{ typeof( FsmInt ), new object[] { 0, 1, 2 } },
		{ typeof( FsmString ), new object[] { "a", "b", "c" } },
		{ typeof( FsmColor ), new object[] { new Color( 1f, 0f, 0f ), new Color( 0f, 1f, 0f ), new Color( 0f, 0f, 1f ) } },
		{ typeof( FsmVector2 ), new object[] { new Vector2( 1f, 2f ), new Vector2( 3f, 4f ), new Vector2( 5f, 6f ) } },
	};

	/// <summary>
	/// Every action class of the three families of the given kind (Get or Set), with its property.
	/// </summary>
	private static IEnumerable<object[]> Cases( string kind )
	{
		// A type named DFGUIDropdownGetSelectedIndex with kind Get yields ("Dropdown",
		// "SelectedIndex"); sorting by property fixes the order of the theory's cases.
		return typeof( DFGUIControlGetHeight ).Assembly.GetTypes()
			.Select( t => t.Name )
			.SelectMany( name => Families.Where( f => name.StartsWith( "DFGUI" + f + kind ) )
				.Select( f => new object[] { f, name.Substring( ( "DFGUI" + f + kind ).Length ) } ) )
			.OrderBy( c => (string)c[ 1 ] );
	}

	public static IEnumerable<object[]> GetCases() { return Cases( "Get" ); }

	public static IEnumerable<object[]> SetCases() { return Cases( "Set" ); }

	private static dfControl AddControl( Host host, string family )
	{
		switch( family )
		{
			case "Button": return host.Owner.AddComponent<dfButton>();
			case "Label": return host.Owner.AddComponent<dfLabel>();
		}
		// Any other family gets a dropdown whose items match the string samples, so a value chosen
		// by name is always one of its items.
		var dropdown = host.Owner.AddComponent<dfDropdown>();
		dropdown.Items.AddRange( new[] { "a", "b", "c" } );
		return dropdown;
	}

	private static object[] SamplesFor( string className, string property )
	{
		// The samples are looked up by the type of the action's store field, such as
		// storeSelectedIndex; a type missing from Samples throws and fails that case.
		return Samples[ Host.ActionType( className ).GetField( "store" + property ).FieldType ];
	}

	[Theory]
	[MemberData( nameof( GetCases ) )]
	public void GetActionsCopyTheProperty( string family, string property )
	{
		using( var host = new Host() )
		{
			string className = "DFGUI" + family + "Get" + property;
			var v = SamplesFor( className, property );
			// GetJob can only tell a copy made on entry from one made each frame if its two values
			// differ.
			host.GetJob( AddControl( host, family ), className, property, v[ 0 ], v[ 1 ] );
		}
	}

	[Theory]
	[MemberData( nameof( SetCases ) )]
	public void SetActionsWriteAndRestoreTheProperty( string family, string property )
	{
		using( var host = new Host() )
		{
			string className = "DFGUI" + family + "Set" + property;
			var v = SamplesFor( className, property );
			// SetJob restores v[0] after it last wrote v[1], so those two must differ; even the
			// bool triple true, false, true keeps that.
			host.SetJob( AddControl( host, family ), className, property, v[ 0 ], v[ 1 ], v[ 2 ] );
		}
	}

	[Fact]
	public void DropdownSelectionByValueAndByIndexAgree()
	{
		using( var host = new Host() )
		{
			AddControl( host, "Dropdown" );
			host.Add( "DFGUIDropdownSetSelectedValue", ("storeSelectedValue", "c") );
			var index = host.Add( "DFGUIDropdownGetSelectedIndex" );
			host.Add( "DFGUIDropdownSetSelectedIndex", ("storeSelectedIndex", 1) );
			var value = host.Add( "DFGUIDropdownGetSelectedValue" );
			// Entry runs the four actions in the order they were added: value c selects index 2,
			// then index 1 selects b.
			host.State.OnEnter();
			Assert.Equal( 2, Host.Get( index, "storeSelectedIndex" ) );
			Assert.Equal( "b", Host.Get( value, "storeSelectedValue" ) );
		}
	}

	[Fact]
	public void ButtonColourIsKeptAtOneByteAChannel()
	{
		using( var host = new Host() )
		{
			var button = (dfButton)AddControl( host, "Button" );
			host.Add( "DFGUIButtonSetPressedTextColor", ("storePressedTextColor", new Color( 1.5f, 0.5f, 0f, 1f )) );
			var read = host.Add( "DFGUIButtonGetPressedTextColor" );
			host.State.OnEnter();
			// 1.5 clamps to 255, and 0.5 * 255 = 127.5 rounds away from zero to 128, which reads
			// back as 128 / 255 rather than 0.5.
			Assert.Equal( new Color32( 255, 128, 0, 255 ), button.PressedTextColor );
			Assert.Equal( new Color( 1f, 128 / 255f, 0f, 1f ), Host.Get( read, "storePressedTextColor" ) );
		}
	}
}
