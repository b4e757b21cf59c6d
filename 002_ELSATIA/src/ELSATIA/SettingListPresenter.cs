/*
 * Shows two rows, language and metric, each with its currently chosen option as subtitle; tapping
 * a row opens an inner list with that row's options. ReloadData runs each time the list appears.
 * It reloads user preferences, reads the stored int for both keys, rebuilds the rows and the two
 * three-option lists, and marks the option whose Id equals the stored value as Selected. A map
 * download button stays enabled only while no map database file exists. When pressed, it opens a
 * download modal if internet is available and shows an alert otherwise.
 */
using NorleVel.Core.Mobile;
using System.Collections.Generic;
using System.Linq;
using NorleVel.Core.UIAdapter;
using NorleVel.Core.DeviceAdapter;
using System.IO;

namespace ELSATIA
{
	public class SettingListPresenter : ListPresenterBase<Setting>
	{
		/// <summary>
		/// Both lists are rebuilt by every ReloadData, so the inner presenter receives the
		/// instances from the latest reload.
		/// </summary>
		List<Setting> LanguageSettings = new List<Setting> ();
		List<Setting> MetricSettings = new List<Setting>();

		public const string SettingKeyEnumLanguage = "language";
		public const string SettingKeyEnumMetric = "metric";

		int currentLanguage;
		int currentMetric;

		TourismCore.Menu menuEntry;

		public SettingListPresenter (TourismCore.Menu menuEntry)
		{
			this.menuEntry = menuEntry;
		}

		ISettingView m_listView;
		public void InitializeWithView(ISettingView view)
		{
			m_listView = view;
			m_listView.RowSelected += OnRowSelected;
			m_listView.DownloadMapButton.Pressed += OnDownloadMapPressed;
		}

		public override void OnListAppears()
		{
			base.OnListAppears();
			ReloadData();
		}

		public void ReloadData()
		{
			TourismCore.Services.UserPref.LoadPref();

			// Stored ints match the option Ids 0 to 2, where 0 is the automatic option.
			currentLanguage = TourismCore.Services.Device.GetIntSettingForKey(SettingKeyEnumLanguage);
			currentMetric = TourismCore.Services.Device.GetIntSettingForKey(SettingKeyEnumMetric);

			ModelList = new SettingList(new List<Setting> { 
				new Setting {Key = SettingKeyEnumLanguage, Name = TourismCore.Services.GetText("SettingsLanguageKey")},
				new Setting {Key = SettingKeyEnumMetric, Name = TourismCore.Services.GetText("SettingsMetricKey")}
			});

			LanguageSettings = new List<Setting> ();
			LanguageSettings.Add(new Setting {Id = 0, Name = TourismCore.Services.GetText("SettingsLanguageAutomatic")});
			LanguageSettings.Add(new Setting {Id = 1, Name = TourismCore.Services.GetText("SettingsLanguageFrench")});
			LanguageSettings.Add (new Setting { Id = 2, Name = TourismCore.Services.GetText ("SettingsLanguageEnglish") });

			LanguageSettings.ForEach (x => UpdateSelected (x, currentLanguage));

			MetricSettings = new List<Setting>();
			MetricSettings.Add(new Setting {Id = 0, Name = TourismCore.Services.GetText("SettingsMetricAutomatic") });
			MetricSettings.Add(new Setting {Id = 1, Name = TourismCore.Services.GetText("SettingsMetricKm")});
			MetricSettings.Add(new Setting {Id = 2, Name = TourismCore.Services.GetText("SettingsMetricMile")});

			MetricSettings.ForEach (x => UpdateSelected (x, currentMetric));

			// The view can still be null when ReloadData runs before InitializeWithView; the model
			// lists are rebuilt either way.
			if (m_listView != null) 
			{
				m_listView.ReloadData ();
				m_listView.DownloadMapButton.Text = TourismCore.Services.GetText ("ButtonDownloadOfflineMap");
				m_listView.ForceUpdateLabel.Text = TourismCore.Services.GetText ("MapUserGuide");
				// The button is disabled once a file exists at MapDatabasePath.
				m_listView.DownloadMapButton.Enabled = !File.Exists (TourismCore.Services.MapDatabasePath);

				m_listView.HeaderLabel.Text = TourismCore.Services.GetText ("Settings");
				m_listView.HeaderIcon.SetFileImage (MenuListPresenter.GetWhiteImageFullName (menuEntry));

				m_listView.RecalculateLayout ();
			}
		}

		void OnDownloadMapPressed(IButton obj)
		{
			if(TourismCore.Services.Network.IsInternetAvailable)
			{
				MapDownloadPresenter presenter = new MapDownloadPresenter(null, TourismCore.Services.Device.NewFileManager());
				TourismCore.Services.ViewFlow.DisplayModal(presenter);
			}
			else
			{
    			IAlertView alert = TourismCore.Services.Device.NewAlert();
				alert.Show(TourismCore.Services.GetText("SysNoConnectionBody"));
			}
		}

		void UpdateSelected(Setting setting, int currentKey)
		{
			setting.Selected = (setting.Id == currentKey);
		}

		public override void UpdateCell(IListCell cell, int index)
		{
			Setting setting = GetItemAt (index);

			cell.Title.Text = setting.Name;

			string value;
			// Any row other than metric is treated as language. A stored value matching no Id
			// leaves FirstOrDefault with null for the subtitle.
			if (setting.Key == SettingKeyEnumMetric) {
				value = MetricSettings.Where (x => x.Id == currentMetric).Select(x => x.Name).FirstOrDefault();
			} else {
    			value = LanguageSettings.Where (x => x.Id == currentLanguage).Select (x => x.Name).FirstOrDefault ();
			}
			
			cell.Subtitle1.Text = value;
		}

		protected SettingList Settings
		{
			get { return ModelList as SettingList; }
			set { ModelList = value; }
		}

		public void OnRowSelected(int index, IListCell cell)
		{
			Setting setting = GetItemAt (index);


			// As in UpdateCell, any key other than language opens the metric options.
			if (setting.Key == SettingKeyEnumLanguage) {
				TourismCore.Services.ViewFlow.NavigateTo (new InnerSettingListPresenter (menuEntry, setting, LanguageSettings));
			} else {
    			TourismCore.Services.ViewFlow.NavigateTo (new InnerSettingListPresenter (menuEntry, setting, MetricSettings));
			}
		}
	}
}
