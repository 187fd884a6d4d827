/*
 * Configures a ContainerSection over the inspected object's "_blocks" array, keyed by the target's
 * instance ID. It rejects dropped blocks that are null or not independent, and parameters whose
 * variable is private.
 */
using UnityEditor;
using UnityEngine;

namespace PelreLia
{
	internal sealed class MainSection : ContainerSection
	{
		public MainSection(SerializedObject serializedObject) : base()
		{
			id = serializedObject.targetObject.GetInstanceID() + "#blocks";
			container = serializedObject.targetObject;
			blockType = typeof(Block);
			blocksProperty = serializedObject.FindProperty("_blocks");
			isValidBlockDrop = new ContainerSection.ValidateBlockDropDelegate(IsValidBlockDrop);
		}

		private static bool IsValidBlockDrop(Block block, ContainerSection section)
		{
			if (block == null || !block.independent)
			{
				return false;
			}

			Parameter parameter = block as Parameter;

			if (parameter == null)
			{
				return true;
			}

			return !((Variable)parameter).isPrivate;
		}
	}
}
