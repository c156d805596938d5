/*
 * Keeps island values in a StorageDictionary and raises ValueChanged when SetValue stores a
 * different object. Initialize must run before any get or set. If the storage is empty, it counts
 * as a new game and OnNewGameState runs once, with _isNewGameState true only during that call.
 */
using UnityEngine;
using CIG;

namespace LanvoRix
{
	public class IslandState : MonoBehaviour
	{
		public delegate void ValueChangedHandler(string key, object oldValue, object newValue);
		public event ValueChangedHandler ValueChanged;
		
		private StorageDictionary _storage;
		
		protected bool _isNewGameState = false;

		private void FireValueChanged(string key, object oldValue, object newValue)
		{
			if (ValueChanged != null)
				ValueChanged(key, oldValue, newValue);
		}
		
		public virtual void Initialize(StorageDictionary storage)
		{
			_storage = storage;

			if (_storage.InternalDictionary.Count == 0)
			{
				_isNewGameState = true;
				OnNewGameState();
				_isNewGameState = false;
			}
		}
		
		protected virtual void OnDestroy()
		{
			ValueChanged = null;
		}

		public T GetValue<T>(string key, T defaultValue)
		{
			return _storage.Get<T>(key, defaultValue);
		}
		
		public void SetValue(string key, object value)
		{
			object oldValue = _storage.Get<object>(key, null);
			
			_storage.Set(key, value);
			
			OnValueChanged(key, oldValue, value);
		}
		
		protected virtual void OnValueChanged(string key, object oldValue, object newValue)
		{
			// Both values are typed object, so this compares references. Setting two separately
			// boxed 5s therefore still fires the event.
			if (oldValue != newValue)
				FireValueChanged(key, oldValue, newValue);
		}
		
		protected virtual void OnNewGameState()
		{
		}
	}
}
