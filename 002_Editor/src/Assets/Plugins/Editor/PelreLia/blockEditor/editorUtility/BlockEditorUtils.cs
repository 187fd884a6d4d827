/*
 * Editor-side helpers for Block components: they find or create a block's inspector editor,
 * duplicate and reset blocks, clear private references that belong to another root, and destroy
 * blocks that their container no longer holds. Copying and reference clearing both use reflection
 * to list fields and SerializedObject to write them. Both walk the block's class chain upward and
 * stop before Block itself. Duplicate chains hiding, copying and reference clearing in that order,
 * and Destroy tells the editor before the component is removed with undo.
 */
using UnityEditor;
using UnityEngine;
using System;
using System.Reflection;

namespace PelreLia
{
	public static class BlockEditorUtils
	{
		public static BlockEditor GetEditor(this Block block)
		{
			// The block's stored editor is reused only if it is a BlockEditor still bound to this
			// exact block; otherwise a fresh editor is created and flagged so it is not saved with
			// the scene.
			BlockEditor blockEditor = block.editor as BlockEditor;
			if (blockEditor == null || blockEditor.serializedObject.targetObject != block)
			{
				blockEditor = Editor.CreateEditor(block) as BlockEditor;
				blockEditor.hideFlags = HideFlags.DontSaveInEditor;
			}
			return blockEditor;
		}

		public static Block Duplicate(this Block block, GameObject gameObject, bool undo)
		{
			if (block == null)
			{
				return null;
			}
			Type type = block.GetType();	
			// When the copy goes onto the block's own GameObject, a type marked
			// DisallowMultipleComponent already has an instance there (the source block), so the
			// copy is refused and null is returned.
			if (block.gameObject == gameObject)
			{
				if (TypeUtils.HasAttribute(type, typeof(DisallowMultipleComponent)))
				{
					if (block.GetComponent(type) != null)
					{
						return null;
					}
				}
			}
			// With undo set, the added component is recorded so the duplication can be undone.
			Block blockCopy = undo ? Undo.AddComponent(gameObject, type) as Block : gameObject.AddComponent(type) as Block;
			if (blockCopy != null)
			{
				HideBlock(blockCopy);
				CopyBlockProperties(block, blockCopy);
				// The copy may sit under a different root block, so private references owned by
				// another root are cleared and saved at once.
				UpdatePrivateReferences(blockCopy, true);
			}
			return blockCopy;
		}

