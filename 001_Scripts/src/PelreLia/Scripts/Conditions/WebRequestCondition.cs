/*
 * Tests the state of a WebRequest obtained through a Variable or a direct reference, according to
 * the selected Comparison. Eight of the ten options read one flag of the request (in progress,
 * done, cancelled, successful) or its negation, and the last two only test whether a request is
 * present at all.
 */
using PelreLia;
using System;
using UnityEngine;

namespace PelreLia {
    /// <summary>
    /// Evaluates the state of the specified web request.
    /// </summary>
    [AddComponentMenu("")]
    [Help("en", "Evaluates the state of the specified web request.")]
    [Help("es", "Evalúa el estado de la petición web (Web Request) especificada.")]
    public sealed class WebRequestCondition : Condition {
        public enum Comparison {
            IsInProgress,
            IsNotInProgress,
            IsDone,
            IsNotDone,
            IsCancelled,
            IsNotCancelled,
            IsSuccessful,
            IsNotSuccessful,
            IsNone,
            IsNotNone
        }

        /// <summary>
        /// Defaults to IsSuccessful.
        /// </summary>
        [SerializeField]
        private Comparison _comparison = Comparison.IsSuccessful;

        [SerializeField]
        private WebRequest _request;

        [SerializeField]
        private Variable _requestVar;

        protected override bool OnEvaluate() {
            // The as cast yields null when GetValue returns something that is not a WebRequest, so
            // such a value is treated the same as no request.
            WebRequest request = _requestVar.GetValue(_request) as WebRequest;

            switch (_comparison) {
                // With no request every flag test returns false, the negated ones included;
                // IsNotDone therefore does not hold for a missing request. Only IsNone reports
                // absence.
                case Comparison.IsInProgress: return request == null ? false : request.isInProgress;
                case Comparison.IsNotInProgress: return request == null ? false : !request.isInProgress;
                case Comparison.IsDone: return request == null ? false : request.isDone;
                case Comparison.IsNotDone: return request == null ? false : !request.isDone;
                case Comparison.IsCancelled: return request == null ? false : request.isCancelled;
                case Comparison.IsNotCancelled: return request == null ? false : !request.isCancelled;
                case Comparison.IsSuccessful: return request == null ? false : request.successful;
                case Comparison.IsNotSuccessful: return request == null ? false : !request.successful;
                case Comparison.IsNone: return request == null;
                case Comparison.IsNotNone: return request != null;
            }
            return false;
        }
    }
}
