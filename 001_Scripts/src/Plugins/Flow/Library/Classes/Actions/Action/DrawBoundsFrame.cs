using UnityEngine;

namespace PelreLia {

	/// <summary>
	/// Draws the 2D frame of the bounding cube of the specified Object.
	/// </summary>

	[AddComponentMenu("")]
	[Help("en", "Draws the 2D frame of the bounding cube of the specified Object.")]
	[Help("es", "Dibuja el marco 2D del cubo que delimita al objeto especificado.")]
	public sealed class DrawBoundsFrame : BaseDrawBounds
	{
		protected override void Draw(Bounds bounds, Color color)
		{
			GizmosUtils.DrawBoundsFrame(bounds, color);
		}
	}
}
