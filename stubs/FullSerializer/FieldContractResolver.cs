// Stand-in for FullSerializer's member selection: public fields and [SerializeField] non-public fields.
using System;
using System.Collections.Generic;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace FullSerializer.Internal
{
    internal sealed class FieldContractResolver : DefaultContractResolver
    {
        /// <summary>
        /// Only fields are collected here, while FullSerializer itself also serializes public
        /// auto-properties, so such properties are left out of the JSON.
        /// </summary>
        protected override List<MemberInfo> GetSerializableMembers(Type objectType)
        {
            var members = new List<MemberInfo>();
            var names = new HashSet<string>();
            for (Type type = objectType; type != null && type != typeof(object); type = type.BaseType)
            {
                var flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
                foreach (FieldInfo field in type.GetFields(flags))
                {
                    if (IsSerialized(field) && names.Add(field.Name))
                    {
                        members.Add(field);
                    }
                }
            }
            return members;
        }

        protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
        {
            JsonProperty property = base.CreateProperty(member, memberSerialization);
            property.Readable = true;
            property.Writable = true;
            return property;
        }

        private static bool IsSerialized(FieldInfo field)
        {
            if (field.IsInitOnly || field.IsLiteral || field.IsDefined(typeof(NonSerializedAttribute), false))
            {
                return false;
            }
            if (field.IsDefined(typeof(System.Runtime.CompilerServices.CompilerGeneratedAttribute), false))
            {
                return false;
            }
            return field.IsPublic || field.IsDefined(typeof(UnityEngine.SerializeField), true);
        }
    }
}
