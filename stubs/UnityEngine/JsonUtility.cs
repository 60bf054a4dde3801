// Stand-in for UnityEngine (engine host): JsonUtility with Unity's field rules, handed on to Newtonsoft.Json.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    public static class JsonUtility
    {
        private static readonly JsonSerializerSettings settings = new JsonSerializerSettings
        {
            ContractResolver = new UnityFieldResolver(),
            ObjectCreationHandling = ObjectCreationHandling.Replace,
            ConstructorHandling = ConstructorHandling.AllowNonPublicDefaultConstructor,
            ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
            NullValueHandling = NullValueHandling.Include,
            FloatParseHandling = FloatParseHandling.Double,
            Culture = System.Globalization.CultureInfo.InvariantCulture,
            Converters = { new UnityObjectConverter() },
            Error = (sender, args) =>
            {
                // As Unity does, a value of the wrong type leaves the field as it was.
                if (args.ErrorContext.Member != null && args.CurrentObject != null)
                {
                    args.ErrorContext.Handled = true;
                }
            }
        };

        public static string ToJson(object obj)
        {
            return ToJson(obj, false);
        }

        public static string ToJson(object obj, bool prettyPrint)
        {
            if (obj == null)
            {
                return string.Empty;
            }
            return JsonConvert.SerializeObject(obj, prettyPrint ? Formatting.Indented : Formatting.None, settings);
        }

        public static T FromJson<T>(string json)
        {
            return (T)FromJson(json, typeof(T));
        }

        public static object FromJson(string json, Type type)
        {
            if (string.IsNullOrEmpty(json))
            {
                return null;
            }
            if (type == null)
            {
                throw new ArgumentNullException(nameof(type));
            }
            if (typeof(Object).IsAssignableFrom(type))
            {
                throw new ArgumentException("Cannot deserialize JSON to new instances of type '" + type.Name + ".'");
            }
            try
            {
                JToken token = JToken.Parse(json);
                if (!(token is JObject))
                {
                    throw new ArgumentException("JSON must represent an object type.");
                }
                object result = token.ToObject(type, JsonSerializer.Create(settings));
                FillNulls(result, 0);
                return result;
            }
            catch (JsonException e)
            {
                throw new ArgumentException("JSON parse error: " + e.Message, e);
            }
        }

        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            if (string.IsNullOrEmpty(json))
            {
                return;
            }
            if (objectToOverwrite == null)
            {
                throw new ArgumentNullException(nameof(objectToOverwrite));
            }
            try
            {
                JsonConvert.PopulateObject(json, objectToOverwrite, settings);
                FillNulls(objectToOverwrite, 0);
            }
            catch (JsonException e)
            {
                throw new ArgumentException("JSON parse error: " + e.Message, e);
            }
        }

        // Unity's serializer never leaves a list, array or nested serializable object null.
        private static void FillNulls(object target, int depth)
        {
            if (target == null || depth > 10 || target is Object)
            {
                return;
            }
            if (target is System.Collections.IList list)
            {
                foreach (object item in list)
                {
                    FillNulls(item, depth + 1);
                }
                return;
            }
            Type type = target.GetType();
            if (type.IsPrimitive || type.IsEnum || target is string)
            {
                return;
            }
            foreach (MemberInfo m in Resolver.Members(type))
            {
                var f = (FieldInfo)m;
                object value = f.GetValue(target);
                Type ft = f.FieldType;
                if (value == null && ft != typeof(string) && !typeof(Object).IsAssignableFrom(ft) && !ft.IsAbstract)
                {
                    if (ft.IsArray)
                    {
                        value = Array.CreateInstance(ft.GetElementType(), 0);
                    }
                    else
                    {
                        value = Placeholders.New(ft);
                    }
                    f.SetValue(target, value);
                }
                if (value != null && !ft.IsValueType)
                {
                    FillNulls(value, depth + 1);
                }
            }
        }

        private static readonly UnityFieldResolver Resolver = (UnityFieldResolver)settings.ContractResolver;

        private sealed class UnityFieldResolver : DefaultContractResolver
        {
            internal List<MemberInfo> Members(Type objectType)
            {
                return GetSerializableMembers(objectType);
            }

            protected override List<MemberInfo> GetSerializableMembers(Type objectType)
            {
                var members = new List<MemberInfo>();
                var seen = new HashSet<string>();
                var chain = new List<Type>();
                for (Type t = objectType; t != null && t != typeof(object) && t != typeof(Object) && t != typeof(MonoBehaviour)
                    && t != typeof(ScriptableObject) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                {
                    chain.Insert(0, t);
                }
                foreach (Type t in chain)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsInitOnly || f.IsLiteral)
                        {
                            continue;
                        }
                        if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null)
                        {
                            continue;
                        }
                        if (!SerializedFields.IsSerializableType(f.FieldType, true) || !seen.Add(f.Name))
                        {
                            continue;
                        }
                        members.Add(f);
                    }
                }
                return members;
            }

            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                JsonProperty p = base.CreateProperty(member, memberSerialization);
                p.Readable = true;
                p.Writable = true;
                return p;
            }

            protected override JsonObjectContract CreateObjectContract(Type objectType)
            {
                JsonObjectContract c = base.CreateObjectContract(objectType);
                c.MemberSerialization = MemberSerialization.Fields;
                return c;
            }
        }

        // Unity writes a reference to an engine object as its instance id; reading one back keeps the field, a path string loads the asset.
        private sealed class UnityObjectConverter : JsonConverter
        {
            public override bool CanConvert(Type objectType)
            {
                return typeof(Object).IsAssignableFrom(objectType);
            }

            public override bool CanRead
            {
                get { return true; }
            }

            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
            {
                // A settings file may name an asset by its Resources path, as a scene names it by reference.
                JToken token = JToken.Load(reader);
                // Unity's JsonUtility never loads an asset from a string; here a string value is
                // read as a Resources path and loaded, while any other token leaves the field's
                // current reference unchanged.
                return token.Type == JTokenType.String ? Resources.Load((string)token, objectType) : existingValue;
            }

            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
            {
                writer.WriteStartObject();
                writer.WritePropertyName("instanceID");
                writer.WriteValue(value is Object o && Object.IsAlive(o) ? o.GetInstanceID() : 0);
                writer.WriteEndObject();
            }
        }
    }
}
