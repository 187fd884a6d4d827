/*
 * Tracks in one shared static flag whether a mouse button is held, updated from MouseDown and
 * MouseUp events.
 */
using UnityEngine;

namespace PelreLia
{
	internal sealed class MouseState
	{
		public static bool down = false;

		public static void Update(Event e)
		{
			switch (e.type)
			{
				case EventType.MouseDown:
					down = true;
					break;
				case EventType.MouseUp:
					down = false;
					break;
			}
		}
	}
}
