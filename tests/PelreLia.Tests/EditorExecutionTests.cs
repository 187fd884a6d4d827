using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEditor;
using UnityEngine;
using Xunit;

namespace PelreLia.Tests
{
	/// <summary>
	/// Base of the editor job tests (windows, execution): the blocks they build.
	/// </summary>
	public abstract class EditorJobTest : EditorTest
	{
		/// <summary>A click: the layout pass, then the mouse pass where the pending click lands.</summary>
		protected static void Click(Editor editor, string label)
		{
			GUIHost.Click(label);
			Draw(editor);
			Draw(editor, EventType.MouseUp);
		}

		protected static Macro AddMacro(GameObject go, string id, MacroKey key, params string[] messages)
		{
			Macro macro = Add<Macro>(go);
			macro.id = id;
			Set(macro, "_key", key);
			foreach (string message in messages)
				macro.AddAction<LogMessage>().message = message;
			return macro;
		}

		protected static Command AddCommand(GameObject go, Program program, string text)
		{
			Command command = Add<Command>(go);
			Set(command, "_program", program);
			Set(command, "_display", Command.Display.ButtonFull);
			return Set(command, "_text", text);
		}
	}

	public class EditorExecutionTests : EditorJobTest
	{
		/// <summary>A user's action script with a fault.</summary>
		public sealed class Faulty : Action
		{
			protected override void OnExecute() { throw new InvalidOperationException("boom"); }
		}

		[Fact]
		public void CommandButtonRunsItsProgramInEditMode()
		{
			GameObject go = new GameObject("Tools");
			GameObject a = new GameObject("A"), b = new GameObject("B");
			OnDemand program = Add<OnDemand>(go);
			List list = Add<List>(go);
			list.type = typeof(GameObject);
			Variable choice = AddVariable(go, "choice", 0);
			SetupProgress setup = program.AddAction<SetupProgress>();
			Set(setup, "_max", 4);
			Set(setup, "_info", "Collecting");
			program.AddAction<UpdateProgress>();
			DisplayDialog dialog = program.AddAction<DisplayDialog>();
			Set(dialog, "_type", DisplayDialog.DialogType.OkCancelAlt);
			Set(dialog, "_output", choice);
			Set(program.AddAction<AddSelectionToList>(), "_list", list);
			Command command = AddCommand(go, program, "Collect");
			Selection.objects = new UnityEngine.Object[] { a, b };
			EditorHost.dialogComplexAnswer = 2; // Unity's index of the Alt button
			Click(Editor.CreateEditor(command), "Collect");
			Assert.True(program.finished);
			Assert.Equal("Collecting", EditorHost.lastProgressInfo);
			Assert.Equal(0.25f, EditorHost.lastProgress);
			Assert.False(EditorHost.progressBarShown);
			Assert.Equal("Title: Message", EditorHost.lastDialog);
			Assert.Equal(DialogChoice.Alt, choice.GetValue((Enum)null));
			Assert.Equal(new[] { a, b }, Enumerable.Range(0, list.Count).Select(list.GetObjectAt));
			// Escape or the window's close button answers as Cancel
			EditorHost.dialogComplexAnswer = 1;
			Variable dismissed = AddVariable(go, "dismissed", 0);
			Set(dialog, "_output", dismissed);
			Click(Editor.CreateEditor(command), "Collect");
			Assert.Equal(DialogChoice.Cancel, dismissed.GetValue((Enum)null));
		}

		[Fact]
		public void MacroKeyRunsTheMacrosOfThatKeyOverEditorTicks()
		{
			GameObject go = new GameObject("Macros");
			AddMacro(go, "two", MacroKey.Key2, "two a", "two b");
			AddMacro(go, "three", MacroKey.Key3, "three");
			Assert.True(EditorApplication.ExecuteMenuItem("Tools/PelreLia/Macro/Key #2"));
			Assert.True(ProgramExecutor.executing);
			// Another key does nothing while a macro runs
			EditorApplication.ExecuteMenuItem("Tools/PelreLia/Macro/Key #3");
			EditorHost.Frame(2);
			Assert.False(ProgramExecutor.executing);
			EditorApplication.ExecuteMenuItem("Tools/PelreLia/Macro/Latest");
			EditorHost.Frame(2);
			Assert.Equal(new[] { "two a", "two b", "two a", "two b" }, Lines());
		}

		// Assets > Create > PelreLia > Macro saves it as a prefab asset, whose key runs it too
		[Fact]
		public void APrefabMacroRunsFromItsKey()
		{
			Assert.True(EditorApplication.ExecuteMenuItem("Assets/Create/PelreLia/Macro"));
			Macro macro = Selection.activeGameObject.GetComponent<Macro>();
			Set(macro, "_key", MacroKey.Key7);
			macro.AddAction<LogMessage>().message = "from the prefab";
			EditorApplication.ExecuteMenuItem("Tools/PelreLia/Macro/Key #7");
			EditorHost.Frame(2);
			Assert.Equal(new[] { "from the prefab" }, Lines());
		}

