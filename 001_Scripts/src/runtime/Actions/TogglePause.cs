/*
 * Passes the pause switch to Game.TogglePause. When delegated, the action is skipped instead of
 * run.
 */
using UnityEngine;

namespace PelreLia
{
    [AddComponentMenu("")]
    [Help("en",
        "Resumes the game if it was paused, otherwise pauses the game.")]
    [Help("es",
        "Reanuda el juego si estaba en pausa, en caso contrario lo pone en pausa.")]
    public sealed class TogglePause : Action
    {
        protected override void OnExecute()
        {
            Game.TogglePause();
        }

        protected override void OnDelegate()
        {
            Skip();
        }
    }
}
