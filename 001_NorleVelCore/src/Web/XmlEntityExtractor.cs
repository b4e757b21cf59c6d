/*
 * Builds objects from XML in a single forward pass of an XmlTextReader. Element names, or the
 * value of a type attribute, are matched without regard to case against types registered by
 * AddType; each match creates an instance, which stays on a stack while its element is open.
 * Direct child elements name its properties, and their text, like matching attributes, is set
 * through the type's TypePropertyMap; nested entities are attached to a list or property of their
 * parent. Every instance is stored by CLR type for GetSingle and GetMany. AddType and
 * AddExtractNamespace must be called before Extract, which discards earlier results.
 */
using NorleVel.Core.Data;
using System.IO;
using System.Xml;
using System.Collections.Generic;
using System.Linq;
using System;
using System.Reflection;
using System.Collections;
using System.Text;

namespace NorleVel.Core.Web
{
	public class XmlEntityExtractor
	{
		private NodeInfo currentNode;
		/// <summary>
		/// The property whose element is open; while it is set, nested elements start no new
		/// property lookup, though registered entity names are still checked first.
		/// </summary>
		private EntityProperty currentProperty;

		/// <summary>
		/// Open entity elements; the top always equals currentEntity.
		/// </summary>
		private Stack<ExtractEntity> entityStack;
		private ExtractEntity currentEntity;
		/// <summary>
		/// Every created instance, nested ones included, in document order, keyed by exact CLR
		/// type.
		/// </summary>
		private Dictionary<Type, List<object>> extractedEntities = new Dictionary<Type, List<object>>();

		/// <summary>
		/// Keys are lower-cased XML names, so lookups ignore case.
		/// </summary>
		private Dictionary<string, TypePropertyMap> xmlTypePropertyMaps;

		public XmlEntityExtractor()
		{
			this.xmlTypePropertyMaps = new Dictionary<string, TypePropertyMap>();
			this.ExtractNamespaces = new List<string>();
			this.EntityMainValueProperty = "Value";
		}

		/// <summary>
		/// An empty list means elements from any namespace are processed.
		/// </summary>
		private List<string> ExtractNamespaces { get; set; }
		/// <summary>
		/// Name of the attribute whose value names the target property when the element name does
		/// not match one.
		/// </summary>
		public string GenericPropertyAttribute { get; set; }
		public string EntityMainValueProperty { get; set; }
		public void AddType(Type type, string xmlName)
		{
			// Names differing only in case share a key, so registering both throws
			// ArgumentException.
			xmlTypePropertyMaps.Add (xmlName.ToLower(), new TypePropertyMap(type, false));
		}
		public void AddExtractNamespace(string name)
		{
			ExtractNamespaces.Add (name);
		}

		/// Extract Methods

		public void Extract(string xml)
		{
			// The text is encoded as UTF-8 bytes before XmlTextReader reads it from the stream.
			using(var stream = new MemoryStream(Encoding.UTF8.GetBytes(xml)))
			{
				Extract(stream);
			}
		}

		public void Extract(Stream xml)
		{
			// Resetting here drops results from any earlier call; registered types and namespaces
			// are kept.
			extractedEntities = new Dictionary<Type, List<object>>();
			currentEntity = null;
			entityStack = new Stack<ExtractEntity> ();
			var xmlReader = new XmlTextReader (xml);
			// Without a resolver, external DTDs and entities are not fetched.
			xmlReader.XmlResolver = null;
			// The branch order sets priority: an element naming a registered type is an entity
			// even inside a property, and whitespace nodes match no branch because only Text and
			// CDATA count as values.
			while (xmlReader.Read ()) {
				if(xmlReader.NodeType == XmlNodeType.XmlDeclaration){ continue; }

				currentNode = GetCurrentNodeInfo (xmlReader);

				
				if (IsElementIgnored ()) { continue; }

				
				if (IsNewEntity ()) { //New Entity found

					EntityFound ();

					ParseEntityAttribute ();

					currentProperty = null;

					// A self-closing element produces no EndElement node, so it is popped right
					// away.
					if (currentNode.IsEmpty) {
						EntityEndFound ();
					}
				
				} else if (currentProperty == null && IsNonEmptyElement ()) { //Entity property or list

					// Can return null; the next non-empty element is then tried, because
					// currentProperty stays null.
					currentProperty = FindMatchingEntityProperty ();

				
				} else if (IsPropertyValue ()) {  //This is a entity property/List item value

					// For a list property, e.g. <Ids><int>1</int><int>2</int></Ids>, each text
					// node adds one parsed item.
					SetCurrentPropertyTextValue (xmlReader.Value);

				
				} else if (IsEntityValue ()) {  //This is a entity value

					// Text directly inside an entity goes to EntityMainValueProperty when no
					// property element is open.
					SetPropertyTextValue (EntityMainValueProperty, xmlReader.Value);
				
				} else if (IsPropertyEnd ()) { //closing tag of property/list detected

					currentProperty = null;


				} else if (IsEntityEnd ()) { //closing tag of Entity detected					

					EntityEndFound ();

				}

			}  
		}


