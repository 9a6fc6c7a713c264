/*
 * EnergyLog is a serializable chart description with a label, title, two units and a Points map of
 * string keys to string values. EnergyLogPointConverter is a Json.NET converter whose only working
 * member is ReadJson, which builds a string dictionary from one flat JSON object; WriteJson and
 * CanConvert both throw NotImplementedException.
 */
namespace CommonDtmShared
{
    using Newtonsoft.Json.Converters;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;

    [Serializable]
    public class EnergyLog
    {
        public string Label { get; set; }
        public string Title { get; set; }
        public string VUnit { get; set; }
        public string HUnit { get; set; }
        public Dictionary<string, string> Points { get; set; }
    }

    public class EnergyLogPointConverter : JsonConverter
    {
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotImplementedException();
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            Dictionary<string, string> pointsDictionary = new Dictionary<string, string>();
            string currentPropertyName = string.Empty;
            string currentPropertyValue = string.Empty;

            // The first Read moves past the token the reader is on, normally the object's
            // StartObject.
            while (reader.Read())
            {
                if (reader.TokenType == JsonToken.PropertyName)
                {
                    // Each name is first added with an empty value, so a property whose value is a
                    // number, boolean or null stays "", e.g. {"a":"1","b":2} gives a = "1" and b =
                    // ""; a repeated name keeps one key and its later string value wins.
                    currentPropertyName = reader.Value.ToString();
                    if (!pointsDictionary.ContainsKey(currentPropertyName))
                        pointsDictionary.Add(currentPropertyName, "");
                }
                else if (reader.TokenType == JsonToken.String)
                {
                    currentPropertyValue = reader.Value.ToString();
                    // Update previously created Property
                    pointsDictionary[currentPropertyName] = currentPropertyValue;
                }
                else if (reader.TokenType == JsonToken.EndObject)
                {
                    // Stops at the first closing brace, leaving the reader on that EndObject
                    // token.
                    break;
                }
            }

            return pointsDictionary;
        }


        public override bool CanConvert(Type objectType)
        {
            throw new NotImplementedException();
        }
    }
}
