// Stand-in game server (SfsServer): builds SFSObjects from JSON text with SmartFox types, and prints them back.
using System;
using System.Globalization;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Sfs2X.Entities.Data;

namespace SfsServer
{
    // Types follow the JSON: whole numbers are int (long when too big), decimals double, true/false bool,
    // strings utf, objects SFSObject, arrays SFSArray, null null. A key may name its type explicitly as
    // "key:type" with type one of int, long, short, byte, float, double, bool, utf (or string), obj, arr,
    // null, int[], long[], float[], double[], bool[], utf[]; e.g. {"chips:double": 500, "slots:int[]": [0, 2]}.
    public static class SfsJson
    {
        public static SFSObject Parse(string json)
        {
            var token = Read(json);
            if (token.Type != JTokenType.Object)
            {
                throw new FormatException("Expected a JSON object, got " + token.Type);
            }
            return ToObject((JObject)token);
        }

        public static SFSArray ParseArray(string json)
        {
            var token = Read(json);
            if (token.Type != JTokenType.Array)
            {
                throw new FormatException("Expected a JSON array, got " + token.Type);
            }
            return ToArray((JArray)token);
        }

        public static string ToJson(ISFSObject obj)
        {
            return obj == null ? "null" : obj.ToJson();
        }

        private static JToken Read(string json)
        {
            using (var reader = new JsonTextReader(new StringReader(json ?? "")))
            {
                reader.DateParseHandling = DateParseHandling.None;
                reader.FloatParseHandling = FloatParseHandling.Double;
                var token = JToken.ReadFrom(reader);
                if (reader.Read())
                {
                    throw new FormatException("Unexpected text after the JSON value");
                }
                return token;
            }
        }

        private static SFSObject ToObject(JObject source)
        {
            var obj = new SFSObject();
            foreach (var property in source.Properties())
            {
                string key = property.Name;
                string type = null;
                int colon = key.LastIndexOf(':');
                if (colon > 0 && IsTypeName(key.Substring(colon + 1)))
                {
                    type = key.Substring(colon + 1);
                    key = key.Substring(0, colon);
                }
                obj.Put(key, type == null ? Infer(property.Value) : Typed(property.Value, type, key));
            }
            return obj;
        }

        private static SFSArray ToArray(JArray source)
        {
            var arr = new SFSArray();
            foreach (var item in source)
            {
                arr.Add(Infer(item));
            }
            return arr;
        }

        private static SFSDataWrapper Infer(JToken token)
        {
            switch (token.Type)
            {
                case JTokenType.Null:
                case JTokenType.Undefined:
                    return new SFSDataWrapper(SFSDataType.NULL, null);
                case JTokenType.Boolean:
                    return new SFSDataWrapper(SFSDataType.BOOL, token.Value<bool>());
                case JTokenType.Integer:
                {
                    var big = System.Numerics.BigInteger.Parse(((JValue)token).ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
                    if (big >= int.MinValue && big <= int.MaxValue)
                    {
                        return new SFSDataWrapper(SFSDataType.INT, (int)big);
                    }
                    return new SFSDataWrapper(SFSDataType.LONG, (long)big);
                }
                case JTokenType.Float:
                    return new SFSDataWrapper(SFSDataType.DOUBLE, token.Value<double>());
                case JTokenType.String:
                    return new SFSDataWrapper(SFSDataType.UTF_STRING, token.Value<string>());
                case JTokenType.Object:
                    return new SFSDataWrapper(SFSDataType.SFS_OBJECT, ToObject((JObject)token));
                case JTokenType.Array:
                    return new SFSDataWrapper(SFSDataType.SFS_ARRAY, ToArray((JArray)token));
                default:
                    throw new FormatException("Unsupported JSON value: " + token.Type);
            }
        }

        private static bool IsTypeName(string type)
        {
            switch (type)
            {
                case "int": case "long": case "short": case "byte": case "float": case "double":
                case "bool": case "utf": case "string": case "obj": case "arr": case "null":
                case "int[]": case "long[]": case "float[]": case "double[]": case "bool[]": case "utf[]": case "string[]":
                    return true;
                default:
                    return false;
            }
        }

        private static SFSDataWrapper Typed(JToken token, string type, string key)
        {
            try
            {
                if (token.Type == JTokenType.Null && type != "null")
                {
                    return new SFSDataWrapper(SFSDataType.NULL, null);
                }
                switch (type)
                {
                    case "int": return new SFSDataWrapper(SFSDataType.INT, token.ToObject<int>());
                    case "long": return new SFSDataWrapper(SFSDataType.LONG, token.ToObject<long>());
                    case "short": return new SFSDataWrapper(SFSDataType.SHORT, token.ToObject<short>());
                    case "byte": return new SFSDataWrapper(SFSDataType.BYTE, token.ToObject<byte>());
                    case "float": return new SFSDataWrapper(SFSDataType.FLOAT, token.ToObject<float>());
                    case "double": return new SFSDataWrapper(SFSDataType.DOUBLE, token.ToObject<double>());
                    case "bool": return new SFSDataWrapper(SFSDataType.BOOL, token.ToObject<bool>());
                    case "utf":
                    case "string":
                        return new SFSDataWrapper(SFSDataType.UTF_STRING,
                            token.Type == JTokenType.String ? token.Value<string>() : token.ToString(Formatting.None));
                    case "obj":
                        return new SFSDataWrapper(SFSDataType.SFS_OBJECT, ToObject((JObject)token));
                    case "arr":
                        return new SFSDataWrapper(SFSDataType.SFS_ARRAY, ToArray((JArray)token));
                    case "null": return new SFSDataWrapper(SFSDataType.NULL, null);
                    case "int[]": return new SFSDataWrapper(SFSDataType.INT_ARRAY, token.ToObject<int[]>());
                    case "long[]": return new SFSDataWrapper(SFSDataType.LONG_ARRAY, token.ToObject<long[]>());
                    case "float[]": return new SFSDataWrapper(SFSDataType.FLOAT_ARRAY, token.ToObject<float[]>());
                    case "double[]": return new SFSDataWrapper(SFSDataType.DOUBLE_ARRAY, token.ToObject<double[]>());
                    case "bool[]": return new SFSDataWrapper(SFSDataType.BOOL_ARRAY, token.ToObject<bool[]>());
                    default: return new SFSDataWrapper(SFSDataType.UTF_STRING_ARRAY, token.ToObject<string[]>());
                }
            }
            catch (Exception e) when (!(e is FormatException))
            {
                throw new FormatException("Value of '" + key + "' is not a " + type + ": " + token.ToString(Formatting.None), e);
            }
        }
    }
}
