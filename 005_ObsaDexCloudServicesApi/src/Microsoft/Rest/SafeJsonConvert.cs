/*
 * Wraps Newtonsoft.Json to convert between strings and objects. Deserializing rejects any text
 * left after the first JSON value, and the overload that takes converters builds settings only
 * when converters are given. Serializing writes with the invariant culture.
 */
namespace ObsaDex.CloudServices.Api.Microsoft.Rest
{
    using System;
    using System.Globalization;
    using System.IO;
    using Newtonsoft.Json;

    /// <summary>
    /// Provides methods to serialize and deserialize JSON while avoid known deserialization vulnerabilities
    /// </summary>
    public static class SafeJsonConvert
    {
        /// <summary>
        /// Deserializes a JSON object to an object of type T
        /// </summary>
        public static T DeserializeObject<T>(string json, JsonSerializerSettings settings)
        {
            // Null text throws ArgumentNullException before any serializer is created.
            if (json == null)
            {
                throw new ArgumentNullException("json");
            }

            JsonSerializer serializer = JsonSerializer.Create(settings);

            // Makes the read fail when more content follows the first value, for example two
            // objects placed back to back.
            serializer.CheckAdditionalContent = true;

            using (var stringReader = new StringReader(json))
            using (var jsonReader = new JsonTextReader(stringReader))
            {
                // Both readers are disposed when the using blocks end, even if deserializing
                // throws.
                return (T)serializer.Deserialize(jsonReader, typeof(T));
            }
        }

        /// <summary>
        /// Deserializes a JSON object to an object of type T
        /// </summary>
        public static T DeserializeObject<T>(string json, params JsonConverter[] converters)
        {
            // Null or empty converters give null settings, which JsonSerializer.Create treats as
            // the defaults.
            return DeserializeObject<T>(json, SettingsFromConverters(converters));
        }

        public static string SerializeObject(Object obj, JsonSerializerSettings settings)
        {
            var serializer = JsonSerializer.Create(settings);

            var stringWriter = new StringWriter(CultureInfo.InvariantCulture);
            using (var jsonTextWriter = new JsonTextWriter(stringWriter))
            {
                // Copies the serializer's Formatting so the output is indented or not according to
                // the settings.
                jsonTextWriter.Formatting = serializer.Formatting;
                serializer.Serialize(jsonTextWriter, obj);
            }

            // Read only after the using block, when the disposed JSON writer has already flushed
            // into stringWriter.
            return stringWriter.ToString();
        }

        private static JsonSerializerSettings SettingsFromConverters(JsonConverter[] converters)
        {
            if (converters == null || converters.Length == 0)
            {
                return null;
            }

            var settings = new JsonSerializerSettings();
            settings.Converters = converters;

            return settings;
        }
    }
}
