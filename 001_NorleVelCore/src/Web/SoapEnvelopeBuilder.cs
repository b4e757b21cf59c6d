/*
 * Turns a tree of SoapType objects into a SOAP envelope string. The constructor's default
 * namespace text and every prefix added through AddNamespace go on the Envelope start tag, beside
 * the fixed s and i prefixes, so AddNamespace must be called before Build. Build writes Envelope
 * and Body, then AppendSoapType recurses through the tree: a set TypeValue becomes the element's
 * text; otherwise each child is written as a nested type, a wrapped collection or a single field.
 */
using System.Text;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security;

namespace NorleVel.Core.Web
{
	/// <summary>
	/// Builds SOAP envelope XML by plain string concatenation; content and field values are
	/// escaped as XML text.
	/// </summary>
	public class SoapEnvelopeBuilder
	{
		/// <summary>
		/// Inserted verbatim after a space in the Envelope start tag, so it must be complete
		/// attribute text such as xmlns="urn:x"; a bare URI would make malformed XML.
		/// </summary>
		private string defaultNamespace;
		/// <summary>
		/// Maps prefix to URI; Add throws ArgumentException when the same prefix is added twice.
		/// </summary>
		private Dictionary<string, string> namespaces;

		public SoapEnvelopeBuilder (string defaultNamespace)
		{
			this.namespaces = new Dictionary<string, string> ();
			this.defaultNamespace = defaultNamespace;
		}

		public void AddNamespace(string prefix, string namespaceUri)
		{
			namespaces.Add (prefix, namespaceUri);
		}

		public string Build(SoapType rootType)
		{
			var xml = new StringBuilder();
			xml.Append ( string.Format("<s:Envelope{0}><s:Body>", GetNamespaceDeclaration()) );
			AppendSoapType (xml, rootType);
			xml.Append ("</s:Body></s:Envelope>");
			return xml.ToString ();
		}

		/// <summary>
		/// The added declarations appear in the dictionary's enumeration order, after the default
		/// namespace and the s and i prefixes.
		/// </summary>
		private string GetNamespaceDeclaration()
		{
			var builder = new StringBuilder();

			builder.AppendFormat(" {0}", defaultNamespace);

			builder.Append(Namespace("s", "http://schemas.xmlsoap.org/soap/envelope/"));
			builder.Append(Namespace("i", "http://www.w3.org/2001/XMLSchema-instance"));

			foreach(string key in namespaces.Keys)
			{
				builder.Append(Namespace(key, namespaces[key]));
			}

			return builder.ToString();
		}

		/// <summary>
		/// Root and nested types both come here; the element uses the type's own prefix, or none
		/// when Prefix is null or empty.
		/// </summary>
		private static void AppendSoapType(StringBuilder xml, SoapType type)
		{
			var pre = type.Prefix;

			xml.Append (BeginTag(pre, type.TypeName));

			// A set TypeValue wins, and any children added to the same type are not written.
			if (type.TypeValue != null) {
				// Convert.ToString turns null content into an empty string, so SetTypeValue(null)
				// gives an empty element rather than a nil one.
				xml.Append (SecurityElement.Escape (Convert.ToString (type.TypeValue.Content)));
				
			}else {
				foreach (var child in type.Childs) {
					//Let's see is this typed-object or single property
					if (child.Content is SoapType) {
						// The nested type writes its own name and prefix; the field's name, empty
						// from AddChildType, is not used.
						AppendSoapType (xml, (SoapType)child.Content);
					} else if (child.Content is IEnumerable<SoapType>) {
						// The wrapper element takes the parent's prefix and the field name, and
						// each item inside then writes its own element.
						xml.Append(BeginTag(pre, child.Name));
						foreach (var list in (IEnumerable<SoapType>)child.Content) {
							AppendSoapType (xml, list);
						}
						xml.Append(EndTag(pre, child.Name));

					} else {
						//Single field
						AppendField (xml, pre, child.Name, child.Content);
					}
				}
			}

			xml.Append (EndTag(pre, type.TypeName));
		}

		/// <summary>
		/// A null value becomes a self-closing element marked i:nil="true", which needs the i
		/// prefix declared on the envelope; any other value is escaped between start and end tags.
		/// </summary>
		private static void AppendField(StringBuilder xml, string prefix, string fieldName, object fieldValue)
		{	

			if (fieldValue == null) {
				var noValueTag = string.Format ("<{0} i:nil=\"true\" />", TagName (prefix, fieldName));
				xml.Append (noValueTag);
			} else {
				xml.Append (BeginTag (prefix, fieldName));
				xml.Append (SecurityElement.Escape (Convert.ToString (fieldValue)));
				xml.Append (EndTag (prefix, fieldName));
			}
		}

		private static string Namespace(string prefix, string namespaceUri)
		{
			return string.Format (" xmlns:{0}=\"{1}\"", prefix, namespaceUri);
		}

		private static string BeginTag(string prefix, string name)
		{
			return string.Format ("<{0}>", TagName(prefix, name));
		}

		private static string EndTag(string prefix, string name)
		{
			return string.Format ("</{0}>", TagName (prefix, name));
		}

		/// <summary>
		/// Example: prefix "a" with name "Id" gives "a:Id", and a null prefix gives "Id".
		/// </summary>
		private static string TagName(string prefix, string name)
		{
			if(string.IsNullOrEmpty(prefix))
			{
				return name;
			}

			return string.Format ("{0}:{1}", prefix, name);
		}
	}
}
