// Stand-in for the GUI library's dropdown list control (dfDropdown): its list of items with the
// selection, which the host's part fills, and the list and shadow values that the Dropdown
// actions get and set. It opens no list.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A dropdown: a list of items with one selected, read and set by index or by value.
/// </summary>
public class dfDropdown : dfControl
{
	#region Items and selection

	/// <summary>
	/// The items the list offers (the host's part fills it).
	/// </summary>
	public List<string> Items { get; } = new List<string>();

	/// <summary>
	/// The index of the selected item; -1 when none is.
	/// </summary>
	public int SelectedIndex { get; set; } = -1;

	/// <summary>
	/// The item at SelectedIndex, or null when none is selected; setting it selects the first
	/// item equal to it, or none when no item is.
	/// </summary>
	public string SelectedValue
	{
		get
		{
			bool selected = this.SelectedIndex >= 0 && this.SelectedIndex < this.Items.Count;
			return selected ? this.Items[ this.SelectedIndex ] : null;
		}
		set { this.SelectedIndex = this.Items.IndexOf( value ); }
	}

	#endregion

	#region Stored values

	public Vector2 ListOffset { get; set; }

	public int MaxListHeight { get; set; }

	public int MaxListWidth { get; set; }

	public bool OpenOnMouseDown { get; set; }

	public bool Shadow { get; set; }

	public Color32 ShadowColor { get; set; }

	#endregion
}