		private NodeInfo GetCurrentNodeInfo(XmlTextReader reader)
		{
			var info = new NodeInfo ();

			info.LocalName = reader.LocalName;
			info.ResolvedNamespace = reader.NamespaceURI;
			info.Type = reader.NodeType;
			info.Depth = reader.Depth;
			info.IsEmpty = reader.IsEmptyElement;
			info.ExtractEntityName = reader.LocalName;

			// MoveToAttribute leaves the reader on the last attribute; IsEmptyElement and the
			// other values are read first, and the next Read continues normally.
			for (var i = 0; i < reader.AttributeCount; ++i) {
				reader.MoveToAttribute (i);
				// Keys are local names, so i:nil is stored as "nil"; two attributes with the same
				// local name in different namespaces make Add throw.
				info.Attributes.Add (reader.LocalName, reader.Value);
			}

            //This is a typed entity, e.g. < Type=Address>
			var typeAttr = info.GetTypeAttribute ();
			// Example: i:type="a:Address" gives "Address", which then replaces the element name as
			// the entity to look up.
			if (!string.IsNullOrEmpty (typeAttr)) {
				info.ExtractEntityName = typeAttr;
			}

			return info;
		}

		private bool IsNewEntity()
		{
			// Elements marked nil="true" never create an entity, so the matching property is left
			// unset.
			if(currentNode.HasNullAttribute())
			{
				return false;
			}

			return currentNode.Type == XmlNodeType.Element && DoesNameMapsToEntity (currentNode.ExtractEntityName);
		}

		private bool IsPropertyValue()
		{
			return currentProperty != null && currentProperty.IsValidMatch && IsValueXmlType(currentNode.Type);
		}

		private bool IsEntityValue()
		{
			// Needs the entity's type to have a property named by EntityMainValueProperty, "Value"
			// unless changed.
			return currentProperty == null && currentEntity != null && IsValueXmlType(currentNode.Type) && currentEntity.PropertyMap.ContainsProperty(EntityMainValueProperty);
		}

		private bool IsValueXmlType(XmlNodeType type)
		{
			return type == XmlNodeType.Text || type == XmlNodeType.CDATA;
		}

		/// <summary>
		/// First the element's own name is tried at the property depth, then the generic
		/// attribute's value one level up and at the same level. Example: an entity at depth 2 has
		/// property depth 3; an element at depth 3 with a generic attribute value "Name" fails at
		/// depth 2 and matches at depth 3.
		/// </summary>
		private EntityProperty FindMatchingEntityProperty()
		{
			var prop = GetEntityProperty (currentNode.LocalName, currentNode.Depth);
			if (prop == null) { 
				var genericPropName = currentNode.GetAttributeValue (GenericPropertyAttribute);
				prop = GetEntityProperty (genericPropName, currentNode.Depth - 1);
				if (prop == null) {
					prop = GetEntityProperty (genericPropName, currentNode.Depth);
				}
			}

			return prop;
		}

		private EntityProperty GetEntityProperty(string name, int currentDepth)
		{
			var hasProp = currentEntity.PropertyMap.ContainsProperty (name);
			// Depth must equal the entity's depth plus one, so elements further down never match
			// this entity's properties.
			if(hasProp && currentEntity.XmlPropertyDepth == currentDepth)
			{
				return new EntityProperty(name, currentEntity);
			}

			return null;
		}

		private bool IsNonEmptyElement()
		{
			return currentEntity != null && !currentNode.IsEmpty && currentNode.Type == XmlNodeType.Element;
		}

		private bool IsPropertyEnd()
		{
			// A scalar property ends at the first end tag seen; a list property ends only at its
			// own closing tag, so item end tags do not end it.
			if(currentProperty == null || currentNode.Type != XmlNodeType.EndElement) {
				return false;
			}

			if(currentProperty.IsList)
			{
				return currentProperty.LocalName == currentNode.LocalName;
			}

			return true;
		}

		private bool IsEntityEnd()
		{
			// Any end tag whose local name equals the entity's start element name closes the
			// current entity.
			return currentEntity != null && currentNode.Type == XmlNodeType.EndElement && currentEntity.StartXmlNode.LocalName == currentNode.LocalName;
		}

		private bool IsElementIgnored()
		{
			// Compares resolved namespace URIs, not prefixes, and only start elements are skipped;
			// their text and end tags still pass through the later checks.
			return currentNode.Type == XmlNodeType.Element && ExtractNamespaces.Count > 0 && !ExtractNamespaces.Contains(currentNode.ResolvedNamespace);
		}

