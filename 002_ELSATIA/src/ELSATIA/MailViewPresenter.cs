using System;
using System.Collections.Generic;
using System.Linq;
using TourismCore;

namespace ELSATIA
{
	/// <summary>
	/// Collects mail recipients; input may hold several comma-separated addresses.
	/// </summary>
	public class MailViewPresenter
	{
		private List<string> recipients;
		private List<string> ccRecipients;
		private List<string> bccRecipients;

		public MailViewPresenter ()
		{
			this.recipients = new List<string> ();
			this.ccRecipients = new List<string> ();
			this.bccRecipients = new List<string> ();
		}

		#region Properties
		public string Title { get; set; }
		#endregion

		#region Methods
		public List<string> Recipients 
		{
			get {
				// A fresh filtered copy is returned on each read, so changing the list does not
				// change the presenter.
				return this.recipients.Where (x => !string.IsNullOrEmpty (x)).ToList ();
			} 
		}

		public List<string> CcRecipients 
		{
			get {
				return this.ccRecipients.Where (x => !string.IsNullOrEmpty (x)).ToList ();
			} 
		}

		public List<string> BccRecipients 
		{
			get {
				return this.bccRecipients.Where (x => !string.IsNullOrEmpty (x)).ToList ();
			} 
		}

		/// <summary>
		/// Adds a recipient.
		/// </summary>
		/// <param name="item">Item.</param>
		public void AddRecipient(string item)
		{
			if (!string.IsNullOrEmpty (item)) {
				this.recipients.AddRange (item.Split(new []{ "," }, StringSplitOptions.RemoveEmptyEntries));
			}
		}

		/// <summary>
		/// Adds a CC recipient.
		/// </summary>
		/// <param name="item">Item.</param>
		public void AddCcRecipient(string item)
		{
			if (!string.IsNullOrEmpty (item)) {
				this.ccRecipients.AddRange (item.Split(new []{ "," }, StringSplitOptions.RemoveEmptyEntries));
			}
		}

		/// <summary>
		/// Adds a BCC recipient
		/// </summary>
		/// <param name="item">Item.</param>
		public void AddBccRecipient(string item)
		{
			if (!string.IsNullOrEmpty (item)) {
				this.bccRecipients.AddRange (item.Split (new []{ "," }, StringSplitOptions.RemoveEmptyEntries));
			}
		}

		/// <summary>
		/// Gets a value indicating whether this instance has recipient.
		/// </summary>
		/// <value><c>true</c> if this instance has recipient; otherwise, <c>false</c>.</value>
		public bool HasRecipient { 
			get {
				// Builds a new filtered list on every call.
				return this.Recipients.Count () > 0;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this instance has cc recipient.
		/// </summary>
		/// <value><c>true</c> if this instance has cc recipient; otherwise, <c>false</c>.</value>
		public bool HasCcRecipient {
			get {
				return this.CcRecipients.Count () > 0;
			}
			}

		/// <summary>
		/// Gets a value indicating whether this instance has BCC recipient.
		/// </summary>
		/// <value><c>true</c> if this instance has BCC recipient; otherwise, <c>false</c>.</value>
		public bool HasBccRecipient {
			get {
				return this.BccRecipients.Count () > 0;
			}
			}
		#endregion
	}
}
