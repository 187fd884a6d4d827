using UnityEngine;

namespace PelreLia
{
	/// <summary>
	/// Programa que se ejecutará cuando un componente UI en el rango de escucha deje de estar seleccionado.
	/// Program to be executed when an UI component in the listening range is deselected.
	/// </summary>
	[AddComponentMenu("")]
	[Help("es", "Programa que se ejecutará cuando un componente UI en el rango de escucha deje de estar seleccionado.")]
	[Help("en", "Program to be executed when an UI component in the listening range is deselected.")]
	public sealed class OnDeselect : EventProgram
	{
		/// <summary>
		/// Looked up by name in CacheParameters, so the program must define a parameter called
		/// "Source".
		/// </summary>
		private Parameter sourceParam;

		private EventController[] _controllers;

		protected override void CacheParameters()
		{
			sourceParam = this.GetParameter("Source");
		}

		protected override void RegisterAsListener()
		{
			_controllers = RegisterAsListener(
				typeof(DeselectEvent),
				typeof(UIEventController),
				new EventController.CreateControllerDelegate(UIEventController.AddController)); 

			// Scene-wide range also listens on the global DeselectEvent, in addition to the
			// controllers.
			if(listeningRange == EventListeningRange.SceneHierarchy)
				DeselectEvent.AddListener(this);
		}

		protected override void UnRegisterAsListener()
		{
			// Removes the global listener regardless of range, then the controller subscriptions.
			DeselectEvent.RemoveListener(this);
			UnRegisterAsListener(typeof(DeselectEvent), typeof(UIEventController));
		}

		protected override void SetParameters(GFEvent e)
		{
			// Expects a DeselectEvent. Any other type gives null here.
			var dEvent = e as DeselectEvent;
			sourceParam.SetValue(dEvent.source);
		}

		private void OnTransformChildrenChanged()
		{
			if(listeningRange == EventListeningRange.GameObjectHierarchy)
			{
				// Drop the old controllers before replacing the array; otherwise they would be
				// unreachable and still subscribed.
				UnsubscribeFrom(_controllers, typeof(DeselectEvent));
				_controllers = EventController.GetControllersInHierarchyOf(
                    typeof(UIEventController), listeningTarget, UIEventController.AddController);
				SubscribeTo(_controllers, typeof(DeselectEvent));
			}
		}
	}
}
