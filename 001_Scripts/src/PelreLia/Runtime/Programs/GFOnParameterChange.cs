using UnityEngine;

namespace PelreLia
{
	/// <summary>
	/// Programa que se ejecutará cuando cambie el valor del (Parameter) especificado.
	/// Program to be executed when the value of the specified Parameter changes.
	/// </summary>
	[AddComponentMenu("")]
	[Help("es", "Programa que se ejecutará cuando cambie el valor del (Parameter) especificado.")]
	[Help("en", "Program to be executed when the value of the specified Parameter changes.")]
	public sealed class OnParameterChange : EventProgram
	{
		[SerializeField]
		private Parameter _parameter = null;
		public Parameter parameter { get { return _parameter; } }

		protected override void RegisterAsListener()
		{
			// With no parameter assigned, nothing is registered and the program never fires.
			if(_parameter != null)
				_parameter.AddListener(this);
		}

		/// <summary>
		/// Runs at once on an accepted change. Outside play mode it goes through the executor proxy
		/// instead.
		/// </summary>
		public override void EventReceived(GFEvent e)
		{
			if(AcceptEvent(e))
			{
				if(Application.isPlaying)
					Execute();
				else
					ProgramExecutor.proxy.ExecuteProgram(this, false, false, false, true);
			}
		}
	}
}
