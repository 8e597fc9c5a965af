// Stand-in for the GUI library's text box control (dfTextbox): the properties that the Textbox
// actions use. The selection's length and text are worked out from its start, its end and the
// text; everything else is stored as set. It takes no typing and draws nothing.
using System;
using UnityEngine;

/// <summary>
/// A one-line text entry control: stored text, cursor, password, mobile input and appearance
/// values, and a selection given by its start and end indices into the text.
/// </summary>
public class dfTextbox : dfControl
{
	#region Stored values

	public float CursorBlinkTime { get; set; }

	public Color32 CursorColor { get; set; }

	public int CursorIndex { get; set; }

	public int CursorWidth { get; set; }

	public bool HideMobileInputField { get; set; }

	public bool IsPasswordField { get; set; }

	public int MaxLength { get; set; }

	public bool MobileAutoCorrect { get; set; }

	public string PasswordCharacter { get; set; }

	public bool ReadOnly { get; set; }

	public bool SelectOnFocus { get; set; }

	public Color32 SelectionBackgroundColor { get; set; }

	public string SelectionSprite { get; set; }

	public bool Shadow { get; set; }

	public Color32 ShadowColor { get; set; }

	public Vector2 ShadowOffset { get; set; }

	public string Text { get; set; } = string.Empty;

	public Color32 TextColor { get; set; }

	public float TextScale { get; set; }

	#endregion

	#region Selection

	/// <summary>
	/// Index into Text of one end of the selection.
	/// </summary>
	public int SelectionStart { get; set; }

	/// <summary>
	/// Index into Text of the other end of the selection; equal to SelectionStart when nothing is
	/// selected.
	/// </summary>
	public int SelectionEnd { get; set; }

	/// <summary>
	/// The number of characters from SelectionStart to SelectionEnd, whichever comes first.
	/// </summary>
	public int SelectionLength
	{
		get { return Math.Abs( this.SelectionEnd - this.SelectionStart ); }
	}

	/// <summary>
	/// The part of Text between SelectionStart and SelectionEnd; empty when they are equal. Both
	/// must lie within Text.
	/// </summary>
	public string SelectedText
	{
		get { return this.Text.Substring( Math.Min( this.SelectionStart, this.SelectionEnd ), this.SelectionLength ); }
	}

	#endregion
}
