/*
 * Runs Program components from the editor. A run either finishes inside one call or advances a
 * step per editor tick. ExecuteProgram pushes each program onto a stack, and the first push
 * records the run's settings, which nested calls reuse. A prefab's program can be swapped for the
 * matching component on a hidden instance. That instance is written back to the prefab and
 * destroyed at teardown. Finishing the outermost program, an exception, or a failed instance
 * lookup all end in TearDown, which unhooks Update, finishes whatever is still stacked and clears
 * the executing flag.
 */
using UnityEditor;
using UnityEngine;
using System;
using System.Linq;
using System.Collections.Generic;

namespace PelreLia
{
	internal sealed class ProgramExecutorProxy : IProgramExecutorProxy
	{
		/// <summary>
		/// When true, Update advances the run on each editor tick instead of a blocking loop; only
		/// the outermost call sets it.
		/// </summary>
		private bool _useUpdate;
		private bool _logElapsedTime;
		/// <summary>
		/// Editor time at the outermost call; LogElapsed reads it only when _logElapsedTime is set.
		/// </summary>
		private double _startTime;
		private bool _ignorePause;
		private bool _executing;

		public bool executing { get { return _executing; } }
		private Program _topProgram;
		/// <summary>
		/// Label used in log lines: the top program's id in single quotes, or the word Program when
		/// none is recorded.
		/// </summary>
		private string _topProgramId { get { return _topProgram != null ? "'" + _topProgram.id + "'" : "Program"; } }

		/// <summary>
		/// Registers this proxy when the editor loads scripts, keeping any proxy already assigned.
		/// </summary>
		[InitializeOnLoadMethod]
		private static void SetProxy()
		{
			if(ProgramExecutor.proxy == null)
			{
				ProgramExecutor.proxy = new ProgramExecutorProxy();
			}
		}

		/// <summary>
		/// Programs currently running, innermost on top; a Count of zero marks both the start and
		/// the end of a run.
		/// </summary>
		private Stack<Program>							_programStack = new Stack<Program>();
		/// <summary>
		/// Hidden instance per prefab root, so each prefab is instantiated at most once per run.
		/// </summary>
		private Dictionary<GameObject, GameObject>		_prefabInstances = new Dictionary<GameObject, GameObject>();

		private ProgramExecutorProxy() {}

		public bool ExecuteProgram(Program program, bool forceInstance, bool useUpdate, bool logElapsedTime, bool ignorePause)
		{
			// Refuses null, the clipboard block, and any program already on the stack, so a
			// program cannot start itself again while running.
			if(program == null || _programStack.Contains(program) || program == BlockClipboard.block)
				return false;

			var gameObject = program.gameObject;

			if(forceInstance == true && PrefabUtils.IsPrefab(gameObject))
			{
				var prefabRoot = PrefabUtils.GetPrefabRoot(gameObject);
				var components = prefabRoot.GetComponentsInChildren<Program>(true);
				// Position among the prefab's components, inactive ones included; used to pick the
				// same component on the instance, relying on both hierarchies listing components
				// in the same order.
				var programIndex = ArrayUtility.IndexOf(components, program);

				if(_prefabInstances.ContainsKey(prefabRoot) == false)
				{
					_prefabInstances[prefabRoot] = PrefabUtility.InstantiatePrefab(prefabRoot) as GameObject;
					// DestroyPrefabInstances removes this component again before the instance is
					// written back.
					_prefabInstances[prefabRoot].AddComponent<DestroyOnAwake>();
				}
				var prefabInstanceRoot = _prefabInstances[prefabRoot];
				prefabInstanceRoot.hideFlags = HideFlags.HideInHierarchy;
				var originalPrefabRoot = PrefabUtils.GetPrefabRoot(gameObject);
				components = prefabInstanceRoot.GetComponentsInChildren<Program>(true);
				program = components[programIndex];

				if(program == null)
				{
					TearDown();
					return false;
				}
			}

			// Only the outermost call records options; nested calls inherit them whatever they
			// pass.
			if(_programStack.Count == 0)
			{
				_topProgram = program;
				_useUpdate = useUpdate;
				if(_useUpdate == true)
				{
					// Removing first keeps a single subscription if the handler is still attached.
					EditorApplication.update -= Update;
					EditorApplication.update += Update;
				}
				_logElapsedTime = logElapsedTime;
				if(_logElapsedTime == true)
				{
					_startTime = EditorApplication.timeSinceStartup;
				}
				_ignorePause = ignorePause;
				_executing = true;
			}

			#pragma warning disable 618

			program.Load();
			program.Prepare();
			// Pushed before Execute, so a nested ExecuteProgram for this same program is refused.
			_programStack.Push(program);
			
			try
			{
				program.Execute();
				program.Step(_ignorePause);

				// In update mode the call returns after one step and Update drives the rest.
				if(_useUpdate == true)
					return true;

				while(program != null && program.finished == false)
				{
					program.Step(_ignorePause);
				}

				// Pops this program; teardown and timing happen only when it was the outermost
				// one.
				Terminate(_programStack.Pop());

				if(_programStack.Count == 0)
				{
					TearDown();

					LogElapsed();
				}
			}
			catch(System.Exception e)
			{
				// The whole run is torn down, yet the method still returns true.
				ManageException(e);
			}
			#pragma warning restore 618
			
			return true;
		}

