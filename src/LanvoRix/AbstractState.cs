using CIG;
using IXBERO.Core;

namespace LanvoRix
{
	/// <summary>
	/// A singleton whose values live in its own section of StorageController.GameRoot, named after T.
	/// </summary>
	public abstract class AbstractState<T> : SingletonMonobehaviour<T> where T : AbstractState<T>
	{
		private StorageDictionary _storage;

		public virtual void Initialize()
		{
			_storage = StorageController.GameRoot.GetStorageDict(typeof(T).Name);

			// An empty section counts as a new game, as in IslandState.
			if (_storage.InternalDictionary.Count == 0)
				OnNewGameState();
		}

		public TV GetValue<TV>(string key, TV defaultValue)
		{
			return _storage.Get(key, defaultValue);
		}

		public void SetValue(string key, object value)
		{
			_storage.Set(key, value);
		}

		protected abstract void OnNewGameState();
	}
}
