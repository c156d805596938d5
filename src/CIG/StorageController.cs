using System;
using System.Globalization;
using System.IO;
using System.Text.Json;
using UnityEngine;

namespace CIG
{
	/// <summary>
	/// The storage roots: GameRoot for the game's progress, ForeverRoot for what belongs to the
	/// install. Both are loaded from a file in the app's data folder when first used, and saved there.
	/// </summary>
	public static class StorageController
	{
		private const string FileName = "storage.json";
		private const string GameRootKey = "GameRoot";
		private const string ForeverRootKey = "ForeverRoot";

		private static StorageDictionary _roots;

		public static StorageDictionary GameRoot => Roots.GetStorageDict(GameRootKey);

		public static StorageDictionary ForeverRoot => Roots.GetStorageDict(ForeverRootKey);

		/// <summary>
		/// The file's content, with both roots as its sections; loaded on first use.
		/// </summary>
		private static StorageDictionary Roots
		{
			get
			{
				if (_roots == null)
					Load();
				return _roots;
			}
		}

		private static string FilePath => Path.Combine(Application.persistentDataPath, FileName);

		/// <summary>
		/// Reads both roots from the file; without a file they are empty, a new game.
		/// </summary>
		public static void Load()
		{
			var path = FilePath;
			_roots = File.Exists(path) ? Read(JsonDocument.Parse(File.ReadAllBytes(path)).RootElement) : new StorageDictionary();
		}

		/// <summary>
		/// Writes both roots to the file.
		/// </summary>
		public static void Save()
		{
			using (var stream = File.Create(FilePath))
			using (var writer = new Utf8JsonWriter(stream, new JsonWriterOptions { Indented = true }))
				Write(writer, Roots);
		}

		/// <summary>
		/// A section is a JSON object; any other value is a pair of its type's name and its invariant
		/// text, so it comes back with the type it was stored with.
		/// </summary>
		private static void Write(Utf8JsonWriter writer, StorageDictionary section)
		{
			writer.WriteStartObject();
			foreach (var entry in section.InternalDictionary)
			{
				writer.WritePropertyName(entry.Key);
				if (entry.Value is StorageDictionary nested)
				{
					Write(writer, nested);
					continue;
				}
				writer.WriteStartArray();
				writer.WriteStringValue(entry.Value.GetType().FullName);
				writer.WriteStringValue(Convert.ToString(entry.Value, CultureInfo.InvariantCulture));
				writer.WriteEndArray();
			}
			writer.WriteEndObject();
		}

		private static StorageDictionary Read(JsonElement section)
		{
			var storage = new StorageDictionary();
			foreach (var entry in section.EnumerateObject())
			{
				var value = entry.Value;
				storage.Set(entry.Name, value.ValueKind == JsonValueKind.Object ? Read(value)
					: Convert.ChangeType(value[1].GetString(), Type.GetType(value[0].GetString()), CultureInfo.InvariantCulture));
			}
			return storage;
		}
	}
}