		private void ManageException(System.Exception e)
		{
			TearDown();
			
			Log.Error(e.Message);
			Log.Info(_topProgramId + " stopped. See error info above.");
		}
		
		private void Terminate(Program program)
		{
			if(program == null)
			{
				return;
			}

			if(program.finished == false)
			{
				program.Finish();
			}
		}

		/// <summary>
		/// Resets the yield flag, then steps the innermost program until it finishes or yields. A
		/// pause finishes it unless pauses are ignored. A finished program is popped, and popping
		/// the last one ends the run.
		/// </summary>
		private void Update()
		{
			try
			{
				var program = _programStack.Peek();

				Execution.ResetYield();

				while(program != null && program.finished == false && !Execution.yield)
				{
					if(_ignorePause == false && EditorUtils.editorPaused == true)
					{
						program.Finish();
						break;
					}

					program.Step(_ignorePause);
				}

				if(program == null || program.finished == true)
				{
					Terminate(_programStack.Pop());

					if(_programStack.Count == 0)
					{
						TearDown();

						LogElapsed();
					}
				}
			}
			catch (System.Exception e)
			{
				ManageException(e);
			}
		}

		/// <summary>
		/// Unhooks Update, finishes stacked programs innermost first, writes prefab instances back,
		/// then refreshes the UI and clears the executing flag.
		/// </summary>
		private void TearDown()
		{
			if(_useUpdate == true)
			{
				EditorApplication.update -= Update;
			}
			while(_programStack.Count > 0)
			{
				var program = _programStack.Pop();
				Terminate(program);
			}
			
			DestroyPrefabInstances();
			
			EditorUtility.ClearProgressBar();
			InspectorUtils.RepaintAllInspectors();
			
			_executing = false;
		}

		private void DestroyPrefabInstances()
		{
			foreach(var keyValue in _prefabInstances)
			{
				var prefabRoot = keyValue.Key;
				var prefabInstanceRoot = keyValue.Value;

				if(prefabRoot != null && prefabInstanceRoot != null)
				{
					var destroyOnAwake = prefabInstanceRoot.GetComponent<DestroyOnAwake>();

					if(destroyOnAwake != null)
						GameObject.DestroyImmediate(destroyOnAwake, true);
					
					PrefabUtils.ReplacePrefab(prefabInstanceRoot, prefabRoot);
					GameObject.DestroyImmediate(prefabInstanceRoot, true);
				}
			}
			_prefabInstances.Clear();
		}

		private void LogElapsed()
		{
			if(_logElapsedTime == true)
			{
				var elapsedTime = EditorApplication.timeSinceStartup - _startTime;
				// With a start of 10.0 and a current time of 12.5, the log line reads "...
				// executed in 2.50 seconds".
				Log.Info(_topProgramId + string.Format(" executed in {0:0.00} seconds.", elapsedTime));
			}
		}

		/// <summary>
		/// Finishes the innermost program; in update mode the next tick pops it.
		/// </summary>
		public void Break()
		{
			var program = _programStack.Peek();
			if(program != null)
			{
				program.Finish();
			}
		}
	}
}
