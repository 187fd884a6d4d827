using UnityEngine;

namespace PelreLia
{
	/// <summary>
	/// Programa que se ejecutará cuando el puntero deje de estar presionado sobre un componente UI en el rango de escucha.
	/// Program to be executed when the pointer stops being pressed over an UI component in the listening range.
	/// </summary>
	[AddComponentMenu("")]
	[Help("es", "Programa que se ejecutará cuando el puntero deje de estar presionado sobre un componente UI en el rango de escucha.")]
	[Help("en", "Program to be executed when the pointer stops being pressed over an UI component in the listening range.")]
	public sealed class OnPointerUp : PointerEventProgram
	{
		/// <summary>
		/// Controllers currently subscribed for PointerUpEvent, kept so the rescan can unsubscribe
		/// them.
		/// </summary>
		private EventController[] _controllers;

		protected override void RegisterAsListener()
		{
			_controllers = RegisterAsListener(typeof(PointerUpEvent), typeof(UIEventController),
                UIEventController.AddController);

			// Scene-wide range also listens on the global PointerUpEvent.
			if(listeningRange == EventListeningRange.SceneHierarchy)
				PointerUpEvent.AddListener(this);
		}

		protected override void UnRegisterAsListener()
		{
			// The global listener is removed whatever the range is.
			PointerUpEvent.RemoveListener(this);
			UnRegisterAsListener(typeof(PointerUpEvent), typeof(UIEventController));
		}

		protected override void SetParameters(GFEvent e)
		{
			// Expects a PointerUpEvent. Fills Source and the pointer position.
			var puEvent = e as PointerUpEvent;
			sourceParam.SetValue(puEvent.source);
			positionParam.SetValue(puEvent.position);
		}

		private void OnTransformChildrenChanged()
		{
			if(listeningRange == EventListeningRange.GameObjectHierarchy)
			{
				// Unsubscribe before rescanning, or the old controllers stay subscribed with no
				// reference left.
				UnsubscribeFrom(_controllers, typeof(PointerUpEvent));
				_controllers = EventController.GetControllersInHierarchyOf(
                    typeof(UIEventController), listeningTarget, UIEventController.AddController);
				SubscribeTo(_controllers, typeof(PointerUpEvent));
			}
		}
	}
}
