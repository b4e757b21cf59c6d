using System;
using System.Collections.Generic;
using System.Globalization;

namespace NorleVel.Core.Web
{
	public class SoapType
	{
		public SoapType (string typeName)
		{
			Initialize (typeName, null);
		}

		public SoapType (string typeName, string namespacePrefix)
		{
			Initialize (typeName, namespacePrefix);
		}

		public string TypeName { get; private set; }
		public string Prefix  { get; private set; }
		//Value related with this element e.g. <element>value</element>
		public SoapField TypeValue { get; private set; }
		public List<SoapField> Childs { get; private set; }

		private void Initialize(string typeName, string namespacePrefix)
		{
			TypeName = typeName;
			Prefix = namespacePrefix;
			Childs = new List<SoapField> ();
		}

		public void SetTypeValue(object value)
		{
			TypeValue = new SoapField ("", FormatValue(value));
		}

		public void AddField(string name, object value)
		{
			Childs.Add (new SoapField (name, FormatValue(value)) );
		}

		public void AddChildType(SoapType type)
		{
			Childs.Add (new SoapField ("", type) );
		}

		public void AddChildCollection(string name, IEnumerable<SoapType> childs)
		{
			Childs.Add (new SoapField(name, childs));
		}

		/// <summary>
		/// Dates, bools, doubles, floats and decimals are turned into invariant text so the request
		/// does not depend on the device culture; other values are left to StringBuilder.Append.
		/// </summary>
		private object FormatValue(object value)
		{
			if(value == null)
			{
				return value;
			}

			if(value is DateTime || value is DateTime?)
			{
				// The sortable pattern gives text such as 2015-03-07T14:05:00 without a time zone.
				return ((DateTime)value).ToString (DateTimeFormatInfo.InvariantInfo.SortableDateTimePattern);
			}

			if(value is bool)
			{
				// Lower case is written because Boolean.ToString gives "True" and "False".
				return ((bool)value) ? "true" : "false";
			}

			if(value is double || value is double? || value is float || value is decimal)
			{
				//We have to format number using invariant culture
				return string.Format(CultureInfo.InvariantCulture, "{0}", value);
			}

			return value;
		}
	}
}
