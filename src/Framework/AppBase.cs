/*
 * Exposes game-wide state (test mode, first session, current level) and one ads controller through
 * static accessors that forward to a subclass's overrides on Instance.
 */
using UnityEngine;
using TelneDor.Services.Ads;

namespace TelneDor.Framework {
    public abstract class AppBase : TelneDor.Core.Manager<AppBase> {
		private AdsController _ads;

		protected abstract bool IsTestMode { get; }
		protected abstract bool IsFirstSession { get; }
		protected abstract int CurrentLevelNumber { get; }

		public static bool TestMode {
			get {
				return Instance.IsTestMode;
			}
		}
		public static bool FirstSession {
			get {
				return Instance.IsFirstSession;
			}
		}
		public static int CurrentLevel {
			get {
				return Instance.CurrentLevelNumber;
			}
		}
		public static void SaveGame () {
			// Writes pending PlayerPrefs changes to disk.
			PlayerPrefs.Save();
		}
				
		public AdsController AdsController {
			get {
				// Reuses an AdsController already on this GameObject, adding one only if none
				// exists, then caches it so later reads skip the lookup.
				if (_ads == null) {
					_ads = GetComponent<AdsController>();
					if (_ads == null) {
						_ads = gameObject.AddComponent<AdsController>();
					}
				}
				return _ads;
			}
		}
		public static AdsController Ads {
			get {
				return Instance.AdsController;
			}
		}
	}
}
