using UnityEngine;

namespace PelreLia
{
	/// <summary>
	/// Programa que se ejecutará cuando el puntero esté presionado en el área de un componente UI en el rango de escucha.
	/// Program to be executed when the pointer is down in the area of an UI component in the listening range.
	/// </summary>
	[AddComponentMenu("")]
	[Help("en", "Program to be executed when the pointer is down in the area of an UI component in the listening range.")]
	[Help("es", "Programa que se ejecutará cuando el puntero esté presionado en el área de un componente UI en el rango de escucha.")]
	public sealed class OnPointerDown : PointerEventProgram
	{
		/// <summary>
		/// Controllers currently subscribed for PointerDownEvent, kept so the rescan can
		/// unsubscribe them.
		/// </summary>
		private EventController[] _controllers;

		protected override void RegisterAsListener()
		{
			_controllers = RegisterAsListener(typeof(PointerDownEvent), typeof(UIEventController),
                UIEventController.AddController);

			// Scene-wide range also listens on the global PointerDownEvent.
			if(listeningRange == EventListeningRange.SceneHierarchy)
				PointerDownEvent.AddListener(this);
		}

		protected override void UnRegisterAsListener()
		{
			// The global listener is removed whatever the range is.
			PointerDownEvent.RemoveListener(this);
			UnRegisterAsListener(typeof(PointerDownEvent), typeof(UIEventController));
		}

		protected override void SetParameters(GFEvent e)
		{
			// Expects a PointerDownEvent. Fills Source and the pointer position.
			var pdEvent = e as PointerDownEvent;
			sourceParam.SetValue(pdEvent.source);
			positionParam.SetValue(pdEvent.position);
		}

		private void OnTransformChildrenChanged()
		{
			if(listeningRange == EventListeningRange.GameObjectHierarchy)
			{
				// Unsubscribe before rescanning, or the old controllers stay subscribed with no
				// reference left.
				UnsubscribeFrom(_controllers, typeof(PointerDownEvent));
				_controllers = EventController.GetControllersInHierarchyOf(
                    typeof(UIEventController), listeningTarget, UIEventController.AddController);
				SubscribeTo(_controllers, typeof(PointerDownEvent));
			}
		}
	}
}
