/*
 * Records the current UTC time in PlayerPrefs on ValidateDate and later reports whether the clock
 * still reads within a few seconds of that record.
 */
using System;
using System.Globalization;
using UnityEngine;

namespace TelneDor.Core
{
    public class DateChangedDetector
    {
        private const int _defaultTimeThreshold = 10;
        private const string _appDateTimeBoot = "AppDateTimeBoot";
        private DateTime _lastTrustableBootTime;

        public DateChangedDetector()
        {
            // If the stored string is missing or fails to parse, the field stays DateTime.MinValue
            // and the check fails until ValidateDate runs.
            DateTime.TryParse(PlayerPrefs.GetString(_appDateTimeBoot), CultureInfo.InvariantCulture,
                DateTimeStyles.None, out _lastTrustableBootTime);
        }

        public void ValidateDate()
        {
            _lastTrustableBootTime = GetUtcBootTime();
            PlayerPrefs.SetString(_appDateTimeBoot, _lastTrustableBootTime.ToString(CultureInfo.InvariantCulture));
        }

        public bool IsDateSameSinceLastValidation()
        {
            // Passes within 10 seconds either way: a check 5 seconds after ValidateDate passes,
            // one 15 seconds after fails.
            return Math.Abs((_lastTrustableBootTime - GetUtcBootTime()).TotalSeconds) < _defaultTimeThreshold;
        }

        private DateTime GetUtcBootTime()
        {
            return DateTime.UtcNow;
        }
    }
}
