/*
 * Edits and runs DisplayDialog actions in the Unity editor. The inspector shows only the button
 * fields the chosen dialog type uses. At script load, OnExecute is registered as the handler for
 * DisplayDialog. OnExecute shows the editor dialog and writes the pressed button into the action's
 * serialized _output.
 */
using UnityEngine;
using UnityEditor;

namespace PelreLia
{
	[CustomEditor(typeof(DisplayDialog), true)]
	sealed class DisplayDialogEditor : FunctionEditor
	{
		SerializedProperty _type = null;
		SerializedProperty _title = null;
		SerializedProperty _titleVar = null;
		SerializedProperty _message = null;
		SerializedProperty _messageVar = null;
		SerializedProperty _ok = null;
		SerializedProperty _okVar = null;
		SerializedProperty _cancel = null;
		SerializedProperty _cancelVar = null;
		SerializedProperty _alt = null;
		SerializedProperty _altVar = null;
		
		
		protected override void OnActionGUI()
		{
			PropertyField("Type", _type);
			PropertyField("Title", _title, _titleVar);
			PropertyField("Message", _message, _messageVar);
			
			// enumValueIndex is the position among the enum's names, so this cast matches only
			// while DialogType values follow their declared order.
			switch((DisplayDialog.DialogType)_type.enumValueIndex)
			{
			case DisplayDialog.DialogType.Ok:
				PropertyField("Ok", _ok, _okVar);
				break;
				
			case DisplayDialog.DialogType.OkCancel:
				PropertyField("Ok", _ok, _okVar);
				PropertyField("Cancel", _cancel, _cancelVar);
				OutputField<DialogChoice>();
				break;
				
			case DisplayDialog.DialogType.OkCancelAlt:
				PropertyField("Ok", _ok, _okVar);
				PropertyField("Cancel", _cancel, _cancelVar);
				PropertyField("Alt", _alt, _altVar);
				OutputField<DialogChoice>();
				break;
			}
		}
		
		
		[InitializeOnLoadMethod]
		static void Init()
		{
			// InitializeOnLoadMethod runs after every script reload, so the handler is set without
			// any inspector being opened.
			_SetActionDelegate<DisplayDialog>(OnExecute);
		}
		
		
		static void OnExecute(Action action)
		{
			DisplayDialog t = action as DisplayDialog;
			SerializedObject so;
			
			// Ok stays the result for the Ok type and for a complex result of 0.
			DialogChoice choice = DialogChoice.Ok;
			
			switch(t.type)
			{
			case DisplayDialog.DialogType.Ok:
				EditorUtility.DisplayDialog(t.title, t.message, t.ok);
				break;
				
			case DisplayDialog.DialogType.OkCancel:
				choice = EditorUtility.DisplayDialog(t.title, t.message, t.ok, t.cancel) ? DialogChoice.Ok : DialogChoice.Cancel;
				break;
				
			case DisplayDialog.DialogType.OkCancelAlt:
				int complexChoice = EditorUtility.DisplayDialogComplex(t.title, t.message, t.ok, t.cancel, t.alt);
				
				// DisplayDialogComplex returns 0 for ok, 1 for cancel and 2 for alt.
				if(complexChoice == 1)
				{
					choice = DialogChoice.Cancel;
				}
				else if(complexChoice == 2)
				{
					choice = DialogChoice.Alt;
				}
				break;
			}
			
			// The choice goes through the serialized _output property rather than a field on t.
			so = new SerializedObject(action);
			VariableUtils.AsVariable(so.GetProperty("_output")).SetValue(choice);
			so.Save();
		}
	}
}
