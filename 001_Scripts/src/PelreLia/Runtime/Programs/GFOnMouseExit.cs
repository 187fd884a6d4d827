using UnityEngine;

namespace PelreLia
{
	/// <summary>
	/// Programa que se ejecutará cuando el puntero del ratón salga del área de un Collider en el rango de escucha.
	/// Program to be executed when the mouse pointer exits the area of a Collider in the listerning range.
	/// </summary>
	[AddComponentMenu("")]
	[Help("es", "Programa que se ejecutará cuando el puntero del ratón salga del área de un Collider en el rango de escucha.")]
	[Help("en", "Program to be executed when the mouse pointer exits the area of a Collider in the listerning range.")]
	public sealed class OnMouseExit : MouseEventProgram
	{
		/// <summary>
		/// Controllers currently subscribed for MouseExitEvent, kept for the rescan on hierarchy
		/// changes.
		/// </summary>
		private EventController[] _controllers;

		protected override void RegisterAsListener()
		{
			_controllers = RegisterAsListener(typeof(MouseExitEvent), typeof(MouseController),
                MouseController.AddController);

			// Scene-wide range also listens on the global MouseExitEvent.
			if(listeningRange == EventListeningRange.SceneHierarchy)
				MouseExitEvent.AddListener(this);
		}

		protected override void UnRegisterAsListener()
		{
			// The global listener is removed regardless of range.
			MouseExitEvent.RemoveListener(this);
			UnRegisterAsListener(typeof(MouseExitEvent), typeof(MouseController));
		}

		private void OnTransformChildrenChanged()
		{
			if(listeningRange == EventListeningRange.GameObjectHierarchy)
			{
				// Unsubscribe before rescanning; the old controllers are unreachable after the
				// reassignment.
				UnsubscribeFrom(_controllers, typeof(MouseExitEvent));
				_controllers = EventController.GetControllersInHierarchyOf(
                    typeof(MouseController), listeningTarget, MouseController.AddController);
				SubscribeTo(_controllers, typeof(MouseExitEvent));
			}
		}
	}
}
