using UnityEngine;

namespace PelreLia
{
	/// <summary>
	/// Programa que se ejecutará cada vez que un mensaje del contenedor web sea recibido.
	/// Program to be executed when a message from the web container is received.
	/// </summary>
	[AddComponentMenu("")]
	[Help("es", "Programa que se ejecutará cada vez que un mensaje del contenedor web sea recibido.")]
	[Help("en", "Program to be executed when a message from the web container is received.")]
	public sealed class OnExternalMessage : EventProgram
	{
		private Parameter messageParam;

		protected override void OnReset()
		{
			HideSettings();
		}

		protected override void OnLoad()
		{
			// Sets up the external message controller when the program loads.
			ExternalMessageController.Init();
		}

		protected override void CacheParameters()
		{
			messageParam = this.GetParameter("Message");
		}

		protected override void RegisterAsListener()
		{
			// Listens only globally; web container messages have no listening range or
			// controllers.
			ExternalMessageEvent.AddListener(this);
		}

		protected override void UnRegisterAsListener()
		{
			ExternalMessageEvent.RemoveListener(this);
		}

		protected override void SetParameters(GFEvent e)
		{
			var eEvent = e as ExternalMessageEvent;
			// A data type other than String, Integer or Float leaves the Message parameter at its
			// previous value.
			switch(eEvent.dataType)
			{
				case DataType.String:
					messageParam.SetValue(eEvent.stringMessage);
					break;

				case DataType.Integer:
					messageParam.SetValue(eEvent.intMessage);
					break;

				case DataType.Float:
					messageParam.SetValue(eEvent.floatMessage);
					break;
			}
		}
	}
}
