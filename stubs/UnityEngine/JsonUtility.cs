// Stand-in for Unity's UnityEngine.JsonUtility, on Newtonsoft.Json: public and [SerializeField] instance fields
// (base classes too, not [NonSerialized], no properties); a field holding a UnityEngine.Object is written as the
// object's name and read back as a blank placeholder of the field's type with that name.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    public static class JsonUtility
    {
        private static readonly Type[] EngineBases =
        {
            typeof(object), typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(ScriptableObject)
        };

        private static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
        {
            ContractResolver = new FieldResolver(),
            ObjectCreationHandling = ObjectCreationHandling.Replace,
            ConstructorHandling = ConstructorHandling.AllowNonPublicDefaultConstructor,
        };

        public static string ToJson(object obj)
        {
            return JsonConvert.SerializeObject(obj, Settings);
        }

        /// <summary>
        /// Builds any type, a MonoBehaviour or ScriptableObject included, where Unity's FromJson
        /// refuses those and asks for FromJsonOverwrite.
        /// </summary>
        public static T FromJson<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json, Settings);
        }

        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            JsonConvert.PopulateObject(json, objectToOverwrite, Settings);
        }

        // The fields Unity serializes, base classes first: public or [SerializeField], not [NonSerialized], not
        // readonly. The engine's base classes (Object, Component, Behaviour, MonoBehaviour, ScriptableObject) hold none.
        internal static List<FieldInfo> SerializedFields(Type type)
        {
            var fields = new List<FieldInfo>();
            for (var t = type; t != null && !EngineBases.Contains(t); t = t.BaseType)
            {
                // The field's type is not checked, so a public Dictionary or a field of a class
                // without [Serializable] is written and read here, while Unity skips it.
                fields.InsertRange(0, t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(field => (field.IsPublic || field.IsDefined(typeof(SerializeField), false)) && !field.IsNotSerialized && !field.IsInitOnly));
            }
            return fields;
        }

        private class FieldResolver : DefaultContractResolver
        {
            private static readonly ObjectReferenceConverter Reference = new ObjectReferenceConverter();

            protected override List<MemberInfo> GetSerializableMembers(Type objectType)
            {
                return new List<MemberInfo>(SerializedFields(objectType));
            }

            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                var property = base.CreateProperty(member, memberSerialization);
                property.Readable = property.Writable = true;
                var type = ((FieldInfo)member).FieldType;
                if (typeof(Object).IsAssignableFrom(type))
                    property.Converter = Reference;
                else if (typeof(Object).IsAssignableFrom(ElementType(type)))
                    property.ItemConverter = Reference;
                return property;
            }

            private static Type ElementType(Type type)
            {
                if (type.IsArray)
                    return type.GetElementType();
                return type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) ? type.GetGenericArguments()[0] : null;
            }
        }

        private class ObjectReferenceConverter : JsonConverter
        {
            public override bool CanConvert(Type objectType)
            {
                return typeof(Object).IsAssignableFrom(objectType);
            }

            /// <summary>
            /// Unity writes such a field as an instance ID instead of the name.
            /// </summary>
            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
            {
                var obj = (Object)value;
                if (obj == null)
                    writer.WriteNull();
                else
                    writer.WriteValue(obj.name);
            }

            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
            {
                return reader.TokenType == JsonToken.Null ? null : Placeholder(objectType, (string)reader.Value);
            }

            // The assets the configs name (AudioClip, Sprite, Texture) hold no data here.
            private static Object Placeholder(Type type, string name)
            {
                var obj = (Object)Activator.CreateInstance(type, true);
                obj.name = name;
                return obj;
            }
        }
    }
}
