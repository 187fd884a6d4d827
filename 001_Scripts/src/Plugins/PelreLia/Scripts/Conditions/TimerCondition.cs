/*
 * Tests whether a Timer, taken from a Variable or a direct reference, is expired or stopped, or
 * the negation of either.
 */
using PelreLia;
using System;
using UnityEngine;

namespace PelreLia {
    /// <summary>
    /// Evaluates properties of the specified Timer component.
    /// </summary>
    [AddComponentMenu("")]
    [Help("en", "Evaluates properties of the specified Timer component.")]
    [Help("es", "Evalúa las propiedades del componente temporizador (Timer) especificado.")]
    public sealed class TimerCondition : Condition {
        public enum Comparison {
            IsExpired,
            IsNotExpired,
            IsStopped,
            IsNotStopped
        }

        [SerializeField]
        private Timer _timer;

        [SerializeField]
        private Variable _timerVar;

        [SerializeField]
        private Comparison _comparison;

        protected override bool OnEvaluate() {
            // A value that is not a Timer becomes null through the as cast.
            Timer timer = _timerVar.GetValue(_timer) as Timer;

            // Without a timer all four comparisons are false, the negated ones included, so
            // IsNotExpired cannot hold for a missing timer.
            if (timer == null) {
                return false;
            }

            switch (_comparison) {
                case Comparison.IsExpired: return timer.expired;
                case Comparison.IsNotExpired: return !timer.expired;
                case Comparison.IsStopped: return timer.stopped;
                case Comparison.IsNotStopped: return !timer.stopped;
            }
            // Reached only for a Comparison value outside the four cases.
            return false;
        }
    }
}
