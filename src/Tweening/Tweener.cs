using UnityEngine;

namespace Tweening
{
	/// <summary>
	/// Plays for its duration as frames pass, then stops and tells its listeners.
	/// </summary>
	public class Tweener : MonoBehaviour
	{
		public delegate void StoppedPlayingEventHandler(Tweener tweener);
		public event StoppedPlayingEventHandler StoppedPlayingEvent;

		[SerializeField] private float _duration;

		private float _time;

		public bool IsPlaying { get; private set; }

		public void Play()
		{
			_time = 0f;
			IsPlaying = true;
		}

		public void PlayIfStopped()
		{
			if (!IsPlaying)
				Play();
		}

		/// <summary>
		/// Stops at the start; the stopped event is sent only when asked and it was playing.
		/// </summary>
		public void StopAndReset(bool notify)
		{
			var wasPlaying = IsPlaying;
			IsPlaying = false;
			_time = 0f;
			if (notify && wasPlaying)
				StoppedPlayingEvent?.Invoke(this);
		}

		private void Update()
		{
			if (!IsPlaying)
				return;

			_time += Time.deltaTime;
			if (_time >= _duration)
			{
				IsPlaying = false;
				StoppedPlayingEvent?.Invoke(this);
			}
		}
	}
}
