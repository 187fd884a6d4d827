/*
 * Holds one value whose kind is chosen by a DataType tag, keeps a serialized field for each kind,
 * and exposes typed properties that convert between kinds when read. Every value setter follows
 * one path: outside play mode it hands the value to VariableExt; in play mode an indirect variable
 * forwards it to the Variable held in its object field; otherwise CheckTypeChange gates the write,
 * the data type switches to the kind being written, persistent variables copy the value into
 * PlayerPrefs under id, and listeners receive a VariableChangeEvent. Most accessors first call
 * DoAwake, which runs once per session stamp: it seeds missing PlayerPrefs keys with defaults and
 * loads persistent values. Enum and object types are stored as full type names and resolved lazily
 * by reflection.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Object = UnityEngine.Object;

namespace PelreLia {
    /// <summary>
    /// Storage block containing a value of a specified type.
    /// </summary>
    [Help("en", "Storage block containing a value of a specified type.")]
    [AddComponentMenu("")]
    [Help("es", "Bloque de almacenamiento que contiene un dato de un tipo especificado.")]
    public class Variable : DataBlock, IPrivatizable, IEventDispatcher {

        // Data Type:
        //  Internal data type of the variable. Notice that the property dataType returns
        //  the "effective" data type of the variable. The internal data type or _dataType
        //  field is allowed to be DataType.Object even when the "indirect" flag is set.
        //  That's the case for references to other variables.
        [SerializeField] private DataType _dataType = DataType.String;

        // The name of the enumeration or object type:
        [SerializeField] private string _typeName = "";

        // Cached System.Type of the object or enumeration represented by this variable:
        private Type _type = null;

        // Indirect data type: The data type of the variable referenced indirectly by
        // this variable.
        [SerializeField] private DataType _indirectDataType = DataType.String;

        // The name of the enumeration or object type for an indirect reference:
        [SerializeField] private string _indirectTypeName = "";

        // Cached System.Type of the object or enumeration represented by an indirectly
        // referenced variable.
        private Type _indirectType = null;

        // Typed values:
        [SerializeField] private int         _defaultIntValue = 0;
        /// <summary>
        /// Defaults are read only for persistent variables. ResetValue writes them to PlayerPrefs,
        /// and LoadValueFromPrefs uses them as fallbacks when a key is absent. A non-persistent
        /// reset writes zero or empty values instead of these fields.
        /// </summary>
        [SerializeField] private string      _defaultStringValue = "";
        [SerializeField] private float       _defaultFloatValue = 0;
        [SerializeField] private bool        _defaultBoolValue;
        [SerializeField] private Vector2     _defaultVector2Value = Vector2.zero;
        [SerializeField] private Vector3     _defaultVector3Value = Vector3.zero;
        [SerializeField] private Vector4     _defaultVector4Value = Vector4.zero;
        [SerializeField] private Rect        _defaultRectValue;
        [SerializeField] private Color       _defaultColorValue;
        [SerializeField] private int         _defaultEnumIntValue = 0;
        [SerializeField] private Bounds      _defaultBoundsValue = new Bounds(Vector3.zero, Vector3.zero);
        [SerializeField] private Quaternion  _defaultQuaternionValue;

        /// <summary>
        /// Current values. Which field is live depends on _dataType, and some kinds share storage:
        /// String and Tag use _stringValue, Integer and Layer use _intValue, and Boolean and Toggle
        /// use _boolValue. Fields for other kinds keep their old contents after a type switch.
        /// </summary>
        [SerializeField] private string      _stringValue = "";
        [SerializeField] private int         _intValue = 0;
        [SerializeField] private float       _floatValue = 0;
        [SerializeField] private bool        _boolValue = true;
        [SerializeField] private Vector2     _vector2Value = Vector2.zero;
        [SerializeField] private Vector3     _vector3Value = Vector3.zero;
        [SerializeField] private Rect        _rectValue = RectExt.zero;
        [SerializeField] private Color       _colorValue = Color.black;
        [SerializeField] private Object      _objectValue = null;
        [SerializeField] private int         _enumIntValue = 0;
        /// <summary>
        /// _enumCached is serialized but _enumValue is not, so after deserialization the flag can
        /// be true while _enumValue is null. That is why the enumValue getter also tests for null
        /// before trusting the cache.
        /// </summary>
        [SerializeField] private bool        _enumCached = false;
        private System.Enum  _enumValue;
        [SerializeField] private Bounds      _boundsValue = new Bounds(Vector3.zero, Vector3.zero);
        [SerializeField] private Quaternion  _quaternionValue = Quaternion.identity;
        [SerializeField] private Vector4     _vector4Value = Vector4.zero;
        /// <summary>
        /// This curve has no PlayerPrefs form. ResetValue and LoadValueFromPrefs have no
        /// AnimationCurve case.
        /// </summary>
        [SerializeField] private AnimationCurve _animationCurveValue = new AnimationCurve();

        // ReadOnly Flag:
        //  Determines whether the values of a variable can be modified.
        //  Read-only variables exists mainly for enumeration selectors.
        //  In addition, arrays of selectors store read-only variables.
        //  Public variables can be read-only, only programmers can use this feature
        //  with other variables.
        [SerializeField] private bool _readOnly = false;

        // Private Flag:
        //  Should be editable from custom Inspectors that exist in the same package.
        //  Doesn't have any meaning outside project editor scripts.
        [SerializeField] private bool _private = false;

        // Persistent Flag:
        //  Determines whether the variable uses PlayerPrefs to store its values.
        [SerializeField] private bool _persistent = false;

        // Indirect Flag:
        //  Indirect variables contain their value references wrapped in other variables.
        //  Modifications to indirect variables actually modify the other variables, without
        //  losing the "indirection" reference.
        [SerializeField] private bool _indirect = false;

        // Variant Flag:
        //  Variants are data types that are unknown at coding-time. Their real data types
        //  and values are set at runtime, during instantiation of arbitrary prefabs.
        [SerializeField] private bool _isVariant = false;

        // Description:

        [TextArea(1, 8)][SerializeField] private string _description = "<Description>";
        /// <summary>
        /// This flag is set to true whenever description is assigned.
        /// </summary>
        [SerializeField] private bool _showDescription = false;

        /// <summary>
        /// Listeners are stored as UnityEngine.Object so that they can be serialized. DispatchEvent
        /// casts each entry back to IEventListener and prunes entries where that cast gives null.
        /// </summary>
        [SerializeField] protected List<Object> _changeListeners = new List<Object>();

        /// <summary>
        /// Selects the type of stored data.
        /// </summary>
        public DataType dataType {
            get { return _dataType; }
            // Assigning a kind other than Object turns off indirection, because only an
            // Object-typed variable can hold the referenced Variable. It also clears the variant
            // flag. No CheckTypeChange is run and _type/_typeName are left alone; the type getter
            // re-derives them on its next read.
            set { 
                _dataType = value;

                if (_dataType != DataType.Object)
                    _indirect = false;
                _isVariant = false;
            }
        }

        /// <summary>
        /// Selects an enumeration or object type for variables of those data types.
        /// </summary>
        public Type type {
            // The getter doubles as a cache refresh. For Enum and Object the cached _type is
            // re-resolved from _typeName whenever the two disagree. For every other kind _type is
            // overwritten with the matching System type on each read.
            get {
                if (_dataType == DataType.Enum) {
                    // For example, if _typeName was edited to name a different enum, the cached
                    // _type's FullName no longer matches, so the lookup runs again. If the lookup
                    // finds nothing, the code below falls back to None.
                    if (_type == null || _typeName != _type.FullName)
                        _type = RuntimeReflection.GetType(_typeName);
                    if (_type == null) {
                        _type = typeof(None);
                        // The name is rewritten to the fallback's FullName so the next read finds
                        // a match and skips the reflection lookup.
                        _typeName = _type.FullName;
                    }
                }
                else
                if (_dataType == DataType.Object) {
                    if (_type == null || _typeName != _type.FullName)
                        _type = RuntimeReflection.GetType(_typeName);
                    if (_type == null) {
                        // An unresolvable object type name falls back to GameObject, and its
                        // FullName replaces the stored name.
                        _type = typeof(GameObject);
                        _typeName = _type.FullName;
                    }
                }
                else
                if (_dataType == DataType.String || _dataType == DataType.Tag)
                    _type = typeof(String);
                else
                if (_dataType == DataType.Integer || _dataType == DataType.Layer)
                    _type = typeof(Int32);
                else
                if (_dataType == DataType.Float)
                    _type = typeof(Single);
                else
                if (_dataType == DataType.Boolean || _dataType == DataType.Toggle)
                    _type = typeof(Boolean);
                else
                if (_dataType == DataType.Vector2)
                    _type = typeof(Vector2);
                else
                if (_dataType == DataType.Vector3)
                    _type = typeof(Vector3);
                else
                if (_dataType == DataType.Rect)
                    _type = typeof(Rect);
                else
                if (_dataType == DataType.Color)
                    _type = typeof(Color);
                else
                if (_dataType == DataType.Quaternion)
                    _type = typeof(Quaternion);
                else
                if (_dataType == DataType.Bounds)
                    _type = typeof(Bounds);
                else
                if (_dataType == DataType.Vector4)
                    _type = typeof(Vector4);
                else
                if (_dataType == DataType.AnimationCurve)
                    _type = typeof(AnimationCurve);
                else
                    // Default type: String
                     _type = typeof(String);

                // Any kind without an explicit branch above ends with String as its System type.
                return _type;
            }
            set {
                // A null type is ignored silently, so the variable keeps its current kind.
                if (value == null)
                    return;

                // The extension maps a System type back to a DataType. CheckTypeChange then judges
                // both the kind and the exact type.
                DataType valueType = value.ToDataType();

                // If a persistent variable rejects the change, nothing below runs and every type
                // field keeps its previous value.
                if (CheckTypeChange(valueType, value)) {
                    _type = value;
                    // The name is cleared first and restored only for Enum and Object. Those are
                    // the only kinds the getter resolves by name; for other kinds the getter
                    // ignores the name.
                    _typeName = "";
                    _isVariant = false;

                    // Unlike the dataType setter, this path leaves _indirect untouched.
                    // MakeIndirect relies on that when it assigns a type.
                    _dataType = valueType;
                    if (_dataType == DataType.Enum || _dataType == DataType.Object)
                        _typeName = value.FullName;
                }
            }
        }

        /// <summary>
        /// Gets the name of the requested type in the requested language.
        /// The type can be the variable type, direct or indirect value type, or invalid.
        /// </summary>
        public string typeName {
            // Produces a display label. It comes from the indirect target's kind when the variable
            // is indirect, and from its own kind otherwise. Enum and Object report the short type
            // name, and every other kind reports the enum member name.
            get {
                if (!isIndirect) {
                    // A variant reports "Variant" regardless of the kind it currently stores.
                    if (isVariant)
                        return "Variant";

                    switch (dataType) {
                        case DataType.Object:
                            if (type == null)
                                return typeof(GameObject).Name;
                            else
                                return type.Name;

                        case DataType.Enum:
                            if (type == null)
                                return typeof(None).Name;
                            else
                                return type.Name;

                        // For example, a Vector3 variable reports "Vector3".
                        default:
                            return dataType.ToString();
                    }
                } else {
                    // Indirect variables report "Variant" only when the referenced Variable is a
                    // variant. The flag on this variable is not consulted on this branch.
                    if (indirection != null && indirection.isVariant)
                        return "Variant";

                    // For indirect variables the label comes from _indirectDataType and
                    // indirectType rather than from this variable's own Object kind.
                    switch (indirectDataType) {
                        case DataType.Object:
                            if (indirectType == null)
                                return typeof(GameObject).Name;
                            else
                                return indirectType.Name;

                        case DataType.Enum:
                            if (indirectType == null)
                                return typeof(None).Name;
                            else
                                return indirectType.Name;
                    }
                    // Kinds other than Enum and Object use the DataType member name, for example
                    // "Float".
                    return indirectDataType.ToString();
                }
            }
        }

        /// <summary>
        /// Selects the type of stored data referenced indirectly by this variable.
        /// </summary>
        public DataType indirectDataType {
            get { return _indirectDataType; }
            set { 
                // For Enum and Object the cached type is discarded, so the next indirectType read
                // resolves it again from _indirectTypeName. For other kinds the getter recomputes
                // the type on every read anyway.
                _indirectDataType = value; 
                if (_indirectDataType == DataType.Enum || _indirectDataType == DataType.Object)
                    _indirectType = null;
            }
        }

        /// <summary>
        /// Selects an enumeration or object type for indirect variables of those data types.
        /// </summary>
        public Type indirectType {
            // Mirrors the type getter, but works on the indirect fields. It has the same None and
            // GameObject fallbacks, and it rewrites the name when resolution fails.
            get {
                if (_indirectDataType == DataType.Enum) {
                    if (_indirectType == null || _indirectTypeName != _indirectType.FullName)
                        _indirectType = RuntimeReflection.GetType(_indirectTypeName);
                    if (_indirectType == null) {
                        _indirectType = typeof(None);
                        _indirectTypeName = _indirectType.FullName;
                    }
                }
                else
                if (_indirectDataType == DataType.Object) {
                    if (_indirectType == null || _indirectTypeName != _indirectType.FullName)
                        _indirectType = RuntimeReflection.GetType(_indirectTypeName);
                    if (_indirectType == null) {
                        _indirectType = typeof(GameObject);
                        _indirectTypeName = _indirectType.FullName;
                    }
                }
                else
                if (_indirectDataType == DataType.String || _indirectDataType == DataType.Tag)
                    _indirectType = typeof(String);
                else
                if (_indirectDataType == DataType.Integer || _indirectDataType == DataType.Layer)
                    _indirectType = typeof(Int32);
                else
                if (_indirectDataType == DataType.Float)
                    _indirectType = typeof(Single);
                else
                if (_indirectDataType == DataType.Boolean || _indirectDataType == DataType.Toggle)
                    _indirectType = typeof(Boolean);
                else
                if (_indirectDataType == DataType.Vector2)
                    _indirectType = typeof(Vector2);
                else
                if (_indirectDataType == DataType.Vector3)
                    _indirectType = typeof(Vector3);
                else
                if (_indirectDataType == DataType.Rect)
                    _indirectType = typeof(Rect);
                else
                if (_indirectDataType == DataType.Color)
                    _indirectType = typeof(Color);
                else
                if (_indirectDataType == DataType.Quaternion)
                    _indirectType = typeof(Quaternion);
                else
                if (_indirectDataType == DataType.Bounds)
                    _indirectType = typeof(Bounds);
                else
                if (_indirectDataType == DataType.Vector4)
                    _indirectType = typeof(Vector4);
                else
                if (_indirectDataType == DataType.AnimationCurve)
                    _indirectType = typeof(AnimationCurve);
                else
                    // Default type: String
                     _indirectType = typeof(String);

                return _indirectType;
            }
            set {
                if (value == null)
                    return;

                DataType valueType = value.ToDataType();

                // CheckTypeChange compares against this variable's own _dataType and _type, not
                // the indirect ones. For a persistent variable, the outcome therefore depends on
                // its own stored kind.
                if (CheckTypeChange(valueType, value)) {
                    _indirectType = value;
                    _indirectTypeName = "";
                    _indirectDataType = valueType;
                    // Only Enum and Object keep a type name, matching what the indirectType getter
                    // reads back.
                    if (_indirectDataType == DataType.Enum || _indirectDataType == DataType.Object)
                        _indirectTypeName = value.FullName;
                }
            }
        }

        /// <summary>
        /// Decides whether a write may change the stored kind or type. A non-persistent variable
        /// accepts anything. A persistent one must keep its kind so its PlayerPrefs entry stays
        /// readable, with one exception: Boolean and Toggle may swap because both are stored as
        /// "True"/"False" strings.
        /// </summary>
        private bool CheckTypeChange(DataType newDataType, Type newType) {
            bool valid = true;            
            // When the kind is unchanged and is neither Object nor Enum, the result stays true.
            // This covers every setter that passes a null type.
            if (_persistent) {
                if (newDataType != _dataType) {
                    switch (_dataType) {
                        case DataType.Boolean:
                        case DataType.Toggle:
                            // For example, a persistent Boolean may become a Toggle, but a
                            // persistent Integer may not become a Float.
                            valid = newDataType == DataType.Boolean || newDataType == DataType.Toggle;
                            break;
                        default:
                            valid = false;
                            break;
                    }
                }
                else
                if (_dataType == DataType.Object || _dataType == DataType.Enum)
                    valid = newType == _type;
                if (!valid)
                    Log.Warning("[" + gameObject.name + "<" + id + ">]" + " Variable value assignment failed : The Type of a persistent Variable should not be changed.", null);
            }

            return valid;
        }

        // The state of the changes to child objects affects how properties are initialized,
        // so it's crucial to do it lazily. This is the reason of the existence of the
        // state stamp field below:
        private static int _initStamp = 0;
        /// <summary>
        /// Starts at -1. The session stamp is never negative, so the first DoAwake on each instance
        /// always runs. The field is not serialized, so it returns to -1 whenever the object is
        /// reloaded.
        /// </summary>
        private int _stamp = -1;

        /// <summary>
        /// Returns the stamp for the current session.
        /// </summary>
        private static int GetSessionStamp() {
            // The stamp is the whole number of seconds since startup at first use, so it differs
            // between sessions. While that value truncates to 0, the stamp is recomputed on the
            // next call.
            if (_initStamp == 0)
                _initStamp = (int)Time.realtimeSinceStartup;
            return _initStamp;
        }

        /// <summary>
        /// Automatic initialization invoked lazily to deal with the fact that
        /// PlayerPrefs are not available outside the normal play mode operation,
        /// so it must be initialized lazily. Also there's need to change the default
        /// values dinamically at editor time, so it'll be initialized when the
        /// parameters are read anyway.
        /// </summary>
        private void DoAwake() {
            // Avoid repeated initializations:
            if (_stamp == GetSessionStamp())
                return;

            // Verify the existence of the key to associate to a persistent variable.
            if (_persistent && !PlayerPrefs.HasKey(id))
                ResetValue();

            // LoadValueFromPrefs returns at once for non-persistent variables. For persistent ones
            // it runs after the possible ResetValue above, so a key that was just seeded with a
            // default is read straight back into the in-memory field.
            LoadValueFromPrefs();
            // Recording the stamp last means an exception in loading leaves the stamp unset, and
            // the next access retries.
            _stamp = GetSessionStamp();
        }

        /// <summary>
        /// Returns the raw field for the current kind as a boxed object. It does not run DoAwake,
        /// follow indirection, or convert between kinds.
        /// </summary>
        public object ToSystemObject() {
            switch (_dataType) {
                case DataType.String:
                case DataType.Tag:
                    return _stringValue;
                case DataType.Integer:
                case DataType.Layer:
                    return _intValue;
                case DataType.Float:
                    return _floatValue;
                case DataType.Boolean:
                case DataType.Toggle:
                    return _boolValue;
                case DataType.Vector2:
                    return _vector2Value;
                case DataType.Vector3:
                    return _vector3Value;
                case DataType.Rect:
                    return _rectValue;
                case DataType.Color:
                    return _colorValue;
                case DataType.Enum:
                    // This is the cached enum object, which is filled only by the enumValue getter
                    // and setter. It may be null if neither has run since loading.
                    return _enumValue;
                case DataType.Object:
                    return _objectValue;
                case DataType.Bounds:
                    return _boundsValue;
                case DataType.Quaternion:
                    return _quaternionValue;
                case DataType.Vector4:
                    return _vector4Value;
                case DataType.AnimationCurve:
                    return _animationCurveValue;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Shared, localized warning text that is logged when a format string cannot be applied.
        /// </summary>
        private static LocalizedString _invalidFormat = LocalizedString.Create()
            .Add("en", "Invalid format.")
            .Add("es", "Formato no válido.");

        /// <summary>
        /// Applies String.Format to the value as read through the typed getters, so conversion and
        /// indirection still apply. For example, a Float holding 3.14159 with format "{0:F2}" gives
        /// "3.14".
        /// </summary>
        public string GetFormattedStringValue(string format, 
                                              Object context = null) {
            DoAwake();

            // A null or empty format skips formatting and returns the plain string conversion.
            if (format == null || format.Length == 0)
                return stringValue;

            try {
                switch (_dataType) {
                    case DataType.String:
                    case DataType.Tag:
                        return String.Format(format, _stringValue);
                    case DataType.Integer:
                        return String.Format(format, intValue);
                    case DataType.Float:
                        return String.Format(format, floatValue);
                    case DataType.Boolean:
                    case DataType.Toggle:
                        return String.Format(format, boolValue);
                    case DataType.Vector2:
                        return String.Format(format, vector2Value);
                    case DataType.Vector3:
                        return String.Format(format, vector3Value);
                    case DataType.Rect:
                        return String.Format(format, rectValue);
                    case DataType.Color:
                        return String.Format(format, colorValue);
                    case DataType.Object:
                        // An indirect variable formats the referenced Variable's value instead of
                        // the reference. The recursive call is made without the context object.
                        if (_indirect) {
                            Variable indirectVar = objectValue as Variable;
                            if (indirectVar != null)
                                return indirectVar.GetFormattedStringValue(format);
                        }
                        return String.Format(format, objectValue);
                    case DataType.Enum:
                        return String.Format(format, enumValue);
                    case DataType.Layer:
                        // A layer is formatted by name. Indices outside 0 to 31 become an empty
                        // string before formatting.
                        return String.Format(format, (intValue >= 0 && intValue < 32) ? LayerMask.LayerToName(intValue) : ""); 
                    case DataType.Bounds:
                        return String.Format(format, boundsValue);
                    case DataType.Quaternion:
                        return String.Format(format, quaternionValue);
                    case DataType.Vector4:
                        return String.Format(format, vector4Value);
                    case DataType.AnimationCurve:
                        return String.Format(format, animationCurveValue);
                }
            } catch {
                // A malformed format, such as "{1}" with only one argument, throws a
                // FormatException. That lands here, logs the warning, and yields an empty string.
                Log.Warning(_invalidFormat, context);
                return "";
            }

            // Reached only for kinds without a case above; the empty string is formatted in place
            // of a value.
            return String.Format(format, "");
        }

        // Getter and setter properties of variables:
        // Beware that all must support the indirection case, since the indirect flag is independent
        // of the data type itself, UNLESS the accessor does only type conversion (e.g: floatValue).
        // A variable can be set to have a Boolean type but an Object typed indirection.

        public virtual string stringValue {
            // Converts every kind listed below to text. Kinds with no case, such as Bounds or
            // Quaternion, give an empty string.
            get {
                DoAwake();

                switch (_dataType) {
                    case DataType.String:
                    case DataType.Tag:
                        return _stringValue;
                    case DataType.Integer:
                        // Numbers are converted with Convert.ToString, which uses the current
                        // culture. The decimal separator in the result can therefore vary.
                        return Convert.ToString(intValue);
                    case DataType.Float:
                        return Convert.ToString(floatValue);
                    case DataType.Boolean:
                    case DataType.Toggle:
                        return Convert.ToString(boolValue);
                    case DataType.Vector2:
                        return vector2Value.ToString();
                    case DataType.Vector3:
                        return vector3Value.ToString();
                    case DataType.Rect:
                        return rectValue.ToString();
                    case DataType.Color:
                        return colorValue.ToString();
                    case DataType.Object:
                        if (_indirect) {
                            Variable indirectVar = objectValue as Variable;
                            if (indirectVar != null)
                                return indirectVar.stringValue;
                        }
                        // This uses Unity's Object truth test, so both a missing reference and a
                        // destroyed object print as "Null".
                        return objectValue ? objectValue.ToString() : "Null";
                    case DataType.Enum:
                        return enumValue.ToString();
                    case DataType.Layer:
                        // A layer index from 0 to 31 is turned into its layer name; any other
                        // index gives an empty string.
                        return (intValue >= 0 && intValue < 32) ? LayerMask.LayerToName(intValue) : "";
                }

                return "";
            }

            set {
                DoAwake();

                // Outside play mode, writes are delegated to VariableExt and skip all of the
                // play-mode steps below. Every value setter in this class starts this way.
                if (!Application.isPlaying) {
                    VariableExt.SetValue(this, value, null);
                    return;
                }

                // An indirect variable forwards the write to its referenced Variable and keeps its
                // own fields and kind. If the reference is not a Variable, the write falls through
                // and changes this variable itself.
                if (_indirect) {
                    Variable indirectVar = objectValue as Variable;
                    if (indirectVar != null) {
                        indirectVar.stringValue = value;
                        return;
                    }
                }

                // Writing a string asks to turn the variable into a String. A persistent variable
                // of any other kind refuses, logs a warning, and keeps its value.
                if (CheckTypeChange(DataType.String, null)) {
                    // For example, assigning "abc" to a non-persistent Integer variable makes it a
                    // String variable. A later intValue read then parses "abc", fails, and returns
                    // 0.
                    _dataType = DataType.String;
                    _isVariant = false;
                    // The stored text is the result of Expanded with this GameObject, not
                    // necessarily the raw assigned string. The persisted copy is the expanded text
                    // too. The tagValue setter stores its value unexpanded.
                    _stringValue = value.Expanded(gameObject);

                    // PlayerPrefs.Save is called after every persistent write, so the change is
                    // flushed to storage right away.
                    if (_persistent) {
                        PlayerPrefs.SetString(id, _stringValue);
                        PlayerPrefs.Save();
                    }

                    // Listeners are notified only after the value and its persisted copy are
                    // updated, and only when CheckTypeChange accepted the write.
                    DispatchChangeEvent();
                }
            }
        }

        public virtual int intValue {
            get {
                DoAwake();

                // Reads convert from the stored kind. Object without indirection and any kind not
                // listed give 0.
                switch (_dataType) {
                    case DataType.Integer:
                    case DataType.Layer:
                        return _intValue;
                    case DataType.String:
                    case DataType.Tag:
                        try {
                            // Convert.ToInt32 on a string throws on non-numeric text, which is
                            // caught and returns 0. For example, "42" gives 42, while "4.2" or
                            // "abc" gives 0.
                            return Convert.ToInt32(stringValue);
                        } catch {
                            return 0;
                        }
                    case DataType.Float:
                        // Convert.ToInt32 rounds to the nearest integer, with ties going to the
                        // even one. For example, 2.5 gives 2, 3.5 gives 4, and 2.7 gives 3.
                        return Convert.ToInt32(floatValue);
                    case DataType.Boolean:
                    case DataType.Toggle:
                        return Convert.ToInt32(boolValue);
                    case DataType.Vector2:
                        return Convert.ToInt32(vector2Value.x);
                    case DataType.Vector3:
                        // For a Vector3 variable, vector2Value returns the Vector3's x and y, so
                        // this effectively rounds the Vector3's x component.
                        return Convert.ToInt32(vector2Value.x);
                    case DataType.Rect:
                        return Convert.ToInt32(rectValue.x);
                    case DataType.Object:
                        if (_indirect) {
                            Variable indirectVar = objectValue as Variable;
                            if (indirectVar != null)
                                return indirectVar.intValue;
                        }
                        break;
                    case DataType.Enum:
                        // An Enum reads its stored underlying integer directly, without building
                        // the enum object.
                        return _enumIntValue;
                }

                return 0;
            }

            set {
                DoAwake();

                if (!Application.isPlaying) {
                    VariableExt.SetValue(this, value);
                    return;
                }

                if (_indirect) {
                    Variable indirectVar = objectValue as Variable;
                    if (indirectVar != null) {
                        indirectVar.intValue = value;
                        return;
                    }
                }

                if (CheckTypeChange(DataType.Integer, null)) {
                    // For example, writing 5 to a non-persistent Float variable changes it to
                    // Integer. floatValue then reads 5 by converting from the integer.
                    _dataType = DataType.Integer;
                    _isVariant = false;
                    _intValue = value;

                    if (_persistent) {
                        // Integers and layers are persisted with SetInt. LoadValueFromPrefs reads
                        // them back with GetInt.
                        PlayerPrefs.SetInt(id, value);
                        PlayerPrefs.Save();
                    }

                    DispatchChangeEvent();
                }
            }
        }

        public virtual float floatValue {
            get {
                DoAwake();

                // Reads as a float from the stored kind. Vectors and Rect contribute only their x
                // component, and unsupported kinds give 0.
                switch (_dataType) {
                    case DataType.Float:
                        return _floatValue;
                    case DataType.String:
                    case DataType.Tag:
                        try {
                            // Convert.ToSingle parses with the current culture, so "1.5" may fail
                            // and return 0 where the decimal separator is a comma.
                            return Convert.ToSingle(stringValue);
                        } catch {
                            return 0;
                        }
                    case DataType.Integer:
                    case DataType.Layer:
                        return Convert.ToSingle(intValue);
                    case DataType.Boolean:
                    case DataType.Toggle:
                        // true converts to 1 and false to 0.
                        return Convert.ToSingle(boolValue);
                    case DataType.Vector2:
                        return vector2Value.x;
                    case DataType.Vector3:
                        return vector3Value.x;
                    case DataType.Rect:
                        return rectValue.x;
                    case DataType.Object:
                        if (_indirect) {
                            Variable indirectVar = objectValue as Variable;
                            if (indirectVar != null)
                                return indirectVar.floatValue;
                        }
                        break;}

                return 0;
            }

            set {
                DoAwake();

                if (!Application.isPlaying) {
                    VariableExt.SetValue(this, value);
                    return;
                }

                if (_indirect) {
                    Variable indirectVar = objectValue as Variable;
                    if (indirectVar != null) {
                        indirectVar.floatValue = value;
                        return;
                    }
                }

                if (CheckTypeChange(DataType.Float, null)) {
                    _dataType = DataType.Float;
                    _isVariant = false;
                    _floatValue = value;

                    if (_persistent) {
                        // Floats are persisted with SetFloat and read back with GetFloat.
                        PlayerPrefs.SetFloat(id, value);
                        PlayerPrefs.Save();
                    }

                    DispatchChangeEvent();
                }
            }
        }

        public virtual bool boolValue {
            get {
                DoAwake();

                // Reads as a bool. Numbers count as true when non-zero, and unsupported kinds give
                // false.
                switch (_dataType) {
                    case DataType.Boolean:
                    case DataType.Toggle:
                        return _boolValue;
                    case DataType.String:
                    case DataType.Tag:
                        // Only the exact text "True" counts as true. "true" or "1" read as false.
                        // "True" matches what Convert.ToString produces for a bool.
                        return stringValue == "True";
                    case DataType.Integer:
                    case DataType.Layer:
                        return Convert.ToBoolean(intValue);
                    case DataType.Float:
                        return Convert.ToBoolean(floatValue);
                    case DataType.Object:
                        if (_indirect) {
                            Variable indirectVar = objectValue as Variable;
                            if (indirectVar != null)
                                return indirectVar.boolValue;
                        }
                        break;
                }

                return false;
            }

            set {
                DoAwake();

                if (!Application.isPlaying) {
                    VariableExt.SetValue(this, value);
                    return;
                }

                if (_indirect) {
                    Variable indirectVar = objectValue as Variable;
                    if (indirectVar != null) {
                        indirectVar.boolValue = value;
                        return;
                    }
                }

                if (CheckTypeChange(DataType.Boolean, null)) {
                    _dataType = DataType.Boolean;
                    _isVariant = false;
                    _boolValue = value;

                    if (_persistent) {
                        // Booleans are stored as the strings "True"/"False" rather than as
                        // integers. LoadValueFromPrefs compares against "True" when reading them
                        // back.
                        PlayerPrefs.SetString(id, value? "True" : "False");
                        PlayerPrefs.Save();
                    }

                    DispatchChangeEvent();
                }
            }
        }

        public virtual Vector2 vector2Value {
            get {
                DoAwake();

                // Reads as a Vector2. A scalar goes into x with y set to 0, Rect gives its
                // position, and Color gives its red and green channels.
                switch (_dataType) {
                    case DataType.Vector2:
                        return _vector2Value;
                    case DataType.String:
                    case DataType.Tag:
                        try {
                            return new Vector2(Convert.ToSingle(stringValue), 0);
                        } catch {
                            return Vector2.zero;
                        }
                    case DataType.Integer:
                    case DataType.Layer:
                        return new Vector2(intValue, 0);
                    case DataType.Float:
                        return new Vector2(floatValue, 0);
                    case DataType.Vector3:
                        // A Vector3 is narrowed by dropping z.
                        return new Vector2(vector3Value.x, vector3Value.y);
                    case DataType.Rect:
                        return new Vector2(rectValue.x, rectValue.y);
                    case DataType.Color:
                        return new Vector2(colorValue.r, colorValue.g);
                    case DataType.Object:
                        if (_indirect) {
                            Variable indirectVar = objectValue as Variable;
                            if (indirectVar != null)
                                return indirectVar.vector2Value;
                        }
                        break;}

                return Vector2.zero;
            }

            set {
                DoAwake();

                if (!Application.isPlaying) {
                    VariableExt.SetValue(this, value);
                    return;
                }

                if (_indirect) {
                    Variable indirectVar = objectValue as Variable;
                    if (indirectVar != null) {
                        indirectVar.vector2Value = value;
                        return;
                    }
                }

                if (CheckTypeChange(DataType.Vector2, null)) {
                    _dataType = DataType.Vector2;
                    _isVariant = false;
                    _vector2Value = value;

                    if (_persistent) {
                        // Vectors and the other composite kinds are persisted as text produced by
                        // ToString plus ToParseable. LoadValueFromPrefs turns that text back into
                        // a value with the matching Parse extension.
                        PlayerPrefs.SetString(id, value.ToString().ToParseable());
                        PlayerPrefs.Save();
                    }

                    DispatchChangeEvent();
                }
            }
        }

        public virtual Vector3 vector3Value {
            get {
                DoAwake();

                switch (_dataType) {
                    case DataType.Vector3:
                        return _vector3Value;
                    case DataType.String:
                    case DataType.Tag:
                        // As with the other getters, a string that fails to parse as a float gives
                        // the zero value instead of throwing.
                        try {
                            return new Vector3(Convert.ToSingle(stringValue), 0, 0);
                        } catch {
                            return Vector3.zero;
                        }
                    case DataType.Integer:
                    case DataType.Layer:
                        return new Vector3(intValue, 0, 0);
                    case DataType.Float:
                        return new Vector3(floatValue, 0, 0);
                    case DataType.Vector2:
                        return new Vector3(vector2Value.x, vector2Value.y, 0);
                    case DataType.Rect:
                        // A Rect is packed as (x, y, width) in that order; its height is dropped.
                        return new Vector3(rectValue.x, rectValue.y, rectValue.width);
                    case DataType.Color:
                        return new Vector3(colorValue.r, colorValue.g, colorValue.b);
                    case DataType.Object:
                        if (_indirect) {
                            Variable indirectVar = objectValue as Variable;
                            if (indirectVar != null)
                                return indirectVar.vector3Value;
                        }
                        break;}

                return Vector3.zero;
            }

            set {
                DoAwake();

                if (!Application.isPlaying) {
                    VariableExt.SetValue(this, value);
                    return;
                }

                if (_indirect) {
                    Variable indirectVar = objectValue as Variable;
                    if (indirectVar != null) {
                        indirectVar.vector3Value = value;
                        return;
                    }
                }

                if (CheckTypeChange(DataType.Vector3, null)) {
                    _dataType = DataType.Vector3;
                    _isVariant = false;
                    _vector3Value = value;

                    if (_persistent) {
                        PlayerPrefs.SetString(id, value.ToString().ToParseable());
                        PlayerPrefs.Save();
                    }

                    DispatchChangeEvent();
                }
            }
        }

        public virtual Rect rectValue {
            get {
                DoAwake();

                // Reads as a Rect. Scalars set only x, vectors fill x, y and then width, and
                // unsupported kinds give a zero Rect.
                switch (_dataType) {
                    case DataType.Rect:
                        return _rectValue;
                    case DataType.String:
                    case DataType.Tag:
                        try {
                            return new Rect(Convert.ToSingle(stringValue), 0, 0, 0);
                        } catch {
                            return RectExt.zero;
                        }
                    case DataType.Integer:
                    case DataType.Layer:
                        return new Rect(intValue, 0, 0, 0);
                    case DataType.Float:
                        return new Rect(floatValue, 0, 0, 0);
                    case DataType.Vector2:
                        return new Rect(vector2Value.x, vector2Value.y, 0, 0);
                    case DataType.Vector3:
                        // The Vector3's z becomes the rect width, which is the reverse of the
                        // packing used by vector3Value.
                        return new Rect(vector3Value.x, vector3Value.y, vector3Value.z, 0);
                    case DataType.Object:
                        if (_indirect) {
                            Variable indirectVar = objectValue as Variable;
                            if (indirectVar != null)
                                return indirectVar.rectValue;
                        }
                        break;}

                return RectExt.zero;
            }

            set {
                DoAwake();

                if (!Application.isPlaying) {
                    VariableExt.SetValue(this, value);
                    return;
                }

                if (_indirect) {
                    Variable indirectVar = objectValue as Variable;
                    if (indirectVar != null) {
                        indirectVar.rectValue = value;
                        return;
                    }
                }

                if (CheckTypeChange(DataType.Rect, null)) {
                    _dataType = DataType.Rect;
                    _isVariant = false;
                    _rectValue = value;

                    if (_persistent) {
                        PlayerPrefs.SetString(id, value.ToString().ToParseable());
                        PlayerPrefs.Save();
                    }

                    DispatchChangeEvent();
                }

            }
        }

        public virtual Color colorValue {
            get {
                DoAwake();

                // Reads as a Color. There is no String or Tag case, so text variables read as
                // black, as do other unsupported kinds.
                switch (_dataType) {
                    case DataType.Color:
                        return _colorValue;
                    case DataType.Integer:
                    case DataType.Layer:
                        // For example, an Integer of 1 gives Color(1, 0, 0), which is opaque red,
                        // because this Color constructor sets alpha to 1.
                        return new Color(intValue, 0, 0);
                    case DataType.Float:
                        return new Color(floatValue, 0, 0);
                    case DataType.Vector2:
                        return new Color(vector2Value.x, vector2Value.y, 0);
                    case DataType.Vector3:
                        return new Color(vector3Value.x, vector3Value.y, vector3Value.z);
                    case DataType.Object:
                        if (_indirect) {
                            Variable indirectVar = objectValue as Variable;
                            if (indirectVar != null)
                                return indirectVar.colorValue;
                        }
                        break;}

                return Color.black;
            }

            set {
                DoAwake();

                if (!Application.isPlaying) {
                    VariableExt.SetValue(this, value);
                    return;
                }

                if (_indirect) {
                    Variable indirectVar = objectValue as Variable;
                    if (indirectVar != null) {
                        indirectVar.colorValue = value;
                        return;
                    }
                }

                if (CheckTypeChange(DataType.Color, null)) {
                    _dataType = DataType.Color;
                    _isVariant = false;
                    _colorValue = value;

                    if (_persistent) {
                        PlayerPrefs.SetString(id, value.ToString().ToParseable());
                        PlayerPrefs.Save();
                    }

                    DispatchChangeEvent();
                }
            }
        }

        public virtual UnityEngine.Object objectValue {
            get {
                // Only an Object-kind variable exposes its stored reference; every other kind
                // reads as null. This getter neither runs DoAwake nor follows indirection.
                if (_dataType == DataType.Object)
                    return _objectValue;
                else
                    return null;
            }

            set {
                // This setter does not forward through indirection. On an indirect variable it
                // replaces the referenced Variable itself, and it is the only setter here that
                // does so.
                if (!Application.isPlaying) {
                    VariableExt.SetValue(this, value);
                    return;
                }

                // Unity's Object truth test treats a destroyed object like null, so such a value
                // is checked with a null type.
                if (CheckTypeChange(DataType.Object, value? value.GetType() : null)) {
                    _dataType = DataType.Object;
                    _isVariant = false;
                    _objectValue = value;

                    DispatchChangeEvent();
                }
            }
        }

        public virtual System.Enum enumValue {
            get {
                DoAwake();

                // Only Enum variables, and indirect ones whose target supports it, produce an
                // enum. Everything else gives None.None.
                switch (_dataType) {
                    case DataType.Enum:
                        // The enum object is rebuilt from _enumIntValue using the resolved type.
                        // LoadValueFromPrefs clears _enumCached, so a freshly loaded integer is
                        // converted on the next read.
                        if (!_enumCached || _enumValue == null) {
                            _enumValue = (System.Enum) Enum.ToObject(type, _enumIntValue);
                            _enumCached = true;
                        }
                        return _enumValue;
                    case DataType.Object:
                        if (_indirect) {
                            Variable indirectVar = objectValue as Variable;
                            if (indirectVar != null)
                                return indirectVar.enumValue;
                        }
                        break;
                }

                return None.None;
            }

            set {
                DoAwake();

                if (!Application.isPlaying) {
                    VariableExt.SetValue(this, value);
                    return;
                }

                if (_indirect) {
                    Variable indirectVar = objectValue as Variable;
                    if (indirectVar != null) {
                        indirectVar.enumValue = value;
                        return;
                    }
                }

                // The check passes the new enum's type. A persistent Enum variable therefore
                // accepts only values of its current enum type.
                if (CheckTypeChange(DataType.Enum, value != null? value.GetType() : null)) {
                    _dataType = DataType.Enum;
                    _isVariant = false;
                    // The underlying integer is captured before the type setter runs. The cached
                    // enum object is then rebuilt from that integer and the new type, so both
                    // agree.
                    _enumIntValue = Convert.ToInt32(value);
                    // Assigning through the type setter also stores the enum's FullName in
                    // _typeName, which later reads resolve by reflection.
                    type = value.GetType();
                    _enumValue = (System.Enum) Enum.ToObject(type, _enumIntValue);
                    _enumCached = true;

                    if (_persistent) {
                        PlayerPrefs.SetInt(id, _enumIntValue);
                        PlayerPrefs.Save();
                    }

                    DispatchChangeEvent();
                }
            }
        }

        /// <summary>
        /// The getter shares storage and conversion with boolValue. The setter marks the kind as
        /// Toggle rather than Boolean.
        /// </summary>
        public virtual bool toggleValue {
            get {
                return boolValue;
            }

            set {
                DoAwake();

                if (!Application.isPlaying) {
                    VariableExt.SetToggleValue(this, value);
                    return;
                }

                if (_indirect) {
                    Variable indirectVar = objectValue as Variable;
                    if (indirectVar != null) {
                        indirectVar.toggleValue = value;
                        return;
                    }
                }

                // Because CheckTypeChange lets Boolean and Toggle swap, this write also succeeds
                // on a persistent Boolean variable.
                if (CheckTypeChange(DataType.Toggle, null)) {
                    _dataType = DataType.Toggle;
                    _isVariant = false;
                    _boolValue = value;

                    if (_persistent) {
                        PlayerPrefs.SetString(id, value? "True" : "False");
                        PlayerPrefs.Save();
                    }

                    DispatchChangeEvent();
                }
            }
        }

        /// <summary>
        /// Reads the same text as stringValue. The setter marks the kind as Tag.
        /// </summary>
        public virtual string tagValue {
            get {
                return stringValue;
            }

            set {
                DoAwake();

                if (!Application.isPlaying) {
                    VariableExt.SetTagValue(this, value);
                    return;
                }

                if (_indirect) {
                    Variable indirectVar = objectValue as Variable;
                    if (indirectVar != null) {
                        indirectVar.tagValue = value;
                        return;
                    }
                }

                if (CheckTypeChange(DataType.Tag, null)) {
                    _dataType = DataType.Tag;
                    _isVariant = false;
                    // Unlike the stringValue setter, the tag is stored exactly as given, without
                    // Expanded.
                    _stringValue = value;

                    if (_persistent) {
                        PlayerPrefs.SetString(id, value);
                        PlayerPrefs.Save();
                    }

                    DispatchChangeEvent();
                }
            }
        }

        /// <summary>
        /// Reads the same integer as intValue. The setter marks the kind as Layer, which
        /// stringValue shows as the layer name.
        /// </summary>
        public virtual int layerValue {
            get {
                return intValue;
            }

            set {
                DoAwake();

                if (!Application.isPlaying) {
                    VariableExt.SetLayerValue(this, value);
                    return;
                }

                if (_indirect) {
                    Variable indirectVar = objectValue as Variable;
                    if (indirectVar != null) {
                        indirectVar.layerValue = value;
                        return;
                    }
                }

                if (CheckTypeChange(DataType.Layer, null)) {
                    _dataType = DataType.Layer;
                    _isVariant = false;
                    _intValue = value;

                    if (_persistent) {
                        PlayerPrefs.SetInt(id, value);
                        PlayerPrefs.Save();
                    }

                    DispatchChangeEvent();
                }
            }
        }
        
        /// <summary>
        /// Reads as Bounds. Only Bounds and Vector3 convert; a Vector3 becomes a zero-size box
        /// centred on that point.
        /// </summary>
        public virtual Bounds boundsValue {
            get {
                DoAwake();

                switch (_dataType) {
                    case DataType.Bounds:
                        return _boundsValue;
                    case DataType.Vector3:
                        return new Bounds(vector3Value, Vector3.zero);
                    case DataType.Object:
                        if (_indirect) {
                            Variable indirectVar = objectValue as Variable;
                            if (indirectVar != null)
                                return indirectVar.boundsValue;
                        }
                        break;}

                // Unsupported kinds give a zero-size box at the origin.
                return new Bounds(Vector3.zero, Vector3.zero);
            }

            set {
                DoAwake();

                if (!Application.isPlaying) {
                    VariableExt.SetValue(this, value);
                    return;
                }

                if (_indirect) {
                    Variable indirectVar = objectValue as Variable;
                    if (indirectVar != null) {
                        indirectVar.boundsValue = value;
                        return;
                    }
                }

                if (CheckTypeChange(DataType.Bounds, null)) {
                    _dataType = DataType.Bounds;
                    _isVariant = false;
                    _boundsValue = value;

                    if (_persistent) {
                        PlayerPrefs.SetString(id, value.ToString().ToParseable());
                        PlayerPrefs.Save();
                    }

                    DispatchChangeEvent();
                }
            }
        }

        /// <summary>
        /// Reads as a Quaternion by packing components in order into x, y, z, w. The results are
        /// not normalized rotations.
        /// </summary>
        public virtual Quaternion quaternionValue {
            get {
                DoAwake();

                switch (_dataType) {
                    case DataType.Quaternion:
                        return _quaternionValue;
                    case DataType.String:
                    case DataType.Tag:
                        try {
                            // A number read from a string sets only x and leaves w at 0. A string
                            // that does not parse falls back to identity, the same value the
                            // getter returns for unsupported kinds.
                            return new Quaternion(Convert.ToSingle(stringValue), 0, 0, 0);
                        } catch {
                            return Quaternion.identity;
                        }
                    case DataType.Integer:
                    case DataType.Layer:
                        return new Quaternion(intValue, 0, 0, 0);
                    case DataType.Float:
                        return new Quaternion(floatValue, 0, 0, 0);
                    case DataType.Vector2:
                        return new Quaternion(vector2Value.x, vector2Value.y, 0, 0);
                    case DataType.Vector3:
                        return new Quaternion(vector3Value.x, vector3Value.y, vector3Value.z, 0);
                    case DataType.Vector4:
                        // Vector4 components map one to one onto x, y, z, w.
                        return new Quaternion(vector4Value.x, vector4Value.y, vector4Value.z, vector4Value.w);
                    case DataType.Rect:
                        return new Quaternion(rectValue.x, rectValue.y, rectValue.width, rectValue.height);
                    case DataType.Color:
                        return new Quaternion(colorValue.r, colorValue.g, colorValue.b, colorValue.a);
                    case DataType.Object:
                        if (_indirect) {
                            Variable indirectVar = objectValue as Variable;
                            if (indirectVar != null)
                                return indirectVar.quaternionValue;
                        }
                        break;}

                return Quaternion.identity;
            }

            set {
                DoAwake();

                if (!Application.isPlaying) {
                    VariableExt.SetValue(this, value);
                    return;
                }

                if (_indirect) {
                    Variable indirectVar = objectValue as Variable;
                    if (indirectVar != null) {
                        indirectVar.quaternionValue = value;
                        return;
                    }
                }

                if (CheckTypeChange(DataType.Quaternion, null)) {
                    _dataType = DataType.Quaternion;
                    _isVariant = false;
                    _quaternionValue = value;

                    if (_persistent) {
                        PlayerPrefs.SetString(id, value.ToString().ToParseable());
                        PlayerPrefs.Save();
                    }

                    DispatchChangeEvent();
                }
            }
        }
        
        /// <summary>
        /// Reads as a Vector4. This getter accepts the widest set of kinds, padding missing
        /// components with 0; Rect gives (x, y, width, height) and Color gives RGBA.
        /// </summary>
        public virtual Vector4 vector4Value {
            get {
                DoAwake();

                switch (_dataType) {
                    case DataType.Vector4:
                        return _vector4Value;
                    case DataType.String:
                    case DataType.Tag:
                        try {
                            return new Vector4(Convert.ToSingle(stringValue), 0, 0, 0);
                        } catch {
                            return Vector4.zero;
                        }
                    case DataType.Integer:
                    case DataType.Layer:
                        return new Vector4(intValue, 0, 0, 0);
                    case DataType.Float:
                        return new Vector4(floatValue, 0, 0, 0);
                    case DataType.Vector2:
                        return new Vector4(vector2Value.x, vector2Value.y, 0, 0);
                    case DataType.Vector3:
                        return new Vector4(vector3Value.x, vector3Value.y, vector3Value.z, 0);
                    case DataType.Rect:
                        return new Vector4(rectValue.x, rectValue.y, rectValue.width, rectValue.height);
                    case DataType.Color:
                        return new Vector4(colorValue.r, colorValue.g, colorValue.b, colorValue.a);
                    case DataType.Quaternion:
                        // A Quaternion's x, y, z, w are copied straight into the vector.
                        return new Vector4(quaternionValue.x, quaternionValue.y, quaternionValue.z, quaternionValue.w);
                    case DataType.Object:
                        if (_indirect) {
                            Variable indirectVar = objectValue as Variable;
                            if (indirectVar != null)
                                return indirectVar.vector4Value;
                        }
                        break;}

                return Vector4.zero;
            }

            set {
                DoAwake();

                if (!Application.isPlaying) {
                    VariableExt.SetValue(this, value);
                    return;
                }

                if (_indirect) {
                    Variable indirectVar = objectValue as Variable;
                    if (indirectVar != null) {
                        indirectVar.vector4Value = value;
                        return;
                    }
                }

                if (CheckTypeChange(DataType.Vector4, null)) {
                    _dataType = DataType.Vector4;
                    _isVariant = false;
                    _vector4Value = value;

                    if (_persistent) {
                        PlayerPrefs.SetString(id, value.ToString().ToParseable());
                        PlayerPrefs.Save();
                    }

                    DispatchChangeEvent();
                }
            }
        }

        /// <summary>
        /// This getter runs no DoAwake, and it converts no other kind.
        /// </summary>
        public virtual AnimationCurve animationCurveValue {
            get {
                switch (_dataType) {
                    case DataType.AnimationCurve:
                        return _animationCurveValue;
                    case DataType.Object:
                        if (_indirect) {
                            Variable indirectVar = objectValue as Variable;
                            if (indirectVar != null)
                                return indirectVar.animationCurveValue;
                        }
                        break;}

                // Other kinds get a new empty curve on each call. Edits to the returned curve are
                // therefore not kept by the variable.
                return new AnimationCurve();
            }

            set {
                if (!Application.isPlaying) {
                    VariableExt.SetValue(this, value);
                    return;
                }

                if (_indirect) {
                    Variable indirectVar = objectValue as Variable;
                    if (indirectVar != null) {
                        indirectVar.animationCurveValue = value;
                        return;
                    }
                }

                if (CheckTypeChange(DataType.AnimationCurve, null)) {
                    _dataType = DataType.AnimationCurve;
                    _isVariant = false;
                    // AnimationCurve is a reference type, so the variable keeps the caller's
                    // instance. Later edits to that instance show up in the variable.
                    _animationCurveValue = value;

                    // Curves are never written to PlayerPrefs, even for persistent variables.
                    DispatchChangeEvent();
                }
            }
        }

        /// <summary>
        /// The flag is only reported here; the value setters in this class don't read it.
        /// </summary>
        public virtual bool isReadOnly {
            get { return _readOnly; }
        }

        public bool isPrivate {
            get { return _private; }
            set { _private = value; }
        }

        /// <summary>
        /// Persistence is set only through the serialized field. There is no setter, because
        /// changing it at runtime would bypass the PlayerPrefs seeding done in DoAwake.
        /// </summary>
        public bool isPersistent {
            get { return _persistent; }
        }

        public bool isIndirect {
            get { return _indirect; }
        }

        public Variable indirection {
            get {
                // Gives the referenced Variable only when the indirect flag is on and the object
                // field holds a Variable. Otherwise it gives null.
                return _indirect ? objectValue as Variable : null;
            }
        }

        public bool isVariant {
            get { return _isVariant; }
            set { _isVariant = value; }
        }

        public string description {
            get {
                return _description;
            }
            set {
                // Assigning a description also turns on its display flag.
                _description = value; 
                _showDescription = true;
            }
        }

        // =================================================================

        /// <summary>
        /// Resets the value of the Variable. A persistent Variable gets its default
        /// value written to PlayerPrefs.
        /// </summary>
        public void ResetValue() {
            // Only the kinds listed below are reset. Object and AnimationCurve variables are left
            // unchanged.
            switch (_dataType) {
                case DataType.String:
                case DataType.Tag:
                    // A non-persistent variable is reset to zero or empty values through
                    // VariableExt, not to its _default fields.
                    if (!_persistent)
                        VariableExt.SetValue(this, "", null);
                    else
                        PlayerPrefs.SetString(id, _defaultStringValue);
                    break;
                case DataType.Integer:
                case DataType.Layer:
                    if (!_persistent)
                        VariableExt.SetValue(this, 0);
                    else
                        PlayerPrefs.SetInt(id, _defaultIntValue);
                    break;
                case DataType.Float:
                    if (!_persistent)
                        VariableExt.SetValue(this, 0.0f);
                    else
                        PlayerPrefs.SetFloat(id, _defaultFloatValue);
                    break;
                case DataType.Boolean:
                case DataType.Toggle:
                    if (!_persistent)
                        VariableExt.SetValue(this, false);
                    else
                        PlayerPrefs.SetString(id, _defaultBoolValue? "True" : "False");
                    break;
                case DataType.Vector2:
                    if (!_persistent)
                        VariableExt.SetValue(this, Vector2.zero);
                    else
                        PlayerPrefs.SetString(id, _defaultVector2Value.ToString().ToParseable());
                    break;
                case DataType.Vector3:
                    if (!_persistent)
                        VariableExt.SetValue(this, Vector3.zero);
                    else
                        PlayerPrefs.SetString(id, _defaultVector3Value.ToString().ToParseable());
                    break;
                case DataType.Vector4:
                    if (!_persistent)
                        VariableExt.SetValue(this, Vector4.zero);
                    else
                        PlayerPrefs.SetString(id, _defaultVector4Value.ToString().ToParseable());
                    break;
                case DataType.Rect:
                    if (!_persistent)
                        VariableExt.SetValue(this, new Rect(0, 0, 0, 0));
                    else
                        PlayerPrefs.SetString(id, _defaultRectValue.ToString().ToParseable());
                    break;
                case DataType.Color:
                    if (!_persistent)
                        VariableExt.SetValue(this, Color.black);
                    else
                        PlayerPrefs.SetString(id, _defaultColorValue.ToString().ToParseable());
                    break;
                case DataType.Enum:
                    if (!_persistent)
                        VariableExt.SetValue(this, (System.Enum) System.Enum.ToObject(type, 0));
                    else
                        PlayerPrefs.SetInt(id, _defaultEnumIntValue);
                    break;
                case DataType.Bounds:
                    if (!_persistent)
                        VariableExt.SetValue(this, new Bounds(Vector3.zero, Vector3.zero));
                    else
                        PlayerPrefs.SetString(id, _defaultBoundsValue.ToString().ToParseable());
                    break;
                case DataType.Quaternion:
                    if (!_persistent)
                        VariableExt.SetValue(this, Quaternion.identity);
                    else
                        PlayerPrefs.SetString(id, _defaultQuaternionValue.ToString().ToParseable());
                    break;
            }
        }

        /// <summary>
        /// Copies the persisted value for the current kind into its field. When the key is missing,
        /// the matching default is used. Data stored under a different kind is not handled, which
        /// is why CheckTypeChange blocks kind changes on persistent variables.
        /// </summary>
        private void LoadValueFromPrefs() {
            if (!_persistent)
                return;
            switch (_dataType) {
                case DataType.String:
                case DataType.Tag:
                    _stringValue = PlayerPrefs.GetString(id, _defaultStringValue);
                    break; 
                case DataType.Integer:
                case DataType.Layer:
                    _intValue = PlayerPrefs.GetInt(id, _defaultIntValue);
                    break; 
                case DataType.Float:
                    _floatValue = PlayerPrefs.GetFloat(id, _defaultFloatValue);
                    break; 
                case DataType.Boolean:
                case DataType.Toggle:
                    // Any stored text other than exactly "True" loads as false.
                    _boolValue = PlayerPrefs.GetString(id, _defaultBoolValue? "True" : "False") == "True";
                    break; 
                case DataType.Vector2:
                    // The default is turned into text the same way the setters write it, so a
                    // missing key and a stored value go through the same parser.
                    _vector2Value = PlayerPrefs.GetString(id, _defaultVector2Value.ToString().ToParseable()).ParseVector2();
                    break; 
                case DataType.Vector3:
                    _vector3Value = PlayerPrefs.GetString(id, _defaultVector3Value.ToString().ToParseable()).ParseVector3();
                    break;
                case DataType.Vector4:
                    _vector4Value = PlayerPrefs.GetString(id, _defaultVector4Value.ToString().ToParseable()).ParseVector4();
                    break;
                case DataType.Rect:
                    _rectValue = PlayerPrefs.GetString(id, _defaultRectValue.ToString().ToParseable()).ParseRect();
                    break;
                case DataType.Color:
                    _colorValue = PlayerPrefs.GetString(id, _defaultColorValue.ToString().ToParseable()).ParseColor();
                    break;
                case DataType.Enum:
                    _enumIntValue = PlayerPrefs.GetInt(id, _defaultEnumIntValue);
                    // Clearing the cache makes the next enumValue read rebuild the enum object
                    // from the loaded integer.
                    _enumCached = false;
                    break;
                case DataType.Bounds:
                    _boundsValue = PlayerPrefs.GetString(id, _defaultBoundsValue.ToString().ToParseable()).ParseBounds();
                    break;
                case DataType.Quaternion:
                    _quaternionValue = PlayerPrefs.GetString(id, _defaultQuaternionValue.ToString().ToParseable()).ParseQuaternion();
                    break;
            }
        }

        /// <summary>
        /// Only VariableChangeEvent subscriptions are kept; requests for any other event type are
        /// ignored. The listener is stored as a UnityEngine.Object through AddOnlyOnce.
        /// </summary>
        public virtual void AddListener(IEventListener listener, Type eventType) {
            if (eventType == typeof(VariableChangeEvent))
                _changeListeners.AddOnlyOnce(listener as Object);
        }

        /// <summary>
        /// With no event type given, the listener subscribes to VariableChangeEvent.
        /// </summary>
        public virtual void AddListener(IEventListener listener) {
            AddListener(listener, typeof(VariableChangeEvent));
        }

        /// <summary>
        /// As with adding, removal requests for other event types do nothing.
        /// </summary>
        public virtual void RemoveListener(IEventListener listener, Type eventType) {
            if (eventType == typeof(VariableChangeEvent))
                _changeListeners.Remove(listener as Object);
        }

        public virtual void RemoveListener(IEventListener listener) {
            RemoveListener(listener, typeof(VariableChangeEvent));
        }

        /// <summary>
        /// Builds a change event that points at this variable and sends it to every current
        /// listener. Each successful value write calls this.
        /// </summary>
        public virtual void DispatchChangeEvent() {
            VariableChangeEvent e = new VariableChangeEvent();
            e.variable = this;
            DispatchEvent(e);            
        }

        protected void DispatchEvent(GFEvent e) {
            // Listeners are iterated from a snapshot. A listener that subscribes or unsubscribes
            // while handling the event therefore does not disturb this loop.
            List<Object> listeners = _changeListeners != null? new List<Object>(_changeListeners) : null;
            int count = listeners != null? listeners.Count : 0;
            for (int i = 0; i < count; i++) {
                IEventListener listener = listeners[i] as IEventListener;
                // An entry that is null or does not implement IEventListener is removed from the
                // real list. Iteration continues over the snapshot.
                if (listener == null) {
                    _changeListeners.Remove(listeners[i]);
                    continue;
                }

                // A registered listener receives the event only while its IsListening returns
                // true.
                if (listener.IsListening())
                    listener.EventReceived(e);
            }
        }

        /// <summary>
        /// Exposes the private flag through the IPrivatizable contract.
        /// </summary>
        public virtual bool IsPrivate() {
            return isPrivate;
        }

        /// <summary>
        /// The privatizer is the container inherited from DataBlock.
        /// </summary>
        public virtual Object GetPrivatizer() {
            return container;
        }

        // The following methods are used ONLY from programming code, for inheritance
        // from custom data block types and similar cases.

        public void MakeReadOnly() {
            // There is no way to clear read-only again from code.
            _readOnly = true;
        }

        /// <summary>
        /// Turns this variable into a reference to another Variable. The object field is then
        /// expected to hold the target, and the indirect kind starts out as String.
        /// </summary>
        public void MakeIndirect() {
            _indirect = true;
            // The type setter is used here because, unlike the dataType setter, it leaves the
            // _indirect flag set just above untouched. On a persistent variable, CheckTypeChange
            // can still refuse this change.
            type = typeof(Variable);
            _indirectDataType = DataType.String;
            // The indirect type is set directly, bypassing the indirectType setter and its check.
            // For String kinds, the getter recomputes this field on every read anyway.
            _indirectType = typeof(string);
        }

        /// <summary>
        /// Only Integer and Float count as numeric; Layer, which also stores an int, does not.
        /// </summary>
        public bool IsNumeric() {
            return _dataType == DataType.Integer || _dataType == DataType.Float;
        }

        public override string GetIdForControls() {
            // Indirect variables are listed with a "*" prefix on their id, so controls can tell
            // them apart from direct ones.
            return _indirect? "*" + id : id;
        }

        /// <summary>
        /// Selectors show the same label as typeName, including "Variant" and the indirect target's
        /// type.
        /// </summary>
        public override string GetTypeForSelectors() {
            return typeName;
        }

    }

}
