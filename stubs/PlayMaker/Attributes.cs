// Stand-in for the FSM host's editor attributes (HutongGames.PlayMaker.TooltipAttribute,
// ActionCategory, RequiredField, CheckForComponent, UIHint): they only carry what the editor shows.
using System;

namespace HutongGames.PlayMaker
{
	[AttributeUsage( AttributeTargets.All )]
	public sealed class TooltipAttribute : Attribute
	{
		public TooltipAttribute( string text ) { this.Text = text; }

		public string Text { get; private set; }
	}

	[AttributeUsage( AttributeTargets.Class )]
	public sealed class ActionCategoryAttribute : Attribute
	{
		public ActionCategoryAttribute( string category ) { this.Category = category; }

		public string Category { get; private set; }
	}

	[AttributeUsage( AttributeTargets.Field )]
	public sealed class RequiredFieldAttribute : Attribute
	{
	}

	[AttributeUsage( AttributeTargets.Field )]
	public sealed class CheckForComponentAttribute : Attribute
	{
		public CheckForComponentAttribute( Type type ) { this.Type = type; }

		public Type Type { get; private set; }
	}

	/// <summary>
	/// How the editor shows a field.
	/// </summary>
	public enum UIHint
	{
		None,
		Variable
	}

	[AttributeUsage( AttributeTargets.Field )]
	public sealed class UIHintAttribute : Attribute
	{
		public UIHintAttribute( UIHint hint ) { this.Hint = hint; }

		public UIHint Hint { get; private set; }
	}
}
