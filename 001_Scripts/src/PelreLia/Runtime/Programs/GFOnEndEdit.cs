using UnityEngine;

namespace PelreLia
{
	/// <summary>
	/// Programa que se ejecutará cuando la edición de un componente UI en el rango de escucha concluya.
	/// Program to be executed when the editing of a UI component in the listening range ends.
	/// </summary>
	[AddComponentMenu("")]
	[Help("es", "Programa que se ejecutará cuando la edición de un componente UI en el rango de escucha concluya.")]
	[Help("en", "Program to be executed when the editing of a UI component in the listening range ends.")]
	public sealed class OnEndEdit : EventProgram
	{
		/// <summary>
		/// Both are found by name, so the program must define "Source" and "Value".
		/// </summary>
		private Parameter sourceParam;
		private Parameter valueParam;

		private EventController[] _controllers;

		protected override void CacheParameters()
		{
			sourceParam = this.GetParameter("Source");
			valueParam = this.GetParameter("Value");
		}

		protected override void RegisterAsListener()
		{
			_controllers = RegisterAsListener(typeof(EndEditEvent), typeof(UIEventController),
                UIEventController.AddController);

			// Scene-wide range also listens on the global EndEditEvent, in addition to the
			// controllers.
			if(listeningRange == EventListeningRange.SceneHierarchy)
				EndEditEvent.AddListener(this);
		}

		protected override void UnRegisterAsListener()
		{
			// The global listener is removed whatever the range is.
			EndEditEvent.RemoveListener(this);
			UnRegisterAsListener(typeof(EndEditEvent), typeof(UIEventController));
		}

		protected override void SetParameters(GFEvent e)
		{
			// Expects an EndEditEvent. The edited value goes to the Value parameter.
			var eEvent = e as EndEditEvent;
			sourceParam.SetValue(eEvent.source);
			valueParam.SetValue(eEvent.value);
		}

		private void OnTransformChildrenChanged()
		{
			if(listeningRange == EventListeningRange.GameObjectHierarchy)
			{
				// Release the old controllers first; after the reassignment they could not be
				// unsubscribed.
				UnsubscribeFrom(_controllers, typeof(EndEditEvent));
				_controllers = EventController.GetControllersInHierarchyOf(
                    typeof(UIEventController), listeningTarget, UIEventController.AddController);
				SubscribeTo(_controllers, typeof(EndEditEvent));
			}
		}
	}
}
