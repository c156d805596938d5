using UnityEngine;

namespace IXBERO.Core
{
	/// <summary>
	/// A scene component reached through its static Instance, which is set when it wakes and cleared
	/// when it is destroyed.
	/// </summary>
	public class SingletonMonobehaviour<T> : MonoBehaviour where T : SingletonMonobehaviour<T>
	{
		public static T Instance { get; private set; }

		public static bool IsAvailable => Instance != null;

		protected virtual void Awake()
		{
			Instance = (T)this;
		}

		protected virtual void OnDestroy()
		{
			if (Instance == this)
				Instance = null;
		}
	}
}
