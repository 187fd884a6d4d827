/*
 * Draws the block lists of a container's sections in the inspector and turns user input on them
 * into editor events. DrawSection runs once per GUI event for each section: it draws each block's
 * title row through DrawTitle and ContextMenuIcon, then the block body, and places thin drop areas
 * between blocks so drags can move, copy or add blocks. Drops, deletes, copies and pastes are not
 * applied in place. They are stored in EditorEventManager.pendingEvent, and drop handling backs
 * off while an event is still pending. Keyboard focus and insertion position are shared through
 * BlockInsertion and the static refocus flag. The static key flags carry state between separate
 * key-down, key-up and layout events.
 */
using System;
using UnityEngine;
using UnityEditor;
using UnityObject = UnityEngine.Object;

namespace PelreLia {

	internal abstract class ContainerEditor {
		/// <summary>
		/// Callbacks the caller passes to SectionHeader for the collapse-all and expand-all icons,
		/// and to HandleKeys for a completed Return press.
		/// </summary>
		internal delegate void FoldingDelegate();
		internal delegate void ReturnKeyDelegate();

		/// <summary>
		/// While true, DrawSection calls section.ResetEditors at the start of each pass. A title
		/// change, ExpandAll and CollapseAll set it back to true.
		/// </summary>
		internal static bool dontOptimize = true;
		private static EditorMessage FAILED = EditorMessage.Error("Something failed in this block. Please contact support.");
		
		/// <summary>
		/// Shared by every section drawn through this class. The title row and context menu icon
		/// are drawn only on non-Layout events.
		/// </summary>
		internal static bool forceDrawAll;
		
		private static bool _isPlaying;
		
		/// <summary>
		/// Drop marker state. It is written by SetDropMarker and by the drop-area loop in
		/// DrawSection. DrawSection draws the marker at the end of a pass. _dropMarkerFirstY stores
		/// the top of the drop area above the first block.
		/// </summary>
		private static bool		_drawDropMarker;
		private static Rect		_dropMarkerRect;
		private static bool		_dropMarkerOnFirst;
		private static float	_dropMarkerFirstY;
		private static GUIStyle	_dropStyle;

		/// <summary>
		/// _titleModified is cleared before each visible title is drawn. DrawTitle raises it when
		/// the foldout or the enabled toggle changes. _titleRect is the title label area from the
		/// last DrawTitle call, and ContextMenuIcon and the move cursor read it right after that
		/// call.
		/// </summary>
		private static bool		_titleModified;
		private static Rect 	_titleRect;
		/// <summary>
		/// Two-step key state for HandleKeys. The Down flag is set on KeyDown and the Up flag on
		/// the matching KeyUp. The action itself runs on a later Layout event. _removeEvent holds
		/// the delete event built at KeyDown until then.
		/// </summary>
		protected static bool	_returnDown;
		protected static bool	_returnUp;
		protected static bool	_deleteDown;
		protected static bool	_deleteUp;
		private static RemoveBlockEvent _removeEvent;
		
		/// <summary>
		/// When set, the next title or add area that matches BlockInsertion takes keyboard focus,
		/// scrolls into view and clears this flag.
		/// </summary>
		internal static bool refocus;
		
		/// <summary>
		/// A single GUIContent reused for labels so a new one is not allocated on each draw.
		/// </summary>
		private static GUIContent _label = new GUIContent();
		
