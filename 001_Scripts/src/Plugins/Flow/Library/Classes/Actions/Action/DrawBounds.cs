using UnityEngine;

namespace PelreLia {

	/// <summary>
	/// Draws the bounding box of the specified Transform.
	/// </summary>

	[AddComponentMenu("")]
	[Help("en", "Draws the bounding box of the specified Transform.")]
	[Help("es", "Dibuja la caja que delimita al Transform especificado.")]
	public sealed class DrawBounds : BaseDrawBounds
	{
		protected override void Draw(Bounds bounds, Color color)
		{
			GizmosUtils.DrawBounds(bounds, color);
		}
	}
}
