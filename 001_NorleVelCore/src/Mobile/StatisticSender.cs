/*
 * Keeps usage counters as rows of a StatisticCounter table, reached through the connection
 * factory, and uploads them. The Increment, Add and Set methods build SQL statements keyed by
 * KeyId and GroupId. Send runs on the device's main thread: it reads every counter row and wraps
 * the rows, with device and culture details, in a Statistic. It serializes that to UTF-8 XML and
 * POSTs it asynchronously to serviceUrl. A successful response deletes all counter rows, so
 * counting restarts after each upload. A request error leaves the rows in place for the next Send.
 */
using System;
using NorleVel.Core.DeviceAdapter;
using System.IO;
using System.Collections.Generic;
using System.Xml.Serialization;
using NorleVel.Core.Utility;
using NorleVel.Core.Utility.Net;
using NorleVel.Core.DataProvider;
using System.Data.Common;
using System.Data.SqlClient;
using System.Text;
using System.Threading;

namespace NorleVel.Core.Mobile
{
	public class StatisticSender
	{
		IDevice device;
		string serviceUrl;
		/// <summary>
		/// Passed to every SqlQueryHelper and QueryCache call, so each statement gets its
		/// connection from this factory.
		/// </summary>
		Func<DbConnection> makeConnection;

		public StatisticSender (IDevice device, string serviceUrl, Func<DbConnection> makeConnection)
		{
			this.device = device;
			this.serviceUrl = serviceUrl;
			this.makeConnection = makeConnection;
		}
		
		
		public void Send()
		{
			Send (StatisticFlags.None);
		}


		public void Send(StatisticFlags flags)
		{
			// Reading the counters and serializing them happen inside MainThread.Invoke; only the
			// HTTP request that follows is asynchronous.
			device.MainThread.Invoke(() => DoSend(flags));
		}


		void DoSend(StatisticFlags flags)
		{
			// The current thread's culture gives LanguageCode as a two-letter name such as "en"
			// and RegionCode as the full name such as "en-US".
			var culture = Thread.CurrentThread.CurrentCulture;
			var counters = GetCounters ();

			// Each social flag is true only when its bit is set in flags; the parameterless Send
			// passes None, so both are false.
			var stats = new Statistic () {
				DeviceId = device.DeviceUID,
				DeviceType = device.DeviceType,
				HardwareType = device.HardwareType,
				SystemVersion = device.SystemVersionString,
				ScreenSize = device.ScreenSize,
				ScreenDensity = device.ScreenDensity,
				Manufacturer = device.Manufacturer,
				OSFamily = device.OSFamily,
				LanguageCode = culture.TwoLetterISOLanguageName,
				RegionCode = culture.Name,
				IsTwitterActivated = (flags & StatisticFlags.IsTwitterActivated) == StatisticFlags.IsTwitterActivated,
				IsFacebookActivated = (flags & StatisticFlags.IsFacebookActivated) == StatisticFlags.IsFacebookActivated,
				Counters = counters
			};

			var xml = Serializer.SerializeToString (stats, Encoding.UTF8);

			PerformAsyncRequest (xml);
		}


        /// <summary>
        /// Uses group 0 as the default group.
        /// </summary>
        public void IncrementStatisticCounter(int key)
        {
            IncrementStatisticCounter(key, 0);
        }


        /// <summary>
        /// Three separate statements: a count check, then either an insert with value 1 or a read,
        /// an increment and an update. Example: a stored 4 is read and written back as 5. Only
        /// SqlException is caught and logged; other exceptions reach the caller.
        /// </summary>
        public void IncrementStatisticCounter(int key, long groupId)
        {
            try
            {
                if (!DoesStatisticExist(key, groupId))
                {
                    InsertNewStatistic(key, groupId, 1);
                }
                else
                {
                    var query = string.Format("Select Value from StatisticCounter where {0}", GetStatisticKey(key, groupId));
                    long existingValue = SqlQueryHelper.RunScalarQuery<long>(makeConnection, query);
                    existingValue++;
                    UpdateStatistic(key, groupId, existingValue);
                }
            }
            catch (SqlException exc)
            {
                Console.WriteLine("IncrementStatisticCounter: {0}", exc.Message);
            }
        }



        /// <summary>
        /// Always inserts a new row without checking for an existing one, so repeated calls for the
        /// same key and group create several rows. It has no try/catch, so a SqlException reaches
        /// the caller.
        /// </summary>
        public void AddStatistic(int key, long aValue)
        {
            InsertNewStatistic(key, 0, aValue);
        }


        public void AddStatistic(int key, long groudId, long aValue)
        {
            InsertNewStatistic(key, groudId, aValue);
        }


        public void SetStatistic(int key, long aValue)
        {
            SetStatistic(key, 0, aValue);
        }


