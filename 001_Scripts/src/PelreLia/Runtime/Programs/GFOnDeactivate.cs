/*
 * Runs a program when an object in its listening range is deactivated. Registering subscribes it
 * to the activation controllers in that range, and also to the global deactivation event when the
 * range is the whole scene. Each received event copies its source into the source parameter. If
 * the children of this transform change while the range is the GameObject hierarchy, the
 * controller list is rebuilt and the program subscribes again.
 */
using UnityEngine;

namespace PelreLia
{
	/// <summary>
	/// Programa que se ejecutará cuando un GameObject en el rango de escucha sea desactivado.
	/// Program to be executed when a GameObject in the listening range gets deactivated.
	/// </summary>
	[AddComponentMenu("")]
	[Help("es", "Programa que se ejecutará cuando un GameObject en el rango de escucha sea desactivado.")]
	[Help("en", "Program to be executed when a GameObject in the listening range gets deactivated.")]
	public sealed class OnDeactivate : ActivationEventProgram
	{
		/// <summary>
		/// Holds the controllers this program is subscribed to, so it can unsubscribe from them
		/// before they are replaced.
		/// </summary>
		private EventController[] _controllers;

		protected override void RegisterAsListener()
		{
			_controllers = RegisterAsListener(
				typeof(DeactivationEvent),
				typeof(ActivationController),
				new EventController.CreateControllerDelegate(ActivationController.AddController));  

			// Scene-wide range also listens on the static event, beyond the per-object
			// controllers.
			if(listeningRange == EventListeningRange.SceneHierarchy)
				DeactivationEvent.AddListener(this);
		}

		protected override void SetParameters(GFEvent e)
		{
			var dEvent = e as DeactivationEvent;
			sourceParam.SetValue(dEvent.source);
		}

		protected override void UnRegisterAsListener()
		{
			DeactivationEvent.RemoveListener(this);
			UnRegisterAsListener(typeof(DeactivationEvent), typeof(ActivationController));
		}

		private void OnTransformChildrenChanged()
		{
			if(listeningRange == EventListeningRange.GameObjectHierarchy)
			{
				// Unsubscribing before rebuilding stops removed children from still delivering
				// events to this program.
				UnsubscribeFrom(_controllers, typeof(DeactivationEvent));
				_controllers = EventController.GetControllersInHierarchyOf(
                    typeof(ActivationController), listeningTarget, ActivationController.AddController);
				SubscribeTo(_controllers, typeof(DeactivationEvent));
			}
		}
	}
}
