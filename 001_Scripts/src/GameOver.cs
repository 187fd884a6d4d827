/*
 * Ends the game through Game.Finish, first logging a localized warning against this GameObject
 * when the game is already over or has not started.
 */
using System;
using UnityEngine;

namespace PelreLia
{
    [AddComponentMenu("")]
    [Help("en", "Notifies the game is over.")]
    [Help("es", "Notifica que el juego ha terminado.")]
    public sealed class GameOver : Action
    {
        /// <summary>
        /// Static, so each message is built once and shared by all instances.
        /// </summary>
        private static LocalizedString alreadyOver = LocalizedString.Create()
            .Add("en", "Ignoring 'Game Over' action: Game is already over.")
            .Add("es", "Ignorando accion 'Game Over': El juego ya ha terminado.");

        private static LocalizedString nonStarted = LocalizedString.Create()
            .Add("en", "Ignoring 'Game Over' action: Game is not started.")
            .Add("es", "Ignorando accion 'Game Over': El juego aún no ha sido iniciado.");

        protected override void OnExecute()
        {
            if (Game.over)
                Log.Warning(alreadyOver, gameObject);
            else if (!Game.started)
                Log.Warning(nonStarted, gameObject);

            // Finish is reached in every case; the warnings above do not stop a repeated or early
            // Game Over.
            Game.Finish();
        }
    }
}