		/// Get methods
		public T GetSingle<T>() where T : class
		{
			var fullType = typeof(T);
			if(!extractedEntities.ContainsKey(fullType))
			{
				return null;
			}

			var found = extractedEntities[fullType];
			return (T)found.FirstOrDefault ();
		}

		public List<T> GetMany<T>() where T : class
		{
			var fullType = typeof(T);
			if(!extractedEntities.ContainsKey(fullType))
			{
				return new List<T>();
			}

			return extractedEntities[fullType].Cast<T>().ToList();
		}

		public object GetMany(Type type)
		{
			if(type == null) {
				return null;
			}

			if(!extractedEntities.ContainsKey(type))
			{
				return new List<object>();
			}

			// The stored list itself is returned, so changing it changes what later GetMany calls
			// return.
			return extractedEntities[type];
		}
			
		private Type GetType(string xmlName)
		{
			return GetPropertyMap (xmlName).Type;
		}

		private TypePropertyMap GetPropertyMap(string xmlName)
		{
			// Throws KeyNotFoundException for an unregistered name; callers check
			// DoesNameMapsToEntity first.
			return xmlTypePropertyMaps [xmlName.ToLower ()];
		}

		private bool DoesNameMapsToEntity(string xmlName)
		{
			if(string.IsNullOrEmpty(xmlName))
			{
				return false;
			}

			return xmlTypePropertyMaps.ContainsKey (xmlName.ToLower ());
		}

		/// <summary>
		/// A nested entity is attached to its parent through ChildFound, while a root entity is
		/// only recorded.
		/// </summary>
		private void EntityFound()
		{
			if (currentEntity != null) {
				currentEntity = ChildFound(currentNode.ExtractEntityName);
			} else {
				currentEntity = new ExtractEntity(GetPropertyMap(currentNode.ExtractEntityName));
			}

			if(!extractedEntities.ContainsKey(currentEntity.Type))
			{
				extractedEntities.Add(currentEntity.Type, new List<object>());
			}

			extractedEntities[currentEntity.Type].Add(currentEntity.Instance);

			entityStack.Push (currentEntity);
			// Only elements one level below the entity's start element can be its properties.
			currentEntity.XmlPropertyDepth = currentNode.Depth + 1;
			currentEntity.StartXmlNode = currentNode;
		}

		private void ParseEntityAttribute()
		{
			if(currentEntity == null) { return; }

			// Any attribute whose local name matches a property is set, type and nil included if
			// the type has such properties.
			foreach(var attr in currentNode.GetAttributeNames())
			{
				if(currentEntity.PropertyMap.ContainsProperty(attr))
				{
					var v = currentNode.Attributes[attr];
					SetPropertyTextValue(attr, v);
				}
			}
		}

		/// <summary>
		/// A list property is tried first, then a single property of the same type; if neither
		/// exists, the child is still recorded but not attached.
		/// </summary>
		private ExtractEntity ChildFound(string xmlEntityName)
		{
			var child = new ExtractEntity (GetPropertyMap (xmlEntityName));
			if(!TryAddToList(child))
			{
				TryAddToProperty(child);
			}

			return child;
		}

		private bool TryAddToList(ExtractEntity child)
		{
			if(!currentEntity.ChildLists.ContainsKey(child.Type))
			{
				// The list property is chosen by the simple Name of its generic argument, so types
				// with the same name in different namespaces match alike.
				var prop = currentEntity.PropertyMap.FindProperty(x => IsChildListProperty(x, child.Type.Name));
				if(prop == null)
				{
					return false;
				}
					
				//Create new instance of this Child property type
				var inst = Activator.CreateInstance(prop.PropertyType);
				// The new list replaces any existing property value; it is created once per parent
				// for each child type and reused for later siblings.
				prop.SetValue(currentEntity.Instance, inst, null);

				currentEntity.ChildLists.Add(child.Type, (IList)inst);
			}

			currentEntity.ChildLists[child.Type].Add(child.Instance);

			return true;
		}

		private bool TryAddToProperty(ExtractEntity child)
		{
			// Needs an exact type match, and a later sibling of the same type overwrites the
			// earlier one.
			var prop = currentEntity.PropertyMap.FindProperty(x => IsChildTypeProperty(x, child.Type));
			if(prop == null)
			{
				return false;
			}


			prop.SetValue(currentEntity.Instance, child.Instance, null);
			return true;
		}

		private void SetCurrentPropertyTextValue(string textValue)
		{
			// Null or empty text leaves the property unchanged.
			if (string.IsNullOrEmpty (textValue)) {
				return;
			}

			if (currentProperty.IsList) {
				currentProperty.AddValue (textValue);
			} else {
				SetPropertyTextValue (currentProperty.LocalName, textValue);
			}
		}

