// Stand-in for the maker's PELDEBEX.Library.XML, which can't be had: XML snapshots of objects,
// handing on to System.Xml.Serialization.
using System.IO;
using System.Xml.Serialization;

namespace PELDEBEX.Library.XML
{
	public class XmlDataClass
	{
		public static string ToXml(object value)
		{
			using (StringWriter writer = new StringWriter())
			{
				new XmlSerializer(value.GetType()).Serialize(writer, value);
				return writer.ToString();
			}
		}

		public static T FromXml<T>(string xml)
		{
			using (StringReader reader = new StringReader(xml))
			{
				return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
			}
		}
	}
}
