// Stand-in for the GUI library's rich text label (dfRichTextLabel): a Text whose change is raised
// as an event. It lays out and draws nothing.
using System;

/// <summary>
/// A control that shows marked-up text.
/// </summary>
public class dfRichTextLabel : dfControl
{
	#region Text

	private string text;

	public event Action<dfControl, string> TextChanged;

	/// <summary>
	/// The label's text; a new text raises TextChanged.
	/// </summary>
	public string Text
	{
		get { return this.text; }
		set { this.SetAndRaise( ref this.text, value, this.TextChanged ); }
	}

	#endregion
}