		private static void CopyBlockProperties(Block fromBlock, Block toBlock)
		{
			if (fromBlock == null || toBlock == null)
			{
				return;
			}
			SerializedObject so1 = new SerializedObject(fromBlock);
			SerializedObject so2 = new SerializedObject(toBlock);
			Type type = fromBlock.GetType();
			// The first pass takes public and non-public instance fields of the concrete type,
			// including inherited public ones. Later passes take only non-public fields of each
			// base type, because private fields of a base class are not returned when querying the
			// derived type. For C : B : Block, the passes cover C, then B's non-public fields,
			// then stop.
			FieldInfo[] fields = type.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			while (type != null)
			{
				foreach (FieldInfo field in fields)
				{
					// Container and editor links belong to the source block and must not be
					// carried over to the copy.
					if (field.Name == "container" || field.Name == "editor" || field.Name == "editorId")
					{
						continue;
					}
					SerializedProperty sp1 = so1.GetProperty(field.Name);
					SerializedProperty sp2 = so2.GetProperty(field.Name);
					// Fields with no serialized property on the target are skipped.
					if (sp2 == null)
					{
						continue;
					}
					Type fieldType = field.FieldType;
					if (fieldType == typeof(string))
					{
						sp2.stringValue = (string)field.GetValue(fromBlock);
					} else if (fieldType == typeof(int))
					{
						sp2.intValue = (int)field.GetValue(fromBlock);
					} else if (fieldType == typeof(LayerMask))
					{
						so2.CopyFromSerializedProperty(sp1);
					} else if (fieldType == typeof(float))
					{
						sp2.floatValue = (float)field.GetValue(fromBlock);
					} else if (fieldType == typeof(bool))
					{
						sp2.boolValue = (bool)field.GetValue(fromBlock);
					} else if (fieldType == typeof(Vector2))
					{
						sp2.vector2Value = (Vector2)field.GetValue(fromBlock);
					} else if (fieldType == typeof(Vector3))
					{
						sp2.vector3Value = (Vector3)field.GetValue(fromBlock);
					} else if (fieldType == typeof(Rect))
					{
						sp2.rectValue = (Rect)field.GetValue(fromBlock);
					} else if (fieldType == typeof(Color))
					{
						sp2.colorValue = (Color)field.GetValue(fromBlock);
					} else if (fieldType == typeof(AnimationCurve))
					{
						sp2.animationCurveValue = (AnimationCurve)field.GetValue(fromBlock);
					} else if (fieldType == typeof(Bounds))
					{
						sp2.boundsValue = (Bounds)field.GetValue(fromBlock);
					} else if (fieldType == typeof(Quaternion))
					{
						sp2.quaternionValue = (Quaternion)field.GetValue(fromBlock);
					} else if (fieldType == typeof(Vector4))
					{
						sp2.vector4Value = (Vector4)field.GetValue(fromBlock);
					} else if (fieldType.IsEnum)
					{
						Enum value = (Enum)field.GetValue(fromBlock);
						int enumValueIndex = EnumUtils.IndexOfValue(fieldType, value);
						// An enum value not found among the declared values falls back to index 0.
						sp2.enumValueIndex = enumValueIndex >= 0 ? EnumUtils.IndexOfValue(fieldType, (Enum)field.GetValue(fromBlock)) : 0;
					} else
					{
						// Other non-array values are copied by property path. Single object
						// references are assigned directly, so the copy points at the same object
						// rather than a clone.
						if (!sp1.isArray && sp1.propertyType != SerializedPropertyType.ObjectReference)
						{
							so2.CopyFromSerializedProperty(sp1);
						} else if (!sp1.isArray)
						{
							sp2.objectReferenceValue = field.GetValue(fromBlock) as UnityEngine.Object;
						} else
						{
							// Array contents are rebuilt by clearing the target and appending each
							// source element in order.
							sp2.ClearArray();
							for (int i = 0; i < sp1.arraySize; i++)
							{
								SerializedProperty spElement = sp1.GetArrayElementAtIndex(i);
								switch (spElement.propertyType)
								{
									case SerializedPropertyType.String:
										sp2.AddArrayElement(spElement.stringValue);
										break;
									case SerializedPropertyType.Integer:
										sp2.AddArrayElement(spElement.intValue);
										break;
									case SerializedPropertyType.Float:
										sp2.AddArrayElement(spElement.floatValue);
										break;
									case SerializedPropertyType.Boolean:
										sp2.AddArrayElement(spElement.boolValue);
										break;
									case SerializedPropertyType.Vector2:
										sp2.AddArrayElement(spElement.vector2Value);
										break;
									case SerializedPropertyType.Vector3:
										sp2.AddArrayElement(spElement.vector3Value);
										break;
									case SerializedPropertyType.Vector4:
										sp2.AddArrayElement(spElement.vector4Value);
										break;
									case SerializedPropertyType.Rect:
										sp2.AddArrayElement(spElement.rectValue);
										break;
									case SerializedPropertyType.Color:
										sp2.AddArrayElement(spElement.colorValue);
										break;
									case SerializedPropertyType.AnimationCurve:
										sp2.AddArrayElement(spElement.animationCurveValue);
										break;
									case SerializedPropertyType.Bounds:
										sp2.AddArrayElement(spElement.boundsValue);
										break;
									case SerializedPropertyType.Quaternion:
										sp2.AddArrayElement(spElement.quaternionValue);
										break;
									case SerializedPropertyType.Enum:
										// For an enum element the whole array property is copied
										// by path.
										so2.CopyFromSerializedProperty(sp1);
										break;
									case SerializedPropertyType.ObjectReference:
										sp2.AddArrayElement(spElement.objectReferenceValue);
										break;
									case SerializedPropertyType.Generic:
										// A generic element needs a slot at the same index before
										// its contents can be copied by path.
										sp2.InsertArrayElementAtIndex(i);
										so2.CopyFromSerializedProperty(spElement);
										break;
								}
							}
						}
					}
				}
				// The walk climbs only while the base type is a Block subclass other than Block,
				// so Block's own declared fields are never visited here.
				if (type.BaseType != typeof(Block) && typeof(Block).IsAssignableFrom(type.BaseType))
				{
					type = type.BaseType;
				} else
				{
					type = null;
				}
				if (type != null)
				{
					fields = type.GetFields(BindingFlags.NonPublic | BindingFlags.Instance);
				}
			}
			// Copy foldout state
			so2.GetProperty("_foldout").boolValue = so1.GetProperty("_foldout").boolValue;
			so2.Save();
		}

		public static bool UpdatePrivateReferences(Block block, bool applyModifiedProperties, bool recursive = false)
		{
			// Wraps the block in a new SerializedObject so the overload below can edit it.
			bool modified = UpdatePrivateReferences(new SerializedObject(block), applyModifiedProperties, recursive);
			return modified;
		}