		/// <summary>
		/// Returns true when any block's serialized data was saved or flagged as modified during
		/// this pass. The caller must pass the same section on every event of a frame, because
		/// drop-area ids and indices are rebuilt from the loop order each time.
		/// </summary>
		internal static bool DrawSection (Editor containerEditor, ContainerSection section, bool locked) {
			if (section == null) {
				return false;
			}

			// While a drag is in progress, MouseDrag events skip the whole section and report no
			// change.
			if (DragAndDropUtils.IsDragging()) {
				if (Event.current.type == EventType.MouseDrag) {
					return false;
				}
			}
			
			_isPlaying = EditorApplication.isPlayingOrWillChangePlaymode;

			bool modified = false;
			
			bool preEnableState = GUI.enabled;
			float labelRightIndent = Control.labelRightIndent;
			Rect firstRectTitle = RectExt.zero;
			int dropAreaIndex = 0;
			
			// Calculate the right indent of the labels.
			Control.leftIndent = 0;
			Control.rightIndent = 0;
			Control.labelRightIndent = 15;
			Control.useFixedLabelWidth = false;
			// The 15 px taken here is given back at the end, when indentLevel is above 1. Example:
			// entering at level 1 subtracts 15, and the level is 2 at the end, so 15 is added
			// back. Entering at level 0 changes nothing.
			if (BaseGUI.indentLevel > 0) {
				EditorGUIUtility.fieldWidth -= 15;
			}

			BaseGUI.indentLevel++;

			// Update the blocks in case we are currently adding new ones. Very important!
			if (section.blocksProperty.arraySize != section.serializedBlocks.Length) {
				section.Update((section.container as Component).gameObject, false);
			}

			int dropIndex = -1;
			// An empty section still needs a target for drops, so drop index 0 is given to a
			// separate thin area.
			if (section.blocksProperty.arraySize == 0) {
				dropIndex = DrawEmptyDropArea(containerEditor, section, 0) ? 0 : -1;
			}

			// Bad issue in Unity editor. Shifting an item with the arrows does not move the copy/paste icon to the new index.
			// It also doesn't clear the copy buffer.
			if (TypeSelector.target == containerEditor.serializedObject.targetObject && TypeSelector.type == section.blockType
				&& BlockInsertion.sectionIndex == section.index)
			{
				// An insertion index past the end of the array is reset to -1.
				if (BlockInsertion.index >= section.blocksProperty.arraySize) {
					BlockInsertion.index = -1;
				}
			}
			
			// ResetEditors runs before the loop so that section.editors matches the current
			// blocks.
			if (dontOptimize) {
				section.ResetEditors();
			}

			Color preBGColor = BaseGUI.separatorColor;
			BaseGUI.Space(-1);
			
			// Draw all blocks.
			for (int i=0; i<section.blocksProperty.arraySize; i++) {
				// serializedBlocks can be shorter than the property array. The loop stops instead
				// of reading past the end.
				if (i >= section.serializedBlocks.Length) {
					// Occurs when an assembly reloads. It reloads D: I'm forced to use
					// this MS guard to not crash when this happens.
					break;
				}

				SerializedProperty elementProperty = section.blocksProperty.GetArrayElementAtIndex(i);
				Block block = elementProperty.objectReferenceValue as Block;

				// Unity does not support MissingReferenceExceptions. The serializedObject is not null but gets
				// invalidated by missing references, for this reason, two checks are necessary.
				if (block == null) {
					continue;
				}
				
				SerializedObject serializedBlock = section.serializedBlocks[i];
				// A block that failed any of these checks gets no layout group, no title and no
				// drop areas in this pass.
				if (serializedBlock == null || serializedBlock.targetObject == null) { continue; }

				BlockEditor blockEditor = section.editors[i];
				if (blockEditor == null) { continue; }

				EditorGUILayout.BeginVertical(blockEditor.GetBlockStyle());
				
				Color guiColor = GUI.color;
				// A culled block skips the title refresh and change check, and its body is
				// replaced by empty space of its last height.
				bool blockCulled = blockEditor.CullingTest();
				
				string blockTitle = "";
				if (!blockCulled) {
					// Only draw title if block is visible.
					serializedBlock.Refresh();
					EditorGUI.BeginChangeCheck();

					_titleModified = false;
					blockTitle = blockEditor._GetTitle();
				}

				SerializedProperty foldoutProperty = section.foldoutProperties[i];
				SerializedProperty enabledProperty = section.enabledProperties[i];
				string controlName = section.foldoutControlNames[i];
				// DrawTitle runs even for culled blocks, because it always reserves the 16 px
				// title row before returning.
				modified |= DrawTitle(section, i, blockEditor, serializedBlock, blockTitle, foldoutProperty, enabledProperty, controlName);

				if (!blockCulled) {
					Rect titleRect = GUILayoutUtility.GetLastRect();
					if (i == 0) {
						// The first title rect is kept to place the extra drop area above block 0.
						firstRectTitle = titleRect; // Pass it to OnBlockGUI for context menu icon rect.
					}

					if (section.reorderable && !_isPlaying && !locked) {
						EditorGUIUtility.AddCursorRect(_titleRect, MouseCursor.MoveArrow);
					}
					ContextMenuIcon(containerEditor, blockEditor, _titleRect, section, block, i, section.blocksProperty.arraySize, controlName, locked);

					// Changes from the title row are saved right away, and dontOptimize is raised
					// so editors are rebuilt on the next pass.
					_titleModified = EditorGUI.EndChangeCheck() || _titleModified;
					if (_titleModified) {
						modified |= serializedBlock.Save();
						dontOptimize = true;
					}

					serializedBlock.Refresh();
				}
					
				
				// Blocks can draw the gui anywhere, even outside the editor window.
				Rect blockStyleRect;
				bool opened = foldoutProperty.boolValue;
				if (blockEditor != null && blockEditor.serializedObject != null) {
					int blockCount = section.blocksProperty.arraySize; // Causes error when the array is cleared in the frame on some occasions. It happened once but I can't reproduce the bug anymore.
					
					blockEditor.serializedObject.Update();
					if (blockEditor.IsFoldable() && opened) {
						if (blockCulled) {
							// For a culled open block, space of its last height minus the 18 px
							// title and 2 px is reserved. This keeps the layout and scroll height
							// stable without drawing the body.
							Rect rect = blockEditor.rect;
							BaseGUI.Space((int)rect.height - 18 - 2);
							EditorGUILayout.EndVertical();
							BaseGUI.Space(1);
							// The drop-area numbering must match a non-culled pass. Block 0 owns
							// two areas (above and below), and every other block owns one, so
							// skipping a culled block here must still advance the index.
							if (i == 0) {
								dropAreaIndex++;
							}
							dropAreaIndex++;
							continue;
						} else {
							try {
								BaseGUI.separatorColor = blockEditor.borderColor;
								BaseGUI.Space(4);
								blockEditor.DrawGUI(i, blockCount);
							} catch {
								// Block failed while calling OnInspectorGUI.
                                
								if (Event.current.type == EventType.Layout) {
									GUI.enabled = true;
									BaseGUI.Space(3);
									BlockGUI.Message(FAILED);
									BaseGUI.Space(3);
									EditorGUILayout.EndVertical();
									BaseGUI.Space(1);
								} else if (Event.current.type != EventType.Repaint) {
									Event.current.Use(); // Prevents a warning from appearing.
								}
								continue; // Exit this block.
							}
						}
					}

					EditorGUILayout.EndVertical();
					blockStyleRect = GUILayoutUtility.GetLastRect();

					// Callback to update the block's size.
					if (blockEditor != null) {
						// The block is told its final rect, index, count and fold state after its
						// group closes. The rect's bottom is then read again because the callback
						// may lay out more controls.
						blockEditor._OnBlockAfterGUI(blockStyleRect, i, blockCount, opened);
					}
					blockStyleRect.yMax = GUILayoutUtility.GetLastRect().yMax;
					
					// Collect _modified to save the block's target.
					modified |= blockEditor._modified;
					// The flag is cleared once collected, so each change is reported only once.
					blockEditor._modified = false;
				} else {
					EditorGUILayout.EndVertical();
					blockStyleRect = GUILayoutUtility.GetLastRect();
				}
                
				// The rect is stored only on Repaint, where layout rects are final. The culled
				// branch above reads its height on later passes.
				blockStyleRect.y += 1;

				if (Event.current.type == EventType.Repaint) {
					blockEditor.rect = blockStyleRect;
				}
				
				GUI.color = guiColor;
				GUI.enabled = preEnableState;

				if (!_isPlaying) {
					if (section.reorderable && !locked) {
						// Last rect is weird. Window/editor margins are not included. Can't use GUILayoutUtility.GetLastRect().
						Rect dragRect = blockStyleRect;
						dragRect.height = 20;
						dragRect.width -= 25;

						DragAndDropUtils.GetDragAreaState(dragRect, blockTitle, block, section);
					}
				}
				
				BaseGUI.Space(1);
				if (!_isPlaying) {
					Rect dropRect;
					string dropAreaId;
					
					// Drop areas are numbered in order from the top. With three visible blocks: 0
					// sits above block 0, then 1, 2 and 3 sit below blocks 0, 1 and 2. A drop in
					// area n asks for insertion at index n.
					if (i == 0) {
						// Add an extra drop area above the first element.
						dropRect = GetDropRectFromTitleRect(firstRectTitle);
						dropAreaId = GetDropAreaId(section, dropAreaIndex);
						dropIndex = DroppedInDropArea(containerEditor, section, dropRect, dropAreaId) ? dropAreaIndex : dropIndex;
						if (DragAndDropUtils.GetDropControlId() == dropAreaId) {
							// An area scrolled above y = 0 hides the marker.
							if (dropRect.y > 0) {
								SetDropMarker(dropRect);
								_dropMarkerFirstY = dropRect.y;
								_dropMarkerOnFirst = true;
							} else {
								_drawDropMarker = false;
							}
						}
						dropAreaIndex++;
					}
					
					dropRect = GUILayoutUtility.GetLastRect();
					// The area below a block is 14 px tall and starts 6 px above the 1 px spacer
					// just laid out, so it straddles the gap between blocks.
					dropRect.Set(dropRect.x, dropRect.y-6, dropRect.width, 14);
					dropAreaId = GetDropAreaId(section, dropAreaIndex);
					dropIndex = DroppedInDropArea(containerEditor, section, dropRect, dropAreaId) ? dropAreaIndex : dropIndex;
					if (DragAndDropUtils.GetDropControlId() == dropAreaId) {
						if (dropRect.y > 0) {
							SetDropMarker(dropRect);
							_dropMarkerOnFirst = false;
						} else {
							_drawDropMarker = false;
						}
					}
					dropAreaIndex++;
				}
			}

			if (!_isPlaying) {
				// With no drag source, any leftover marker or drop index is dropped.
				if (DragAndDropUtils.GetDroppedObjectSource() == null) {
					_drawDropMarker = false;
					dropIndex = -1;
				}

				EditorWindow overEdit = EditorWindow.mouseOverWindow;
				if (_drawDropMarker && overEdit != null) {
					Type overType = overEdit.GetType();
					if (overType != null) {
						// The marker and drop are kept only while the mouse is over a window whose
						// type is named InspectorWindow.
						if (overType.Name != "InspectorWindow") {
							_drawDropMarker = false;
							dropIndex = -1;
						}
					}
				}
				
				if (_drawDropMarker) {
					DrawDropIndicator(_dropMarkerRect);
				}
				if (dropIndex >= 0) {
					ManageDrop(containerEditor, section, dropIndex);
				}
			}
			
			// Restore preconditions.
			GUI.enabled = preEnableState;
			BaseGUI.separatorColor = preBGColor;
			Control.labelRightIndent = labelRightIndent;
			
			if (!_isPlaying) {
				// When the insertion index equals the block count, the focus belongs to the add
				// area after the last block. The index goes to -1 and refocus is set, so
				// DrawAddArea takes focus on a later Repaint.
				if (BlockInsertion.target == containerEditor.serializedObject.targetObject && BlockInsertion.sectionIndex == section.index
					&& BlockInsertion.index == section.blocksProperty.arraySize)
				{
					BlockInsertion.index = -1; // Reset index privilege (focus on last block)
					refocus = true;
				}
			}
			
			// Gives back the 15 px taken at entry. The indent level still includes this section's
			// increment here, hence the check against 1.
			if (BaseGUI.indentLevel > 1) {
				EditorGUIUtility.fieldWidth += 15;
			}
			
			BaseGUI.indentLevel--;

			return modified;
		}
		
