/*
 * Turns Unity's printed text for vectors, rects, colors, bounds and quaternions back into values,
 * once ToParseable has changed each ", " to '|'. Each parser strips Unity's wrapper text, splits
 * on '|', and reads fields in order; missing trailing fields stay 0, and any exception returns a
 * fixed fallback instead of escaping. ParseQuaternion reuses ParseVector4.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace PelreLia
{
	public static class ParsingUtils
	{
		public static string ToParseable(this string s)
		{
			// Null or empty gives "". Only a comma followed by a space is replaced, so "(1.0,
			// 2.0)" becomes "(1.0|2.0)" but "1,2" is unchanged.
			if (s == null || s == "")
				return "";
			else
				return s.Replace(", ", separators[0].ToString());
		}
		
		public static Vector2 ParseVector2(this string s)
		{
			try
			{
				// "(1.5|2)" becomes "1.5|2", giving x = 1.5 and y = 2; "(3)" gives (3, 0).
				string[] vs = s.Replace("(", "").Replace(")", "").Split(separators);
				float x = 0f;
				if (vs.Length >= 1)
					x = float.Parse(vs[0].Trim());
				float y = 0f;
				if (vs.Length >= 2)
					y = float.Parse(vs[1].Trim());
				return new Vector2(x, y);
			}
			catch
			{
				// Null input throws at Replace and also lands here.
				return Vector2.zero;
			}
		}
		
		public static Vector3 ParseVector3(this string s)
		{
			try
			{
				string[] vs = s.Replace("(", "").Replace(")", "").Split(separators);
				float x = 0f;
				if (vs.Length >= 1)
					x = float.Parse(vs[0].Trim());
				float y = 0f;
				if (vs.Length >= 2)
					y = float.Parse(vs[1].Trim());
				float z = 0f;
				if (vs.Length >= 3)
					z = float.Parse(vs[2].Trim());
				return new Vector3(x, y, z);
			}
			catch
			{
				return Vector3.zero;
			}
		}
		
		public static Rect ParseRect(this string s)
		{
			try
			{
				// Unity prints a Rect as "(x:1.00, y:2.00, width:3.00, height:4.00)", so the
				// labels are stripped to leave four '|' fields.
				string[] vs = s.Replace("(x:", "").Replace("y:", "").Replace("width:", "").Replace("height:", "").Replace(")", "").Split(separators);
				float x = 0f;
				if (vs.Length >= 1)
					x = float.Parse(vs[0].Trim());
				float y = 0f;
				if (vs.Length >= 2)
					y = float.Parse(vs[1].Trim());
				float width = 0f;
				if (vs.Length >= 3)
					width = float.Parse(vs[2].Trim());
				float height = 0f;
				if (vs.Length >= 4)
					height = float.Parse(vs[3].Trim());
				return new Rect(x, y, width, height);
			}
			catch
			{
				return new Rect(0, 0, 0, 0);
			}
		}
		
		public static Color ParseColor(this string s)
		{
			try
			{
				string[] vs = s.Replace("RGBA(", "").Replace(")", "").Split(separators);
				float r = 0f;
				if (vs.Length >= 1)
					r = float.Parse(vs[0].Trim());
				float g = 0f;
				if (vs.Length >= 2)
					g = float.Parse(vs[1].Trim());
				float b = 0f;
				if (vs.Length >= 3)
					b = float.Parse(vs[2].Trim());
				// A missing alpha field leaves the color transparent, unlike the opaque black
				// fallback below.
				float a = 0f;
				if (vs.Length >= 4)
					a = float.Parse(vs[3].Trim());
				return new Color(r, g, b, a);
			}
			catch
			{
				return Color.black;
			}
		}
		
		public static Bounds ParseBounds(this string s)
		{
			try
			{
				// "Center: (1|2|3)|Extents: (0.5|0.5|0.5)" reduces to "1|2|3|0.5|0.5|0.5": fields
				// 0–2 are the center and fields 3–5 are the extents.
				string[] vs = s.Replace("Center: (", "").Replace("Extents: (", "").Replace(")", "").Split(separators);
				
				Vector3 center = Vector3.zero;
				Vector3 extents = Vector3.zero;
				
				float x = 0f;
				if (vs.Length >= 1)
					x = float.Parse(vs[0].Trim());
				float y = 0f;
				if (vs.Length >= 2)
					y = float.Parse(vs[1].Trim());
				float z = 0f;
				if (vs.Length >= 3)
					z = float.Parse(vs[2].Trim());
				
				center = new Vector3(x, y, z);
				
				x = 0f;
				if (vs.Length >= 4)
					x = float.Parse(vs[3].Trim());
				y = 0f;
				if (vs.Length >= 5)
					y = float.Parse(vs[4].Trim());
				z = 0f;
				if (vs.Length >= 6)
					z = float.Parse(vs[5].Trim());
				
				extents = new Vector3(x, y, z);
				// The Bounds constructor takes a size, so extents 0.5 become size 1.
				return new Bounds(center, extents * 2f);
			}
			catch
			{
				return new Bounds(Vector3.zero, Vector3.zero);
			}
		}
		
		public static Vector4 ParseVector4(this string s)
		{
			try
			{
				string[] vs = s.Replace("(", "").Replace(")", "").Split(separators);
				float x = 0f;
				if (vs.Length >= 1)
					x = float.Parse(vs[0].Trim());
				float y = 0f;
				if (vs.Length >= 2)
					y = float.Parse(vs[1].Trim());
				float z = 0f;
				if (vs.Length >= 3)
					z = float.Parse(vs[2].Trim());
				float w = 0f;
				if (vs.Length >= 4)
					w = float.Parse(vs[3].Trim());
				return new Vector4(x, y, z, w);
			}
			catch
			{
				return Vector4.zero;
			}
		}
		
		public static Quaternion ParseQuaternion(this string s)
		{
			// Fields are read in x, y, z, w order; on failure the result is (0, 0, 0, 0), not the
			// identity.
			Vector4 v = ParseVector4(s);
			return new Quaternion(v.x, v.y, v.z, v.w);
		}
		
		/// <summary>
		/// ToParseable writes element 0, so it must match what Split uses.
		/// </summary>
		private static char[] separators = new char[] { '|' };
	}
}
