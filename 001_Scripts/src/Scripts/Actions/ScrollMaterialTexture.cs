using UnityEngine;

namespace PelreLia
{
	/// <summary>
	/// Changes the offset of a Texture of the specified Material.
	/// </summary>
	[AddComponentMenu("")]
	[Help("en", "Changes the offset of a Texture of the specified Material.")]
	[Help("es", "Modifica el offset de una Textura del Material especificado.")]
	public sealed class ScrollMaterialTexture : Action
	{
		[SerializeField] private Material _material;
		[SerializeField] private Variable _materialVar;

		/// <summary>
		/// Selects between the material's main texture and a texture looked up by property name.
		/// </summary>
		[SerializeField] private TargetTexture _target;

		[SerializeField] private string _textureName;
		[SerializeField] private Variable _textureNameVar;

		[SerializeField] private Vector2 _offset;
		[SerializeField] private Variable _offsetVar;

		[SerializeField] private float _multiplier = 1;
		[SerializeField] private Variable _multiplierVar;

		/// <summary>
		/// Target Texture.
		/// </summary>
		public enum TargetTexture
		{
			/// <summary>
			/// The Texture on the specified Material is the Material's main Texture.
			/// </summary>
			MainTexture,

			/// <summary>
			/// The Texture is looked up by the name of its Material property.
			/// </summary>
			NamedTexture
		}

		//********************************************************************************
		// @cond PRIVATE
		//********************************************************************************

		/// <summary>
		/// Called when the Action is executed.
		/// </summary>
		protected override void OnExecute()
		{
			// Check null references
			Material material = _materialVar.GetValue(_material) as Material;
			// Without a material there is nothing to scroll, so nothing changes.
			if (material == null) return;

			// Texture
			Texture texture = null;
			string propertyName = null;
			switch (_target)
			{
				case TargetTexture.MainTexture:
					texture = material.mainTexture;
					break;
				case TargetTexture.NamedTexture:
					string name = _textureNameVar.GetValue(_textureName);
					// An unknown property name leaves texture null, so the method returns without
					// touching the material.
					if (material.HasProperty(name))
					{
						texture = material.GetTexture(name);
						// propertyName stays null for MainTexture, which later selects
						// mainTextureOffset over the named-property calls.
						propertyName = name;
					}
					break;
			}

			// Can't find the target texture
			if (texture == null) return;

			// Get texture size
			float textureWidth = texture.width;
			// Sizes are held as floats so the pixel-to-UV division below is floating-point.
			float textureHeight = texture.height;

			// Scroll offset
			Vector2 shift = _offsetVar.GetValue(_offset) * _multiplierVar.GetValue(_multiplier);

			// Get the new texture offset
			Vector2 current_offset = propertyName == null ? material.mainTextureOffset : material.GetTextureOffset(propertyName);
			// The shift is in pixels and becomes UV units; e.g. 64 px on a 256-wide texture adds
			// 0.25. Offsets accumulate on every execution.
			Vector2 new_texture_offset = current_offset + new Vector2(shift.x / textureWidth, shift.y / textureHeight);

			// Apply the offset to the Material's target texture
			if (propertyName == null) material.mainTextureOffset = new_texture_offset;
			else material.SetTextureOffset(propertyName, new_texture_offset);
		}

		/// <summary>
		/// Called when the delegate is stepped.
		/// </summary>
		protected override void OnDelegate()
		{
			Skip();
		}

		//********************************************************************************
		// @endcond
		//********************************************************************************
	}
}
