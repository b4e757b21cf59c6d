/*
 * Pairs an element name with the content written for it in an envelope.
 */
namespace NorleVel.Core.Web
{
	public class SoapField
	{
		public SoapField (string name, object content)
		{
			Name = name;
			Content = content;
		}

		public string Name { get; set; }
		public object Content { get; set; }
	}
}