		private void SetPropertyTextValue(string propertyName, string textValue)
		{
			currentEntity.PropertyMap.SetPropertyTextValue(currentEntity.Instance, propertyName, textValue);
		}

		private void EntityEndFound()
		{
			// After the pop, the parent entity, or none at the root, becomes current again.
			entityStack.Pop ();
			if(entityStack.Count > 0) {
				currentEntity = entityStack.Peek ();
			} else {
				currentEntity = null;
			}
		}

		private bool IsChildListProperty(PropertyInfo property, string childTypeName)
		{
			return property.CanWrite 
				&& typeof(IList).IsAssignableFrom(property.PropertyType)
				&& property.PropertyType.IsGenericType
				&& property.PropertyType.GetGenericArguments()[0].Name == childTypeName;
		}
			
		private bool IsChildTypeProperty(PropertyInfo property, Type childType)
		{
			return property.CanWrite && property.PropertyType == childType;
		}

		internal class ExtractEntity
		{
			public ExtractEntity(TypePropertyMap propertyMap)
			{
				this.PropertyMap = propertyMap;
				// PropertyMap must be set first because Type reads it; the type needs a public
				// parameterless constructor, or Activator throws.
				this.Instance = Activator.CreateInstance(Type);
				this.ChildLists = new Dictionary<Type, IList>();
			}

			internal object Instance { get; set; }
			internal TypePropertyMap PropertyMap { get; set; }
			internal Dictionary<Type, IList> ChildLists { get; set; }
			internal NodeInfo StartXmlNode { get; set; }
			internal int XmlPropertyDepth { get; set; }
			internal Type Type { get { return PropertyMap.Type; } }
		}

		internal class NodeInfo
		{
			public NodeInfo ()
			{
				this.Attributes = new Dictionary<string, string> ();
			}

			internal string LocalName { get; set;}
			internal string ResolvedNamespace { get; set; }
			internal XmlNodeType Type { get; set;}
			internal int Depth { get; set;}
			internal bool IsEmpty { get; set; }
			internal Dictionary<string, string> Attributes { get; set; }
			internal string ExtractEntityName { get; set; }

			internal bool HasNullAttribute() {
				// Only the exact value "true" counts; "1" or "True" do not mark the element as
				// nil.
				if (!Attributes.ContainsKey ("nil")) {
					return false;
				}

				return Attributes ["nil"] == "true";
			}

			internal string GetTypeAttribute() {
				return GetAttributeValue ("type");
			}

			internal List<string> GetAttributeNames() {
				return Attributes.Keys.ToList ();
			}

			internal string GetAttributeValue(string name) {
				if (string.IsNullOrEmpty (name)
					|| !Attributes.ContainsKey(name)) {
					return string.Empty;
				}

				// Example: "a:Address" gives "Address", "Address" stays as it is, and "x:y:z"
				// splits into three parts, giving "x".
				var val = Attributes [name].Split (':');
				if (val.Length == 2) {
					return val [1];
				}
				return val [0];
			}
		}

		internal class EntityProperty
		{
			/// <summary>
			/// A matching list property gets a fresh list each time its element opens, replacing
			/// the previous value; a list of non-value items marks the match invalid, so its text
			/// is ignored.
			/// </summary>
			public EntityProperty(string name, ExtractEntity parentEntity)
			{
				IsValidMatch = true;

				LocalName = name;
				Property = parentEntity.PropertyMap.GetPropertyInfo(LocalName);

				//Create instance for property if it'a a list
				if(typeof(IList).IsAssignableFrom(Property.PropertyType))
				{
					if(IsValueList(Property.PropertyType))
					{
						ListInstance = (IList)Activator.CreateInstance(Property.PropertyType);
						Property.SetValue(parentEntity.Instance, ListInstance, null);
					} else {
						IsValidMatch = false;
					}
				}
			}

			internal string LocalName { get; private set;}
			internal PropertyInfo Property { get; private set;}
			internal IList ListInstance { get; private set; }
			internal bool IsList { get { return ListInstance != null; } }
			internal bool IsValidMatch { get; private set; }

			public void AddValue(string text)
			{
				// Each text is parsed to the list's generic argument type, e.g. int for List<int>.
				var type = Property.PropertyType.GetGenericArguments () [0];
				ListInstance.Add (TypePropertyMap.Parse (type, text));
			}

			private bool IsValueList(Type listType)
			{
				// True for lists of value types or strings, such as List<int> or List<string>, and
				// false for a list of entity classes.
				var genericType = Property.PropertyType.GetGenericArguments ().FirstOrDefault ();
				return genericType != null && (genericType.IsValueType || genericType == typeof(string));
			}
		}
	}
}
