using UnityEngine;

namespace PelreLia
{
	/// <summary>
	/// Sends the specified web request and optionally waits for a response.
	/// </summary>
	[AddComponentMenu("")]
	[Help("en", "Sends the specified web request and optionally waits for a response.")]
	[Help("es", "Envía la petición web especificada y espera (opcionalmente) hasta que sea respondida.")]
	public sealed class SendWebRequest : Function
	{
		[SerializeField] private bool _await = true;
		/// <summary>
		/// Measured in seconds against Time.realtimeSinceStartup, so it keeps running while
		/// Time.timeScale is 0.
		/// </summary>
		[SerializeField] private float _timeout = 10;

		[SerializeField] private WebRequest _request;
		[SerializeField] private Variable _requestVar;

		[SerializeField] private ResponseType _responseType = ResponseType.Success;

		/// <summary>
		/// Type of response.
		/// </summary>
		public enum ResponseType
		{
			/// <summary>
			/// Return an AudioClip if successful.
			/// </summary>
			Audio,

			/// <summary>
			/// Return the error if it was unable to connect to the server (returns null if no errors was detected).
			/// </summary>
			Error,

			/// <summary>
			/// Return a Texture2D if successful.
			/// </summary>
			Image,

			/// <summary>
			/// No value is returned.
			/// </summary>
			Movie,

			/// <summary>
			/// Return if the connection was successful or not.
			/// </summary>
			Success,

			/// <summary>
			/// Return a string with the contents of the received stream.
			/// </summary>
			Text,
		}

		// @cond PRIVATE

		float _realtimeStart;

		/// <summary>
		/// Called when the Function is set up: sends the request.
		/// </summary>
		protected override void OnSetup()
		{
			// The resolved request replaces the serialized field, so finished works with the same
			// object that was sent.
			_request = _requestVar.GetValue(_request) as WebRequest;
			if (_request != null)
			{
				_request.Send();
				if (_await)
				{
					// The start time is recorded only when awaiting, because only then is a
					// timeout checked.
					_realtimeStart = Time.realtimeSinceStartup;
				}
			}
		}

		/// <summary>
		/// Gets a value indicating if the request has completed or timed out.
		/// </summary>
		public override bool finished
		{
			get
			{
				// No request means nothing was sent, so the Function finishes at once and writes
				// no output.
				if (_request == null)
				{
					return true;
				}

				// When not awaiting, the Function finishes right after sending and _output is
				// never written.
				if (!_await) return true;

				bool done = _request.isDone;
				if (!done)
				{
					if (Time.realtimeSinceStartup - _realtimeStart >= _timeout)
					{
						// On timeout the request is cancelled and the Function finishes without
						// writing _output.
						_request.Cancel();
						return true;
					}
				}

				if (done)
				{
					// Movie has no case, so a finished request leaves _output unchanged for that
					// type.
					switch (_responseType)
					{
						case ResponseType.Audio:
							_output.SetValue(_request.responseAsAudio);
							break;

						case ResponseType.Error:
							_output.SetValue(_request.error);
							break;

						case ResponseType.Image:
							_output.SetValue(_request.responseAsImage);
							break;

						case ResponseType.Success:
							_output.SetValue(_request.successful);
							break;

						case ResponseType.Text:
							_output.SetValue(_request.responseAsText);
							break;
					}
				}

				return done;
			}
		}

		// @endcond
	}
}
