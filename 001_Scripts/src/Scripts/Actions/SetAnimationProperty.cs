/*
 * Sets one chosen property of an Animation component each time the action runs. The component
 * comes from _targetVar or the serialized _target, which OnReset fills from the same GameObject.
 * The _property enum picks one switch case, and that case reads its value through the shared
 * _valueVar, falling back to the matching serialized field.
 */
using UnityEngine;

namespace PelreLia
{
	/// <summary>
	/// Sets a property of the specified Animation component.
	/// Modifica una propiedad del componente Animation especificado.
	/// </summary>
	[AddComponentMenu("")]
	[Help("es", "Modifica una propiedad del componente Animation especificado.")]
	[Help("en", "Sets a property of the specified Animation component.")]
	public sealed class SetAnimationProperty : Action
	{
		[SerializeField] private Animation _target;
		[SerializeField] private Variable _targetVar;

		/// <summary>
		/// Picks the switch case in OnExecute, so only the value field paired with it is read and
		/// the other value fields are ignored.
		/// </summary>
		[SerializeField] private Property _property;

		[SerializeField] private bool _animatePhysicsValue;

		[SerializeField] private AnimationClip _clipValue;

		[SerializeField] private AnimationCullingType _cullingTypeValue;

		[SerializeField] private Bounds _localBoundsValue;

		[SerializeField] private bool _playAutomaticallyValue;

		[SerializeField] private WrapMode _wrapModeValue;

		/// <summary>
		/// One variable shared by every property, read as the type of whichever property _property
		/// selects.
		/// </summary>
		[SerializeField] private Variable _valueVar;

		public enum Property
		{
			AnimatePhysics,
			Clip,
			CullingType,
			LocalBounds,
			PlayAutomatically,
			WrapMode
		}

		/// <summary>
		/// Calls the function which resets parameters.
		/// </summary>
		protected override void OnReset()
		{
			_target = gameObject.GetComponent<Animation>();
		}

		/// <summary>
		/// Called when the Action is executed.
		/// </summary>
		protected override void OnExecute()
		{
			// Check null references
			Animation _animation = _targetVar.GetComponent(_target);
			if (_animation == null) return;

			// Update property
			switch (_property)
			{
				case Property.AnimatePhysics:
					_animation.animatePhysics = _valueVar.GetValue(_animatePhysicsValue);
					break;

				case Property.Clip:
					_animation.clip = _valueVar.GetValue(_clipValue) as AnimationClip;
					break;

				case Property.CullingType:
					// Enum-typed properties go through the System.Enum overload and are cast back,
					// as WrapMode also is below.
					_animation.cullingType = (AnimationCullingType) _valueVar.GetValue((System.Enum) _cullingTypeValue);
					break;

				case Property.LocalBounds:
					_animation.localBounds = _valueVar.GetValue(_localBoundsValue);
					break;

				case Property.PlayAutomatically:
					_animation.playAutomatically = _valueVar.GetValue(_playAutomaticallyValue);
					break;

				case Property.WrapMode:
					_animation.wrapMode = (WrapMode) _valueVar.GetValue((System.Enum) _wrapModeValue);
					break;
			}
		}
	}
}
