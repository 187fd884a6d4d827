using System;

namespace PelreLia
{
	/// <summary>
	/// Specifies that a Toggle control must be displayed at the left side of its label.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class LeftToggle : System.Attribute
	{
	}
}
