// Stand-in for FullSerializer's fsJsonParser (text to fsData, through Newtonsoft.Json).
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace FullSerializer
{
    public static class fsJsonParser
    {
        /// <summary>
        /// FullSerializer returns an fsResult and an out fsData here; this one throws on bad JSON.
        /// </summary>
        public static fsData Parse(string input)
        {
            using (var reader = new JsonTextReader(new StringReader(input ?? "")))
            {
                reader.DateParseHandling = DateParseHandling.None;
                reader.FloatParseHandling = FloatParseHandling.Double;
                JToken token = JToken.ReadFrom(reader);
                while (reader.Read())
                {
                    if (reader.TokenType != JsonToken.Comment)
                    {
                        throw new JsonReaderException("Unexpected content after the JSON value.");
                    }
                }
                return new fsData(token);
            }
        }
    }
}
