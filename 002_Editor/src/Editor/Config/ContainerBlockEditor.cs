using System;

using UnityEngine;
using UnityEditor;

namespace PelreLia
{
	/// <summary>
	/// Container-specific BlockEditor implementation
	/// </summary>
	public abstract class ContainerBlockEditor : BlockEditor
	{
		protected enum FoldingOp
		{
			None,

			ExpandAll,
			CollapseAll
		}

		protected bool _sectionsUpdateRequired = false;

		/// <summary>
		/// Static, so one pending fold request is shared by every editor of this type; ExpandAll
		/// and CollapseAll clear it.
		/// </summary>
		protected static UnityEngine.Object _foldingTarget = null;
		protected static Type _foldingType = null;
		protected static FoldingOp _foldingOp = FoldingOp.None;

		internal override void _OnLoad() {
			// Skip, if updating an unsaved prefab / deleted object
			if (serializedObject.targetObject == null) return;

			// Set before OnLoad so sections are rebuilt on the next draw even if OnLoad changes
			// nothing.
			_sectionsUpdateRequired = true;

			_gameObject_cached = gameObject;

			// Any pending drop is ended before the target is hidden and OnLoad runs.
			DragAndDropUtils.EndDrop();
			HideTarget();

			OnLoad();
		}
		/// <summary>
		/// Draw a header for a section
		/// </summary>
		/// <param name="text">The header name</param>
		/// <param name="CollapseDelegate">The delegate to call when collapsing the box</param>
		/// <param name="ExpandDelegate">The delegate to call when expanding the box</param>
		/// <param name="separator">Draw a separator line above the header</param>
		internal void SectionHeader(string text, ContainerEditor.FoldingDelegate CollapseDelegate, ContainerEditor.FoldingDelegate ExpandDelegate, bool separator = true) {
			ContainerEditor.SectionHeader(text, CollapseDelegate, ExpandDelegate, separator);
		}

		protected bool DrawSection(ContainerSection section, bool locked) {
			return ContainerEditor.DrawSection(this, section, locked);
		}
		/// <summary>
		/// Draws an "Add new block" area
		/// </summary>
		/// <param name="controlName">The area's name, for key handling</param>
		/// <param name="section">The section this controller belongs to</param>
		/// <param name="hideCursor">Don't draw a cursor over the control</param>
		/// <param name="hideButton">Don't draw a button in the control</param>
		protected bool DrawAddArea(string controlName, ContainerSection section = null, bool hideCursor = false, bool hideButton = false) {
			return ContainerEditor.DrawAddArea(controlName, section, hideCursor, hideButton);
		}

		protected void HandleKeys(ContainerSection section, bool locked) {
			// The Return key goes to OnReturnKey, which does nothing unless overridden.
			ContainerEditor.HandleKeys(this, section, new ContainerEditor.ReturnKeyDelegate(OnReturnKey), locked);
			ContainerEditor.HandlePaste(this, section, locked);
		}

		protected virtual void OnReturnKey() {}

		protected bool ExpandAll(SerializedProperty blocksProperty) {
			bool result = ContainerEditor.ExpandAll(blocksProperty);

			// OR-ed so an update already pending is kept when this call changed nothing.
			_sectionsUpdateRequired |= result;

			_foldingTarget = null;
			_foldingOp = FoldingOp.None;

			// The forced redraw happens even when nothing was expanded.
			ContainerEditor.forceDrawAll = true;

			return result;
		}

		protected bool CollapseAll(SerializedProperty blocksProperty) {
			bool result = ContainerEditor.CollapseAll(blocksProperty);

			_sectionsUpdateRequired |= result;

			_foldingTarget = null;
			_foldingOp = FoldingOp.None;

			ContainerEditor.forceDrawAll = true;

			return result;
		}

		protected void DestroyOrphanBlocks<T>() where T : Block {
			BlockEditorUtils.DestroyOrphanBlocks<T>(gameObject);
		}
	}
}
