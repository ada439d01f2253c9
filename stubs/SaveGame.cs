// A replacement for the save library the game uses, which is not to be had here. It keeps each
// value as one JSON file per identifier under Application.persistentDataPath, fields written by
// name, so a value saved as one class is loaded as another class with the same fields.
using System.IO;
using System.Text.Json;
using UnityEngine;

namespace BayatGames.SaveGameFree
{
    public static class SaveGame
    {
        private static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        private static string PathOf(string identifier) =>
            Path.Combine(Application.persistentDataPath, identifier + ".json");

        public static void Save<T>(string identifier, T value)
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(PathOf(identifier), JsonSerializer.Serialize(value, options));
        }

        public static T Load<T>(string identifier) =>
            Exists(identifier) ? JsonSerializer.Deserialize<T>(File.ReadAllText(PathOf(identifier)), options) : default;

        public static bool Exists(string identifier) => File.Exists(PathOf(identifier));
    }
}

// The save library ships the serializer whose namespace test.cs imports; nothing in it is used,
// so this marker only lets that using directive resolve.
namespace FullSerializer.Internal
{
    internal static class NamespaceMarker { }
}
