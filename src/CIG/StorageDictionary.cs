using System.Collections.Generic;

namespace CIG
{
	/// <summary>
	/// Named values of one storage section; a nested section is itself a StorageDictionary.
	/// </summary>
	public class StorageDictionary
	{
		public Dictionary<string, object> InternalDictionary { get; } = new Dictionary<string, object>();

		/// <summary>
		/// The nested section under the key, made on first use.
		/// </summary>
		public StorageDictionary GetStorageDict(string key)
		{
			var section = Get<StorageDictionary>(key, null);
			if (section == null)
				Set(key, section = new StorageDictionary());
			return section;
		}

		/// <summary>
		/// The value under the key, or the default when the key is missing or holds another type.
		/// </summary>
		public T Get<T>(string key, T defaultValue)
		{
			return InternalDictionary.TryGetValue(key, out var value) && value is T typed ? typed : defaultValue;
		}

		public void Set(string key, object value)
		{
			InternalDictionary[key] = value;
		}

		public bool Contains(string key)
		{
			return InternalDictionary.ContainsKey(key);
		}

		public bool Remove(string key)
		{
			return InternalDictionary.Remove(key);
		}
	}
}
