/*
 * Custom inspector for State blocks: a container block editor with one section holding the state's
 * actions. Each OnBlockGUI pass gathers hierarchy events, newly added actions and dirty blocks
 * into flags, applies pending fold requests during Layout, rebuilds the section once if flagged,
 * then draws the actions and saves properties. _actionSection only exists after _OnReload, so
 * destroy and duplicate call it first to work on the current actions. After drawing, a decorator
 * marks a running, previously executed or entry state, and a context menu offers block edits gated
 * by lock state and position.
 */
namespace PelreLia {
    using System;
    using UnityEngine;
    using UnityEditor;

    [CustomEditor(typeof(State))]
    internal sealed class StateEditor : ContainerBlockEditor {
        /// <summary>
        /// Serialized action list handed to the expand and collapse operations.
        /// </summary>
        private SerializedProperty _actions;

        /// <summary>
        /// Computed once in OnLoad from the target object, it names the add-action area drawn in
        /// DrawActions.
        /// </summary>
        private string _addControlName;

        private ContainerSection _actionSection;

        private State state {
            // Null when there is no serialized object or its target is not a State.
            get { return serializedObject == null ? null : serializedObject.targetObject as State; }
        }

        protected override void OnLoad() {
            _addControlName = Control.GetControlName(serializedObject.targetObject, "State.AddAction");
        }

        internal override void _OnReload() {
            UpdateActionSection();
        }

        private void UpdateActionSection() {
            // Each reload replaces the previous section with a new one bound to this editor and
            // updated against the current game object.
            _actionSection = new ActionSection(serializedObject, "actions", "_actions", 0);
            _actionSection.containerEditor = this;
            _actionSection.Update(gameObject, false);
        }

        protected override void OnBlockGUI(int blockIndex, int blockCount) {
            // Some events may cause changes to the hierarchy, so sections update is enqueued.
            bool updateSections = EditorEventManager.ManageEvents(this);
            if (updateSections) {
                _sectionsUpdateRequired = true;
                _modified = true;
            }
            // It creates an empty (unnamed) action if the add button was clicked and enqueues an update of the sections.
            if (ActionSection.ManageNewAction(serializedObject.targetObject)) {
                _sectionsUpdateRequired = true;
                _modified = true;
            }
            // A dirty block is recorded as a prefab modification and enqueues an update of the sections.
            Block block = serializedObject.targetObject as Block;
            if (block != null && block.IsDirty()) {
                block.SetDirty(false);
                // Records the change as a prefab instance modification so it persists on the
                // instance.
                PrefabUtility.RecordPrefabInstancePropertyModifications(block);
                _sectionsUpdateRequired = true;
                _modified = true;
            }

            UpdateProperties();
            Control.owner = state;

            // Evaluate fold/unfold operations
            Event e = Event.current;
            // Fold requests apply only on Layout and only when aimed at this editor's target; the
            // flags are not cleared here.
            if (e.type == EventType.Layout && _foldingTarget == serializedObject.targetObject) {
                if (_foldingOp ==  FoldingOp.ExpandAll) {
                    // The call comes before || so the fold runs even when _modified is already
                    // true.
                    _modified = ExpandAll(_actions) || _modified;
                }
                else if (_foldingOp == FoldingOp.CollapseAll) {
                    _modified = CollapseAll(_actions) || _modified;
                }
            }

            // Update the sections if required.
            if (_sectionsUpdateRequired) {
                _OnReload();
                _sectionsUpdateRequired = false; // They're only updated once in this flow.
            }

            _modified = DrawActions() || _modified;
            _modified = SaveProperties() || _modified;
        }

        private bool DrawActions() {
            // Nested prefab instance state governs both key handling and whether the add area is
            // enabled.
            bool isNestedPrefabInstance = PrefabUtils.IsPrefabInstance(gameObject);
            HandleKeys(_actionSection, isNestedPrefabInstance);
            bool modified = false;
            // Negative space pulls the section header up three pixels.
            Space(-3);
            SectionHeader("Actions", CollapseActions, ExpandActions, false);
            modified = DrawSection(_actionSection, isNestedPrefabInstance);

            bool previousState = GUI.enabled;
            // Adding is disabled in play mode, while a program executes and for nested prefab
            // instances; the previous enabled state is restored afterwards.
            GUI.enabled = !Application.isPlaying && !ProgramExecutor.executing && !isNestedPrefabInstance;
            // Add blocks by button
            bool add = DrawAddArea(_addControlName, _actionSection, false, false);
            if (add) {
                // Records the insertion point in the action section with block index -1 before
                // opening the new-action window.
                BlockInsertion.Set(serializedObject.targetObject, _actionSection.index, -1);
                ActionSection.ShowNewActionWindow(serializedObject.targetObject, this);
            }
            GUI.enabled = previousState;
            return modified;
        }

        protected override void OnReturnKey() {
            // Return opens the new-action window like the add button, but sets no insertion point
            // here.
            ActionSection.ShowNewActionWindow(serializedObject.targetObject, this);
        }

