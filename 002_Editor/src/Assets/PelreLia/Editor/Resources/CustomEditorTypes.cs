using System;
using UnityEditor;
using UnityEngine;

namespace PelreLia {
	/// <summary>
	/// Field type.
	/// </summary>
	[HideInSelector]
	public enum FieldType {
		/// <summary>
		/// Text field.
		/// </summary>
		Text,

		/// <summary>
		/// Numeric field.
		/// </summary>
		Numeric,

		/// <summary>
		/// Boolean field.
		/// </summary>
		Bool,

		/// <summary>
		/// Color field.
		/// </summary>
		Color,

		/// <summary>
		/// UnityEngine.Object field.
		/// </summary>
		Object,

		/// <summary>
		/// Enum field.
		/// </summary>
		Enum,

		/// <summary>
		/// Toggle field.
		/// </summary>
		Toggle,

		/// <summary>
		/// Tag field.
		/// </summary>
		Tag,

		/// <summary>
		///	Layer field.
		/// </summary>
		Layer,

		/// <summary>
		/// Curve field.
		/// </summary>
		Curve
	}
}
