/*
 * Base for actions that last a span of time: the duration comes from a serialized float or a bound
 * Variable and drives an internal timer. Setup restarts the timer. The action reports finished
 * once the timer expires or a subclass calls Finish. Outside play mode, or in an ephemeral
 * program, the action is marked finished right after setup, so it completes at once.
 */
using UnityEngine;

namespace PelreLia
{
    public abstract class TimeAction : Action
    {
        [SerializeField]
        private float _duration = 0.0f;
        public float duration
        {
            get
            {
                return _durationVar.GetValue(_duration);
            }
            protected set
            {
                // Clearing the variable binding keeps the value set here in place. The timer is
                // updated now, so immediate reflects the new value before the next setup.
                _duration = value;
                _durationVar = null;
                _timer.duration = value;
            }
        }
        [SerializeField]
        private Variable _durationVar = null;
        /// <summary>
        /// True outside play mode or inside an ephemeral program. It is computed in _OnLoad and
        /// applied at the end of each _OnSetup.
        /// </summary>
        private bool _finishAfterSetup = false;
        private InternalTimer _timer = new InternalTimer(0.0f);
        public float elapsedTime
        {
            get { return _timer.elapsedTime; }
        }
        public float elapsedUnit
        {
            get { return _timer.elapsedUnit; }
        }
        protected bool timerStopped
        {
            get { return _timer.stopped; }
        }

        public float lastTime
        {
            get { return _timer.lastTime; }
        }

        private bool _finished = false;

        internal override void _OnReset()
        {
            // Restores the subclass default, 1 second unless overridden, before the subclass
            // OnReset runs.
            _duration = GetDefaultDuration();
            OnReset();
        }

        public virtual float GetDefaultDuration()
        {
            return 1.0f;
        }

        internal override void _OnLoad()
        {
            _finishAfterSetup = !Application.isPlaying;
            if (!_finishAfterSetup)
            {
                Program program = ActionUtils.GetProgram(this);
                _finishAfterSetup |= program != null && program.ephemeral;
            }
            base._OnLoad();
        }

        internal override void _OnSetup()
        {
            _finished = false;
            // The timer starts before OnSetup, so subclass setup sees a fresh running timer and
            // may stop it or call Finish.
            StartTimer();
            OnSetup();
            if (_finishAfterSetup)
            {
                _finished = true;
                _timer.Finish();
            }
        }

        protected void StartTimer()
        {
            _timer.duration = duration;
            Program program = ActionUtils.GetProgram(this);
            _timer.ignorePause = program != null ? program.ignorePause : true;
            _timer.Restart();
        }

        protected void StopTimer()
        {
            if (_timer != null)
            {
                _timer.Stop();
            }
        }

        protected void ResumeTimer()
        {
            if (_timer != null)
            {
                _timer.Resume();
            }
        }

        protected void Finish()
        {
            _finished = true;
        }

        public override bool finished
        {
            get
            {
                if (_finished)
                {
                    return true;
                }
                // A Finish call wins over the timer, and a null timer counts as finished.
                return _timer == null ? true : _timer.expired;
            }
        }

        public override bool immediate
        {
            get
            {
                return _timer.duration == 0;
            }
        }
    }
}
