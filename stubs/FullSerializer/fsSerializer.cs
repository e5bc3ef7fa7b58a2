// Stand-in for FullSerializer's fsSerializer (object <-> fsData, handed on to Newtonsoft.Json).
using System;
using System.Collections.Generic;
using FullSerializer.Internal;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;

namespace FullSerializer
{
    public class fsSerializer
    {
        private readonly JsonSerializer json;

        public fsSerializer()
        {
            var settings = new JsonSerializerSettings
            {
                ContractResolver = new FieldContractResolver(),
                ObjectCreationHandling = ObjectCreationHandling.Replace,
                DateParseHandling = DateParseHandling.None,
                FloatParseHandling = FloatParseHandling.Double,
                Converters = new List<JsonConverter> { new StringEnumConverter() }
            };
            json = JsonSerializer.Create(settings);
        }

        public fsResult TrySerialize<T>(T instance, out fsData data)
        {
            try
            {
                data = new fsData(instance == null ? JValue.CreateNull() : JToken.FromObject(instance, json));
                return fsResult.Success;
            }
            catch (Exception e)
            {
                data = null;
                return fsResult.Fail(e.Message);
            }
        }

        public fsResult TryDeserialize(fsData data, Type storageType, ref object result)
        {
            try
            {
                JToken token = data.Token;
                bool fillInPlace = result != null && storageType.IsInstanceOfType(result)
                    && (token.Type == JTokenType.Object || token.Type == JTokenType.Array)
                    && !storageType.IsArray;
                if (fillInPlace)
                {
                    using (JsonReader reader = token.CreateReader())
                    {
                        json.Populate(reader, result);
                    }
                }
                else
                {
                    result = token.ToObject(storageType, json);
                }
                return fsResult.Success;
            }
            catch (Exception e)
            {
                return fsResult.Fail(e.Message);
            }
        }
    }
}