		// An error stops the program and says which; Cancel on the progress bar stops it too; the executor is free again
		[Fact]
		public void ErrorsAndCancelStopTheEditModeProgram()
		{
			GameObject go = new GameObject("Macros");
			Macro faulty = AddMacro(go, "faulty", MacroKey.Key4, "before");
			faulty.AddAction<Faulty>();
			faulty.AddAction<LogMessage>().message = "after";
			EditorApplication.ExecuteMenuItem("Tools/PelreLia/Macro/Key #4");
			EditorHost.Frame(2);
			Assert.False(ProgramExecutor.executing);
			Assert.Equal(new[] { "before", "Error: [ PelreLia ]  boom", "[ PelreLia ]  'faulty' stopped. See error info above." }, Lines());

			OnDemand program = Add<OnDemand>(go);
			program.AddAction<SetupProgress>();
			program.AddAction<UpdateProgress>();
			program.AddAction<LogMessage>().message = "not cancelled";
			EditorHost.cancelProgressAnswer = true;
			Click(Editor.CreateEditor(AddCommand(go, program, "Run")), "Run");
			Assert.True(program.finished);
			Assert.False(EditorHost.progressBarShown);
			Assert.DoesNotContain("not cancelled", Lines());
			EditorApplication.ExecuteMenuItem("Tools/PelreLia/Macro/Key #4");
			EditorHost.Frame(2);
			Assert.Equal(2, Lines().Count(l => l == "before"));
		}

		// Execute Command runs the command's program inside the macro; Latest runs that program alone, timed
		[Fact]
		public void LatestRunsTheCommandOfExecuteCommandAndLogsItsTime()
		{
			GameObject go = new GameObject("Macros");
			OnDemand inner = Add<OnDemand>(go);
			inner.id = "Inner";
			inner.AddAction<LogMessage>().message = "inner";
			Macro outer = AddMacro(go, "outer", MacroKey.Key5, "outer");
			Set(outer.AddAction<ExecuteCommand>(), "_command", AddCommand(go, inner, "Inner"));
			EditorApplication.ExecuteMenuItem("Tools/PelreLia/Macro/Key #5");
			EditorHost.Frame(3);
			Assert.Equal(new[] { "outer", "inner" }, Lines());
			EditorApplication.ExecuteMenuItem("Tools/PelreLia/Macro/Latest");
			EditorHost.Frame(3);
			Assert.Equal("inner", Lines()[2]);
			Assert.Matches(new Regex(@"^\[ PelreLia \]  'Inner' executed in \d+\.\d\d seconds\.$"), Lines()[3]);
		}

		[Fact]
		public void PrefabProgramRunsOnAHiddenInstanceWrittenBackToThePrefab()
		{
			GameObject go = new GameObject("Counter");
			Variable count = AddVariable(go, "count", 0);
			OnDemand program = Add<OnDemand>(go);
			Set(program.AddAction<IncrementVariableValue>(), "_variable", count);
			AddCommand(go, program, "Count");
			GameObject prefab = PrefabUtility.SaveAsPrefabAsset(go, "Assets/Counter.prefab");
			UnityEngine.Object.DestroyImmediate(go);
			Click(Editor.CreateEditor(prefab.GetComponent<Command>()), "Count");
			GameObject saved = AssetDatabase.LoadAssetAtPath<GameObject>("Assets/Counter.prefab");
			Assert.Equal(1, saved.GetComponent<Variable>().intValue);
			Assert.Null(saved.GetComponent<DestroyOnAwake>());
			Assert.Empty(UnityEngine.Object.FindObjectsOfType<GameObject>());
		}

		// The editor's proxies (undoable block creation, serialized variable writes, the edit-mode executor) work in Edit
		// mode and step aside in Play mode
		[Fact]
		public void ProxiesStepAsideInPlayMode()
		{
			GameObject go = new GameObject("Macros");
			AddMacro(go, "edit", MacroKey.Key6, "edit");
			Assert.Contains("AddComponent: Macro", Undo.recorded);
			Assert.NotNull(VariableExt.proxy);
			EditorApplication.ExecuteMenuItem("Tools/PelreLia/Macro/Key #6");
			EditorHost.Frame(2);
			GameObject playing = new GameObject("Playing");
			playing.GetPelreLia();

			EditorHost.EnterPlayMode();
			Undo.recorded.Clear();
			AddMacro(playing, "play", MacroKey.Key7, "play");
			Assert.Empty(Undo.recorded);
			Assert.Null(VariableExt.proxy);
			EditorApplication.ExecuteMenuItem("Tools/PelreLia/Macro/Key #7");
			Assert.False(ProgramExecutor.executing);
			EditorHost.Frame(2);
			EditorHost.ExitPlayMode();

			Assert.NotNull(VariableExt.proxy);
			AddMacro(new GameObject("Macros"), "again", MacroKey.Key6, "again");
			EditorApplication.ExecuteMenuItem("Tools/PelreLia/Macro/Key #6");
			EditorHost.Frame(2);
			Assert.Equal(new[] { "edit", "again" }, Lines());
		}

