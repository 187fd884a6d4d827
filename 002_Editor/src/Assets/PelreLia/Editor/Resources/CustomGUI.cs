using System;
using UnityEditor;
using UnityEngine;

namespace PelreLia {
	/// <summary>
	/// Type of the popup shown by EnumPopup.
	/// </summary>
	[HideInSelector]
	public enum EnumPopupType {
		/// <summary>
		/// Standard enum.
		/// </summary>
		Enum,

		/// <summary>
		/// Flags enum.
		/// </summary>
		BitMask,

		/// <summary>
		/// Tag (string) value.
		/// </summary>
		Tag,

		/// <summary>
		/// Layer value.
		/// </summary>
		Layer,
	}

	/// <summary>
	/// Type of the file panel.
	/// </summary>
	[HideInSelector]
	public enum FilePanelType {
		/// <summary>
		/// Open file panel.
		/// </summary>
		Open,

		/// <summary>
		/// Save file panel.
		/// </summary>
		Save,
	}

	/// <summary>
	/// State of the drag area.
	/// </summary>
	[HideInSelector]
	public enum DragAreaState {
		/// <summary>
		/// Default state.
		/// </summary>
		None = 0,

		/// <summary>
		/// Dragging started.
		/// </summary>
		DragStarted,

		/// <summary>
		/// Dragging cancelled.
		/// </summary>
		Cancelled,
	}

	/// <summary>
	/// State of the drop area.
	/// </summary>
	[HideInSelector]
	public enum DropAreaState {
		/// <summary>
		/// Default state.
		/// </summary>
		None = 0,

		/// <summary>
		/// Object is dragged in.
		/// </summary>
		DraggedIn,

		/// <summary>
		/// Object is dragged out.
		/// </summary>
		DraggedOut,

		/// <summary>
		/// Object is dropped in.
		/// </summary>
		DroppedIn1,

		/// <summary>
		/// Object is dropped in.
		/// </summary>
		DroppedIn2,

		/// <summary>
		/// Object is dropped in.
		/// </summary>
		DroppedIn3
	}

	/// <summary>
	/// Type of message.
	/// </summary>
	public enum MessageType {
		/// <summary>
		/// Information message.
		/// </summary>
		Info = 0,

		/// <summary>
		/// Warning message.
		/// </summary>
		Warning = 1,

		/// <summary>
		/// Error message.
		/// </summary>
		Error = 2
	}

	/// <summary>
	/// Type of the toggle button.
	/// </summary>
	[HideInSelector]
	public enum ToggleType {
		/// <summary>
		/// Popup button.
		/// </summary>
		Popup = 0,

		/// <summary>
		/// Toggle button.
		/// </summary>
		Toggle,

		/// <summary>
		/// Left aligned toggle button.
		/// </summary>
		LeftToggle
	}
}
