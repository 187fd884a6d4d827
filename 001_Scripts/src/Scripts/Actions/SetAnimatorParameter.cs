using UnityEngine;

namespace PelreLia
{
	/// <summary>
	/// Sets the value of the specified Animator parameter.
	/// </summary>
	[AddComponentMenu("")]
	[Help("en", "Sets the value of the specified Animator parameter.")]
	[Help("es", "Modifica el valor del parámetro de Animator especificado.")]
	public sealed class SetAnimatorParameter : Action
	{
		[SerializeField] private Animator _target;
		[SerializeField] private Variable _targetVar;

		/// <summary>
		/// The index selects from animator.parameters at runtime, so reordering parameters in the
		/// controller changes which one is set.
		/// </summary>
		[SerializeField] private int _parameterIndex;
		[SerializeField] private string _parameterName;

		[SerializeField] private int _intValue;
		[SerializeField] private float _floatValue;
		[SerializeField] private bool _boolValue;
		[SerializeField] private Variable _valueVar;

		/// <summary>
		/// Called when the Action is executed.
		/// </summary>
		protected override void OnExecute()
		{
			// Check null references
			Animator animator = _targetVar.GetComponent(_target);
			// An Animator with no parameters, or a missing one, leaves nothing to set.
			if (animator == null || animator.parameters.Length == 0) return;

			// Find parameter
			if (_parameterIndex < 0 || _parameterIndex >= animator.parameters.Length) return;
			// The range check above keeps this index inside the current parameter array.
			AnimatorControllerParameter parameter = animator.parameters[_parameterIndex];
			if (parameter == null) return;

			// Set parameter value
			switch(parameter.type)
			{
				// The value field is chosen by the parameter's actual type, so only the serialized
				// field matching that type is used.
				case AnimatorControllerParameterType.Float:
					Execute(animator, parameter.name, _valueVar.GetValue(_floatValue));
					break;
				case AnimatorControllerParameterType.Int:
					Execute(animator, parameter.name, _valueVar.GetValue(_intValue));
					break;
				case AnimatorControllerParameterType.Bool:
					Execute(animator, parameter.name, _valueVar.GetValue(_boolValue));
					break;
				case AnimatorControllerParameterType.Trigger:
					// Triggers read the bool value: true fires the trigger, false resets it.
					Execute(animator, parameter.name, _valueVar.GetValue(_boolValue), true);
					break;
			}
		}

		/// <summary>
		/// Sets the parameterName value of the given Animator.
		/// </summary>
		/// <param name="animator">Animator component that holds the parameter.</param>
		/// <param name="parameterName">Parameter name to modify.</param>
		/// <param name="value">Value that will be set as the parameter value.</param>
		public static void Execute(Animator animator, string parameterName, int value)
		{
			// The int, float and bool overloads all return without effect when the Animator is
			// null.
			if (animator == null) return;
			animator.SetInteger(parameterName, value);
		}

		/// <summary>
		/// Sets the parameterName value of the given Animator.
		/// </summary>
		/// <param name="animator">Animator component that holds the parameter.</param>
		/// <param name="parameterName">Parameter name to modify.</param>
		/// <param name="value">Value that will be set as the parameter value.</param>
		public static void Execute(Animator animator, string parameterName, float value)
		{
			if (animator == null) return;
			animator.SetFloat(parameterName, value);
		}

		/// <summary>
		/// Sets the parameterName value of the given Animator.
		/// </summary>
		/// <param name="animator">Animator component that holds the parameter.</param>
		/// <param name="parameterName">Parameter name to modify.</param>
		/// <param name="value">Value that will be set as the parameter value.</param>
		/// <param name="asTrigger">Set as Trigger type or as Bool type.</param>
		public static void Execute(Animator animator, string parameterName, bool value, bool asTrigger = false)
		{
			if (animator == null) return;

			// Set parameter as trigger (sets the parameter to true if value is true, or resets the trigger otherwise)
			if (asTrigger)
			{
				// ResetTrigger clears a trigger that was set but not yet consumed by a transition.
				if (value)
				{
					animator.SetTrigger(parameterName);
				}
				else
				{
					animator.ResetTrigger(parameterName);
				}
			}

			// Set as bool
			else
			{
				// Without asTrigger the value is written as a plain Bool parameter.
				animator.SetBool(parameterName, value);
			}
		}
	}
}
