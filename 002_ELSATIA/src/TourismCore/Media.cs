/*
 * Media record holding an id, raw binary content and a URL.
 */
namespace TourismCore
{
	public class Media
	{
		public Media ()
		{
		}
		
		public int Id {get;private set;}
		private int MediaTypeId {get;set;}
		
		public byte[] Binary {get;private set;}
		public string Url {get;private set;}
	}


}
