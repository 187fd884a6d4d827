/*
 * String extension helpers for display names, casing, byte conversion and variable expansion.
 * Expanded replaces ${...} placeholders with the string values of Variable blocks. It uses a
 * static context object that ExpandVariable reads back during the Regex callback.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

namespace PelreLia
{
    public static class StringUtils
    {
        /// <summary>
        /// Set at the start of each Expanded call and read by ExpandVariable while that call's
        /// Regex.Replace runs.
        /// </summary>
        private static GameObject _gameObject;

        // Has to be static because between the receiving code and the delegate
        // called by stringvalue.Expand() there is no object capable of keeping the GameObject

        public static bool IsEmptyOrNull(this string s)
        {
            return (s == null || s.Length == 0);
        }

        public static string FirstToUpper(this string s)
        {
            if (s == null || s.Length == 0)
            {
                return s;
            }
            else if (s.Length == 1)
            {
                return s.ToUpper();
            }
            else
                return s.Substring(0, 1).ToUpper() + s.Substring(1);
        }

        /// <summary>
        /// Inserts spaces at case changes and at runs of capitals, counting digits as capitals:
        /// MyValue becomes My Value. TMP_Text first comes out as TM P_ Text, because the run TMP
        /// breaks before its last capital and the T after the underscore opens a word; the
        /// replacements below then rejoin known type names.
        /// </summary>
        public static string SplitCamelCase(this string s)
        {
            string upper = s.FirstToUpper();
            bool appending = false;
            StringBuilder sb = new StringBuilder();
            int capitalCount = 0;
            for (int i = 0; i < upper.Length; i++)
            {
                var ch = upper.Substring(i, 1);
                if ((ch[0] >= "A"[0] && ch[0] <= "Z"[0]) || (ch[0] >= "0"[0] && ch[0] <= "9"[0]))
                {
                    capitalCount++;
                    if (appending)
                    {
                        appending = false;
                        sb.Append(" ");
                    }
                }
                else
                {
                    appending = true;
                    // A run of two or more capitals followed by a lowercase letter starts a new
                    // word at its last capital, so HTMLParser becomes HTML Parser.
                    if (capitalCount > 1)
                        sb.Insert(sb.Length - 1, " ");
                    capitalCount = 0;
                }
                sb.Append(ch);
            }
            sb.Replace("Game Object", "GameObject");
            sb.Replace("Audio Source", "AudioSource");
            sb.Replace("Video Player", "VideoPlayer");
            sb.Replace("GUI Text", "GUIText");
            sb.Replace("Nav Mesh", "NavMesh");
            sb.Replace("TM P_ ", "TMP_");
            return sb.ToString().Trim();
        }

        public static string TrimRight(this string s, int length)
        {
            // Drops the last length characters. A length above s.Length gives a negative count,
            // and Substring throws ArgumentOutOfRangeException.
            return s.Substring(0, s.Length - length);
        }

        public static string ReplaceTypeNames(this string s)
        {
            s = s.Replace("Game Object", "GameObject");
            return s;
        }

        /// <summary>
        /// Only lowercase acute vowels are mapped.
        /// </summary>
        public static string ReplaceAcutes(this string s)
        {
            s = s.Replace("á", "a");
            s = s.Replace("é", "e");
            s = s.Replace("í", "i");
            s = s.Replace("ó", "o");
            s = s.Replace("ú", "u");
            return s;
        }

        public static GUIContent ToGUIContent(this string s)
        {
            return new GUIContent(s);
        }

        public static string Expanded(this string s, GameObject gameObject)
        {
            if (s == null || s.Length == 0)
                return "";
            _gameObject = gameObject;
            // Accepts ${name}, ${<name>} and ${path<name>}. The first two leave group 3 empty and
            // put the name in group 2; the third puts the object path in group 3 and the name in
            // group 4.
            return Regex.Replace(s, @"\$\{([<]?([^<>}]+)[>]?|([^<>]*)[<]([^>]+)[>])\}", ExpandVariable);
        }

        private static string ExpandVariable(Match match)
        {
            Variable var = null;
            if (match.Groups[3].Value == "")
            {
                string name = match.Groups[2].Value;
                // The context object is searched first, then a lookup by name alone.
                var = Blocks.Find<Variable>(name, _gameObject, false);
                if (var == null)
                    var = Blocks.Find<Variable>(name);
            }
            else
            {
                string object_path = match.Groups[3].Value;
                GameObject prefab = null;
                // Built-in maps to Builtin.prefab; any other path goes through GameObject.Find.
                if (object_path == "Built-in")
                {
                    prefab = Builtin.prefab;
                }
                else
                {
                    prefab = GameObject.Find(object_path);
                }

                if (prefab != null)
                {
                    string name = match.Groups[4].Value;
                    var = Blocks.Find<Variable>(name, prefab, false);
                }
            }
            // Parameter variables, and names that resolve to nothing, leave the placeholder text
            // unchanged.
            if (var != null && (var.GetType() != typeof(Parameter)))
                return var.stringValue;
            return match.Value;
        }


        public static string Inverted(this string s)
        {
            int length = s.Length;
            var sb = new StringBuilder();
            for (int i = (length - 1); i >= 0; i--)
            {
                string c = s.Substring(i, 1);
                sb.Append(c);
            }
            return sb.ToString();
        }

        public static byte[] ToByteArray(this string s)
        {
            return Encoding.UTF8.GetBytes(s);
        }

        public static string ToTitleCase(this string s)
        {
            bool upper = true;
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                string letter = s.Substring(i, 1);
                // Only ASCII a to z is raised, and only at the start or after a space. Any other
                // character uses up that chance, so 3d model becomes 3d Model.
                if (letter[0] == " "[0])
                {
                    sb.Append(" ");
                    upper = true;
                }
                else if (letter[0] >= "a"[0] && letter[0] <= "z"[0])
                {
                    sb.Append(upper ? letter.ToUpper() : letter);
                    upper = false;
                }
                else
                {
                    sb.Append(letter);
                    upper = false;
                }
            }
            return sb.ToString().Trim();
        }
    }
}
