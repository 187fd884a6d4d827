/*
 * Overwrites characters of the string held in a Variable, starting at a given index, and leaves
 * the string's length unchanged. OnExecute resolves the text and the index through their
 * Variables' GetValue, with the serialized fields as arguments. It then hands them to the static
 * Execute, which other code can also call directly.
 */
using UnityEngine;

namespace PelreLia
{
    [AddComponentMenu("")]
    [Help("en", "Sets a part of the string stored in the specified Variable.")]
    [Help("es", "Modifica una parte de la cadena almacenada en la Variable especificada.")]
    public sealed class SetSubstring : Action
    {
        private static LocalizedString invalidIndex = LocalizedString.Create()
            .Add("en", "Set Substring > Invalid Index.")
            .Add("es", "Set Substring > Índice no válido.");

        [SerializeField] private string _newString;
        [SerializeField] private Variable _newStringVar;
        [SerializeField] private int _atIndex;
        [SerializeField] private Variable _atIndexVar;
        [SerializeField] private Variable _variable;

        protected override void OnExecute()
        {
            SetSubstring.Execute(_newStringVar.GetValue(_newString), _atIndexVar.GetValue(_atIndex), _variable, gameObject);
        }

        public static void Execute(string newString, int atIndex, Variable variable, GameObject context = null)
        {
            if (variable == null) return;

            var str = variable.GetValue("");

            // An empty stored string fails this check for every index, so it only logs the warning
            // and is never written.
            if (atIndex < 0 || atIndex >= str.Length)
            {
                Log.Warning(invalidIndex, context);
                return;
            }

            // Any text past the old end is dropped. For "abcdef", index 4 and "XYZ", 4+3 exceeds
            // 6, so numChars is 2 and the result is "abcdXY".
            var numChars = ((atIndex + newString.Length <= str.Length) ? newString.Length : str.Length - atIndex);
            
            var newStr = str.Remove(atIndex, numChars);
            newStr = newStr.Insert(atIndex, newString.Substring(0, numChars));
            variable.SetValue(newStr, context);
        }
    }
}
