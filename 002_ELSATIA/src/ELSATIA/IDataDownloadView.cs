/*
 * Download screen with progress bar and label, detail text, download and cancel buttons, and
 * layout adjustment.
 */
using System;
using NorleVel.Core.UIAdapter;

namespace ELSATIA
{
	public interface IDataDownloadView
	{
		IProgressView Progress { get; }
		ILabel ProgressLabel { get; }
		ITextBox DownloadDetail { get; }
		IButton DownloadButton { get; }
		IButton CancelButton { get; }

		void AdjustLayout();
	}
}
