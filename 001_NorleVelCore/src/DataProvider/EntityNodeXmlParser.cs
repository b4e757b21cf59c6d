/*
 * Reads an XML stream into a flat list of EntityNode objects. Any element with attributes starts
 * an entity, other elements name a property, and their text is added to the entity currently open.
 * A stack of open entities lets entity elements nest, each one ending at the end tag that shares
 * its name.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace NorleVel.Core.DataProvider
{
    public class EntityNodeXmlParser
    {
        List<EntityNode> entities = new List<EntityNode>();
        Stack<EntityNode> entityStack = new Stack<EntityNode>();
        EntityNode currentEntity = null;

        public EntityNodeXmlParser()
        {
        }

        public List<EntityNode> ReadFromStream(Stream xml)
        {
            // The resolver is set to null so external resources such as DTDs are not fetched.
            XmlTextReader reader = new XmlTextReader(xml);
            reader.XmlResolver = null;
            Node current = null;
            while (reader.Read())
            {
                if (IsNewEntity(reader))
                {
                    // Read before GetNodeWithAttributes moves the reader onto the attributes. An
                    // empty element has no end tag, so its entity is closed at once.
                    bool isEmpty = reader.IsEmptyElement;
                    current = GetNodeWithAttributes(reader);
                    EntityFound(current);
                    if (isEmpty)
                        EntityEndFound();
                }
                else if (reader.NodeType == XmlNodeType.Element)
                {
                    current = new Node { Name = reader.LocalName };
                }
                else if (reader.NodeType == XmlNodeType.Text)
                {
                    // Text is assigned to the last element node seen; PropertyFound drops text
                    // outside an open entity.
                    current.Value = reader.Value;
                    PropertyFound(current);
                }
                else if (IsEntityEnd(reader))
                {
                    EntityEndFound();
                }
            }
            // Entities come out in the document order of their start tags, and nested ones are
            // listed separately rather than inside their parent.
            return entities;
        }

        bool IsNewEntity(XmlTextReader reader)
        {
            return reader.NodeType == XmlNodeType.Element && reader.AttributeCount > 0;
        }

        bool IsEntityEnd(XmlTextReader reader)
        {
            return currentEntity != null
            && reader.NodeType == XmlNodeType.EndElement
            && reader.LocalName == currentEntity.Name;
        }

        Node GetNodeWithAttributes(XmlTextReader reader)
        {
            Node node = new Node { Name = reader.LocalName, };
            for (int i = 0; i < reader.AttributeCount; i++)
            {
                reader.MoveToAttribute(i);
                node.Attributes.Add(reader.LocalName, reader.Value);
            }
            return node;
        }

        void EntityFound(Node node)
        {
            currentEntity = new EntityNode(node);
            entities.Add(currentEntity);
            entityStack.Push(currentEntity);
        }

        void EntityEndFound()
        {
            entityStack.Pop();
            if (entityStack.Count > 0)
            {
                currentEntity = entityStack.Peek();
            }
            else
                currentEntity = null;
        }
 
        void PropertyFound(Node node)
        {
            if (currentEntity != null)
                currentEntity.Properties.Add(node);
        }
    }
}
