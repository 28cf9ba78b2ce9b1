// Stands in for Unity's JsonUtility with its rules: the public and [SerializeField] fields of the object and of the
// [Serializable] classes under it, no properties; fields missing from the JSON keep their values; enums as numbers.
// The work is handed on to Newtonsoft.Json.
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
        static readonly JsonSerializerSettings settings = new JsonSerializerSettings
        {
            ContractResolver = new FieldsResolver(),
            ObjectCreationHandling = ObjectCreationHandling.Replace,
            ConstructorHandling = ConstructorHandling.AllowNonPublicDefaultConstructor,
            DateParseHandling = DateParseHandling.None,
            ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
        };

        public static string ToJson(object obj) => ToJson(obj, false);
        public static string ToJson(object obj, bool prettyPrint) => obj == null ? "" : JsonConvert.SerializeObject(obj, prettyPrint ? Formatting.Indented : Formatting.None, settings);
        public static T FromJson<T>(string json) => (T)FromJson(json, typeof(T));
        public static object FromJson(string json, Type type)
        {
            if (typeof(Object).IsAssignableFrom(type)) throw new ArgumentException("Cannot deserialize JSON to new instances of type '" + type.Name + ".'");
            if (string.IsNullOrWhiteSpace(json)) return type.IsValueType ? Activator.CreateInstance(type) : null;
            var target = Serialized.New(type);
            JsonConvert.PopulateObject(json, target, settings);
            return target;
        }
        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            if (!string.IsNullOrWhiteSpace(json)) JsonConvert.PopulateObject(json, objectToOverwrite, settings);
        }

        // Chooses members as Unity's serializer does; a null string, list or array is written as "" or [], as Unity writes it.
        class FieldsResolver : DefaultContractResolver
        {
            /// <summary>
            /// Fields holding engine objects, or lists of them, are left out both ways, whereas
            /// Unity writes such references as instance IDs.
            /// </summary>
            protected override List<MemberInfo> GetSerializableMembers(Type objectType) =>
                Serialized.Fields(objectType).Where(f => !typeof(Object).IsAssignableFrom(Serialized.ListElement(f.FieldType) ?? f.FieldType)).Cast<MemberInfo>().ToList();

            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                var p = base.CreateProperty(member, memberSerialization);
                p.Readable = p.Writable = true;
                p.ValueProvider = new FieldValue((FieldInfo)member);
                return p;
            }

            protected override JsonObjectContract CreateObjectContract(Type objectType)
            {
                var c = base.CreateObjectContract(objectType);
                c.DefaultCreator = () => Serialized.New(objectType);
                c.OverrideCreator = null;
                c.CreatorParameters.Clear();
                return c;
            }
        }

        class FieldValue : IValueProvider
        {
            readonly FieldInfo field;
            public FieldValue(FieldInfo field) { this.field = field; }
            public void SetValue(object target, object value) => field.SetValue(target, value);
            public object GetValue(object target)
            {
                var v = field.GetValue(target);
                if (v != null) return v;
                if (field.FieldType == typeof(string)) return "";
                return Serialized.ListElement(field.FieldType) != null ? Serialized.NewList(field.FieldType, 0) : null;
            }
        }
    }
}