        private void CollapseActions() {
            // Only stores the request; OnBlockGUI applies it on the next Layout pass.
            _foldingOp = FoldingOp.CollapseAll;
            _foldingTarget = serializedObject.targetObject;
        }

        private void ExpandActions() {
            _foldingOp = FoldingOp.ExpandAll;
            _foldingTarget = serializedObject.targetObject;
        }

        internal override void _OnBlockAfterGUI(Rect editorRect, int blockIndex, int blockCount, bool foldout) {
            State state = this.state;
            if (state == null) {
                return;
            }
            // Only the first matching decorator is drawn: running, then executed at least once,
            // then the entry mark for the first block of an enabled state machine.
            if (Application.isPlaying && gameObject.activeInHierarchy && state.executing) {
                DrawExecutingDecorator(editorRect);
            }
            else if (Application.isPlaying && state.executionCount > 0) {
                DrawExecutedDecorator(editorRect);
            }
            else if (gameObject.activeInHierarchy && blockIndex == 0) {
                StateMachine stateMachine = state.container as StateMachine;
                if (stateMachine != null && stateMachine.rootEnabled && stateMachine.enabledInEditor) {
                    DrawEntryDecorator(editorRect);
                }
            }
        }

        protected override void OnReset() {
            // Reset removes orphaned Action blocks.
            this.DestroyOrphanBlocks<Action>();
        }

        internal override void _OnBlockWillBeDestroyed() {
            // Reloading ensures the section exists and reflects current actions before they are
            // destroyed.
            _OnReload();
            // Actions aren't included in Destroy, but included here, so no nested Destroy calls are needed.
            _actionSection.DestroyBlocks();
        }

        internal override Block _OnDuplicateBlock(GameObject gameObject, bool withUndo) {
            // Reload can be needed because the section can have been removed, however inner actions doesn't.
            _OnReload();
            // Duplicate state
            Block clone = BlockEditorUtils.Duplicate(state, gameObject, withUndo);
            // Duplicate actions list
            _actionSection.DuplicateIn(clone as IActionContainer, withUndo);
            // The clone is passed as IActionContainer; a clone that is not one reaches DuplicateIn
            // as null.
            return clone;
        }

        public override GUIStyle GetBlockStyle() {
            return BlockStyles.state;
        }

        public override Color backgroundColor {
            get { return Prefs.states.background; }
        }

        public override Color borderColor {
            get { return Prefs.states.border; }
        }

        public override bool IsActivable() {
            // States are never activable.
            return false;
        }

        internal override string _GetTitle() {
            return state.id;
        }

        public override string GetSuffix() {
            // The suffix is empty when there is no serialized object.
            return serializedObject == null ? "" : "State";
        }

        public override GenericMenu GetContextMenu(
            object menuEvent, int blockIndex, int blockCount, bool locked
        ) {
            GenericMenu menu = new GenericMenu();

            // A locked block disables every item except Help.
            bool available = !locked;
            GenericMenu.MenuFunction2 callback = ResetCallback;
            menu.AddItem("Reset", false, available, callback, menuEvent);

            menu.AddSeparator();
            callback = RemoveCallback;
            menu.AddItem("Remove", false, available, callback, menuEvent);
            callback = InsertNewCallback;
            menu.AddItem("Insert New", false, available, callback, menuEvent);
            callback = CopyCallback;
            menu.AddItem("Copy", false, available, callback, menuEvent);
            // Paste is enabled only when the clipboard holds a State.
            available = !locked && BlockClipboard.block != null && BlockClipboard.block as State != null;
            callback = PasteCallback;
            menu.AddItem("Paste", false, available, callback, menuEvent);
            available = !locked;
            callback = DuplicateCallback;
            menu.AddItem("Duplicate", false, available, callback, menuEvent);
            callback = RenameCallback;
            menu.AddItem("Rename", false, available, callback, menuEvent);
            menu.AddSeparator();

            // Move Up and Move To Top are disabled for the first block, Move Down and Move To
            // Bottom for the last.
            available = !locked && blockIndex > 0;
            callback = MoveToTopCallback;
            menu.AddItem("Move To Top", false, available, callback, menuEvent);
            callback = MoveUpCallback;
            menu.AddItem("Move Up", false, available, callback, menuEvent);
            available = !locked && blockIndex < blockCount - 1;
            callback = MoveDownCallback;
            menu.AddItem("Move Down", false, available, callback, menuEvent);
            callback = MoveToBottomCallback;
            menu.AddItem("Move To Bottom", false, available, callback, menuEvent);
            menu.AddSeparator();

            callback = HelpCallback;
            // Help stays enabled even when locked.
            menu.AddItem("Help", false, true, callback, menuEvent);
            return menu;
        }

        protected override void InsertNewCallback(object o) {
            BlockContextMenuEvent ev = o as BlockContextMenuEvent;
            // Expects a BlockContextMenuEvent; it records where the new block goes, then requests
            // refocus and repaints inspectors so they pick up the insertion.
            BlockInsertion.Set(ev.container, ev.section.index, ev.blockIndex);
            ContainerEditor.refocus = true;
            InspectorUtils.RepaintAllInspectors();
        }
    }
}
