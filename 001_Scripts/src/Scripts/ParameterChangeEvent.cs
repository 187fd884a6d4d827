using UnityEngine;

namespace PelreLia
{
	/// <summary>
	/// An ParameterChangeEvent is dispatched by a <see cref="Parameter"/> when someone changes its value.
	/// </summary>
	/// <seealso cref="Parameter"/>
	public sealed class ParameterChangeEvent : ParameterEvent
	{
	}
}
