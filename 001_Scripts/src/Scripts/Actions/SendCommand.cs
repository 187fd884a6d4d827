using UnityEngine;

namespace PelreLia
{
	/// <summary>
	/// Sends the Command with the specified Id to a target GameObject and executes it (if exists).
	/// </summary>
	[AddComponentMenu("")]
	[Help("en", "Sends the Command with the specified Id to a target GameObject and executes it (if exists).")]
	[Help("es", "Envía el comando (Command) con la Id especificada a un GameObject y lo ejecuta (si existe).")]
	public sealed class SendCommand : Action
	{
		[SerializeField] private GameObject _target;
		[SerializeField] private Variable _targetVar;

		[SerializeField] private string _commandId;
		[SerializeField] private Variable _commandIdVar;

		[SerializeField] private bool _restart = true;
		[SerializeField] private Variable _restartVar;

		[SerializeField] private bool _wait = true;
		[SerializeField] private Variable _waitVar;

		/// <summary>
		/// Gets the target GameObject.
		/// </summary>
		public GameObject target
		{
			get
			{
				return _targetVar.GetValue(_target) as GameObject;
			}
		}

		/// <summary>
		/// Gets the Id of the Command.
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
		/// Gets a boolean to wait until the executed Command has finished.
		/// </summary>
		public bool wait
		{
			get
			{
				return _waitVar.GetValue(_wait);
			}
		}

		//********************************************************************************
		// @cond PRIVATE
		//********************************************************************************

		GameObject _lastTarget;
		string _lastCommandId;
		Command _cachedCommand;
		/// <summary>
		/// Program last started or joined; finished reads it to decide whether to keep waiting.
		/// </summary>
		Program _runningProgram;

		/// <summary>
		/// Called when the Action is executed.
		/// </summary>
		protected override void OnExecute()
		{
			// Check null references
			GameObject target_game_object = target;
			if (target_game_object == null) return;

			// Find the running command in the target and execute it
			string command_id = commandId;

			// We cache the last Command to speed up the performance (we don't want to redo this search every time)
			if (_lastTarget != target_game_object || _lastCommandId != command_id)
			{
				// Lookup runs only when the target or id changes; otherwise the cached result is
				// reused, including a null from a failed lookup.
				_cachedCommand = Blocks.Find<Command>(command_id, target_game_object);

				_lastTarget = target_game_object;
				_lastCommandId = command_id;
			}

			// Execution
			if (_cachedCommand == null || !_cachedCommand.enabledInEditor) return;
			Program program = _cachedCommand.program;
			// Cleared before the checks below, so any early return leaves finished reporting true.
			_runningProgram = null;
			if (program == null) return;
			// A Program that is already running, with neither restart nor wait requested, is left
			// alone and not tracked.
			if (program.executing && !restart && !wait) return;
			// Tracked even when it is not re-executed, so with wait on this action joins a run
			// that is already in progress.
			_runningProgram = program;
			if (!program.executing || restart) program.Execute();
		}

		/// <summary>
		/// Gets a value indicating if all actions are completed, including those from executed commands.
		/// </summary>
		public override bool finished
		{
			// True when nothing is tracked or waiting is off; once the Program finishes, the
			// reference is dropped so later reads return true directly.
			get
			{
				// No running program?
				if (_runningProgram == null) return true;

				// The system is not waiting for the Command execution
				if (!wait) return true;

				// Check whether the program has finished or not
				if (_runningProgram.finished)
				{
					_runningProgram = null;
					return true;
				}

				return false;
			}
		}

		/// <summary>
		/// Sends the Command with the specified Id to a target GameObject calling the Execute function.
		/// </summary>
		/// <param name="target">Target GameObject containing the Command.</param>
		/// <param name="commandId">Id of the Command.</param>
		/// <param name="restart">Indicates if the Command must be restarted.</param>
		public static Command Execute(GameObject target, string commandId, bool restart)
		{
			// Target defined?
			if (target == null) return null;

			// Find the target Command
			Command target_command = Blocks.Find<Command>(commandId, target);
			// Null is returned only when no Command is found; a disabled Command is returned but
			// its Program is not run.
			if (target_command == null || !target_command.enabledInEditor) return target_command;

			// Find the associated Program
			Program program = target_command.program;
			if (program == null) return target_command;

			// Execute the program
			if (!program.executing | restart)
			{
				program.Execute();
			}

			// Return the found command
			return target_command;
		}

		//********************************************************************************
		// @endcond
		//********************************************************************************
	}
}