		/// <summary>
		/// Draws only on Repaint and only while the drag carries object references.
		/// </summary>
		private static void DrawDropIndicator (Rect dropRect) {
			if (DragAndDrop.objectReferences.Length == 0) { return; }

			if (Event.current.type != EventType.Repaint) { return; }

			Texture2D dropIndicator = EditorResources.dropHere;
			// The indicator extends 6 px left of the drop rect and 1 px past its right edge, and
			// sits 2 px lower. Its height is that of the texture.
			Rect dropIndicatorRect = new Rect(dropRect.x - 6, dropRect.y + 2,
				dropRect.width + 7, dropIndicator.height);

			// Initialize once.
			if (_dropStyle == null) {
				_dropStyle = new GUIStyle();
				_dropStyle.normal.background = dropIndicator;
				// A 12 px left border keeps the left end of the texture unstretched while the rest
				// stretches to the width.
				_dropStyle.border = new RectOffset(12, 1, 0, 0);
			}

			_dropStyle.Draw(dropIndicatorRect, false, false, true, false);
		}

		/// <summary>
		/// Lays out a separator for an empty section and makes a 10 px drop area 4 px above the
		/// spacer. It returns whether a drop was accepted there.
		/// </summary>
		private static bool DrawEmptyDropArea (Editor editor, ContainerSection section, int dropIndex) {
			bool isDropped = false;

			BaseGUI.Separator(1);
			BaseGUI.Space(1);

			Rect dropRect = GUILayoutUtility.GetLastRect();
			dropRect.height = 10;
			dropRect.y -= 4;
            
			string dropAreaId = GetDropAreaId(section, dropIndex);
			isDropped = DroppedInDropArea(editor, section, dropRect, dropAreaId);

			bool drawIndicator = false;
			if (DragAndDropUtils.GetDropControlId() == dropAreaId) {
				// Holding the action key shows a copy cursor, otherwise a link cursor. ManageDrop
				// reads this mode to choose between duplicate and move.
				DragAndDrop.visualMode = EditorGUI.actionKey ? DragAndDropVisualMode.Copy : DragAndDropVisualMode.Link;
				drawIndicator = true;
			}

			if (drawIndicator) {
				Rect drawRect = dropRect;
				drawRect.y -= 3;
				DrawDropIndicator(drawRect);
			}

			return isDropped;
		}

		/// <summary>
		/// Turns a title rect into the drop area above it: 15 px further left, 8 px higher, 20 px
		/// wider and 14 px tall.
		/// </summary>
		private static Rect GetDropRectFromTitleRect (Rect rect) {
			return new Rect(rect.x - 15, rect.y - 8, rect.width + 20, 14); // Add some extra padding on the right.
		}