        /// <summary>
        /// Replaces the stored value if the key/group row exists and inserts it otherwise;
        /// SqlException is only logged.
        /// </summary>
        public void SetStatistic(int key, long groupId, long aValue)
        {
            try
            {
                if (!DoesStatisticExist(key, groupId))
                {
                    InsertNewStatistic(key, groupId, aValue);
                }
                else
                {
                    UpdateStatistic(key, groupId, aValue);
                }
            }
            catch (SqlException exc)
            {
                Console.WriteLine("SetStatisticInValue: {0}", exc.Message);
            }
        }
		
		
		bool DoesStatisticExist(int key, long groupId)
		{
            var query = string.Format("Select count(*) from StatisticCounter where {0}", GetStatisticKey(key, groupId));
            var count = SqlQueryHelper.RunScalarQuery<long>(makeConnection, query);
            return count > 0;
		}
		
		
		/// <summary>
		/// Timestamp is set to the UTC ticks at insert, and UpdateStatistic does not change it, so
		/// it keeps the time the row was created.
		/// </summary>
		void InsertNewStatistic(int key, long groupId, long aValue)
		{
			var query = string.Format ("Insert into StatisticCounter (KeyId, GroupId, Value, Timestamp) values ({0}, {1}, {2}, {3})",
                                        key, groupId, aValue, DateTime.UtcNow.Ticks);

            SqlQueryHelper.RunNonQuery(makeConnection, query);
		}
		
		
		void UpdateStatistic (int key, long groupId, long aValue)
		{
			var query = string.Format ("Update StatisticCounter set Value = {0} where {1}", aValue, GetStatisticKey(key, groupId));

			SqlQueryHelper.RunNonQuery (makeConnection, query);
		}


		/// <summary>
		/// Builds the WHERE fragment shared by the select, count and update queries. Example: key 7
		/// and group 0 give "KeyId = 7 and GroupId = 0".
		/// </summary>
		string GetStatisticKey(int key, long groupId)
		{
			return string.Format ("KeyId = {0} and GroupId = {1}", key, groupId);
		}


		/// <summary>
		/// Loads every row of the table as StatisticCounter models through QueryCache; these become
		/// the Counters list that is sent.
		/// </summary>
		List<StatisticCounter> GetCounters ()
		{
			var queryCache = QueryCache.FromAdoConnection (makeConnection);
			var query = "Select * from StatisticCounter";

			return queryCache.GetModels<StatisticCounter> (query);
		}


		void PerformAsyncRequest (string statisticXml)
		{
			var request = device.NewHttpConnection ();
			request.SetHttpMethod ("POST");
			request.SetHeader ("Content-Type", "text/xml; charset=utf-8");
			// The Host header is taken from the host part of serviceUrl.
			request.SetHeader ("Host", new Uri (serviceUrl).Host);

			request.SetBody (statisticXml);

			// OnResponseReceived handles success and OnRequestError handles failure; neither is
			// called before this method returns.
			request.PerformAsyncRequest (
				serviceUrl, 
				OnResponseReceived, 
				OnRequestError
			);
		}


		void OnResponseReceived(Stream data)
		{
			try
			{
				// The response body is not read; any successful response clears the whole table.
				SqlQueryHelper.RunNonQuery(makeConnection, "Delete from StatisticCounter");
			}
			catch (SqlException exc)
			{
				Console.WriteLine("StatisticSender OnResponseReceived: {0}", exc.Message);
			}
		}


		/// <summary>
		/// Only logs, so the counters stay stored and are sent again with the next Send.
		/// </summary>
		void OnRequestError(HttpError error)
		{
			Console.WriteLine ("StatisticSender OnRequestError. Code = {0} Message = {1}", error.Code, error.Message);
		}
	}


	/// <summary>
	/// Root of the uploaded XML; the element names come from the XmlElement attributes rather than
	/// from the property names.
	/// </summary>
	[Serializable]
	[XmlType ("Statistic")]
	public class Statistic
	{
		public Statistic ()
		{
			// Counters starts as an empty list, so the array element is written even when no rows
			// exist.
			this.Counters = new List<StatisticCounter> ();
		}

		[XmlElement ("DeviceId")]
		public string DeviceId { get; set; }

		[XmlElement ("DeviceType")]
		public string DeviceType { get; set; }

		[XmlElement ("HardwareType")]
		public string HardwareType { get; set; }

		[XmlElement ("SystemVersion")]
		public string SystemVersion { get; set; }

		[XmlElement ("LanguageCode")]
		public string LanguageCode { get; set; }

		[XmlElement ("ScreenSize")]
		public string ScreenSize { get; set; }

		[XmlElement ("ScreenDensity")]
		public string ScreenDensity { get; set; }

		[XmlElement ("Manufacturer")]
		public string Manufacturer { get; set; }

		[XmlElement ("OSFamily")]
		public string OSFamily { get; set; }

		[XmlElement ("RegionCode")]
		public string RegionCode { get; set; }

		[XmlElement ("IsTwitterActivated")]
		public bool IsTwitterActivated { get; set; }

		[XmlElement ("IsFacebookActivated")]
		public bool IsFacebookActivated { get; set; }

        [XmlArray("Counters")]
        public List<StatisticCounter> Counters { get; set; }
    }


    /// <summary>
    /// One counter row; it serializes with the short element names key, gr, val and time.
    /// </summary>
    [Serializable]
    [XmlType("StatisticCounter")]
    public class StatisticCounter
    {
        public StatisticCounter()
        {

        }


        /// <summary>
        /// XmlSerializer only writes public members, so this private id never appears in the XML.
        /// </summary>
        private int StatisticCounterId { get; set; }


        [XmlElement(ElementName="key")]
        public int KeyId { get; set; }


        [XmlElement(ElementName="gr")]
        public long GroupId { get; set; }


        [XmlElement(ElementName="val")]
        public long Value { get; set; }

        
        [XmlElement(ElementName="time")]
        public long Timestamp { get; set; }
    }
}
