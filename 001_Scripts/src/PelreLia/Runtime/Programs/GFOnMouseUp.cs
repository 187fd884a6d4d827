using UnityEngine;

namespace PelreLia
{
	/// <summary>
	/// Programa que se ejecutará cuando se deje de pulsar cualquier botón del ratón sobre un Collider en el rango de escucha.
	/// Program to be executed when any mouse button stops being pressed over a Collider in the listening range.
	/// </summary>
	[AddComponentMenu("")]
	[Help("en", "Program to be executed when any mouse button stops being pressed over a Collider in the listening range.")]
	[Help("es", "Programa que se ejecutará cuando se deje de pulsar cualquier botón del ratón sobre un Collider en el rango de escucha.")]
	public sealed class OnMouseUp : MouseEventProgram
	{
		/// <summary>
		/// Must equal the event's asButton flag for the event to be accepted.
		/// </summary>
		[LeftToggle]
		public bool onlyAsButton = false;

		private EventController[] _controllers;

		protected override void RegisterAsListener()
		{
			_controllers = RegisterAsListener(typeof(MouseUpEvent), typeof(MouseController),
                MouseController.AddController);

			// Scene-wide range also listens on the global MouseUpEvent.
			if(listeningRange == EventListeningRange.SceneHierarchy)
				MouseUpEvent.AddListener(this);
		}

		/// <summary>
		/// Replaces the base check. It accepts only when enabled, the event is a MouseUpEvent, and
		/// asButton equals onlyAsButton. With onlyAsButton false, a release with asButton true is
		/// rejected.
		/// </summary>
		protected override bool AcceptEvent(GFEvent e)
		{
			var mEvent = e as MouseUpEvent;
			return enabledInEditor && (mEvent != null) && (mEvent.asButton == onlyAsButton);
		}

		protected override void UnRegisterAsListener()
		{
			MouseUpEvent.RemoveListener(this);
			UnRegisterAsListener(typeof(MouseUpEvent), typeof(MouseController));
		}

		private void OnTransformChildrenChanged()
		{
			if(listeningRange == EventListeningRange.GameObjectHierarchy)
			{
				// Unsubscribe before the array is replaced by a fresh scan.
				UnsubscribeFrom(_controllers, typeof(MouseUpEvent));
				_controllers = EventController.GetControllersInHierarchyOf(
                    typeof(MouseController), listeningTarget, MouseController.AddController);
				SubscribeTo(_controllers, typeof(MouseUpEvent));
			}
		}
	}
}
