/*
 * Draws and manages the inspector for Block components and their subclasses, and serves as the
 * base that specific block editors extend through virtual hooks such as OnBlockGUI,
 * OnBlockValidate, GetTitle and GetContextMenu. Outside code calls DrawGUI, Validate and
 * CullingTest for each block. Validation and culling only recompute during the Layout event, so
 * the Layout and Repaint passes of one frame see the same messages and visibility. The many
 * PropertyField helpers get a control name from the property and hand the drawing to BlockGUI,
 * sharing one static label object. Most context-menu callbacks queue a pending editor event
 * instead of changing the block list at once, and a static type list built on editor load feeds
 * the Add Block selector.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEditor;
using UnityEngine;

namespace PelreLia
{
	/// <summary>
	/// The second attribute argument makes Unity use this editor for Block and for types derived
	/// from it, unless a more specific editor is registered for that type.
	/// </summary>
	[CustomEditor(typeof(Block), true)]
	public class BlockEditor : BaseEditor
	{
		protected SerializedProperty _foldout;
		protected SerializedProperty enabledInEditor;
		protected string _lastTitle;
		protected string _lastSuffix;

		/// <summary>
		/// Layout rectangle of this block in the inspector, assigned from outside this class;
		/// CullingTest compares it with the inspector's scroll area.
		/// </summary>
		internal Rect rect;
		/// <summary>
		/// Last visibility result from CullingTest, kept so that events other than Layout reuse the
		/// value computed during Layout.
		/// </summary>
		internal bool culled;

		/// <summary>
		/// One label object shared by every block editor instance. The string overloads overwrite
		/// its text right before each draw, so the text is only meaningful for the duration of that
		/// call.
		/// </summary>
		static GUIContent _label = new GUIContent();

		/// <summary>
		/// Messages collected during validation; the list is created lazily by the first
		/// AddMessage, so null simply means nothing was ever added.
		/// </summary>
		List<EditorMessage> _messages;

		/// <summary>
		/// Null when there is no serialized object or its target is not a Block, so callers check
		/// the result before using it.
		/// </summary>
		protected Block block
		{
			get { return serializedObject != null ? serializedObject.targetObject as Block : null; }
		}

		/// <summary>
		/// Calls the block's own reset through reflection by method name, so that name must match a
		/// method on the block. It then re-reads the properties and writes them back, so the
		/// serialized view matches the reset values.
		/// </summary>
		protected override void OnReset()
		{
			var block = this.block;
			if (block != null)
			{
				ReflectionUtils.Invoke(block, "PerformReset", null);
				UpdateProperties();
				SaveProperties();
			}
		}

		/// <summary>
		/// Hides the target before the subclass OnInit hook runs.
		/// </summary>
		internal override void _OnInit()
		{
			HideTarget();
			OnInit();
		}

		/// <summary>
		/// Makes the block editable if needed before hiding the target and running the subclass
		/// OnLoad hook; with no block the hook is skipped entirely.
		/// </summary>
		internal override void _OnLoad()
		{
			var block = this.block;
			if(block == null) return;

			if(!block.IsEditable())
				block.MakeEditable();

			HideTarget();
			OnLoad();
		}

		internal virtual void _OnReload()
		{
		}

		protected virtual void OnBlockGUI(int blockIndex, int blockCount)
		{
		}

		/// <summary>
		/// Public entry point that only forwards to the virtual OnBlockGUI hook, passing the index
		/// and count exactly as the caller gave them.
		/// </summary>
		public void DrawGUI(int blockIndex, int blockCount)
		{
			OnBlockGUI(blockIndex, blockCount);
		}

		protected virtual void OnBlockSceneGUI()
		{
		}

		public void DrawSceneGUI()
		{
			OnBlockSceneGUI();
		}

		protected virtual void OnBlockValidate() {}

		/// <summary>
		/// Messages are rebuilt only on Layout: the list is cleared, then the subclass hook adds
		/// fresh ones through AddMessage, which also ignores non-Layout events, so the later
		/// Repaint pass draws the same list.
		/// </summary>
		public void Validate()
		{
			if(Event.current.type == EventType.Layout)
			{
				ClearMessages();
				OnBlockValidate();
			}
		}

		internal virtual void _OnBlockAfterGUI(Rect rect, int blockIndex, int blockCount, bool foldout)
		{}

		/// <summary>
		/// Opens the rename window only for blocks that implement IIdentifiable, passing both the
		/// cached title and a freshly computed one.
		/// </summary>
		internal virtual void OnBlockRename()
		{
			if(block is IIdentifiable)
			{
				RenameWindow.Show("Rename " + StringUtils.SplitCamelCase(block.GetType().Name), block, _GetTitle(), GetTitle());
			}
		}

		internal virtual void _OnBlockWillBeDestroyed()
		{
		}

		/// <summary>
		/// Subclasses can override this to change how a block is copied; the default delegates to
		/// BlockEditorUtils.Duplicate with the same target object and undo flag.
		/// </summary>
		internal virtual Block _OnDuplicateBlock(GameObject gameObject, bool withUndo)
		{
			return BlockEditorUtils.Duplicate(block, gameObject, withUndo);
		}

		internal Block DuplicateBlockIn(GameObject gameObject, bool withUndo)
		{
			return _OnDuplicateBlock(gameObject, withUndo);
		}

		/// <summary>
		/// The destroy hook runs first, while the block still exists. With undo, the destruction is
		/// recorded so it can be reverted; otherwise the block is destroyed immediately, with asset
		/// destruction allowed. The editor then destroys itself, so nothing should use this
		/// instance afterwards.
		/// </summary>
		internal void DestroyBlock(bool withUndo = true)
		{
			_OnBlockWillBeDestroyed();
			if(block != null)
			{
				if(withUndo)
					Undo.DestroyObjectImmediate(block);
				else
					UnityEngine.Object.DestroyImmediate(block, true);
			}
			UnityEngine.Object.DestroyImmediate(this, true);
		}

		/// <summary>
		/// Runs on editor load because of the attribute. While in play mode, or about to enter it,
		/// the method returns early unless ShowAddBlockWindow has requested a refresh. Nothing in
		/// this class clears that flag once it is set.
		/// </summary>
		[InitializeOnLoadMethod]
		static void RefreshTypesList()
		{
			if(EditorApplication.isPlayingOrWillChangePlaymode && !_refreshRequested) return;

			// Null entries mark section headers in the selector, so the null positions must equal
			// the indices written below. Trace: 0 is null, OnStart to OnDemand fill 1 to 3, 4 is
			// null, List to Variable fill 5 to 8, 9 is null, Command to Timer fill 10 to 19, and
			// 20 is null. Adding a built-in type therefore shifts those header indices.
			var types = new List<Type>();

			types.Add(null);
			types.Add(typeof(OnStart));
			types.Add(typeof(OnUpdate));
			types.Add(typeof(OnDemand));

			types.Add(null);

			types.Add(typeof(List));
			types.Add(typeof(Localization));
			types.Add(typeof(Parameter));
			types.Add(typeof(Variable));

			types.Add(null);

			types.Add(typeof(Command));
			types.Add(typeof(Description));
			types.Add(typeof(Force));
			types.Add(typeof(Key));
			types.Add(typeof(Path));
			types.Add(typeof(Pool));
			types.Add(typeof(Note));
			types.Add(typeof(Ray));
			types.Add(typeof(Separator));
			types.Add(typeof(Timer));

			types.Add(null);

			// StateMachine takes index 21, so appended program types start at index 22.
			types.Add(typeof(StateMachine));

			types.AddRange(TypeQuery.GetProgramTypes());

			// Builds the names in the same order as the types, so _blockTypeNames[n] always labels
			// _blockTypes[n]. Header slots get an empty string until the four writes below replace
			// them.
			var names = types.ConvertAll((obj) => obj != null ? StringUtils.SplitCamelCase(obj.Name) : "");
			names[0] = "FREQUENTLY USED";
			names[4] = "DATA BLOCKS";
			names[9] = "TOOL BLOCKS";
			names[20] = "PROGRAM BLOCKS";

			_blockTypes = types.ToArray();
			_blockTypeNames = names.ToArray();

			// reload block help cache
			HelpUtils.Clear();
			// Refills the cleared help cache for every entry, the null header slots included.
			for(var n = 0; n < _blockTypes.Length; n++)
			{
				HelpUtils.GetSummaryForType(_blockTypes[n], true);
			}
		}

		/// <summary>
		/// Parallel arrays shown by the Add Block selector; both stay null until RefreshTypesList
		/// has run.
		/// </summary>
		static Type[] _blockTypes;
		static string[] _blockTypeNames;
		/// <summary>
		/// Set by ShowAddBlockWindow so that RefreshTypesList also runs during play mode.
		/// </summary>
		static bool _refreshRequested;

		/// <summary>
		/// Declared as Vector3 but built from a Vector2 and passed on as a Vector2, so z is always
		/// zero. These are pixel offsets for decorator icons.
		/// </summary>
		static Vector3 _offset1 = new Vector2(-2, 4);
		static Vector3 _offset2 = new Vector2(-4, 6);

		/// <summary>
		/// Caches the title on first use. If GetTitle returns an empty string, the cache stays
		/// empty and GetTitle runs again on the next call.
		/// </summary>
		internal virtual string _GetTitle()
		{
			if(StringUtils.IsEmptyOrNull(_lastTitle))
				_lastTitle = GetTitle();
			return _lastTitle;
		}

		/// <summary>
		/// The default title is the block's type name split at camel-case boundaries, or an empty
		/// string when there is no block.
		/// </summary>
		public virtual string GetTitle()
		{
			var _block = this.block;
			return _block != null? StringUtils.SplitCamelCase(_block.GetType().Name) : "";
		}

		public virtual string GetSuffix()
		{
			return "";
		}

		public virtual bool IsFoldable()
		{
			return true;
		}

		public virtual bool IsActivable()
		{
			return true;
		}

		public virtual GUIStyle GetBlockStyle()
		{
			return BlockStyles.program;
		}

		public virtual Color backgroundColor
		{
			get { return Prefs.programs.background; }
		}

		public virtual Color borderColor
		{
			get { return Prefs.programs.border; }
		}

		/// <summary>
		/// By default no context menu is offered; subclasses return a GenericMenu built for the
		/// given block position and lock state.
		/// </summary>
		public virtual GenericMenu GetContextMenu(object menuEvent, int blockIndex, int blockCount, bool locked)
		{
			return null;
		}

		public virtual Texture2D GetContextMenuIcon()
		{
			return EditorResources.gear;
		}

		/// <summary>
		/// Recomputes only during Layout. A block is culled when its top is below the visible
		/// bottom, or when it lies entirely above the visible top, and a zero-height rect is never
		/// culled. Example, with a scroll area spanning y 100 to 500: a block at y 600 is culled,
		/// one from 40 to 90 is culled, and one from 80 to 130 stays visible.
		/// </summary>
		internal bool CullingTest()
		{
			if(Event.current.type == EventType.Layout)
			{
				var scrollRect = Inspector.scrollRect;
				bool culled = rect.y > scrollRect.yMax;
				culled |= rect.y < scrollRect.y && rect.yMax < scrollRect.y;
				culled &= rect.height > 0;
				this.culled = culled;
			}
			return culled;
		}

		protected void Label(string text, bool bold = false)
		{
			BlockGUI.Label(text, bold);
		}

		protected void Label(GUIContent label, bool bold = false)
		{
			BlockGUI.Label(label, bold);
		}

		protected void SeparatorLabel(GUIContent label, bool separator = true)
		{
			BaseGUI.SeparatorLabel(label, separator);
		}

		/// <summary>
		/// Reuses the shared static label instead of allocating a new GUIContent on each call.
		/// </summary>
		protected void SeparatorLabel(string text, bool separator = true)
		{
			_label.text = text;
			BaseGUI.SeparatorLabel(_label, separator);
		}

		/// <summary>
		/// Each PropertyField overload first asks Control for a name tied to the property, then
		/// hands that name to BlockGUI together with the drawing arguments.
		/// </summary>
		protected void PropertyField(SerializedProperty property, GUIContent label, Type valueType)
		{
			string controlName = Control.GetControlName(property);
			BlockGUI.PropertyField(controlName, property, label, valueType);
		}

		protected void PropertyField(SerializedProperty property, GUIContent label, Type valueType, string[] options)
		{
			string controlName = Control.GetControlName(property);
			BlockGUI.PropertyField(controlName, property, label, valueType, options);
		}
		
		protected void PropertyField<T>(SerializedProperty property, GUIContent label)
		{
			string controlName = Control.GetControlName(property);
			BlockGUI.PropertyField(controlName, property, label, typeof(T));
		}
		
		protected void PropertyField(SerializedProperty property, GUIContent label, ToggleType toggleType)
		{
			string controlName = Control.GetControlName(property);
			BlockGUI.PropertyField(controlName, property, label, toggleType);
		}

		protected void PropertyField(SerializedProperty property, GUIContent label, string[] options)
		{
			string controlName = Control.GetControlName(property);
			BlockGUI.PropertyField(controlName, property, label, options);
		}

		protected void PropertyField(SerializedProperty property, GUIContent label, string[] options, int[] values)
		{
			string controlName = Control.GetControlName(property);
			BlockGUI.DrawProperty(controlName, property, label, options, values);
		}

		protected void PropertyField(SerializedProperty property, GUIContent label, PopupContent content)
		{
			string controlName = Control.GetControlName(property);
			BlockGUI.DrawProperty(controlName, property, label, content.names, content.values);
		}
		
		/// <summary>
		/// Overloads that take a variable property save its object reference before drawing and
		/// compare it afterwards, setting _modified when the linked variable changed. The OR keeps
		/// a true value set earlier in the same pass from being cleared by a later field that did
		/// not change.
		/// </summary>
		protected void PropertyField(SerializedProperty property, GUIContent label, SerializedProperty variableProperty)
		{
			var controlName = Control.GetControlName(property);
			var value = variableProperty.objectReferenceValue;
			BlockGUI.PropertyField(controlName, property, label, variableProperty);
			_modified = variableProperty.objectReferenceValue != value || _modified;
		}

		protected void PropertyField(SerializedProperty property, GUIContent label, SerializedProperty variableProperty, Type valueType, string[] options = null)
		{
			var controlName = Control.GetControlName(property);
			var value = variableProperty.objectReferenceValue;
			BlockGUI.PropertyField(controlName, property, label, variableProperty, valueType, options);
			_modified = variableProperty.objectReferenceValue != value || _modified;
		}

		protected void PropertyField<T>(SerializedProperty property, GUIContent label, SerializedProperty variableProperty, string[] options = null)
		{
			var controlName = Control.GetControlName(property);
			var value = variableProperty.objectReferenceValue;
			BlockGUI.PropertyField(controlName, property, label, variableProperty, typeof(T), options);
			_modified = variableProperty.objectReferenceValue != value || _modified;
		}

		protected void PropertyField(SerializedProperty property, GUIContent label, SerializedProperty variableProperty, Type valueType, EnumPopupType enumPopupType)
		{
			var controlName = Control.GetControlName(property);
			var value = variableProperty.objectReferenceValue;
			BlockGUI.PropertyField(controlName, property, label, variableProperty, valueType, enumPopupType);
			_modified = variableProperty.objectReferenceValue != value || _modified;
		}

		protected void PropertyField<T>(SerializedProperty property, GUIContent label, SerializedProperty variableProperty, EnumPopupType enumPopupType)
		{
			var controlName = Control.GetControlName(property);
			var value = variableProperty.objectReferenceValue;
			BlockGUI.PropertyField(controlName, property, label, variableProperty, typeof(T), enumPopupType);
			_modified = variableProperty.objectReferenceValue != value || _modified;
		}

		protected void PropertyField(SerializedProperty property, GUIContent label, SerializedProperty variableProperty, EnumPopupType enumPopupType)
		{
			var controlName = Control.GetControlName(property);
			var value = variableProperty.objectReferenceValue;
			BlockGUI.PropertyField(controlName, property, label, variableProperty, enumPopupType);
			_modified = variableProperty.objectReferenceValue != value || _modified;
		}

		protected void PropertyField(SerializedProperty property, GUIContent label, EnumPopupType enumPopupType)
		{
			var controlName = Control.GetControlName(property);
			BlockGUI.PropertyField(controlName, property, label, enumPopupType);
		}

		protected void PropertyField(SerializedProperty property, GUIContent label, SerializedProperty variableProperty, ToggleType toggleType)
		{
			var controlName = Control.GetControlName(property);
			var value = variableProperty.objectReferenceValue;
			BlockGUI.PropertyField(controlName, property, label, variableProperty, toggleType);
			_modified = variableProperty.objectReferenceValue != value || _modified;
		}

		protected void PropertyField(SerializedProperty property, GUIContent label, SerializedProperty variableProperty, string[] options)
		{
			var controlName = Control.GetControlName(property);
			var value = variableProperty.objectReferenceValue;
			BlockGUI.PropertyField(controlName, property, label, variableProperty, options);
			_modified = variableProperty.objectReferenceValue != value || _modified;
		}

		protected void PropertyField(SerializedProperty property, GUIContent label, SerializedProperty variableProperty, FilePanelType filePanelType, string panelTitle)
		{
			var controlName = Control.GetControlName(property);
			var value = variableProperty.objectReferenceValue;
			BlockGUI.PropertyField(controlName, property, label, variableProperty, filePanelType, panelTitle);
			_modified = variableProperty.objectReferenceValue != value || _modified;
		}

		/// <summary>
		/// The typed null selects the GUIContent overload of BlockGUI and leaves the label choice
		/// to BlockGUI.
		/// </summary>
		protected void PropertyField(SerializedProperty property)
		{
			var controlName = Control.GetControlName(property);
			BlockGUI.PropertyField(controlName, property, (GUIContent)null);
		}

		protected void PropertyField(SerializedProperty property, SerializedProperty variableProperty)
		{
			var controlName = Control.GetControlName(property);
			BlockGUI.PropertyField(controlName, property, null, variableProperty);
		}

		protected void PropertyField(GUIContent label, SerializedProperty property)
		{
			var controlName = Control.GetControlName(property);
			BlockGUI.PropertyField(controlName, property, label);
		}

		protected void PropertyField(GUIContent label, SerializedProperty property, ToggleType toggleType)
		{
			var controlName = Control.GetControlName(property);
			BlockGUI.PropertyField(controlName, property, label, toggleType);
		}

		protected void PropertyField(GUIContent label, SerializedProperty property, EnumPopupType popupType)
		{
			var controlName = Control.GetControlName(property);
			BlockGUI.PropertyField(controlName, property, label, popupType);
		}

		protected void PropertyField(GUIContent label, SerializedProperty property, SerializedProperty variableProperty)
		{
			var controlName = Control.GetControlName(property);
			BlockGUI.PropertyField(controlName, property, label, variableProperty);
		}

		protected void PropertyField(GUIContent label, SerializedProperty property, Type type)
		{
			var controlName = Control.GetControlName(property);
			BlockGUI.PropertyField(controlName, property, label, type);
		}

		protected void PropertyField<T>(GUIContent label, SerializedProperty property)
		{
			var controlName = Control.GetControlName(property);
			BlockGUI.PropertyField(controlName, property, label, typeof(T));
		}

		protected void PropertyField(GUIContent label, SerializedProperty property, SerializedProperty variableProperty, Type type)
		{
			var controlName = Control.GetControlName(property);
			BlockGUI.PropertyField(controlName, property, label, variableProperty, type);
		}

		protected void PropertyField<T>(GUIContent label, SerializedProperty property, SerializedProperty variableProperty)
		{
			var controlName = Control.GetControlName(property);
			BlockGUI.PropertyField(controlName, property, label, variableProperty, typeof(T));
		}

		protected void PropertyField(GUIContent label, SerializedProperty property, SerializedProperty variableProperty, EnumPopupType popupType)
		{
			var controlName = Control.GetControlName(property);
			BlockGUI.PropertyField(controlName, property, label, variableProperty, popupType);
		}

		protected void PropertyField(GUIContent label, SerializedProperty property, SerializedProperty variableProperty, ToggleType toggleType)
		{
			var controlName = Control.GetControlName(property);
			BlockGUI.PropertyField(controlName, property, label, variableProperty, toggleType);
		}

		/// <summary>
		/// The text is written into the shared label just before the call, so BlockGUI sees the
		/// text passed here and not one left over from another field.
		/// </summary>
		protected void PropertyField(string text, SerializedProperty property)
		{
			_label.text = text;
			var controlName = Control.GetControlName(property);
			BlockGUI.PropertyField(controlName, property, _label);
		}

		protected void PropertyField(string text, SerializedProperty property, SerializedProperty variableProperty)
		{
			_label.text = text;
			var controlName = Control.GetControlName(property);
			var value = variableProperty.objectReferenceValue;
			BlockGUI.PropertyField(controlName, property, _label, variableProperty);
			_modified = variableProperty.objectReferenceValue != value || _modified;
		}

		/// <summary>
		/// Unlike its neighbours, this overload passes the raw text to a BlockGUI overload that
		/// takes a string, and it does not check for a change in the variable reference.
		/// </summary>
		protected void PropertyField(string text, SerializedProperty property, SerializedProperty variableProperty, Type type)
		{
			var controlName = Control.GetControlName(property);
			BlockGUI.PropertyField(text, controlName, property, variableProperty, type);
		}

		protected void PropertyField<T>(string text, SerializedProperty property, SerializedProperty variableProperty)
		{
			var controlName = Control.GetControlName(property);
			BlockGUI.PropertyField(text, controlName, property, variableProperty, typeof(T));
		}

		/// <summary>
		/// The short overloads from here on all go through the string-based overload above, with
		/// null text and, where none is given, a null variable property; the casts pick which
		/// overload is meant.
		/// </summary>
		protected void PropertyField(SerializedProperty property, SerializedProperty variableProperty, Type type)
		{
			PropertyField((string)null, property, variableProperty, type);
		}

		protected void PropertyField<T>(SerializedProperty property, SerializedProperty variableProperty)
		{
			PropertyField((string)null, property, variableProperty, typeof(T));
		}

		protected void PropertyField(SerializedProperty property, Type type)
		{
			PropertyField((string)null, property, (SerializedProperty)null, type);
		}

		protected void PropertyField<T>(SerializedProperty property)
		{
			PropertyField((string)null, property, (SerializedProperty)null, typeof(T));
		}

		protected void PropertyField(string text, SerializedProperty property, Type type)
		{
			PropertyField(text, property, (SerializedProperty)null, type);
		}

		/// <summary>
		/// The label text is set after the control name is computed but before drawing, which is
		/// the only point where BlockGUI reads it.
		/// </summary>
		protected void PropertyField(string text, SerializedProperty property, Type type, string[] options)
		{
			var controlName = Control.GetControlName(property);
			_label.text = text;
			BlockGUI.PropertyField(controlName, property, _label, type, options);
		}

		protected void PropertyField<T>(string text, SerializedProperty property)
		{
			PropertyField(text, property, (SerializedProperty)null, typeof(T));
		}

		protected void PropertyField(string text, SerializedProperty property, string[] options)
		{
			var controlName = Control.GetControlName(property);
			_label.text = text;
			BlockGUI.PropertyField(controlName, property, _label, options);
		}

		protected void PropertyField(string text, SerializedProperty property, string[] options, int[] values)
		{
			var controlName = Control.GetControlName(property);
			_label.text = text;
			BlockGUI.DrawProperty(controlName, property, _label, options, values);
		}

		protected void PropertyField(string text, SerializedProperty property, PopupContent content)
		{
			var controlName = Control.GetControlName(property);
			_label.text = text;
			BlockGUI.DrawProperty(controlName, property, _label, content.names, content.values);
		}

		protected void PropertyField(string text, SerializedProperty property, SerializedProperty variableProperty, Type type, string[] options)
		{
			var controlName = Control.GetControlName(property);
			_label.text = text;
			BlockGUI.PropertyField(controlName, property, _label, variableProperty, type, options);
		}

		protected void PropertyField<T>(string text, SerializedProperty property, SerializedProperty variableProperty, string[] options)
		{
			var controlName = Control.GetControlName(property);
			_label.text = text;
			BlockGUI.PropertyField(controlName, property, _label, variableProperty, typeof(T), options);
		}

		protected void PropertyField(string text, SerializedProperty property, SerializedProperty variableProperty, string[] options)
		{
			var controlName = Control.GetControlName(property);
			_label.text = text;
			var value = variableProperty.objectReferenceValue;
			BlockGUI.PropertyField(controlName, property, _label, variableProperty, options);
			_modified = variableProperty.objectReferenceValue != value || _modified;
		}
	
		protected void PropertyField(string text, SerializedProperty property, EnumPopupType popupType)
		{
			var controlName = Control.GetControlName(property);
			_label.text = text;
			BlockGUI.PropertyField(controlName, property, _label, popupType);
		}

		protected void PropertyField(string text, SerializedProperty property, SerializedProperty variableProperty, EnumPopupType popupType)
		{
			var controlName = Control.GetControlName(property);
			_label.text = text;
			var value = variableProperty.objectReferenceValue;
			BlockGUI.PropertyField(controlName, property, _label, variableProperty, popupType);
			_modified = variableProperty.objectReferenceValue != value || _modified;
		}

		protected void PropertyField(string text, SerializedProperty property, ToggleType toggleType)
		{
			var controlName = Control.GetControlName(property);
			_label.text = text;
			BlockGUI.PropertyField(controlName, property, _label, toggleType);
		}

		protected void PropertyField(string text, SerializedProperty property, SerializedProperty variableProperty, ToggleType toggleType)
		{
			var controlName = Control.GetControlName(property);
			_label.text = text;
			var value = variableProperty.objectReferenceValue;
			BlockGUI.PropertyField(controlName, property, _label, variableProperty, toggleType);
			_modified = variableProperty.objectReferenceValue != value || _modified;
		}

		protected void DrawVector2MaskProperty(SerializedProperty property, GUIContent label, SerializedProperty variableProperty)
		{
			var controlName = Control.GetControlName(property);
			BlockGUI.Vector2MaskProperty(controlName, property, label, variableProperty);
		}

		protected void DrawVector2MaskProperty(SerializedProperty property, string text, SerializedProperty variableProperty)
		{
			var controlName = Control.GetControlName(property);
			_label.text = text;
			BlockGUI.Vector2MaskProperty(controlName, property, _label, variableProperty);
		}

		protected void DrawVector3MaskProperty(SerializedProperty property, GUIContent label, SerializedProperty variableProperty)
		{
			var controlName = Control.GetControlName(property);
			BlockGUI.Vector3MaskProperty(controlName, property, label, variableProperty);
		}

		protected void DrawVector3MaskProperty(SerializedProperty property, string text, SerializedProperty variableProperty)
		{
			var controlName = Control.GetControlName(property);
			_label.text = text;
			BlockGUI.Vector3MaskProperty(controlName, property, _label, variableProperty);
		}

		/// <summary>
		/// Draws the property as a reference restricted to Variable; the one-argument form below
		/// uses "Variable" as the label text.
		/// </summary>
		protected void VariableField(string text, SerializedProperty property)
		{
			var controlName = Control.GetControlName(property);
			BlockGUI.PropertyField(text, controlName, property, typeof(Variable));
		}

		protected void VariableField(SerializedProperty property)
		{
			var controlName = Control.GetControlName(property);
			BlockGUI.PropertyField("Variable", controlName, property, typeof(Variable));
		}

		/// <summary>
		/// The DataType and optional value type are forwarded unchanged, and indirect defaults to
		/// false; the shortest form below passes a null value type.
		/// </summary>
		protected void VariableField(string text, SerializedProperty property, DataType dataType, Type type, bool indirect = false)
		{
			var controlName = Control.GetControlName(property);
			BlockGUI.VariableField(text, controlName, property, dataType, type, indirect);
		}

		protected void VariableField<T>(string text, SerializedProperty property, DataType dataType, bool indirect = false)
		{
			var controlName = Control.GetControlName(property);
			BlockGUI.VariableField(text, controlName, property, dataType, typeof(T), indirect);
		}

		protected void VariableField(string text, SerializedProperty property, DataType dataType, bool indirect = false)
		{
			var controlName = Control.GetControlName(property);
			BlockGUI.VariableField(text, controlName, property, dataType, null, indirect);
		}

		/// <summary>
		/// Same pattern as VariableField, but restricted to Parameter references, with "Parameter"
		/// as the default label text.
		/// </summary>
		protected void ParameterField(string text, SerializedProperty property)
		{
			var controlName = Control.GetControlName(property);
			BlockGUI.PropertyField(text, controlName, property, typeof(Parameter));
		}

		protected void ParameterField(SerializedProperty property)
		{
			var controlName = Control.GetControlName(property);
			BlockGUI.PropertyField("Parameter", controlName, property, typeof(Parameter));
		}

		protected void PopupLabel(Rect rect, SerializedProperty property, string[] options)
		{
			var controlName = Control.GetControlName(property);
			BlockGUI.PopupLabel(rect, controlName, property, options);
		}

		protected void PopupLabel(SerializedProperty property, string[] options, bool onlyPopup = false)
		{
			var controlName = Control.GetControlName(property);
			BlockGUI.PopupLabel(controlName, property, options, onlyPopup);
		}

		protected void PopupLabel(SerializedProperty property, string[] options, int[] values, bool onlyPopup = false, string text = null)
		{
			var controlName = Control.GetControlName(property);
			BlockGUI.PopupLabel(controlName, property, options, values, onlyPopup, text);
		}

		protected void PopupLabel(SerializedProperty property, bool onlyPopup = false)
		{
			var controlName = Control.GetControlName(property);
			BlockGUI.PopupLabel(controlName, property, onlyPopup);
		}

		protected void PopupLabel(SerializedProperty property, PopupContent content, bool onlyPopup = false, string text = null)
		{
			var controlName = Control.GetControlName(property);
			BlockGUI.PopupLabel(controlName, property, content.names, content.values, onlyPopup, text);
		}

		/// <summary>
		/// An index-based popup that does not write to any property; it returns the chosen index,
		/// which the caller must store itself.
		/// </summary>
		protected int PopupLabel(string controlName, int index, string[] options, bool onlyPopup = false, bool prefabOverride = false)
		{
			return BlockGUI.PopupLabel(controlName, index, options, onlyPopup, prefabOverride);
		}

		/// <summary>
		/// Both shader popups pass this editor instance to BlockGUI along with the property and
		/// label.
		/// </summary>
		void ShaderPopup(SerializedProperty property, GUIContent label)
		{
			var controlName = Control.GetControlName(property);
			BlockGUI.ShaderPopup(controlName, property, label, this);
		}

		protected void ShaderPopup(string text, SerializedProperty property)
		{
			var controlName = Control.GetControlName(property);
			_label.text = text;
			BlockGUI.ShaderPopup(controlName, property, _label, this);
		}

		/// <summary>
		/// Writes the chosen shader into the property that BlockGUI last stored in its static
		/// _shaderProperty, then saves it. Nothing happens if either the shader or that property is
		/// null.
		/// </summary>
		void OnSelectedShaderPopup(string command, Shader shader)
		{
			if(shader == null) return;

			var shaderProperty = BlockGUI._shaderProperty;
			if(shaderProperty == null) return;

			shaderProperty.objectReferenceValue = shader;
			shaderProperty.serializedObject.Save();
		}

		/// <summary>
		/// Accepted only during Layout, matching Validate. A message already in the list is not
		/// added again and keeps its earlier parameters; a new one gets the given parameters stored
		/// on the message object itself before it is added.
		/// </summary>
		public void AddMessage(EditorMessage message, params string[] parameters)
		{
			if(Event.current.type != EventType.Layout) return;

			if(_messages == null) _messages = new List<EditorMessage>();
			if(!_messages.Contains(message))
			{
				message.parameters = parameters;
				_messages.Add(message);
			}
		}

		protected void ClearMessages()
		{
			if(_messages != null) _messages.Clear();
		}

		protected bool HasMessages()
		{
			return _messages != null && _messages.Count > 0;
		}

		/// <summary>
		/// Returns false and draws nothing when there are no messages. Otherwise it draws an
		/// optional spaced separator, then each message in order, then trailing space, and returns
		/// true.
		/// </summary>
		protected bool DrawMessages(bool drawSeparator = true)
		{
			if(_messages == null || _messages.Count == 0) return false;

			if(drawSeparator)
			{
				Space(1);
				InnerSeparator();
				Space(2);
			}

			for(var n = 0; n < _messages.Count; n++)
				BlockGUI.Message(_messages[n]);

			Space(2);

			return true;
		}

		/// <summary>
		/// Places the texture just left of editorRect, moved by the offset and one extra pixel
		/// down. Example: with editorRect.x at 20, a 16-pixel-wide texture and an offset of (-2,
		/// 4), the icon's x is 20 - 16 - 2 = 2, and its y is five pixels below the rect's top.
		/// </summary>
		protected void DrawDecorator(Rect editorRect, Texture texture, Color textureColor, Vector2 offset)
		{
			var rect = editorRect;
			rect.width = texture.width;
			rect.height = texture.height;
			rect.x -= texture.width;
			rect.x += offset.x;
			rect.y += 1 + offset.y;

			// The previous GUI color is saved here and restored at the end, so later controls are
			// not tinted.
			Color color = GUI.color;

			GUI.color = textureColor;
			// The same texture is drawn three times in the same place, so a translucent tint
			// stacks into a stronger color.
			GUI.DrawTexture(rect, texture);
			GUI.DrawTexture(rect, texture);
			GUI.DrawTexture(rect, texture);

			GUI.color = color;
		}

		protected void DrawEntryDecorator(Rect editorRect)
		{
			Color color = EditorStyles.label.normal.textColor;
			color.a = 0.3f;
			// Calling DrawDecorator twice, each call drawing three times, stacks the arrow at 0.3
			// alpha six times.
			DrawDecorator(editorRect, EditorResources.rightArrow, color, _offset1);
			DrawDecorator(editorRect, EditorResources.rightArrow, color, _offset1);
		}

		protected void DrawExecutingDecorator(Rect editorRect)
		{
			DrawDecorator(editorRect, EditorResources.rightArrow, Prefs.playColor, _offset1);
		}

		protected void DrawExecutedDecorator(Rect editorRect)
		{
			DrawDecorator(editorRect, EditorResources.actionExecuted, Prefs.tickColor, _offset2);
		}

		/// <summary>
		/// The click area is a 15-pixel strip to the left of the editor rect. A mouse-down there
		/// flips the state and consumes the event so that no other control handles it. wasEnabled
		/// follows the new state, so the marker matches it in the same frame. The caller must store
		/// the returned value.
		/// </summary>
		protected bool BreakpointToggle(Rect editorRect, bool enabled)
		{
			bool wasEnabled = enabled;

			var rect = editorRect;
			rect.x -= 15;
			rect.width = 15;
			if(Event.current.type == EventType.MouseDown && rect.IsMouseOver())
			{
				enabled = !enabled;
				wasEnabled = enabled;
				Event.current.Use();
			}

			if(wasEnabled)
			{
				DrawBreakpointDecorator(editorRect);
				// On the Pro skin the marker is drawn a second time over the first.
				if(EditorGUIUtility.isProSkin) DrawBreakpointDecorator(editorRect);
			}

			return enabled;
		}

		/// <summary>
		/// The icon's left edge sits its own width plus two pixels to the left of the rect, and
		/// four pixels below the rect's top; it is drawn once in the breakpoint color.
		/// </summary>
		protected void DrawBreakpointDecorator(Rect editorRect)
		{
			var texture = EditorResources.breakpoint;

			var rect = editorRect;
			rect.width = texture.width;
			rect.height = texture.height;
			rect.x -= texture.width + 2;
			rect.y += 4;

			var color = GUI.color;
			GUI.color = Prefs.breakpointColor;
			GUI.DrawTexture(rect, texture);
			GUI.color = color;
		}

		/// <summary>
		/// Resets the clicked block, then marks both the container editor and the section's editor
		/// at that index as modified and runs that editor's OnReset. That editor is taken from the
		/// section and need not be this instance.
		/// </summary>
		protected virtual void ResetCallback(object o)
		{
			var data = o as BlockContextMenuEvent;

			if(data.block != null)
			{
				BlockEditorUtils.ResetBlock(data.block);
				var containerEditor = data.containerEditor as BaseEditor;
				if(containerEditor != null) containerEditor._modified = true;
				var blockEditor = data.section.editors[data.blockIndex];
				if(blockEditor != null) 
				{
					blockEditor._modified = true;
					blockEditor.OnReset();
				}
			}
		}

		/// <summary>
		/// This callback and the move, duplicate, copy and paste callbacks only assign a pending
		/// event on EditorEventManager instead of changing the block list inside the menu callback;
		/// each assignment overwrites any event already stored there.
		/// </summary>
		internal static void RemoveCallback(object o)
		{
			var data = o as BlockContextMenuEvent;
			EditorEventManager.pendingEvent = new RemoveBlockEvent(data.containerEditor, data.section, data.block, data.blockIndex);
		}
		
		/// <summary>
		/// Records the container, section index and block index where the new block should go,
		/// requests a refocus and repaints inspectors, then opens the type selector for the
		/// container.
		/// </summary>
		protected virtual void InsertNewCallback(object o)
		{
			var data = o as BlockContextMenuEvent;
			BlockInsertion.Set(data.container, data.section.index, data.blockIndex);
			ContainerEditor.refocus = true;
			InspectorUtils.RepaintAllInspectors();
			ShowAddBlockWindow(data.container);
		}

		protected static void MoveToTopCallback(object o)
		{
			var data = o as BlockContextMenuEvent;
			// A target index of 0 moves the block to the top of its section.
			EditorEventManager.pendingEvent = new MoveBlockEvent(data.containerEditor, data.section, data.block, data.blockIndex, 0);
		}

		protected static void MoveUpCallback(object o)
		{
			var data = o as BlockContextMenuEvent;
			EditorEventManager.pendingEvent = new MoveBlockUpEvent(data.containerEditor, data.section, data.blockIndex);
		}

		protected static void MoveDownCallback(object o)
		{
			var data = o as BlockContextMenuEvent;
			EditorEventManager.pendingEvent = new MoveBlockDownEvent(data.containerEditor, data.section, data.blockIndex);
		}
		
		protected static void MoveToBottomCallback(object o)
		{
			var data = o as BlockContextMenuEvent;
			// The target index equals the current array size, one past the last valid index, which
			// asks for the block to be placed after every other block.
			EditorEventManager.pendingEvent = new MoveBlockEvent(data.containerEditor, data.section, data.block, data.blockIndex, data.section.blocksProperty.arraySize);
		}

		protected static void DuplicateCallback(object o)
		{
			var data = o as BlockContextMenuEvent;
			EditorEventManager.pendingEvent = new DuplicateBlockEvent(data.containerEditor, data.section, data.block, data.blockIndex);
		}

		protected static void CopyCallback(object o)
		{
			var data = o as BlockContextMenuEvent;
			EditorEventManager.pendingEvent = new CopyBlockEvent(data.containerEditor, data.block, data.section, data.blockIndex);
		}

		protected static void PasteCallback(object o)
		{
			var data = o as BlockContextMenuEvent;
			EditorEventManager.pendingEvent = new PasteBlockEvent(data.containerEditor, data.section, data.blockIndex);
		}

		/// <summary>
		/// Unlike OnBlockRename, this path also requires AcceptsRename and passes the block's
		/// control id instead of titles.
		/// </summary>
		protected virtual void RenameCallback(object o)
		{
			var data = o as BlockContextMenuEvent;

			var block = data.block as IIdentifiable;
			if(block == null || !block.AcceptsRename()) return;

			RenameWindow.Show("Rename " + StringUtils.SplitCamelCase(data.block.GetType().Name), data.block, block.GetIdForControls());
		}
		
		protected virtual void ToggleDescriptionCallback(object o)
		{
			ToggleBlockProperty(o, "_showDescription");
		}

		/// <summary>
		/// Flips the named boolean on a new SerializedObject of the clicked block and saves it; if
		/// no property has that name, it returns without changing anything.
		/// </summary>
		internal static void ToggleBlockProperty(object o, string propertyName)
		{
			var data = o as BlockContextMenuEvent;

			var so = new SerializedObject(data.block);
			if(so == null) return;

			var prop = so.GetProperty(propertyName);
			if(prop == null) return;

			prop.boolValue = !prop.boolValue;
			so.Save();
		}

		/// <summary>
		/// Opens help for the clicked block's concrete runtime type, not for the base Block type.
		/// </summary>
		internal static void HelpCallback(object o)
		{
			var data = o as BlockContextMenuEvent;
			HelpUtils.ShowHelpForType(data.block.GetType());
		}

		/// <summary>
		/// Builds the type lists on first use and forces that build even in play mode. It then sets
		/// up the shared TypeSelector: it marks it as adding, shows it with the header-separated
		/// names, and only afterwards assigns the target and the base type Block.
		/// </summary>
		public static void ShowAddBlockWindow(UnityEngine.Object target)
		{
			if(_blockTypeNames == null)
			{
				_refreshRequested = true;
				RefreshTypesList();
			}

			TypeSelector.adding = true;
			TypeSelector.Show("Add Block", _blockTypeNames, _blockTypes, _PREFS_KEY);
			TypeSelector.target = target;
			TypeSelector.type = typeof(Block);
		}

		static string _PREFS_KEY = "PelreLia.BlockSelector";
	}
}
