using UnityEngine;

namespace PelreLia
{
	/// <summary>
	/// Programa que se ejecutará cuando el puntero entre en el área de un componente UI en el rango de escucha.
	/// Program to be executed when the pointer enters the area of an UI component in the listening range.
	/// </summary>
	[AddComponentMenu("")]
	[Help("en", "Program to be executed when the pointer enters the area of an UI component in the listening range.")]
	[Help("es", "Programa que se ejecutará cuando el puntero entre en el área de un componente UI en el rango de escucha.")]
	public sealed class OnPointerEnter : PointerEventProgram
	{
		/// <summary>
		/// Controllers currently subscribed for PointerEnterEvent, kept so the rescan can
		/// unsubscribe them.
		/// </summary>
		private EventController[] _controllers;

		protected override void RegisterAsListener()
		{
			_controllers = RegisterAsListener(typeof(PointerEnterEvent), typeof(UIEventController),
                UIEventController.AddController);

			// Scene-wide range also listens on the global PointerEnterEvent.
			if(listeningRange == EventListeningRange.SceneHierarchy)
				PointerEnterEvent.AddListener(this);
		}

		protected override void UnRegisterAsListener()
		{
			// The global listener is removed whatever the range is.
			PointerEnterEvent.RemoveListener(this);
			UnRegisterAsListener(typeof(PointerEnterEvent), typeof(UIEventController));
		}

		protected override void SetParameters(GFEvent e)
		{
			// Expects a PointerEnterEvent. Fills Source and the pointer position.
			var peEvent = e as PointerEnterEvent;
			sourceParam.SetValue(peEvent.source);
			positionParam.SetValue(peEvent.position);
		}

		private void OnTransformChildrenChanged()
		{
			if(listeningRange == EventListeningRange.GameObjectHierarchy)
			{
				// Unsubscribe before rescanning, or the old controllers stay subscribed with no
				// reference left.
				UnsubscribeFrom(_controllers, typeof(PointerEnterEvent));
				_controllers = EventController.GetControllersInHierarchyOf(
                    typeof(UIEventController), listeningTarget, UIEventController.AddController);
				SubscribeTo(_controllers, typeof(PointerEnterEvent));
			}
		}
	}
}
