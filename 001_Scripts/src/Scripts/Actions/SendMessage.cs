using UnityEngine;
using UnityEngine.Serialization;

namespace PelreLia
{
	/// <summary>
	/// Calls the specified method on every MonoBehaviour of the target GameObject.
	/// </summary>
	[AddComponentMenu("")]
	[Help("en", "Calls the specified method on every MonoBehaviour of the target GameObject.")]
	[Help("es", "Ejecuta el método especificado en cada MonoBehaviour del GameObject objetivo.")]
	public sealed class SendMessage : Action
	{
		[SerializeField] private GameObject _target;
		[SerializeField] private Variable _targetVar;

		/// <summary>
		/// An empty default name makes Execute send nothing until a method is set.
		/// </summary>
		[SerializeField] private string _method = "";
		[SerializeField] private Variable _methodVar;

		/// <summary>
		/// Keeps values saved under the old field name _parameterVar when existing assets are
		/// loaded.
		/// </summary>
		[FormerlySerializedAs("_parameterVar")]
		[SerializeField] private Variable _valueVar;

		public enum Broadcasting
		{
			None,
			Children,
			Ancestors
		}
		[SerializeField] private Broadcasting _broadcasting;
		[SerializeField] private Variable _broadcastingVar;

		[SerializeField] private bool _requireReceiver;
		[SerializeField] private Variable _requireReceiverVar;

		/// <summary>
		/// Gets the GameObject target.
		/// </summary>
		public GameObject target
		{
			get
			{
				return _targetVar.GetValue(_target) as GameObject;
			}
		}

		/// <summary>
		/// Gets the name of the method.
		/// </summary>
		public string method
		{
			get
			{
				return _methodVar.GetValue(_method);
			}
		}

		/// <summary>
		/// Gets the value passed to the method.
		/// </summary>
		public object value
		{
			get
			{
				return _valueVar.GetValue();
			}
		}

		/// <summary>
		/// Gets the type of brodcasting.
		/// </summary>
		public Broadcasting broadcasting
		{
			get
			{
				// Passing through System.Enum lets a Variable supply the mode; the result is cast
				// back to Broadcasting.
				return (Broadcasting) _broadcastingVar.GetValue((System.Enum) _broadcasting);
			}
		}

		/// <summary>
		/// Gets a value indicating if the receiver is required.
		/// </summary>
		public bool requireReceiver
		{
			get
			{
				return _requireReceiverVar.GetValue(_requireReceiver);
			}
		}

		/// <summary>
		/// Called when the Action is executed.
		/// </summary>
		protected override void OnExecute()
		{
			Execute(target, method, value, broadcasting, requireReceiver);
		}

		/// <summary>
		/// Calls the specified method on every MonoBehaviour of the target GameObject.
		/// </summary>
		/// <param name="target">GameObject that will receive the message.</param>
		/// <param name="method">Name of the function.</param>
		/// <param name="parameterValue">Value passed to the method.</param>
		/// <param name="broadcasting">Broadcast type (none, to children or ancestors).</param>
		/// <param name="requireReceiver">Indicates whether an error will be printed if the method doesn't exists in the target object.</param>
		public static void Execute(GameObject target, string method, object parameterValue, Broadcasting broadcasting, bool requireReceiver)
		{
			// Check null references
			if (target == null) return;
			// A null or empty method name is treated as nothing to call, so no message is sent.
			if (method == null || method.Length == 0) return;

			// Check whether the receiver is required or not (if the method must exist in the target GameObject)
			SendMessageOptions sm = requireReceiver ? SendMessageOptions.RequireReceiver : SendMessageOptions.DontRequireReceiver;

			// RequireReceiver makes Unity log an error when no component handles the method;
			// DontRequireReceiver stays silent.
			switch (broadcasting)
			{
				case Broadcasting.None:
					// Reaches only the MonoBehaviours on the target itself.
					target.SendMessage(method, parameterValue, sm);
					break;

				case Broadcasting.Children:
					// Reaches the target and every object below it in the hierarchy.
					target.BroadcastMessage(method, parameterValue, sm);
					break;

				case Broadcasting.Ancestors:
					// Reaches the target and every ancestor up to the root.
					target.SendMessageUpwards(method, parameterValue, sm);
					break;
			}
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
