using UnityEngine;

namespace PelreLia
{
	/// <summary>
	/// Programa que se ejecutará cuando el puntero salga del área de un componente UI en el rango de escucha.
	/// Program to be executed when the pointer exits the area of an UI component in the listening range.
	/// </summary>
	[AddComponentMenu("")]
	[Help("es", "Programa que se ejecutará cuando el puntero salga del área de un componente UI en el rango de escucha.")]
	[Help("en", "Program to be executed when the pointer exits the area of an UI component in the listening range.")]
	public sealed class OnPointerExit : PointerEventProgram
	{
		/// <summary>
		/// Controllers currently subscribed for PointerExitEvent, kept so the rescan can
		/// unsubscribe them.
		/// </summary>
		private EventController[] _controllers;

		protected override void RegisterAsListener()
		{
			_controllers = RegisterAsListener(typeof(PointerExitEvent), typeof(UIEventController),
                UIEventController.AddController);

			// Scene-wide range also listens on the global PointerExitEvent.
			if(listeningRange == EventListeningRange.SceneHierarchy)
				PointerExitEvent.AddListener(this);
		}

		protected override void UnRegisterAsListener()
		{
			// The global listener is removed whatever the range is.
			PointerExitEvent.RemoveListener(this);
			UnRegisterAsListener(typeof(PointerExitEvent), typeof(UIEventController));
		}

		protected override void SetParameters(GFEvent e)
		{
			// Expects a PointerExitEvent. Fills Source and the pointer position.
			var peEvent = e as PointerExitEvent;
			sourceParam.SetValue(peEvent.source);
			positionParam.SetValue(peEvent.position);
		}
			
		private void OnTransformChildrenChanged()
		{
			if(listeningRange == EventListeningRange.GameObjectHierarchy)
			{
				// Unsubscribe before rescanning, or the old controllers stay subscribed with no
				// reference left.
				UnsubscribeFrom(_controllers, typeof(PointerExitEvent));
				_controllers = EventController.GetControllersInHierarchyOf(
                    typeof(UIEventController), listeningTarget, UIEventController.AddController);
				SubscribeTo(_controllers, typeof(PointerExitEvent));
			}
		}
	}
}
