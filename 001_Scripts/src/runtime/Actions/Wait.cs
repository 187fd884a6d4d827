/*
 * All waiting behaviour comes from TimeAction. The only change here is that delegation skips the
 * wait.
 */
using UnityEngine;

namespace PelreLia
{
    [AddComponentMenu("")]
    [Help("en",
        "Waits for the specified time interval.")]
    [Help("es",
        "Espera durante el tiempo especificado.")]
    public sealed class Wait : TimeAction
    {
        protected override void OnDelegate()
        {
            Skip();
        }
    }
}
