/*
 * Reads the static started, paused and over flags of Game at each evaluation and returns one of
 * them or its negation.
 */
using UnityEngine;

namespace PelreLia
{

    /// <summary>
    /// Evaluates the general game state (paused, over, etc.).
    /// </summary>
    [Help(Lang.EN, "Evaluates the general game state (paused, over, etc.).")]
    [Help(Lang.ES, "Evalúa el estado general de juego (en pausa, terminado, etc.).")]
    [AddComponentMenu("")]
    public sealed class GameCondition : Condition
    {
        // Serialized fields

        [SerializeField]
        private Comparison _comparison;

        // Internal enums

        public enum Comparison
        {
            IsStarted, IsNotStarted, IsPaused, IsNotPaused, IsOver, IsNotOver
        }

        // Protected methods

        protected override bool OnEvaluate()
        {
            switch (_comparison)
            {
                case Comparison.IsStarted:
                    // The three flags are checked independently of one another. The code sets no
                    // rule on how they combine, such as being paused while over.
                    return Game.started;
                case Comparison.IsNotStarted:
                    return !Game.started;
                case Comparison.IsPaused:
                    return Game.paused;
                case Comparison.IsNotPaused:
                    return !Game.paused;
                case Comparison.IsOver:
                    return Game.over;
                case Comparison.IsNotOver:
                    return !Game.over;
            }
            // Reached only for a Comparison value outside the listed cases.
            return false;
        }
    }
}
