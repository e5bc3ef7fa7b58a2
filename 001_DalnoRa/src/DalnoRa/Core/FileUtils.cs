/*
 * Reads and writes objects as JSON with FullSerializer, from Resources text assets, raw strings or
 * files on disk, the disk files optionally passed through ZPlayerPrefs encrypt and decrypt. Each
 * load parses, deserializes into the requested type and asserts success; each save serializes with
 * a fresh serializer and writes compressed JSON as a single line. Existence checks cover Resources
 * text assets, sprites under Ball and plain disk paths.
 */
using FullSerializer;
using System.IO;
using UnityEngine;

namespace DalnoRa.Core
{
    public static class FileUtils
    {
        /// <summary>
        /// Loads a JSON file from the Resources folder.
        /// </summary>
        public static T LoadJsonFile<T>(fsSerializer serializer, string path) where T : class
        {
            // The path is relative to a Resources folder and has no extension; a missing asset
            // leaves jsonFile null, and reading its text then throws.
            var jsonFile = Resources.Load<TextAsset>(path);
            var data = fsJsonParser.Parse(jsonFile.text);
            object deserialized = null;
            // AssertSuccessWithoutWarnings throws on failure and on warnings; the as cast gives
            // null if the result isn't a T.
            serializer.TryDeserialize(data, typeof(T), ref deserialized).AssertSuccessWithoutWarnings();
            return deserialized as T;
        }

        /// <summary>
        /// Loads a JSON string.
        /// </summary>
        public static T LoadJsonString<T>(fsSerializer serializer, string str) where T : class
        {
            var data = fsJsonParser.Parse(str);
            object deserialized = null;
            serializer.TryDeserialize(data, typeof(T), ref deserialized).AssertSuccessWithoutWarnings();
            return deserialized as T;
        }

        public static T LoadJsonFileCrypt<T>(fsSerializer serializer, string path) where T : class
        {

            StreamReader reader = new StreamReader(path);
            string JsonPrefs = "";
            // Lines are joined with no separator, so the single line written by SaveJsonFileCrypt
            // comes back as written, its trailing newline dropped.
            while (!reader.EndOfStream)
            {
                JsonPrefs += reader.ReadLine();
            }
            reader.Close();

            // An empty file returns default(T), which is null for these class types.
            if (JsonPrefs == "") return default(T);


            var data = fsJsonParser.Parse(ZPlayerPrefs.decrypt(JsonPrefs));
            object deserialized = null;
            serializer.TryDeserialize(data, typeof(T), ref deserialized).AssertSuccessWithoutWarnings();
            return deserialized as T;
        }

        /// <summary>
        /// Saves the given object as a JSON file.
        /// </summary>
        public static void SaveJsonFile<T>(string path, T data) where T : class
        {
            fsData serializedData;
            // Saves use a new default serializer rather than one passed in as the loads take.
            fsSerializer serializer = new fsSerializer();
            serializer.TrySerialize(data, out serializedData).AssertSuccessWithoutWarnings();

            StreamWriter writer = new StreamWriter(path);
            string value = fsJsonPrinter.CompressedJson(serializedData);
            writer.WriteLine(value);
            writer.Close();
        }

        public static void SaveJsonFileCrypt<T>(string path, T data) where T : class
        {
            fsData serializedData;
            fsSerializer serializer = new fsSerializer();
            serializer.TrySerialize(data, out serializedData).AssertSuccessWithoutWarnings();

            StreamWriter writer = new StreamWriter(path);
            string value = fsJsonPrinter.CompressedJson(serializedData);
            writer.WriteLine(ZPlayerPrefs.encrypt(value));
            writer.Close();
        }

        /// <summary>
        /// Returns whether the given file path exists.
        /// </summary>
        public static bool FileExists(string path)
        {
            // Checks Resources only, not the disk paths the save methods write to.
            var jsonFile = Resources.Load<TextAsset>(path);
            return jsonFile != null;
        }

        public static bool FileExistsBall(string path)
        {
            // Looks for a Sprite under Resources/Ball, not a text asset.
            var jsonFile = Resources.Load<Sprite>("Ball/" + path);
            return jsonFile != null;
        }

        /// <summary>
        /// Returns whether the given file path exists.
        /// </summary>
        public static bool FileExistsApplication(string path)
        {
            if (File.Exists(path)) { return true; }
            return false;
        }
    }
}
