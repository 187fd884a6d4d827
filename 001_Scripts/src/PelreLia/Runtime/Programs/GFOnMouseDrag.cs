using UnityEngine;

namespace PelreLia
{
	/// <summary>
	/// Programa que se ejecutará cuando se arrastre el ratón sobre un Collider en el rango de escucha.
	/// Program to be executed when the mouse is dragged over a Collider in the listening range.
	/// </summary>
	[AddComponentMenu("")]
	[Help("es", "Programa que se ejecutará cuando se arrastre el ratón sobre un Collider en el rango de escucha.")]
	[Help("en", "Program to be executed when the mouse is dragged over a Collider in the listening range.")]
	public sealed class OnMouseDrag : MouseEventProgram
	{
		/// <summary>
		/// Found by name, so the program must define a "Delta" parameter.
		/// </summary>
		private Parameter deltaParam;

		private EventController[] _controllers;

		protected override void CacheParameters()
		{
			// Base parameters are cached first, and Delta is added on top.
			base.CacheParameters();
			deltaParam = this.GetParameter("Delta");
		}

		protected override void RegisterAsListener()
		{
			_controllers = RegisterAsListener(typeof(MouseDragEvent), typeof(MouseController),
                MouseController.AddController);

			// Scene-wide range also listens on the global MouseDragEvent.
			if(listeningRange == EventListeningRange.SceneHierarchy)
				MouseDragEvent.AddListener(this);
		}

		protected override void SetParameters(GFEvent e)
		{
			// Base parameters are filled first. This expects a MouseDragEvent, or the cast gives
			// null.
			base.SetParameters(e);
			var mEvent = e as MouseDragEvent;
			deltaParam.SetValue(mEvent.delta);
		}

		protected override void UnRegisterAsListener()
		{
			MouseDragEvent.RemoveListener(this);
			UnRegisterAsListener(typeof(MouseDragEvent), typeof(MouseController));
		}

		private void OnTransformChildrenChanged()
		{
			if(listeningRange == EventListeningRange.GameObjectHierarchy)
			{
				// Release the old controllers before the array is replaced.
				UnsubscribeFrom(_controllers, typeof(MouseDragEvent));
				_controllers = EventController.GetControllersInHierarchyOf(
                    typeof(MouseController), listeningTarget, MouseController.AddController);
				SubscribeTo(_controllers, typeof(MouseDragEvent));
			}
		}
	}
}
