using System;
using System.Collections.Generic;
using UnityEngine;

namespace PelreLia
{
	/// <summary>
	/// Measures time as a countdown, a stopwatch or a countup, and fires an event when it expires.
	/// </summary>
	[Help("en", "Measures time as a countdown, a stopwatch or a countup, and notifies its expiration.")]
	[Help("es", "Mide el tiempo como cuenta atrás, cronómetro o contador, y notifica su finalización.")]
	[AddComponentMenu("")]
	public sealed class Timer : ToolBlock, IEventDispatcher
	{
		[SerializeField]
		private TimerType _type;
		[SerializeField]
		private Variable _typeVar;
		[SerializeField]
		private float _duration = 1;
		[SerializeField]
		private Variable _durationVar;
		[SerializeField]
		private bool _ignorePause;
		[SerializeField]
		private Variable _ignorePauseVar;
		[SerializeField]
		private bool _autoRestart;
		[SerializeField]
		private Variable _autoRestartVar;

		private float _elapsedTime;
		private float _lastTime;
		private bool _stopped;
		private bool _expired;
		private bool _finished;
		private List<IEventListener> _expireListeners = new List<IEventListener>();

		public TimerType type
		{
			get { return (TimerType)_typeVar.GetValue((Enum)_type); }
			set
			{
				_type = value;
				_typeVar = null;
			}
		}

		public float duration
		{
			get { return _durationVar.GetValue(_duration); }
			set
			{
				_duration = value;
				_durationVar = null;
			}
		}

		public bool ignorePause
		{
			get { return _ignorePauseVar.GetValue(_ignorePause); }
			set
			{
				_ignorePause = value;
				_ignorePauseVar = null;
			}
		}

		public bool autoRestart
		{
			get { return _autoRestartVar.GetValue(_autoRestart); }
			set
			{
				_autoRestart = value;
				_autoRestartVar = null;
			}
		}

		/// <summary>
		/// Time counted since the timer was (re)started.
		/// </summary>
		public float elapsedTime { get { return _elapsedTime; } }

		/// <summary>
		/// Time left until the timer expires.
		/// </summary>
		public float remainingTime { get { return Mathf.Max(duration - _elapsedTime, 0f); } }

		/// <summary>
		/// Time counted up to the last frame the timer counted (kept after a reset until it counts again).
		/// </summary>
		public float lastTime { get { return _lastTime; } }

		public bool stopped { get { return _stopped; } }

		public bool expired { get { return _expired; } }

		/// <summary>
		/// True when the timer has expired and doesn't restart.
		/// </summary>
		public bool finished { get { return _finished; } }

		protected override void OnLoad()
		{
			OrphanityCheck();
			enabled = true;
		}

		private void Update()
		{
			if(!enabledInEditor || !rootEnabled) return;
			if(_stopped || _finished) return;
			if(Game.paused && !ignorePause) return;

			_expired = false;
			_elapsedTime += ignorePause ? Time.unscaledDeltaTime : Time.deltaTime;
			_lastTime = _elapsedTime;

			if(type != TimerType.Chrono && _elapsedTime >= duration)
				Expire();
		}

		private void Expire()
		{
			_expired = true;
			if(autoRestart)
			{
				_elapsedTime = 0f;
			}
			else
			{
				_elapsedTime = duration;
				_finished = true;
			}

			TimerExpireEvent e = new TimerExpireEvent(this);
			e.DispatchTo(new List<IEventListener>(_expireListeners));
			e.DispatchToAll();
		}

		/// <summary>
		/// Starts counting again from zero.
		/// </summary>
		public void Restart()
		{
			_elapsedTime = 0f;
			_stopped = false;
			_expired = false;
			_finished = false;
		}

		/// <summary>
		/// Continues counting from the time the timer was stopped at.
		/// </summary>
		public void Resume()
		{
			_stopped = false;
		}

		/// <summary>
		/// Stops counting; when reset, the counted time goes back to zero.
		/// </summary>
		public void Stop(bool reset)
		{
			_stopped = true;
			if(reset)
			{
				_elapsedTime = 0f;
				_expired = false;
				_finished = false;
			}
		}

		#region IEventDispatcher implementation

		public void AddListener(IEventListener listener, Type eventType)
		{
			if(eventType == typeof(TimerExpireEvent))
				_expireListeners.AddOnlyOnce(listener);
		}

		public void RemoveListener(IEventListener listener, Type eventType)
		{
			if(eventType == typeof(TimerExpireEvent))
				_expireListeners.Remove(listener);
		}

		#endregion
	}
}