		/// <summary>
		/// Builds an id that is unique per target object, property path and area index, so areas in
		/// other sections or inspectors never match. Example: target id 42, path p and index 3 give
		/// "42.p.droparea#3". It returns an empty string when any link in the chain is null.
		/// </summary>
		private static string GetDropAreaId (ContainerSection section, int dropAreaIndex) {
			SerializedProperty blocksProperty = section.blocksProperty;
			if (blocksProperty == null) { return ""; }

			SerializedObject serializedObject = blocksProperty.serializedObject;
			if (serializedObject == null) { return ""; }

			UnityObject target = serializedObject.targetObject;
			if (target == null) { return ""; }
			
			return target.GetInstanceID() + "." + blocksProperty.propertyPath + ".droparea#" + dropAreaIndex;
		}

		private static void SetDropMarker (Rect r) {
			if (EditorEventManager.pendingEvent != null) { return; }
			
			// On the area above block 0, the marker shows only once the mouse is below that area's
			// top. Higher positions hide it.
			if (!_dropMarkerOnFirst || Event.current.mousePosition.y > _dropMarkerFirstY) {
				DragAndDrop.visualMode = EditorGUI.actionKey ? DragAndDropVisualMode.Copy : DragAndDropVisualMode.Link;
				_drawDropMarker = true;
				_dropMarkerRect = r;
			} else {
				_drawDropMarker = false;
			}
		}

		/// <summary>
		/// Runs the drag-over state for one area. Entering claims the shared drop control id, and
		/// leaving gives it up only if this area held it. The drop-perform state returns true while
		/// some id is still claimed. Later processed states only consume the event. Nothing happens
		/// while another editor event is pending or the drop is invalid.
		/// </summary>
		private static bool DroppedInDropArea (Editor editor, ContainerSection section, Rect dropRect, string dropAreaId) {
			Event evt = Event.current;

			if (EditorEventManager.pendingEvent != null) { return false; }
			if (DragAndDropUtils.GetDroppedObjectSource() == null) { return false; }

			if (!IsDropValid(editor, section)) { return false; }
			
			bool droppedInMe = false;
			DropAreaState state = DragAndDropUtils.GetDropAreaState(dropRect);
			switch (state) {
				case DropAreaState.DraggedIn:
					// OnEnter
					DragAndDropUtils.SetDropControlId(dropAreaId);
					evt.Use();
					break;
				case DropAreaState.DraggedOut: // OnExit
					if (dropAreaId == DragAndDropUtils.GetDropControlId()) {
						DragAndDropUtils.EndDrop();
						evt.Use();
					}
					break;
				case DropAreaState.DroppedIn1: // OnDropPerform
					droppedInMe = DragAndDropUtils.GetDropControlId() != null; // Don't set it to null. Makes it more robust.
					evt.Use();
					break;
				case DropAreaState.DroppedIn2: // OnDropProcessed (Layout makes it unusable)
					evt.Use();
					break;
				case DropAreaState.DroppedIn3: // OnDropProcessed (Layout makes it unusable)
					evt.Use();
					break;
			}

			return droppedInMe;
		}

