using UnityEditor;
using UnityEngine;

namespace PelreLia
{
	/// <summary>
	/// Handy functions for working with variables.
	/// </summary>
	public static class VariableUtils
	{
        /// <summary>
        /// Returns the variable of the property.
        /// </summary>
        public static Variable AsVariable(this SerializedProperty varProperty)
        {
            // Null is returned both for a null property and for a reference that is not a
            // Variable.
            return (varProperty != null)? varProperty.objectReferenceValue as Variable : null;
        }
		
		/// <summary>
		/// Returns the variables count in the game object.
		/// </summary>
		public static int GetVariableCount(GameObject go, bool excludePrivate = true)
		{
			if(go == null) return 0;
			
			var variables = go.GetComponents<Variable>();
			// Starts from the total and subtracts private ones, so zero components give 0.
			var count = variables.Length;
			
			if(excludePrivate)
			{
				foreach(var variable in variables)
				{
					if(variable.isPrivate) count --;
				}
			}
			
			return count;
		}
		
		/// <summary>
		/// Returns the first variable in a game object.
		/// </summary>
		public static Variable GetFirstVariable(GameObject go, bool excludePrivate = true)
		{
			if(go == null) return null;
			
			if(excludePrivate)
			{
				var variables = go.GetComponents<Variable>();
				
				foreach(var variable in variables)
				{
					// Returns the first non-private Variable in component order, or null if all
					// are private.
					if(!variable.isPrivate) return variable;
				}
				
				return null;
			}
			
			// With excludePrivate false, the first Variable is returned whether private or not.
			return go.GetComponent<Variable>();
		}

		/// <summary>
		/// Returns whether a variable property reference numeric variable.
		/// </summary>
		public static bool IsNumericVariable(this SerializedProperty varProperty)
		{
			var variable = (varProperty != null)? varProperty.objectReferenceValue as Variable : null;
			if(variable == null) return false;
			return variable.IsNumeric();
		}
	}
}
