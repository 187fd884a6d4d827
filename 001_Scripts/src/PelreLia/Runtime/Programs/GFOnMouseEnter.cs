using UnityEngine;

namespace PelreLia
{
	/// <summary>
	/// Programa que se ejecutará cuando el puntero del ratón entre en el área de un Collider en el rango de escucha.
	/// Program to be executed when the mouse pointer enters the area of a Collider in the listerning range.
	/// </summary>
	[AddComponentMenu("")]
	[Help("es", "Programa que se ejecutará cuando el puntero del ratón entre en el área de un Collider en el rango de escucha.")]
	[Help("en", "Program to be executed when the mouse pointer enters the area of a Collider in the listerning range.")]
	public sealed class OnMouseEnter : MouseEventProgram
	{
		/// <summary>
		/// Controllers currently subscribed for MouseEnterEvent, kept for the rescan on hierarchy
		/// changes.
		/// </summary>
		private EventController[] _controllers;

		protected override void RegisterAsListener()
		{
			_controllers = RegisterAsListener(typeof(MouseEnterEvent), typeof(MouseController),
                MouseController.AddController);

			// Scene-wide range also listens on the global MouseEnterEvent.
			if(listeningRange == EventListeningRange.SceneHierarchy)
				MouseEnterEvent.AddListener(this);
		}

		protected override void UnRegisterAsListener()
		{
			// The global listener is removed regardless of range.
			MouseEnterEvent.RemoveListener(this);
			UnRegisterAsListener(typeof(MouseEnterEvent), typeof(MouseController));
		}

		private void OnTransformChildrenChanged()
		{
			if(listeningRange == EventListeningRange.GameObjectHierarchy)
			{
				// Unsubscribe before rescanning; the old controllers are unreachable after the
				// reassignment.
				UnsubscribeFrom(_controllers, typeof(MouseEnterEvent));
				_controllers = EventController.GetControllersInHierarchyOf(
                    typeof(MouseController), listeningTarget, MouseController.AddController);
				SubscribeTo(_controllers, typeof(MouseEnterEvent));
			}
		}
	}
}
