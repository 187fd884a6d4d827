using UnityEngine;

namespace PelreLia
{
	/// <summary>
	/// Sends a Command to all objects contained in the specified List.
	/// </summary>
	[AddComponentMenu("")]
	[Help("es", "Envía un comando (Command) a todos los objetos contenidos en la List especificada.")]
	[Help("en", "Sends a Command to all objects contained in the specified List.")]
	public sealed class SendCommandToList : ListAction
	{
		[SerializeField] private string _commandId;
		[SerializeField] private Variable _commandIdVar;

		[SerializeField] private bool _restart = true;
		[SerializeField] private Variable _restartVar;

		/// <summary>
		/// Only changes the sequence in which Commands are started; it never waits between
		/// elements.
		/// </summary>
		[SerializeField] private Order _order;

		/// <summary>
		/// Order of the command execution.
		/// </summary>
		public enum Order
		{
			/// <summary>
			/// Execute the command from the first element to the last.
			/// </summary>
			FromFirstToLast,

			/// <summary>
			/// Execute the command from the last element to the first.
			/// </summary>
			FromLastToFirst
		}

		/// <summary>
		/// Id of the Command to execute.
		/// </summary>
		public string commandId
		{
			get
			{
				return _commandIdVar.GetValue(_commandId);
			}
		}

		/// <summary>
		/// Gets a boolean to restart the Command when it's already running.
		/// </summary>
		public bool restart
		{
			get
			{
				return _restartVar.GetValue(_restart);
			}
		}

		/// <summary>
		/// Called when the Action is executed.
		/// </summary>
		protected override void OnExecute()
		{
			// Restart is read once, so every element gets the same value for this execution.
			Execute(GetList(), commandId, restart, _order);
		}

		/// <summary>
		/// Sends the specified Command to all objects contained in the List.
		/// </summary>
		/// <param name="list">List that contain the objects where the command will be executed.</param>
		/// <param name="commandId">Identifier of the command to execute.</param>
		/// <param name="restart">Indicates whether the Command should be restarted or not.</param>
		/// <param name="order">Order of the command execution.</param>
		public static void Execute(List list, string commandId, bool restart, Order order = Order.FromFirstToLast)
		{
			// List must be assigned and the data type must be DataType.Object
			if (list == null || list.dataType != DataType.Object) return;

            // Execute the command from the first element to the last
            if (order == Order.FromFirstToLast)
            {
                // Only lists whose data type is DataType.Object reach here; any other list returns
                // before a Command is sent.
                for (int i = 0; i < list.Count; i++)
                {
                    GameObject game_object = list.GetObjectAt(i) as GameObject;
                    // Null entries and entries that are not GameObjects are skipped without
                    // stopping the loop.
                    if (game_object == null) continue;
                    // This loop never checks whether a started Program has finished, so all
                    // elements are triggered in one pass.
                    SendCommand.Execute(game_object, commandId, restart);
                }
            }

            // Execute the command from the last element to the first
            else
            {
                // Walks from Count - 1 down to 0; an empty list runs no iterations in either
                // direction.
                for (int i = list.Count - 1; i >= 0; i--)
                {
                    GameObject game_object = list.GetObjectAt(i) as GameObject;
                    if (game_object == null) continue;
                    SendCommand.Execute(game_object, commandId, restart);
                }
            }
        }
	}
}
