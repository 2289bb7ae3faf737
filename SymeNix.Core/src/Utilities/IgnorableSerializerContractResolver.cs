/*
 * A Json.NET contract resolver that suppresses chosen properties per type. Ignore records property
 * names per type in Ignores, and CreateProperty marks matching properties never to serialize.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace SymeNix.Core.Utilities
{
    public class IgnorableSerializerContractResolver : DefaultContractResolver
    {
        protected readonly Dictionary<Type, HashSet<string>> Ignores;

        public IgnorableSerializerContractResolver()
        {
            this.Ignores = new Dictionary<Type, HashSet<string>>();
        }

        public void Ignore(Type type, params string[] propertyName)
        {
            // start bucket if DNE
            if (!this.Ignores.ContainsKey(type)) this.Ignores[type] = new HashSet<string>();

            foreach (var prop in propertyName)
            {
                this.Ignores[type].Add(prop);
            }
        }

        public bool IsIgnored(Type type, string propertyName)
        {
            // An empty set, from calling Ignore with no names, means every property of that type
            // is ignored; adding names later narrows it to just those.
            if (!this.Ignores.ContainsKey(type)) return false;

            // if no properties provided, ignore the type entirely
            if (this.Ignores[type].Count == 0) return true;

            // check if the property is on the ignore list
            return this.Ignores[type].Contains(propertyName);
        }

        protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
        {
            var property = base.CreateProperty(member, memberSerialization);

            // Checks only the declaring type and its direct base type, so rules set on a
            // grandparent do not apply. Setting ShouldSerialize to false keeps the property in the
            // contract but leaves it out of the output.
            if (this.IsIgnored(property.DeclaringType, property.PropertyName) || this.IsIgnored(property.DeclaringType.BaseType, property.PropertyName))
            {
                property.ShouldSerialize = instance => false;
            }

            return property;
        }
    }
}
