using UnityEngine;

namespace PelreLia
{
	/// <summary>
	/// Programa que se ejecutará cuando se mueva el ratón sobre un Collider en el rango de escucha.
	/// Program to be executed when the mouse is moved over a Collider in the listening range.
	/// </summary>
	[AddComponentMenu("")]
	[Help("es", "Programa que se ejecutará cuando se mueva el ratón sobre un Collider en el rango de escucha.")]
	[Help("en", "Program to be executed when the mouse is moved over a Collider in the listening range.")]
	public sealed class OnMouseOver : MouseEventProgram
	{
		/// <summary>
		/// Controllers currently subscribed for MouseOverEvent, kept for the rescan on hierarchy
		/// changes.
		/// </summary>
		private EventController[] _controllers;

		protected override void RegisterAsListener()
		{
			_controllers = RegisterAsListener(typeof(MouseOverEvent), typeof(MouseController),
                MouseController.AddController);

			// Scene-wide range also listens on the global MouseOverEvent.
			if(listeningRange == EventListeningRange.SceneHierarchy)
				MouseOverEvent.AddListener(this);
		}

		protected override void UnRegisterAsListener()
		{
			// The global listener is removed regardless of range.
			MouseOverEvent.RemoveListener(this);
			UnRegisterAsListener(typeof(MouseOverEvent), typeof(MouseController));
		}

		private void OnTransformChildrenChanged()
		{
			if(listeningRange == EventListeningRange.GameObjectHierarchy)
			{
				// Unsubscribe first, so the controllers dropped by the rescan stop delivering
				// events.
				UnsubscribeFrom(_controllers, typeof(MouseOverEvent));
				_controllers = EventController.GetControllersInHierarchyOf(
                    typeof(MouseController), listeningTarget, MouseController.AddController);
				SubscribeTo(_controllers, typeof(MouseOverEvent));
			}
		}
	}
}
