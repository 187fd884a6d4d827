using UnityEngine;
using UnityEngine.UI;

namespace PelreLia
{
	/// <summary>
	/// Selects the specified UI component.
	/// </summary>
	[AddComponentMenu("")]
    [Help("en", "Selects the specified UI component.")]
    [Help("es", "Selecciona el component UI especificado.")]
    public sealed class Select : Action
	{
		[SerializeField] private Selectable _target;
		[SerializeField] private Variable _targetVar;

		/// <summary>
		/// Gets the UI component that will be selected.
		/// </summary>
		public Selectable target
		{
			get
			{
				// A Variable, when assigned, is consulted together with the serialized _target to
				// resolve the component.
				return _targetVar.GetComponent(_target);
			}
		}

		/// <summary>
		/// Calls the function which resets parameters.
		/// </summary>
		protected override void OnReset()
		{
			// Defaults to the Selectable on this same GameObject when the Action is reset, and
			// stays null if there is none.
			_target = gameObject.GetComponent<Selectable>();
		}

        /// <summary>
        /// Called when the Action is executed.
        /// </summary>
        protected override void OnExecute()
		{
			Execute(target);
		}

		/// <summary>
		/// Selects the specified object.
		/// </summary>
		/// <param name="target">UI component to select.</param>
		public static void Execute(Selectable target)
		{
			// A missing or destroyed Selectable compares equal to null in Unity, so this leaves
			// selection unchanged rather than throwing.
			if (target == null) return;

			// Selects the UI component
			target.Select();
		}

		/// <summary>
		/// Called when the delegate is stepped.
		/// </summary>
		protected override void OnDelegate()
		{
			Skip();
		}
	}
}
