using UnityEngine;

namespace PelreLia
{
	/// <summary>
	/// Programa que se ejecutará cuando se haga doble click sobre un componente UI en el rango de escucha.
	/// Program to be executed when an UI component is double clicked in the listening range.
	/// </summary>
	[AddComponentMenu("")]
	[Help("es", "Programa que se ejecutará cuando se haga doble click sobre un componente UI en el rango de escucha.")]
	[Help("en", "Program to be executed when an UI component is double clicked in the listening range.")]
	public sealed class OnDoubleClick : PointerEventProgram
	{
		/// <summary>
		/// Static, so every instance shares one pair of Type values used in all the methods below.
		/// </summary>
		private static System.Type _eventType = typeof(DoubleClickEvent);
		private static System.Type _controllerType = typeof(UIEventController);

		private EventController[] _controllers;

		protected override void RegisterAsListener()
		{
			_controllers = RegisterAsListener(_eventType, _controllerType,
				UIEventController.AddController);

			// Scene-wide range also listens on the global DoubleClickEvent, besides the
			// controllers.
			if(listeningRange == EventListeningRange.SceneHierarchy)
				DoubleClickEvent.AddListener(this);
		}

		protected override void UnRegisterAsListener()
		{
			DoubleClickEvent.RemoveListener(this);
			UnRegisterAsListener(_eventType, _controllerType);
		}

		protected override void SetParameters(GFEvent e)
		{
			// Expects a DoubleClickEvent. Fills both Source and the click position.
			var dEvent = e as DoubleClickEvent;
			sourceParam.SetValue(dEvent.source);
			positionParam.SetValue(dEvent.position);
		}

		private void OnTransformChildrenChanged()
		{
			if(listeningRange == EventListeningRange.GameObjectHierarchy)
			{
				// Unsubscribe the current controllers before the array is replaced by a fresh scan
				// of listeningTarget.
				UnsubscribeFrom(_controllers, _eventType);
				_controllers = EventController.GetControllersInHierarchyOf(
                    _controllerType, listeningTarget, UIEventController.AddController);
				SubscribeTo(_controllers, _eventType);
			}
		}
	}
}
