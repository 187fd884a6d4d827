using UnityEngine;

namespace PelreLia
{
	/// <summary>
	/// Programa que se ejecutará cuando se pulse cualquier botón del ratón sobre un Collider en el rango de escucha.
	/// Program to be executed when any mouse button is pressed over a Collider in the listening range.
	/// </summary>
	[AddComponentMenu("")]
	[Help("es", "Programa que se ejecutará cuando se pulse cualquier botón del ratón sobre un Collider en el rango de escucha.")]
	[Help("en", "Program to be executed when any mouse button is pressed over a Collider in the listening range.")]
	public sealed class OnMouseDown : MouseEventProgram
	{
		/// <summary>
		/// Controllers currently subscribed for MouseDownEvent. They are kept so a hierarchy change
		/// can unsubscribe them.
		/// </summary>
		private EventController[] _controllers;

		protected override void RegisterAsListener()
		{
			_controllers = RegisterAsListener(typeof(MouseDownEvent), typeof(MouseController),
                MouseController.AddController);

			// Scene-wide range also listens on the global MouseDownEvent.
			if(listeningRange == EventListeningRange.SceneHierarchy)
				MouseDownEvent.AddListener(this);
		}

		protected override void UnRegisterAsListener()
		{
			// Removes the global listener whatever the range, then the controller subscriptions.
			MouseDownEvent.RemoveListener(this);
			UnRegisterAsListener(typeof(MouseDownEvent), typeof(MouseController));
		}

		private void OnTransformChildrenChanged()
		{
			if(listeningRange == EventListeningRange.GameObjectHierarchy)
			{
				// Unsubscribe before rescanning, or the previous controllers would stay subscribed
				// with no reference left.
				UnsubscribeFrom(_controllers, typeof(MouseDownEvent));
				_controllers = EventController.GetControllersInHierarchyOf(
                    typeof(MouseController), listeningTarget, MouseController.AddController);
				SubscribeTo(_controllers, typeof(MouseDownEvent));
			}
		}
	}
}
