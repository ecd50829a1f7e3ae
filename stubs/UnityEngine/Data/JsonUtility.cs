// Stand-in for Unity's UnityEngine.JsonUtility, on Newtonsoft.Json: public and [SerializeField] instance fields
// (base classes too, not [NonSerialized], no properties); a field holding a UnityEngine.Object is written as the
// object's name and read back as a blank placeholder of the field's type with that name.
using System;
using System.Collections.Generic;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    public static class JsonUtility
    {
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

        public static T FromJson<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json, Settings);
        }

        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            JsonConvert.PopulateObject(json, objectToOverwrite, Settings);
        }

        private class FieldResolver : DefaultContractResolver
        {
            private static readonly ObjectReferenceConverter Reference = new ObjectReferenceConverter();

            protected override List<MemberInfo> GetSerializableMembers(Type objectType)
            {
                var members = new List<MemberInfo>();
                // Engine base types (Object, Component, MonoBehaviour, ScriptableObject...) hold no data fields.
                for (var t = objectType; t != null && t != typeof(object) && !IsEngineType(t); t = t.BaseType)
                {
                    var declared = new List<MemberInfo>();
                    foreach (var field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if ((field.IsPublic || field.IsDefined(typeof(SerializeField), false)) && !field.IsNotSerialized && !field.IsInitOnly)
                            declared.Add(field);
                    }
                    members.InsertRange(0, declared);
                }
                return members;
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

            private static bool IsEngineType(Type t)
            {
                return typeof(Object).IsAssignableFrom(t) && t.Assembly == typeof(Object).Assembly;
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

            private static Object Placeholder(Type type, string name)
            {
                Object obj;
                if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
                {
                    // Kept inactive, like a prefab, so no message runs on it.
                    var go = new GameObject(name);
                    go.SetActive(false);
                    obj = type == typeof(GameObject) ? go : go.AddComponent(type);
                }
                else if (typeof(ScriptableObject).IsAssignableFrom(type))
                    obj = ScriptableObject.CreateInstance(type);
                else
                    obj = (Object)Activator.CreateInstance(type, true);
                obj.name = name;
                return obj;
            }
        }
    }
}
