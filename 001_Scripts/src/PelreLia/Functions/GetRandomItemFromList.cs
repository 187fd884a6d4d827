/*
 * Picks a random item from the function's List and passes it to GetItemFromList.ExecuteWith, which
 * writes it to the output.
 */
using UnityEngine;

namespace PelreLia
{
    [AddComponentMenu("")]
    [Help("es", "Devuelve un elemento aleatorio de la List especificada.")]
    [Help("en", "Gets a random item from the specified List.")]
    public sealed class GetRandomItemFromList : ListFunction
    {
        protected override void OnExecute()
        {
            List list = this.GetList();
            if (!((Object) list != (Object) null) || list.Count <= 0)
                return;
            // The integer overload of Random.Range excludes the upper bound, so a list of 3 yields
            // index 0, 1 or 2.
            int index = Random.Range(0, list.Count);
            GetItemFromList.ExecuteWith(list, index, this._output);
        }
    }
}
