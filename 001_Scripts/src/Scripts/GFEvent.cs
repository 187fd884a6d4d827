using System.Collections.Generic;

namespace PelreLia
{
	/// <summary>
	/// Base abstract class for all events that are managed and dispatched by the event system.
	/// <para>Uses the Observer Pattern.</para>
	/// </summary>
	/// <seealso cref="EventDispatcher"/>
	/// <seealso cref="IEventDispatcher"/>
	public abstract class GFEvent
	{
		/// <summary>
		/// Instance-specific listener dispatch.
		/// </summary>
		/// <param name="listener">Listener to dispatch the event.</param>
		public virtual void DispatchTo (IEventListener listener)
		{
			// Don't notify if destroyed or not listening
			if(listener != null && listener.IsListening())
				listener.EventReceived(this);
		}

		/// <summary>
		/// Class-wide dispatch. Every event of the inheriting type will be notified to all listeners.
		/// </summary>
		public virtual void DispatchToAll(){
		}

		/// <summary>
		/// Instance-specific multiple listeners dispatch.
		/// </summary>
		/// <param name="listeners">List of listeners.</param>
		public void DispatchTo( List<IEventListener> listeners ){
			// Notify the listeners list
			EventDispatcher.DispatchEvent(this, listeners);
		}
	}
}
