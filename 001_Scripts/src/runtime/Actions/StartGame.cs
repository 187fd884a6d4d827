/*
 * Starts the game through Game.Start. If Game.started is already set, a localized warning is
 * logged first, and Game.Start is still called afterwards.
 */
using UnityEngine;

namespace PelreLia
{
    [AddComponentMenu("")]
    [Help("en",
        "Notifies the start of the game.")]
    [Help("es",
        "Notifica el comienzo del juego.")]
    public sealed class StartGame : Action
    {
        /// <summary>
        /// Created once and shared by every instance; it holds the warning in English and Spanish.
        /// </summary>
        static LocalizedString alreadyStarted = LocalizedString
            .Create()
            .Add("en", "Ignoring Start Game action: Game already started.")
            .Add("es", "Ignorando acción Start Game: El juego ya está iniciado.");

        protected override void OnExecute()
        {
            if (Game.started)
                Log.Warning(alreadyStarted, gameObject);

            Game.Start();
        }

        /// <summary>
        /// When delegated, this action is skipped instead of run.
        /// </summary>
        protected override void OnDelegate()
        {
            Skip();
        }
    }
}
