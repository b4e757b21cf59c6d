/*
 * Holds entities described as trees of named values. Node is a generic name, value and attribute
 * set. EntityNode turns one node into an entity whose attributes become identity keys and whose
 * child nodes the caller adds to Properties. A "Deleted" attribute is not a key but a flag.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

namespace NorleVel.Core.DataProvider
{
    public class Node
    {
        public Node()
        {
            this.Attributes = new Dictionary<string, object>();
        }

        public string Name { get; set; }

        public object Value { get; set; }

        public Dictionary<string, object> Attributes { get;private set; }
    }

    public class EntityNode
    {
        public EntityNode(Node definition)
        {
            this.Name = definition.Name;
            this.IdentityKeys = new List<IdentityPart>();
            this.Properties = new List<Node>();
            this.ExtractIdentityKeys(definition);
        }

        /// <summary>
        /// An attribute named Deleted, in any letter case, sets IsDeleted whatever its value; all
        /// other attributes become key parts in attribute order.
        /// </summary>
        void ExtractIdentityKeys(Node definition)
        {
            foreach (var item in definition.Attributes)
            {
                if (item.Key.Equals("Deleted", System.StringComparison.InvariantCultureIgnoreCase))
                    this.IsDeleted = true;
                else
                    AddKeyPart(item.Key, item.Value.ToString());
            }
        }

        public string Name { get; set; }

        public List<IdentityPart> IdentityKeys { get; private set; }

        public List<Node> Properties { get; private set; }

        /// <summary>
        /// Key values joined with '&amp;' in key order: keys Id="5" and Branch="2" give "5&amp;2".
        /// Null while the entity has no keys.
        /// </summary>
        public string CompositeKey { get; private set; }

        public bool HasProperties { get { return Properties.Count > 0; } }

        void AddKeyPart(string keyName, string value)
        {
            if (CompositeKey == null)
            {
                CompositeKey = value;
            }
            else
            {
                CompositeKey += '&' + value;
            }

            IdentityKeys.Add(new IdentityPart { Key = keyName, Value = value });
        }

        /// <summary>
        /// Keys come first, then properties. The list may hold duplicates if a property shares a
        /// key's name.
        /// </summary>
        public IEnumerable<string> GetPropertyAndKeyNames()
        {
            List<string> names = new List<string>();
            foreach (var item in IdentityKeys)
                names.Add(item.Key);
            
            foreach (var item in Properties)
                names.Add(item.Name);
            
            return names;
        }

        public IEnumerable<string> GetKeyNames()
        {
            return IdentityKeys.Select(x => x.Key);
        }

        /// <summary>
        /// Names are matched with exact case, and a missing key yields an empty string rather than
        /// null.
        /// </summary>
        public string GetIdentityValue(string keyName)
        {
            foreach (var item in IdentityKeys)
            {
                if (item.Key == keyName)
                    return item.Value;
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns an empty string, not null, when no property has the name; the first match wins.
        /// </summary>
        public object GetPropertyValue(string propertyName)
        {
            foreach (var item in Properties)
            {
                if (item.Name == propertyName)
                    return item.Value;
            }

            return string.Empty;
        }

        public bool IsDeleted { get; set; }

        public class IdentityPart
        {
            public IdentityPart() { }
            public string Key { get; set; }
            public string Value { get; set; }
        }
    }
}
