/*
 * Tracks play time for a saved game state from Unity's per-frame Update, using unscaled time so
 * changes to time scale do not slow the counters. Every 11 seconds it adds to the session seconds
 * count and raises SecondsPlayedChangedEvent. Every 60 seconds it increments the session and
 * stored total minutes and sends session-length analytics. Session counters reset in Initialize,
 * while stored totals reset in OnNewGameState.
 */
using CIG;
using UnityEngine;

namespace LanvoRix
{
    public abstract class GameState<T> : AbstractState<T> where T : GameState<T>
    {
        public const int MAGIC_ELEVEN_SECONDS = 11;
        public const string TotalMinutesPlayedKey = "TotalMinutesPlayed";
        public const string TotalFiveMinuteSessionsKey = "TotalFiveMinuteSessions";
        private float _secondsTimer;
        private float _minuteTimerInSeconds;

        public delegate void SecondsPlayedChangedEventHandler();

        public event SecondsPlayedChangedEventHandler SecondsPlayedChangedEvent;

        private void FireSecondsPlayedChangedEvent()
        {
            if (SecondsPlayedChangedEvent != null)
            {
                SecondsPlayedChangedEvent();
            }
        }

        public override void Initialize()
        {
            base.Initialize();
            MinutesPlayedInThisSession = 0;
            SecondsPlayedInThisSession = 0;
        }

        private void Update()
        {
            _secondsTimer += Time.unscaledDeltaTime;
            _minuteTimerInSeconds += Time.unscaledDeltaTime;
            // The modulo keeps the leftover time, so 11.3 seconds leaves 0.3 and the ticks do not
            // drift. A single long frame still fires only one tick.
            if (_secondsTimer > MAGIC_ELEVEN_SECONDS)
            {
                SecondPlayed11();
                _secondsTimer %= MAGIC_ELEVEN_SECONDS;
            }
            if (_minuteTimerInSeconds > 60f)
            {
                MinutePlayed();
                _minuteTimerInSeconds %= 60f;
            }
        }

        public int MinutesPlayedInThisSession { get; protected set; }
        public int SecondsPlayedInThisSession { get; protected set; }
        
        public long TotalMinutesPlayed
        {
            get { return GetValue(TotalMinutesPlayedKey, 0L); }
            protected set { SetValue(TotalMinutesPlayedKey, value); }
        }
        public long TotalFiveMinuteSessions
        {
            get { return GetValue(TotalFiveMinuteSessionsKey, 0L); }
            protected set { SetValue(TotalFiveMinuteSessionsKey, value); }
        }

        protected override void OnNewGameState()
        {
            TotalMinutesPlayed = 0;
            TotalFiveMinuteSessions = 0;
        }

        private void MinutePlayed()
        {
            var oldMinutesPlayed = MinutesPlayedInThisSession;
            TotalMinutesPlayed++;
            MinutesPlayedInThisSession++;
            var currentMinutesPlayed = MinutesPlayedInThisSession;

            // Equality means this counts at most once per session, on the minute the count reaches
            // five.
            if (MinutesPlayedInThisSession == 5)
            {
                TotalFiveMinuteSessions++;
            }
            // Picks the first session-length threshold above the previous minute count. Find
            // returns 0 when none is found, which the next check treats as no threshold. If the
            // list holds 5, going from 4 to 5 minutes reports 5 once.
            var active = Analytics.SessionLengthsInMinutes.Find(x => x > oldMinutesPlayed);
            if (active != 0 && currentMinutesPlayed >= active)
            {
                Analytics.SessionLength(active);
            }
            // Only the first and second plays of the game log conversion thresholds.
            switch (CIGGameStats.Instance.NumberOfTimesPlayed)
            {
                case 1:
                    Analytics.LogEventsWhenPassingThreshold(Analytics.ConversionEventSession1SessionLength, oldMinutesPlayed, currentMinutesPlayed);
                    break;
                case 2:
                    Analytics.LogEventsWhenPassingThreshold(Analytics.ConversionEventSession2SessionLength, oldMinutesPlayed, currentMinutesPlayed);
                    break;
            }
        }

        private void SecondPlayed11()
        {
            SecondsPlayedInThisSession += MAGIC_ELEVEN_SECONDS;
            FireSecondsPlayedChangedEvent();
        }
    }
}
