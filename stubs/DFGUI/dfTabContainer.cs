// Stand-in for the GUI library's tab container (dfTabContainer): the members the TabContainer
// actions use. Its pages are its child controls, in order; the selected page alone is shown.
using System;

/// <summary>
/// A stack of pages (the child controls, in order) of which the selected one is shown.
/// </summary>
public class dfTabContainer : dfControl
{
	#region Stored values

	public string BackgroundSprite { get; set; }

	#endregion

	#region Selection

	private int selectedIndex;

	public event Action<dfControl, int> SelectedIndexChanged;

	/// <summary>
	/// The index of the selected page. Setting it shows that page and hides the others (IsVisible);
	/// a new index then raises SelectedIndexChanged.
	/// </summary>
	public int SelectedIndex
	{
		get { return this.selectedIndex; }
		set
		{
			bool changed = value != this.selectedIndex;
			this.selectedIndex = value;
			var pages = this.ChildControls();
			for( int i = 0; i < pages.Count; i++ )
			{
				pages[ i ].IsVisible = i == value;
			}
			if( changed )
				this.SelectedIndexChanged?.Invoke( this, value );
		}
	}

	#endregion
}