		public static bool UpdatePrivateReferences(SerializedObject serializedBlock, bool applyModifiedProperties, bool recursive = false)
		{
			// A null serialized object yields false and changes nothing.
			if (serializedBlock == null)
			{
				return false;
			}
			bool modified = false;
			Block block = serializedBlock.targetObject as Block;
			Type type = block.GetType();
			FieldInfo[] fields = type.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			while (type != null)
			{
				foreach (FieldInfo field in fields)
				{
					Type fieldType = field.FieldType;
					if (typeof(IPrivatizable).IsAssignableFrom(fieldType))
					{
						IPrivatizable privatizable = field.GetValue(block) as IPrivatizable;
						if (privatizable != null && privatizable.IsPrivate())
						{
							// A private reference is kept only when its privatizer is this block's
							// root block. If the block has no root block, the field is left
							// unchanged.
							Block rootBlock = block.rootBlock;
							if (rootBlock != null && rootBlock != privatizable.GetPrivatizer())
							{
								SerializedProperty sp = serializedBlock.GetProperty(field.Name);
								sp.objectReferenceValue = null;
								modified = true;
							}
						}
					}
				}
				if (type.BaseType != typeof(Block) && typeof(Block).IsAssignableFrom(type.BaseType))
				{
					type = type.BaseType;
				} else
				{
					type = null;
				}
				if (type != null)
				{
					fields = type.GetFields(BindingFlags.NonPublic | BindingFlags.Instance);
				}
			}
			// Changes are written only when something was cleared and the caller asked for it.
			// Otherwise the caller must apply the serialized object itself.
			if (modified && applyModifiedProperties)
			{
				serializedBlock.Save();
			}
			if (recursive)
			{
				IBlockContainer blockContainer = block as IBlockContainer;
				if (blockContainer != null)
				{
					// Child blocks are always processed with saving enabled, whatever the caller
					// passed. The result is true if this block or any descendant was modified.
					foreach (Block childBlock in blockContainer)
					{
						modified |= UpdatePrivateReferences(childBlock, true, true);
					}
				}
			}
			return modified;
		}

		public static void HideBlock(this Block block)
		{
			if (block != null)
			{
				block.hideFlags = HideFlags.HideInInspector;
				// Hidden blocks are also moved up to sit right after the Transform in the
				// component list.
				InspectorUtils.MoveComponentUpAfterTransform(block);
			}
		}

		public static void ResetBlock(Block block)
		{
			// A fresh component of the same type serves as a sample of default values. If
			// AddComponent returns null, CopyBlockProperties returns early and the block keeps its
			// values.
			Block sampleBlock = block.gameObject.AddComponent(block.GetType()) as Block;
			CopyBlockProperties(sampleBlock, block);
			UnityEngine.Object.DestroyImmediate(sampleBlock, true);
		}

		public static void DestroyOrphanBlocks(Type blockType, GameObject gameObject)
		{
			if (gameObject == null)
			{
				return;
			}
			// GetComponents returns an array built up front, so destroying entries during the loop
			// does not skip any.
			Component[] components = gameObject.GetComponents(blockType);
			for (int i = 0; i < components.Length; i++)
			{
				Block block = components[i] as Block;
				// The block currently held by the clipboard is kept even though no container lists
				// it.
				if (block == null || block == BlockClipboard.block)
				{
					continue;
				}
				IBlockContainer blockContainer = block.container as IBlockContainer;
				// A block counts as an orphan when its container is missing, is not an
				// IBlockContainer, or no longer contains it.
				if (blockContainer != null && blockContainer.Contains(block))
				{
					continue;
				}
				Destroy(block);
			}
		}

		public static void DestroyOrphanBlocks<T>(GameObject gameObject) where T:Block
		{
			DestroyOrphanBlocks(typeof(T), gameObject);
		}

		public static void Destroy(this Block block)
		{
			if (block == null)
			{
				return;
			}
			// GetEditor may create an editor here only so it can be notified. The editor is told
			// about the destruction and removed before the block is destroyed with undo.
			BlockEditor blockEditor = block.GetEditor();
			if (blockEditor != null)
			{
				blockEditor._OnBlockWillBeDestroyed();
				Destroy(blockEditor);
			}
			Undo.DestroyObjectImmediate(block);
		}

		public static void Destroy(this BlockEditor blockEditor)
		{
			if (blockEditor != null)
			{
				// The editor is destroyed immediately.
				UnityEngine.Object.DestroyImmediate(blockEditor);
			}
		}
	}

}
