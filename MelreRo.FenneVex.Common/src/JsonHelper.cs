using System.Collections.Generic;
using System.Dynamic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MelreRo.FenneVex.Common
{
    /// <summary>
    /// JSON 序列化与反序列化（Newtonsoft.Json）
    /// </summary>
    public static class JsonHelper
    {
        /// <summary>
        /// Date-like strings stay strings instead of becoming DateTime values.
        /// </summary>
        private static readonly JsonSerializerSettings _settings = new JsonSerializerSettings { DateParseHandling = DateParseHandling.None };

        public static string Serialize(object obj)
        {
            return JsonConvert.SerializeObject(obj);
        }

        /// <summary>
        /// 反序列化为指定类型；obj 可为 JSON 文本或 JToken；空或无法解析时返回 default(T)
        /// </summary>
        public static T Deserialize<T>(object obj)
        {
            if (obj == null)
            {
                return default(T);
            }
            JToken token = obj as JToken;
            try
            {
                if (token != null)
                {
                    // JToken input converts directly, without these settings.
                    return token.ToObject<T>();
                }
                // Any other object is serialized and read back as T, which converts between types
                // with matching property names.
                string json = obj as string ?? JsonConvert.SerializeObject(obj);
                if (string.IsNullOrWhiteSpace(json))
                {
                    return default(T);
                }
                return JsonConvert.DeserializeObject<T>(json, _settings);
            }
            catch (JsonException)
            {
                // Only JSON errors map to default(T); other exceptions reach the caller.
                return default(T);
            }
        }

        /// <summary>
        /// 反序列化为动态对象：对象为 ExpandoObject，数组为 List&lt;object&gt;，其余为 CLR 值；空或无法解析时返回 null
        /// </summary>
        public static dynamic Deserialize(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return null;
            }
            try
            {
                return ToDynamic(JsonConvert.DeserializeObject<JToken>(json, _settings));
            }
            catch (JsonException)
            {
                return null;
            }
        }

        private static object ToDynamic(JToken token)
        {
            if (token == null)
            {
                return null;
            }
            switch (token.Type)
            {
                case JTokenType.Object:
                    // Through IDictionary, the expando accepts property names known only at
                    // runtime.
                    IDictionary<string, object> expando = new ExpandoObject();
                    foreach (JProperty p in ((JObject)token).Properties())
                    {
                        expando[p.Name] = ToDynamic(p.Value);
                    }
                    return expando;
                case JTokenType.Array:
                    var list = new List<object>();
                    foreach (JToken item in (JArray)token)
                    {
                        list.Add(ToDynamic(item));
                    }
                    return list;
                default:
                    // Remaining tokens are JValue: integers come back as long, reals as double,
                    // and JSON null as null.
                    return ((JValue)token).Value;
            }
        }
    }
}