		// Actions made for one mode refuse the other: Toggle Pause is skipped in Edit mode, Show In Window in Play mode
		[Fact]
		public void ModeBoundActionsRefuseTheOtherMode()
		{
			GameObject go = new GameObject("Macros");
			Macro macro = AddMacro(go, "pause", MacroKey.Key8);
			macro.AddAction<TogglePause>();
			macro.AddAction<LogMessage>().message = "after";
			EditorApplication.ExecuteMenuItem("Tools/PelreLia/Macro/Key #8");
			EditorHost.Frame(2);
			Assert.False(Game.paused);
			Assert.Equal(new[] { "Warning: [ PelreLia ]  Skipping action 'Toggle Pause' : Not executable in Edit mode. ", "after" }, Lines());

			Add<OnStart>(go).AddAction<ShowInWindow>();
			EditorHost.EnterPlayMode();
			EditorHost.Frame(2);
			Assert.Empty(EditorWindow.openWindows.OfType<GFWindow>());
			Assert.Equal("Warning: [ PelreLia ]  Action 'Show In Window' is not executable in Play mode.", Lines()[2]);
		}

		[Fact]
		public void PreferencesPageSetsColoursDecoratorsAndEditorLanguage()
		{
			GameObject go = new GameObject("Flow");
			ActionEditor action = (ActionEditor)Editor.CreateEditor(Add<OnStart>(go).AddAction<LogMessage>());
			EditorWindow preferences = SettingsService.OpenUserPreferences("Preferences/PelreLia");
			GUIHost.Click("Show Decorators In Hierarchy");
			GUIHost.Answer("Actions Background", Color.red);
			GUIHost.Answer("Editor Language", "Spanish");
			EditorHost.DrawWindow(preferences);
			Assert.False(EditorPrefs.GetBool("PelreLia.showDecoratorsInHierarchy", true));
			Assert.Equal(unchecked((int)0xFF0000FF), EditorPrefs.GetInt("PelreLia.actions.background"));
			Assert.Equal("es", EditorPrefs.GetString("PelreLia.editorLanguage"));
			Assert.Equal(Color.red, action.backgroundColor);
			GUIHost.drawn.Clear();
			EditorHost.DrawHierarchyWindow();
			Assert.Empty(GUIHost.drawn);

			GUIHost.Click("Use Defaults");
			GUIHost.Answer("Editor Language", "English");
			EditorHost.DrawWindow(preferences);
			Assert.Equal(new Color32(0xDE, 0xDE, 0xDE, 0xFF), (Color32)action.backgroundColor);
			Assert.Equal("en", EditorPrefs.GetString("PelreLia.editorLanguage"));
			GUIHost.drawn.Clear();
			EditorHost.DrawHierarchyWindow();
			Assert.NotEmpty(GUIHost.drawn);
		}

		// Each skin keeps its own block colours
		[Fact]
		public void ProSkinColoursAreKeptApartFromPersonalOnes()
		{
			EditorWindow preferences = SettingsService.OpenUserPreferences("Preferences/PelreLia");
			EditorGUIUtility.isProSkin = true;
			GUIHost.Answer("Data Border", Color.blue);
			EditorHost.DrawWindow(preferences);
			Assert.Equal(unchecked((int)0x0000FFFF), EditorPrefs.GetInt("PelreLia.data.border.pro"));
			Assert.False(EditorPrefs.HasKey("PelreLia.data.border"));
			EditorGUIUtility.isProSkin = false;
			GUIHost.Answer("Data Border", Color.green);
			EditorHost.DrawWindow(preferences);
			EditorGUIUtility.isProSkin = true;
			GUIHost.Click("Use Defaults");
			EditorHost.DrawWindow(preferences);
			Assert.Equal(unchecked((int)0x00FF00FF), EditorPrefs.GetInt("PelreLia.data.border"));
			EditorGUIUtility.isProSkin = false;
			GUIHost.Click("Use Defaults");
			EditorHost.DrawWindow(preferences);
		}
	}
}
