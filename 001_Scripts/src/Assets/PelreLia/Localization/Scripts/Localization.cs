/*
 * A read-only variable that stores one value per language and returns the entry for the active
 * language. For each data type there is a value list, and its entries line up by position with
 * _languages, so the value for _languages[i] is at index i. Every typed getter first checks that
 * base.dataType matches its type and otherwise defers to the base variable. When the type matches,
 * it finds the language index through GetLanguageIndex and returns a fixed default when no entry
 * exists. AddItem keeps the lists aligned by appending a language and a matching value together.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace PelreLia {
	/// <summary>
	/// Definition of a localized variable.
	/// </summary>
	[AddComponentMenu ("")]
	[Help ("en", "Definition of a localized variable.", null)]
	[Help ("es", "Definición de una variable localizada.", null)]
	public sealed class Localization : Variable {
		#region Private Fields
		[SerializeField]
		private Backing _backing;
		[SerializeField]
		private float _elementHeight = 42;
		[TextArea()]
		[SerializeField]
		private string _text;
		/// <summary>
		/// The languages this object supports.
		/// </summary>
		[SerializeField]
		private List<SystemLanguage> _languages = new List<SystemLanguage> ();
		/// <summary>
		/// A value list is only filled for the matching data type. Boolean, Enum, Toggle and Layer
		/// all share _intValues, and Tag shares _stringValues.
		/// </summary>
		[SerializeField]
		private List<string> _stringValues;
		[SerializeField]
		private List<int> _intValues;
		[SerializeField]
		private List<float> _floatValues;
		[SerializeField]
		private List<Vector2> _vector2Values;
		[SerializeField]
		private List<Vector3> _vector3Values;
		[SerializeField]
		private List<Vector4> _vector4Values;
		[SerializeField]
		private List<Rect> _rectValues;
		[SerializeField]
		private List<Color> _colorValues;
		[SerializeField]
		private List<UnityEngine.Object> _objectValues;
		[SerializeField]
		private List<AnimationCurve> _curveValues;
		[SerializeField]
		private List<Bounds> _boundsValues;
		[SerializeField]
		private List<Quaternion> _quaternionValues;
		/// <summary>
		/// The current language.
		/// </summary>
		public static Language currentLanguage;
		#endregion

		/// <summary>
		/// Backing has only the None member.
		/// </summary>
		public enum Backing {
			None = 0
		}

		#region Public Properties
		/// <summary>
		/// The localization key is simply the variable's base id.
		/// </summary>
		public string key { get { return id; } }
		public List<SystemLanguage> languages { get { return _languages; } }
		#endregion

		#region Private Properties
		/// <summary>
		/// The list is created lazily, so the getters and AddItem never index or append to a null
		/// list, even if serialized data left the field unset.
		/// </summary>
		private List<string> stringValues {
			get {
				if (_stringValues == null) { _stringValues = new List<string> (); }
				return _stringValues;
			}
		}
		private List<int> intValues {
			get {
				if (_intValues == null) { _intValues = new List<int> (); }
				return _intValues;
			}
		}
		private List<float> floatValues {
			get {
				if (_floatValues == null) { _floatValues = new List<float> (); }
				return _floatValues;
			}
		}
		private List<Vector2> vector2Values {
			get {
				if (_vector2Values == null) { _vector2Values = new List<Vector2> (); }
				return _vector2Values;
			}
		}
		private List<Vector3> vector3Values {
			get {
				if (_vector3Values == null) { _vector3Values = new List<Vector3> (); }
				return _vector3Values;
			}
		}
		private List<Vector4> vector4Values {
			get {
				if (_vector4Values == null) { _vector4Values = new List<Vector4> (); }
				return _vector4Values;
			}
		}
		private List<Rect> rectValues {
			get {
				if (_rectValues == null) { _rectValues = new List<Rect> (); }
				return _rectValues;
			}
		}
		private List<Color> colorValues {
			get {
				if (_colorValues == null) { _colorValues = new List<Color> (); }
				return _colorValues;
			}
		}
		private List<UnityEngine.Object> objectValues {
			get {
				if (_objectValues == null) { _objectValues = new List<UnityEngine.Object> (); }
				return _objectValues;
			}
		}
		private List<UnityEngine.AnimationCurve> curveValues {
			get {
				if (_curveValues == null) { _curveValues = new List<AnimationCurve> (); }
				return _curveValues;
			}
		}
		private List<Bounds> boundsValues {
			get {
				if (_boundsValues == null) { _boundsValues = new List<Bounds> (); }
				return _boundsValues;
			}
		}
		private List<Quaternion> quaternionValues {
			get {
				if (_quaternionValues == null) { _quaternionValues = new List<Quaternion> (); }
				return _quaternionValues;
			}
		}
		#endregion

		#region Variable Getter Overrides
		/// <summary>
		/// Gets the value of the current language as if it where a var string. 
		/// </summary>
		public override string stringValue {
			get {
				if (base.dataType == DataType.String) {
					// Checking Count first skips the language lookup when there is nothing to
					// read, and -1 means there is no usable entry. For example, with languages
					// [English, Spanish], a current language of French and a default of English,
					// the lookup yields 0 and returns the English string.
					int index = (this.stringValues.Count == 0) ? -1 : GetLanguageIndex ();
					// With no entry, a String localization returns GetIdForControls() rather than
					// an empty string.
					return (index < 0) ? GetIdForControls () : this.stringValues [index];
				} else {

					return base.stringValue;
				}
			}
		}
		public override int intValue {
			get {
				if (base.dataType == DataType.Integer) {
					int index = (this.intValues.Count == 0) ? -1 : GetLanguageIndex ();
					return (index < 0) ? 0 : this.intValues [index];
				} else {

					return base.intValue;
				}
			}
		}
		public override float floatValue {
			get {
				if (base.dataType == DataType.Float) {
					int index = (this.floatValues.Count == 0) ? -1 : GetLanguageIndex ();
					return (index < 0) ? 0 : this.floatValues [index];
				} else {

					return base.floatValue;
				}
			}
		}
		public override bool boolValue {
			get {
				if (base.dataType == DataType.Boolean) {
					// Booleans are kept as ints, and any nonzero entry reads as true. A missing
					// entry reads as false.
					int index = (this.intValues.Count == 0) ? -1 : GetLanguageIndex ();
					return (index >= 0 && this.intValues [index] != 0);
				} else {

					return base.boolValue;
				}
			}
		}
		public override Vector2 vector2Value {
			get {
				if (base.dataType == DataType.Vector2) {
					int index = (this.vector2Values.Count == 0) ? -1 : GetLanguageIndex ();
					return (index < 0) ? Vector2.zero : this.vector2Values [index];
				} else {

					return base.vector2Value;
				}
			}
		}
		public override Vector3 vector3Value {
			get {
				if (base.dataType == DataType.Vector3) {
					int index = (this.vector3Values.Count == 0) ? -1 : GetLanguageIndex ();
					return (index < 0) ? Vector3.zero : this.vector3Values [index];
				} else {

					return base.vector3Value;
				}
			}
		}
		public override Vector4 vector4Value {
			get {
				if (base.dataType == DataType.Vector4) {
					int index = (this.vector4Values.Count == 0) ? -1 : GetLanguageIndex ();
					return (index < 0) ? Vector4.zero : this.vector4Values [index];
				} else {

					return base.vector4Value;
				}
			}
		}
		public override Rect rectValue {
			get {
				if (base.dataType == DataType.Rect) {
					int index = (this.rectValues.Count == 0) ? -1 : GetLanguageIndex ();
					return (index < 0) ? RectExt.zero : this.rectValues [index];
				} else {

					return base.rectValue;
				}
			}
		}
		public override Color colorValue {
			get {
				if (base.dataType == DataType.Color) {
					int index = (this.colorValues.Count == 0) ? -1 : GetLanguageIndex ();
					return (index < 0) ? Color.black : this.colorValues [index];
				} else {

					return base.colorValue;
				}
			}
		}
		public override UnityEngine.Object objectValue {
			get {
				if (base.dataType == DataType.Object) {
					int index = (this.objectValues.Count == 0) ? -1 : GetLanguageIndex ();
					return (index < 0) ? null : this.objectValues [index];
				} else {

					return base.objectValue;
				}
			}
		}
		public override Enum enumValue {
			get {
				if (base.dataType == DataType.Enum) {
					int index = (this.intValues.Count == 0) ? -1 : GetLanguageIndex ();
					// The stored int is turned back into an enum of the variable's type. When
					// there is no entry, the result is None.None.
					return (index < 0) ? None.None : (Enum)Enum.ToObject (type, intValues [index]);
				} else {

					return base.enumValue;
				}
			}
		}
		public override bool toggleValue {
			get {
				if (base.dataType == DataType.Toggle) {
					int index = (this.intValues.Count == 0) ? -1 : GetLanguageIndex ();
					return (index >= 0 && this.intValues [index] != 0);
				} else {

					return base.toggleValue;
				}
			}
		}
		public override string tagValue {
			get {
				if (base.dataType == DataType.Tag) {
					int index = (this.stringValues.Count == 0) ? -1 : GetLanguageIndex ();
					return (index < 0) ? "Untagged" : this.stringValues [index];
				} else {

					// A non-Tag type goes through this class's own stringValue rather than
					// base.tagValue, so a localized String variable still yields its localized
					// text here.
					return stringValue;
				}
			}
		}
		public override int layerValue {
			get {
				if (base.dataType == DataType.Layer) {
					int index = (this.intValues.Count == 0) ? -1 : GetLanguageIndex ();
					// The layer is the stored int, or 0 when there is no entry.
					return (index < 0) ? 0 : this.intValues [index];
				} else {

					// As with tags, this goes through the overridden intValue, so an Integer
					// localization returns its localized int.
					return intValue;
				}
			}
		}
		public override AnimationCurve animationCurveValue {
			get {
				if (base.dataType == DataType.AnimationCurve) {
					int index = (this.curveValues.Count == 0) ? -1 : GetLanguageIndex ();
					// A new empty curve is created on each read while the list is empty.
					return (index < 0) ? new AnimationCurve () : this.curveValues [index];
				} else {

					return base.animationCurveValue;
				}
			}
		}
		public override Bounds boundsValue {
			get {
				if (base.dataType == DataType.Bounds) {
					int index = (this.boundsValues.Count == 0) ? -1 : GetLanguageIndex ();
					return (index < 0) ? BoundsExt.zero : this.boundsValues [index];
				} else {

					return base.boundsValue;
				}
			}
		}
		public override Quaternion quaternionValue {
			get {
				if (base.dataType == DataType.Quaternion) {
					int index = (this.quaternionValues.Count == 0) ? -1 : GetLanguageIndex ();
					return (index < 0) ? Quaternion.identity : this.quaternionValues [index];
				} else {

					return base.quaternionValue;
				}
			}
		}
		#endregion

		protected override void OnReset () {
			// A localization is made read-only on reset, so its per-language values are only
			// changed through its own lists.
			base.MakeReadOnly ();
		}

		/// <summary>
		/// The static currentLanguage, when set, takes precedence over GameSettings.language. If
		/// that language is not listed, the index of the project default language is used instead,
		/// and the result can still be -1 when neither is present. IndexOf returns the first match,
		/// so when a language appears twice, the later entry is never read.
		/// </summary>
		private int GetLanguageIndex () {
			SystemLanguage language = (currentLanguage != null) ?
				currentLanguage.systemLanguage : GameSettings.language.systemLanguage;
			int index = _languages.IndexOf (language);
			if (index < 0) {
				index = _languages.IndexOf (LocalizationSettings.GetDefaultLanguage ().systemLanguage);
			}
			return index;
		}

		public void AddItem () {
			// Every new row starts as English, and the value appended below goes at the same
			// position, which keeps the lists aligned.
			_languages.Add (SystemLanguage.English);
			switch (base.dataType) {
				case DataType.String:
					this.stringValues.Add ("");
					break;
				case DataType.Integer:
				// These types share the int list, so each of them gets a 0 entry.
				case DataType.Boolean:
				case DataType.Enum:
				case DataType.Toggle:
				case DataType.Layer:
					this.intValues.Add (0);
					break;
				case DataType.Float:
					this.floatValues.Add (0f);
					break;
				case DataType.Vector2:
					this.vector2Values.Add (new Vector2 ());
					break;
				case DataType.Vector3:
					this.vector3Values.Add (new Vector3 ());
					break;
				case DataType.Vector4:
					this.vector4Values.Add (new Vector4 ());
					break;
				case DataType.Rect:
					this.rectValues.Add (RectExt.zero);
					break;
				case DataType.Color:
					this.colorValues.Add (new Color (0, 0, 0));
					break;
				case DataType.Object:
					this.objectValues.Add (null);
					break;
				case DataType.Tag:
					// A new Tag entry starts as "Untagged", the same value tagValue returns when
					// no entry exists.
					this.stringValues.Add ("Untagged");
					break;
				case DataType.AnimationCurve:
					this.curveValues.Add (new AnimationCurve ());
					break;
				case DataType.Bounds:
					this.boundsValues.Add (BoundsExt.zero);
					break;
				case DataType.Quaternion:
					this.quaternionValues.Add (Quaternion.identity);
					break;
			}
		}

		/// <summary>
		/// Selectors show the base type name with "Localized " in front, for example "Localized
		/// String".
		/// </summary>
		public override string GetTypeForSelectors () {
			return "Localized " + typeName;
		}
	}
}
