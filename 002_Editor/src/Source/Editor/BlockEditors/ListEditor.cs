using System;
using UnityEditor;
using UnityEngine;

namespace PelreLia
{
[CustomEditor(typeof(List), true)]
public class ListEditor : DataBlockEditor
{
    protected SerializedProperty _dataType;
    protected SerializedProperty _typeName;
    protected SerializedProperty _stringValues;
    protected SerializedProperty _intValues;
    protected SerializedProperty _floatValues;
    protected SerializedProperty _vector2Values;
    protected SerializedProperty _vector3Values;
    protected SerializedProperty _vector4Values;
    protected SerializedProperty _rectValues;
    protected SerializedProperty _colorValues;
    protected SerializedProperty _objectValues;
    protected SerializedProperty _curveValues;
    protected SerializedProperty _boundsValues;
    protected SerializedProperty _quaternionValues;
    protected SerializedProperty _variables;
    protected SerializedProperty _unfocus;

    string _addItemControlName;
    DataType _lastDataType = (DataType)(-1);
    Type _lastType;

    static string _focusControlName = "";

    protected List list
    {
        get
        {
            if (serializedObject != null)
            {
                return serializedObject.targetObject as List;
            }
            else
            {
                return null;
            }
        }
    }



    protected override void OnLoad()
    {
        _addItemControlName = Control.GetControlName(serializedObject.targetObject, "addItem");
    }

    protected override void OnBlockGUI
    (
        int blockIndex,
        int blockCount
    )
    {
        List list = this.list;
        if (_focusControlName != "" && Event.current.type == EventType.Repaint)
        {
            BaseGUI.FocusControl(_focusControlName);
            _focusControlName = "";
        }

        Control.owner = list;
        _modified = false;
        EditorGUI.BeginChangeCheck();

        TypeField();

        DataType dataType = (DataType)_dataType.enumValueIndex;
        SerializedProperty valuesProperty = GetValuesProperty(dataType);
        SyncVariables(valuesProperty.arraySize);

        Space(3);
        SeparatorLabel("Items", true);
        ListControl.Draw(Control.GetControlName(valuesProperty), valuesProperty, _variables, GetItemType(dataType, list.type), GetFieldType(dataType), BlockStyles.data, null, ListItemContextMenu.CreateMenu);
        if (ContainerEditor.DrawAddArea(_addItemControlName, null))
        {
            valuesProperty.InsertArrayElementAtIndex(valuesProperty.arraySize);
            if (dataType == DataType.Object)
            {
                valuesProperty.SetArrayElementAtIndex(valuesProperty.arraySize - 1, (UnityEngine.Object)null);
            }
            _variables.InsertArrayElementAtIndex(_variables.arraySize);
            _variables.SetArrayElementAtIndex(_variables.arraySize - 1, (UnityEngine.Object)null);
            _focusControlName = _addItemControlName;
        }

        if (_unfocus.boolValue)
        {
            BaseGUI.Unfocus();
            _unfocus.boolValue = false;
        }

        DescriptionField();

        _modified = EditorGUI.EndChangeCheck() || _modified || GUI.changed || ListControl.modified;

        if (SaveProperties() || _modified)
        {
            if (!Application.isPlaying) list.SetDirty();
        }

        ListControl.modified = false;
    }



    /// <summary>
    /// Draws the type of the items and changes it; a list whose type changes is emptied.
    /// </summary>
    void TypeField()
    {
        List list = this.list;
        DataType dataType = (DataType)_dataType.enumValueIndex;
        Type type = list.type;
        DataType newDataType;
        Type newType = VariableEditor.DataTypeField(Control.GetControlName(_dataType), "Type", dataType, type, out newDataType);

        if (newDataType != dataType || newType != type)
        {
            SaveProperties();

            Undo.RecordObject(list, "Change List Type");
            list.Clear();
            // The data type is set last because setting the type changes it
            list.type = newType;
            list.dataType = newDataType;

            UpdateProperties();
            _modified = true;
        }
    }

    /// <summary>
    /// Keeps one Variable slot per item.
    /// </summary>
    void SyncVariables(int count)
    {
        while (_variables.arraySize < count)
        {
            _variables.InsertArrayElementAtIndex(_variables.arraySize);
            _variables.SetArrayElementAtIndex(_variables.arraySize - 1, (UnityEngine.Object)null);
        }
        while (_variables.arraySize > count)
        {
            _variables.RemoveArrayElementAtIndex(_variables.arraySize - 1);
        }
    }

    protected SerializedProperty GetValuesProperty(DataType dataType)
    {
        switch (dataType)
        {
            case DataType.String:
            case DataType.Tag:
                return _stringValues;
            case DataType.Integer:
            case DataType.Layer:
            case DataType.Boolean:
            case DataType.Toggle:
            case DataType.Enum:
                return _intValues;
            case DataType.Float:
                return _floatValues;
            case DataType.Vector2:
                return _vector2Values;
            case DataType.Vector3:
                return _vector3Values;
            case DataType.Vector4:
                return _vector4Values;
            case DataType.Rect:
                return _rectValues;
            case DataType.Color:
                return _colorValues;
            case DataType.AnimationCurve:
                return _curveValues;
            case DataType.Bounds:
                return _boundsValues;
            case DataType.Quaternion:
                return _quaternionValues;
            default:
                return _objectValues;
        }
    }

    // Booleans are stored as integers, so their items are drawn as numbers (0 or 1)
    static Type GetItemType(DataType dataType, Type type)
    {
        switch (dataType)
        {
            case DataType.Boolean:
            case DataType.Toggle:
                return typeof(int);
            default:
                return type;
        }
    }

    static FieldType GetFieldType(DataType dataType)
    {
        switch (dataType)
        {
            case DataType.String:
                return FieldType.Text;
            case DataType.Tag:
                return FieldType.Tag;
            case DataType.Layer:
                return FieldType.Layer;
            case DataType.Color:
                return FieldType.Color;
            case DataType.Enum:
                return FieldType.Enum;
            case DataType.AnimationCurve:
                return FieldType.Curve;
            case DataType.Object:
                return FieldType.Object;
            default:
                return FieldType.Numeric;
        }
    }

    /// <summary>
    /// Draws the description of the list when it has one and it is shown.
    /// </summary>
    protected void DescriptionField()
    {
        SerializedProperty showDescription = GetProperty("_showDescription");
        if (showDescription == null || !showDescription.boolValue)
        {
            return;
        }
        SerializedProperty description = GetProperty("_description");
        Space(2);
        description.stringValue = EditorGUILayout.TextArea(description.stringValue, CustomStyles.textArea);
        Space(1);
    }

    public override string GetSuffix()
    {
        if (serializedObject == null) return "";

        List list = this.list;
        if (list.dataType != _lastDataType || list.type != _lastType)
        {
            _lastDataType = list.dataType;
            _lastType = list.type;
            string typeName = _lastDataType == DataType.Object || _lastDataType == DataType.Enum ? _lastType.Name : _lastDataType.ToString();
            _lastSuffix = typeName + " List";
        }

        return _lastSuffix;
    }
}
}
