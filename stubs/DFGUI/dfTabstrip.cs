// Stand-in for the GUI library's tab strip (dfTabstrip): the members the Tabstrip actions use. Its
// tabs are its child controls, in order; one index is selected, and a tab can be switched off and on.
using System;

/// <summary>
/// A row of tabs (the child controls, in order) with a selected index.
/// </summary>
public class dfTabstrip : dfControl
{
	#region Stored values

	public bool AllowKeyboardNavigation { get; set; }

	public string BackgroundSprite { get; set; }

	#endregion

	#region Selection

	private int selectedIndex;

	public event Action<dfControl, int> SelectedIndexChanged;

	/// <summary>
	/// The index of the selected tab; a new index raises SelectedIndexChanged.
	/// </summary>
	public int SelectedIndex
	{
		get { return this.selectedIndex; }
		set { this.SetAndRaise( ref this.selectedIndex, value, this.SelectedIndexChanged ); }
	}

	#endregion

	#region Tabs

	/// <summary>
	/// Switches the tab at the given index off (IsEnabled false).
	/// </summary>
	public void DisableTab( int index )
	{
		this.ChildControls()[ index ].IsEnabled = false;
	}

	/// <summary>
	/// Switches the tab at the given index on (IsEnabled true).
	/// </summary>
	public void EnableTab( int index )
	{
		this.ChildControls()[ index ].IsEnabled = true;
	}

	#endregion
}