		private static bool IsDropValid (Editor editor, ContainerSection section) {
			// The drag payload is either a block instance, for a move or copy, or a Type, for
			// adding a new block.
			Type draggedType = DragAndDropUtils.GetDraggedObject() as Type;
			UnityObject draggedObj = DragAndDropUtils.GetDraggedObject() as UnityObject;
			if (draggedObj != null) {
				draggedType = draggedObj.GetType();
				// A block cannot be dropped onto the object being inspected. It must also not be
				// the section's excluded type, and it must fit the section's block type.
				if (draggedObj == editor.serializedObject.targetObject || draggedType == section.excludedType
					|| !section.blockType.IsAssignableFrom(draggedType))
				{
					return false;
				}
				if (section.isValidBlockDrop != null && !section.isValidBlockDrop(draggedObj as Block, section)) {
					return false;
				}

				// Blocks may move only between sections whose containers are on the same
				// GameObject.
				ContainerSection sectionSrc = DragAndDropUtils.GetDroppedObjectSource() as ContainerSection;
				GameObject thisGo = (sectionSrc.container as Component).gameObject;
				GameObject otherGo = (section.container as Component).gameObject;
				if (thisGo != otherGo) {
					return false;
				}
			} else {
				draggedType = DragAndDropUtils.GetDraggedObject() as Type;
				if (!section.blockType.IsAssignableFrom(draggedType)) {
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Turns a completed drop into a pending editor event and ends the drag. Dropping a block
		/// already in this section moves it, or duplicates it when the copy mode is active.
		/// Dropping a block from another section does the same, using the source section and index.
		/// Dropping a Type queues an AddBlockEvent at dropIndex.
		/// </summary>
		private static void ManageDrop (Editor editor, ContainerSection section, int dropIndex) {
			Block draggedBlock = DragAndDropUtils.GetDraggedObject() as Block;
			if (draggedBlock != null) {
				// Moving block.
				section.blocksProperty.serializedObject.Refresh();
				int curIndex = section.blocksProperty.IndexOf(draggedBlock);
				
				if (curIndex >= 0) {
					// Moving inside of itself.
					
					if (DragAndDrop.visualMode == DragAndDropVisualMode.Link) {
						EditorEventManager.pendingEvent = new MoveBlockEvent(editor, draggedBlock, section, curIndex, section, dropIndex);
					} else if (DragAndDrop.visualMode == DragAndDropVisualMode.Copy) {
						EditorEventManager.pendingEvent = new DuplicateAndMoveBlockEvent(editor, draggedBlock, section, curIndex, section, dropIndex);
					}
				} else {
					// Moving from another section element.
					ContainerSection sectionSrc = DragAndDropUtils.GetDroppedObjectSource() as ContainerSection;
					if (sectionSrc != null) {
						SerializedProperty srcBlocksProperty = sectionSrc.blocksProperty;
						srcBlocksProperty.serializedObject.Refresh();
						curIndex = srcBlocksProperty.IndexOf(draggedBlock);

						if (DragAndDrop.visualMode == DragAndDropVisualMode.Link) {
							// A link drop from another section removes and saves the block in the
							// source array first, but only when the source container is itself a
							// Block. The move event then gets no editor.
							Block from = sectionSrc.container as Block;
							if (from != null) {
								srcBlocksProperty.RemoveArrayElementAtIndex(curIndex);
								srcBlocksProperty.serializedObject.Save();
								from.SetDirty(true);

								EditorEventManager.pendingEvent = new MoveBlockEvent(null, draggedBlock, sectionSrc, curIndex, section, dropIndex);
							}
						} else if (DragAndDrop.visualMode == DragAndDropVisualMode.Copy) {
							EditorEventManager.pendingEvent = new DuplicateAndMoveBlockEvent(editor, draggedBlock, sectionSrc, curIndex, section, dropIndex);
						}
					}
				}

				// The drag and the drop claim are both ended here, so the next pass does not
				// handle the same drop again.
				DragAndDrop.AcceptDrag();
                
				DragAndDropUtils.EndDrag();
				DragAndDropUtils.EndDrop();
				
				section.ResetEditors();
			} else {
				// Adding block.
				Type draggedType = DragAndDropUtils.GetDraggedObject() as Type;
				if (draggedType != null) {
					EditorEventManager.pendingEvent = new AddBlockEvent(editor, section, draggedType, dropIndex);
					DragAndDrop.AcceptDrag();

					DragAndDropUtils.EndDrag();
					DragAndDropUtils.EndDrop();
				}
			}

			_drawDropMarker = false;
		}

		/// <summary>
		/// Uses the shared _label, so the text holds only for this call.
		/// </summary>
		internal static void SectionHeader (string text, FoldingDelegate CollapseDelegate, FoldingDelegate ExpandDelegate, bool separator = true) {
			_label.text = text;
			SectionHeader(_label, CollapseDelegate, ExpandDelegate, separator);
		}

		/// <summary>
		/// Draws the section label and, after it, collapse and expand icons aligned to its right
		/// edge. Clicking an icon calls the matching delegate.
		/// </summary>
		internal static void SectionHeader (GUIContent label, FoldingDelegate CollapseDelegate, FoldingDelegate ExpandDelegate, bool separator = true) {
			if (label != null) {
				BaseGUI.SeparatorLabel(label, separator);
			}

			// Draw folding icons.
			
			Event evt = Event.current;
			// Layout returns early because the label's last rect is known only on later events.
			if (evt.type == EventType.Layout) {
				return;
			}
			
			Rect rect = GUILayoutUtility.GetLastRect();
			Texture2D atex = EditorResources.expandAll;
			// The expand icon is 4 px from the right edge and 6 px below the label top. The
			// collapse icon sits 20 px to its left.
			Rect region2 = new Rect(rect.x + rect.width - atex.width - 4, rect.y + 6, atex.width, atex.height);
			Rect region1 = region2;
			region1.x -= 20;
			
			Color guiPreviousColor = GUI.color;
			GUI.color = EditorStyles.label.normal.textColor;
			GUI.DrawTexture(region2, atex);
			GUI.DrawTexture(region1, EditorResources.collapseAll);
			GUI.color = guiPreviousColor;
			
			Rect extraSpace = new Rect(-1, -4, 4, 9);

			if (GUI.enabled) {
				region1 = region1.Add(extraSpace);
				EditorGUIUtility.AddCursorRect(region1, MouseCursor.Link);

				region2 = region2.Add(extraSpace);
				EditorGUIUtility.AddCursorRect(region2, MouseCursor.Link);

				// Clicks are handled only while the GUI is enabled, and only on MouseDown,
				// checking the collapse region first.
				if (evt.type != EventType.ContextClick && evt.type == EventType.MouseDown) {
					if (region1.Contains(evt.mousePosition)) {
						evt.Use();
						CollapseDelegate();
					} else if (region2.Contains(evt.mousePosition)) {
						evt.Use();
						ExpandDelegate();
					}
				}
			}
		}

		internal static bool ExpandAll (SerializedProperty blocksProperty) {
			dontOptimize = true;
			return SetBlocksFoldout(blocksProperty, true);
		}

		internal static bool CollapseAll (SerializedProperty blocksProperty) {
			dontOptimize = true;
			return SetBlocksFoldout(blocksProperty, false);
		}
		
		/// <summary>
		/// Writes the _foldout field on every non-null block through a new SerializedObject. It
		/// returns true if any save reported a change.
		/// </summary>
		private static bool SetBlocksFoldout (SerializedProperty blocksProperty, bool foldout) {
			bool modified = false;

			int size = blocksProperty.arraySize;
			for (int i=0; i<size; i++) {
				SerializedProperty elementProperty = blocksProperty.GetArrayElementAtIndex(i);
				Block block = elementProperty.objectReferenceValue as Block;
				if (block != null) {
					SerializedObject serializedBlock = new SerializedObject(block);
					if (serializedBlock != null) {
						serializedBlock.FindProperty("_foldout").boolValue = foldout;
						modified |= serializedBlock.Save();
					}
				}
			}

			return modified;
		}

		/// <summary>
		/// Reserves and draws one block's title row: fold arrow, title, suffix, focus cursor line
		/// and enabled toggle. Changes are flagged through _titleModified for DrawSection to save.
		/// It also updates _titleRect, BlockInsertion and refocus.
		/// </summary>
		private static bool DrawTitle (ContainerSection section, int blockIndex, BlockEditor blockEditor, SerializedObject serializedBlock, string blockTitle,
			SerializedProperty foldoutProperty, SerializedProperty enabledProperty, string controlName)
		{
			// The row is reserved before the culled and Layout exits, so layout stays the same
			// whatever path is taken.
			Rect titleRect = Control.GetRectForControl(16, true);

			Event evt = Event.current;
			if (blockEditor.culled) {
				return false;
			}
			if (evt.type == EventType.Layout) {
				return false;
			}

			bool modified = false;

			// Suffix.
			string innerTitle = blockEditor.GetSuffix();
			
			// Check enabled support.
			bool canBeActivated = blockEditor.IsActivable();

			// Get vars.
			bool opened = foldoutProperty.boolValue;
			bool enabled = canBeActivated ? enabledProperty.boolValue : true;
                        
			// Cursor.
			Rect cursorRect = titleRect;
			cursorRect.x -= 15;
			cursorRect.y -= 3;
			cursorRect.width += 20;
			cursorRect.height = 2;
			
			// Draw fold.
			Rect foldRect = titleRect;
			foldRect.x -= 15; // -16
			foldRect.width = 16; // +1
			foldRect.height += 2;
			
			// A click on the arrow first gives keyboard focus to the block's control name, unless
			// a drag was cancelled.
			if (evt.type == EventType.MouseDown && !DragAndDropUtils.IsDragCancelled()) {
				if (foldRect.Contains(evt.mousePosition)) {
					BaseGUI.FocusControl(controlName);
				}
			}
			
			foldRect.x += 1; // Makes it look better.
			foldRect.width = 16;
			EditorGUI.indentLevel = 1;
			foldRect.x -= 1;
			foldRect.width += 2;
			GUI.SetNextControlName(controlName);

			GUIStyle foldoutStyle = blockEditor.IsFoldable() ? CustomStyles.actionFoldout : EditorStyles.label;

			bool newOpened = EditorGUI.Foldout(foldRect, opened, "", foldoutStyle);
			EditorGUI.indentLevel = 0;

			// Draw title.
			Rect titleLabelRect = titleRect;
			// 19 px leaves room for the enabled toggle when the block can be activated, otherwise
			// 2 px. The extra 20 px taken off the width is for the context menu icon.
			int offset = canBeActivated ? 19 : 2;
			titleLabelRect.x += offset; // Adjust to the right.
			titleLabelRect.width -= offset + 20; // Adjust right border. (contextmenu icon is 20 width)
			
			Color preColor = GUI.color;
			bool controlFocused = BaseGUI.focusedControl == controlName;
			// A block counts as focused only when its control has focus and the inspector window
			// has focus, or the type selector is open for that inspector.
			controlFocused &= EditorWindow.focusedWindow == Inspector.instance || (TypeSelector.IsShowing() && TypeSelector.inspector == Inspector.instance);
			
			// Force block to focus for next serialize.
			if (refocus) {
				// A pending refocus goes to this block only if BlockInsertion points at this
				// container, section and block index.
				if (BlockInsertion.target == section.container && section.index == BlockInsertion.sectionIndex
					&& BlockInsertion.index == blockIndex)
				{
					BaseGUI.FocusControl(controlName);
					controlFocused = true;
					refocus = false;
					ScrollToFocus();
				}
			}
			
			Color textColor = (controlFocused ? EditorStyles.label.focused : EditorStyles.label.normal).textColor;
			// Disabled blocks are drawn at half opacity, and play mode adds a tint.
			textColor.a = enabled ? 1 : 0.5f;
			if (EditorApplication.isPlayingOrWillChangePlaymode) {
				textColor *= EditorResources.playModeTintColor;
			}
			GUI.color = textColor;
			_label.text = blockTitle;
			EditorGUI.LabelField(titleLabelRect, _label, CustomStyles.actionFoldoutLabel);
			GUI.color = preColor;
			
			// The label rect is widened by 2 px on the left and grows in height only after
			// drawing, so hit tests cover a bit more than the text.
			titleLabelRect.x -= 2; // Order matter.
			titleLabelRect.width += 2;
			titleLabelRect.height += 2;

			// Fold, mouse still not pressed.
			if (evt.type == EventType.MouseDown && evt.button == 0) {
				// Each left press records the drag origin. A press on the title is consumed so no
				// other control takes it.
				DragAndDropUtils.SetDragOrigin(evt.mousePosition);

				if (titleLabelRect.Contains(evt.mousePosition)) {
					evt.Use();
				}
			}
			// Fold, mouse pressed and released.
			else if (evt.type == EventType.MouseUp && evt.button == 0 && !DragAndDropUtils.IsDragCancelled()) {
				if (DragAndDrop.objectReferences.Length == 0) {
					if (titleLabelRect.Contains(evt.mousePosition)) {
						// A release on the title toggles the fold only if the block was already
						// focused or Alt is held. So the first click just focuses, and a second
						// click folds.
						if (controlFocused || evt.alt) {
							newOpened = !newOpened;
						}
						BaseGUI.FocusControl(controlName);
						evt.Use();
					}
				}
			}

			// Draw block's cursor (active) now.
			controlFocused = BaseGUI.focusedControl == controlName;
			controlFocused &= EditorWindow.focusedWindow == Inspector.instance || (TypeSelector.IsShowing() && TypeSelector.inspector == Inspector.instance);
			if (controlFocused && !EditorApplication.isPlayingOrWillChangePlaymode) {
				BaseGUI.DrawFillRect(cursorRect, EditorResources.cursorColor);
			}
			
			// Block's opened status.
			if (newOpened != opened) {
				foldoutProperty.boolValue = newOpened;
				_titleModified = true;
			}
			
			if (controlFocused) {
				if (!refocus) {
					// Focus moves the insertion point to this block unless a refocus is still
					// pending.
					BlockInsertion.Set(section.container, section.index, blockIndex);
				}
			}

			// Suffix.
			Rect suffixRect = GUILayoutUtility.GetLastRect();
			if (Prefs.showSuffix) {
				Rect drawRect = suffixRect;
			
				// The suffix takes 55% of the row, clamped to 60–150 px, right-aligned, leaving 18
				// px on the right. Example: a 300 px row gives 165 clamped to 150, so it starts
				// 150 px in and is 132 px wide.
				float width = drawRect.width * 0.55f;
				width = Mathf.Clamp(width, 60, 150);
				float x = drawRect.width - width;
				drawRect.x += x;
				drawRect.width -= x + 18;
                
				GUIStyle style = controlFocused ? CustomStyles.focusedMiniLabel : CustomStyles.miniLabelRight;
				EditorGUI.LabelField(drawRect, innerTitle, style);
			}

			// Draw toggle, last.
			_titleRect = new Rect(suffixRect.x + offset - 1, suffixRect.y, suffixRect.width - offset - 18 + 1, suffixRect.height + 2);
			if (canBeActivated) {
				// Check for drag_cancel.
				Rect toggleRect = _titleRect;
				toggleRect.x += -16;
				toggleRect.width = 16;
			
				controlFocused &= EditorWindow.focusedWindow == Inspector.instance || (TypeSelector.IsShowing() && TypeSelector.inspector == Inspector.instance);
				GUIStyle toggleStyle = controlFocused ? CustomStyles.focusedToggle : EditorStyles.toggle;
				enabledProperty.boolValue = GUI.Toggle(toggleRect, enabled, "", toggleStyle);
				
				if (enabledProperty.boolValue != enabled) {
					_titleModified = true;

					// Event dispatches in serializedObject are ignored at runtime :(
					if (Application.isPlaying && blockEditor.IsActivable()) {
						Block block = serializedBlock.targetObject as Block;
						if (block.independent) {
							serializedBlock.Save();
							block.SetEnabled(enabledProperty.boolValue);
							serializedBlock.Refresh();
						}
					}
				}
				
				// Space toggles the enabled flag of the focused block.
				if (controlFocused && evt.type == EventType.KeyDown && evt.keyCode == KeyCode.Space) {
					enabledProperty.boolValue = !enabledProperty.boolValue;
					_titleModified = true;
					evt.Use();
				}
			}
			
			return modified;
		}

		/// <summary>
		/// Draws the block's context menu icon just right of the title rect. It opens the block's
		/// menu on a click on the icon or a right-click on the title area. The icon is dimmed and
		/// inactive in play mode or while ProgramExecutor.executing is set.
		/// </summary>
		private static void ContextMenuIcon (Editor containerEditor, BlockEditor blockEditor, Rect foldoutRect, ContainerSection section, Block block, int blockIndex,
			int blockCount, string controlName, bool locked)
		{
			Event evt = Event.current;
			if (evt.type == EventType.Layout) {
				return;
			}

			Texture2D contextMenuIcon = blockEditor.GetContextMenuIcon();
			if (contextMenuIcon == null) { return; }

			Rect iconRect = new Rect(foldoutRect.x + foldoutRect.width + 3, foldoutRect.y + 2,
				contextMenuIcon.width, contextMenuIcon.height);

			bool contextMenuDisabled = contextMenuIcon == null || Application.isPlaying || ProgramExecutor.executing;
			if (contextMenuIcon != null) {
				Color color = GUI.color;
				GUI.color *= contextMenuDisabled ? 0.7f : 1;
				GUI.DrawTexture(iconRect, contextMenuIcon);
				GUI.color = color;
			}

			if (contextMenuDisabled) {
				return;
			}

			// The click area is a fixed 21×15 px whatever the icon size.
			iconRect.width = 21;
			iconRect.height = 15;
			EditorGUIUtility.AddCursorRect(iconRect, MouseCursor.Link);

			// Click over the icon.
			bool showMenu = false;
			if (evt.type != EventType.ContextClick && evt.type == EventType.MouseDown) {
				if (iconRect.Contains(evt.mousePosition)) {
					showMenu = true;
				}
			}

			// Right click over the foldout region.
			Rect contextMenuRect = iconRect;
			// A right-click on the title opens the menu at the mouse, 16 px up.
			if (!showMenu && evt.type == EventType.MouseDown && evt.button == 1 && foldoutRect.Contains(evt.mousePosition)) {
				showMenu = true;
				contextMenuRect.x = evt.mousePosition.x;
				contextMenuRect.y = evt.mousePosition.y - 16;
			}

			// Show context menu.
			if (showMenu) {
				BlockContextMenuEvent blockContextMenuEvent = new BlockContextMenuEvent(containerEditor, section, block, blockIndex);
				GenericMenu menu = blockEditor.GetContextMenu(blockContextMenuEvent, blockIndex, blockCount, locked);
				if (menu != null) {
					menu.DropDown(contextMenuRect);
					evt.Use();
				}
			}
		}

		/// <summary>
		/// Handles Delete/Backspace, Return, F2 and the Copy command for the block under
		/// BlockInsertion in this section. It acts only when the inspected object is the insertion
		/// target, the focused control name ends with "!", the inspector has focus and the type
		/// selector is closed. Repaint events are ignored.
		/// </summary>
		internal static void HandleKeys (Editor containerEditor, ContainerSection section, ReturnKeyDelegate OnReturnKey, bool locked) {
			if (containerEditor.serializedObject.targetObject != BlockInsertion.target) { return; }

			Event evt = Event.current;
			if (evt.type == EventType.Repaint) {
				return;
			}

			bool controlFocused = BlockInsertion.sectionIndex == section.index;
			controlFocused &= BaseGUI.focusedControl.EndsWith("!");
			controlFocused &= EditorWindow.focusedWindow == Inspector.instance;
			controlFocused &= !TypeSelector.IsShowing();
			
			// Delete is split across three events. KeyDown builds the remove event, KeyUp arms it,
			// and the next Layout queues it. This way the block array never changes in the middle
			// of a non-Layout pass. A locked section still consumes the key without building an
			// event.
			if (controlFocused && !_deleteDown && (evt.keyCode == KeyCode.Delete || evt.keyCode == KeyCode.Backspace) && evt.type == EventType.KeyDown) {
				if (!locked) {
					_deleteDown = true;

					SerializedProperty elementProperty = section.blocksProperty.GetArrayElementAtIndex(BlockInsertion.index);
					Block block = elementProperty.objectReferenceValue as Block;
					_removeEvent = new RemoveBlockEvent(containerEditor, section, block, BlockInsertion.index);
				}

				evt.Use();
			}
			if (_deleteDown && (evt.keyCode == KeyCode.Delete || evt.keyCode == KeyCode.Backspace) && evt.type == EventType.KeyUp) {
				_deleteDown = false;
				_deleteUp = true;
				
				evt.Use();
			}

			if (_deleteUp && evt.type == EventType.Layout) { // Only executes on layout.
				_deleteUp = false;
				EditorEventManager.pendingEvent = _removeEvent;
				containerEditor.Repaint();
			} else {
				// Return follows the same pattern, and OnReturnKey runs on a Layout event only
				// while the type selector is closed.
				if (controlFocused && !_returnDown && (evt.keyCode == KeyCode.Return || evt.keyCode == KeyCode.KeypadEnter) && evt.type == EventType.KeyDown) {
					if (!locked) {
						_returnDown = true;
					}
					evt.Use();
				}
				if (_returnDown && (evt.keyCode == KeyCode.Return || evt.keyCode == KeyCode.KeypadEnter) && evt.type == EventType.KeyUp) {
					_returnDown = false;
					_returnUp = true;

					evt.Use();
				}
			
				if (_returnUp && evt.type == EventType.Layout && !TypeSelector.IsShowing()) { // Only executes on layout.
					_returnUp = false;
					OnReturnKey();
				} else {
					// One key to rule them all. (rename block)
					if (controlFocused && evt.keyCode == KeyCode.F2 && evt.type == EventType.KeyDown && BlockInsertion.index >= 0 && !EditorApplication.isPlaying && !locked) {
						BlockEditor blockEditor = section.editors[BlockInsertion.index];
						if (blockEditor != null) {
							blockEditor.OnBlockRename(); // Behaviour are taking ownership of the key... F2 accessible to blocks as well now then.
							evt.Use();
						}
					} else if (evt.keyCode == KeyCode.F2 && evt.type == EventType.KeyUp) {
						// The F2 KeyUp is also consumed.
						evt.Use(); // Or shows a nasty unity message: "No renamable object directly selected".
					}

					// Handle cut/copy/paste commands for no blocks (index = -1)
					controlFocused |= BlockInsertion.index < 0;
					if (controlFocused && evt.type == EventType.ValidateCommand) { // Copy.
						if (evt.commandName == "Copy") {
							evt.Use();
						}
					} else if (controlFocused && evt.type == EventType.ExecuteCommand) {
						// Paste command for blocks is treated in HandlePaste.
						if (evt.commandName == "Copy" && BlockInsertion.index >= 0) {
							if (!locked) {
								SerializedProperty elementProperty = section.blocksProperty.GetArrayElementAtIndex(BlockInsertion.index);
								Block block = elementProperty.objectReferenceValue as Block;
								EditorEventManager.pendingEvent = new CopyBlockEvent(section.containerEditor, block, section, BlockInsertion.index);
							}
							
							evt.Use();
							containerEditor.Repaint();
						}
					}
				}
			}
		}

		/// <summary>
		/// Accepts a Paste command for a block in BlockClipboard into the section and insertion
		/// index under BlockInsertion. ValidateCommand only consumes the event. ExecuteCommand
		/// queues a PasteBlockEvent and repaints.
		/// </summary>
		internal static void HandlePaste (Editor editor, ContainerSection section, bool locked) {
			if (locked) { return; }

			if (BlockClipboard.block == null) {
				return;
			}
			
			Event evt = Event.current;
			if (evt.type == EventType.Layout) { return; } // It's bugged for some reason.
			
			if (evt.commandName != "Paste") { return; }

			// Any text in the system copy buffer blocks the block paste, so the command is left
			// for text fields.
			if (EditorGUIUtility.systemCopyBuffer.Length > 0) { return; } // Allow string editing using the keyboard.
			
			UnityObject target = editor.serializedObject.targetObject;
			if (target == null || target != BlockInsertion.target || section.index != BlockInsertion.sectionIndex) {
				return;
			}
			
			// When the target is not a Block, only independent blocks can be pasted into it.
			if (target as Block == null && !BlockClipboard.block.independent) {
				return;
			}
			if (!section.blockType.IsAssignableFrom(BlockClipboard.block.GetType())) {
				return; // Wrong paste.
			}
			
			if (evt.type == EventType.ValidateCommand) {
				evt.Use(); // Validated.
			} else if (evt.type == EventType.ExecuteCommand) {
				EditorEventManager.pendingEvent = new PasteBlockEvent(section.containerEditor, section, BlockInsertion.index);
				evt.Use();
				editor.Repaint();
			}
		}
		
		/// <summary>
		/// Draws the add control below a section's blocks and returns true when its menu should
		/// open, either through AddButton or a double-click on the 18 px row. When focused, it
		/// draws the cursor line and sets BlockInsertion to index -1 for the section.
		/// </summary>
		public static bool DrawAddArea (string controlName, ContainerSection section = null, bool hideCursor = false, bool hideButton = false) {
			Event evt = Event.current;
			Rect rect = BaseGUI.Space(1);
			BaseGUI.Space(-1);
			GUI.SetNextControlName(controlName);

			// Layout reserves 19 px and returns, and non-Layout events draw into that space.
			if (evt.type == EventType.Layout) {
				BaseGUI.Space(19);
				return false;
			}

			bool showMenu = AddButton.Draw(controlName, hideButton);
			if (!showMenu && GUI.enabled) {
				Rect titleRect = rect;
				titleRect.height = 18;
				
				if (UnityEngine.Event.current.clickCount > 1 && titleRect.IsMouseOver()) {
					showMenu = true;
					GUI.changed = false;
					UnityEngine.Event.current.Use();
				}
			}
			
			bool controlFocused = BaseGUI.focusedControl == controlName;
			controlFocused &= EditorWindow.focusedWindow == Inspector.instance || (TypeSelector.IsShowing() && TypeSelector.inspector == Inspector.instance);

			// A pending refocus aimed at index -1 of this section is taken here, only on Repaint.
			if (refocus && !controlFocused && section != null && Event.current.type == EventType.Repaint) {
				if (BlockInsertion.target == section.container && section.index == BlockInsertion.sectionIndex && BlockInsertion.index == -1) {
					BaseGUI.FocusControl(controlName);
					controlFocused = true;
					refocus = false;
					ScrollToFocus();
				}
			}
			
			// Unselect cursor if playing.
			if (!hideCursor && controlFocused && (!EditorApplication.isPlayingOrWillChangePlaymode || TypeSelector.IsShowing())) {
				rect.y -= 2;
				rect.height = 2;
				BaseGUI.DrawFillRect(rect, EditorResources.cursorColor);
				
				if (section != null) {
					BlockInsertion.Set(section.container, section.index, -1);
				}
			}
			
			if (showMenu) {
				BaseGUI.FocusControl(controlName);
			}

			return showMenu;
		}
		
		/// <summary>
		/// Scrolls the enclosing scroll view so the last laid-out control is visible.
		/// </summary>
		private static void ScrollToFocus() {
			Rect lastRect = GUILayoutUtility.GetLastRect();
			// Rects 1 px wide or less are skipped.
			if (lastRect.width > 1) { // Workaround.
				lastRect.y += 30; // +15 shows entire control, focused or not. +30 shows a margin too.
				GUI.ScrollTo(lastRect);
			}
		}
	}
}
