using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace NorleVel.Core.Utility.Net
{
	public static class Serializer
	{
		/// <summary>
		/// The object as XML through XmlSerializer, declared in the given encoding (without its
		/// byte order mark).
		/// </summary>
		public static string SerializeToString(object data, Encoding encoding)
		{
			using (var stream = new MemoryStream())
			{
				using (var writer = XmlWriter.Create(stream, new XmlWriterSettings { Encoding = encoding }))
				{
					new XmlSerializer(data.GetType()).Serialize(writer, data);
				}
				return encoding.GetString(stream.ToArray()).TrimStart('\uFEFF');
			}
		}
	}
}
