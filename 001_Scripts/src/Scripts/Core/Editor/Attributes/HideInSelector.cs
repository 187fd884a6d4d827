using System;

namespace PelreLia
{
	/// <summary>
	/// Specifies that an Action or Conditional must not be shown in the selector, so it's really hidden.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct)]
	public sealed class HideInSelector : System.Attribute 
	{
	}
}
