/*
 * Starts up the Android app through one instance that is created on first use. The constructor
 * sets up the device, the analytics adapter and three local SQLite databases, then subscribes to
 * activity lifecycle events that start and stop the analytics session. Initialize first prepares
 * the main and user databases if the main file is missing, then always reaches SetupAsync through
 * OnSetupDatabaseDone. SetupAsync maps image paths, publishes the database paths and the
 * connection and reader factories into TourismCore.Services, and re-copies any outdated database.
 * It then registers the remaining services, loads user preferences, sets IsInitialized and raises
 * InitializeDone.
 */
using System;
using System.Data.Common;
using Mono.Data.Sqlite;

using NorleVel.Core.DeviceAdapter;
using NorleVel.Core.MDroid;
using NorleVel.Core.Mobile;
using NorleVel.Core.DataProvider;
using Android.Graphics;


namespace ELSATIA.MDroid {
	public class ApplicationInitializer
	{
		/// <summary>
		/// Backing field for SharedInstance; it stays null until the first access creates the
		/// instance.
		/// </summary>
		private static ApplicationInitializer sharedInstance = null;
		/// <summary>
		/// Main content database; Initialize checks whether its file exists, and
		/// MustUpgradeMainDatabase checks its DataVersion.
		/// </summary>
		private DroidLocalDatabase mainDb;
		/// <summary>
		/// Map tile database; its path is published to the services, but it is never prepared or
		/// version-checked here.
		/// </summary>
		private DroidLocalDatabase mapDb;
		/// <summary>
		/// User data database; it is prepared together with the main one and re-copied when
		/// MustUpgradeUserDatabase says so.
		/// </summary>
		private DroidLocalDatabase userDb;
		/// <summary>
		/// Used by MakeDbConnection only on devices at or below EclairMr1.
		/// </summary>
		private PatchSqliteConnectionFactory dbConnectionFactory;

		/// <summary>
		/// Optional callback raised at the end of SetupAsync; it must be assigned before that
		/// point, or it is not called for this run.
		/// </summary>
		public Action InitializeDone = null;


		/// <summary>
		/// Protected so that callers go through SharedInstance. It only creates the database
		/// objects and subscribes to activity events; nothing is prepared or copied until
		/// Initialize runs.
		/// </summary>
		protected ApplicationInitializer ()
		{
			dbConnectionFactory = new PatchSqliteConnectionFactory ();
            TourismCore.Services.Device = new DroidDevice ();
			TourismCore.Services.Analytic = new GoogleAnalyticAdapter ("UA-XXXXXXXX-X"); 
			mainDb = new NorleVel.Core.MDroid.DroidLocalDatabase (global::Android.App.Application.Context, "ELSATIA.MDroid", "elsatia.db");
			userDb = new NorleVel.Core.MDroid.DroidLocalDatabase (global::Android.App.Application.Context, "ELSATIA.MDroid", "userData.db");
			mapDb = new NorleVel.Core.MDroid.DroidLocalDatabase (global::Android.App.Application.Context, "ELSATIA.MDroid", "MapTile.db");
            ActivityBaseImpl.FirstActivityStarted += HandleFirstActivityStarted;
			ActivityBaseImpl.AllActivitiesStopped += HandleAllActivitiesStopped;
        }

		public static ApplicationInitializer SharedInstance {
			get {
				if (sharedInstance == null)
					sharedInstance = new ApplicationInitializer ();
				return sharedInstance;
			}
		}

        /// <summary>
        /// A missing main database file counts as a first install, so SetupDatabases runs through
        /// AsyncCall with OnSetupDatabaseDone as its completion. Otherwise the continuation runs at
        /// once on the caller's thread.
        /// </summary>
        public void Initialize ()
        {
			if(!mainDb.Exists)
				AsyncCall.ExecuteAction (DroidMainThread.SharedInstance,
					SetupDatabases, OnSetupDatabaseDone);
			else
				OnSetupDatabaseDone ();
		}

		public bool IsInitialized { get; private set; }

		/// <summary>
		/// Set by OnSetupDatabaseDone on both paths of Initialize, so it becomes true even when the
		/// databases already existed.
		/// </summary>
		public bool IsFirstInstallDone { get; private set; }

		/// <summary>
		/// Prepares the main and user databases; the map database is not touched here.
		/// </summary>
		private void SetupDatabases()
		{
			mainDb.Prepare ();
			userDb.Prepare ();
		}

		/// <summary>
		/// Continuation for both paths of Initialize; it schedules SetupAsync through AsyncCall
		/// instead of running it inline.
		/// </summary>
		private void OnSetupDatabaseDone()
		{
			IsFirstInstallDone = true;
			AsyncCall.ExecuteAction (DroidMainThread.SharedInstance, SetupAsync);
		}

        /// <summary>
        /// The order matters: paths and factory delegates are published before the upgrade checks,
        /// and IsInitialized is set only after the preferences load, just before InitializeDone is
        /// raised.
        /// </summary>
        private void SetupAsync()
        {
			SetImageMap ();

            TourismCore.Services.DatabasePath = mainDb.DatabasePath;
            TourismCore.Services.MapDatabasePath = mapDb.DatabasePath;
            TourismCore.Services.UserDatabasePath = userDb.DatabasePath;
            TourismCore.Services.DbConnectionFactoryMethod = MakeDbConnection;
            TourismCore.Services.DbReaderFactoryMethod = MakeDbReader;

			// A DataVersion below 5 replaces the file. For example, version 4 is re-copied, while
			// 5 or higher is kept.
			if (MustUpgradeMainDatabase()) {
				mainDb.ForceCopy ();
            }

			// A user database with no DatabaseInfo table, or with SchemaVersion 0, is replaced.
			if (MustUpgradeUserDatabase()) {
				userDb.ForceCopy ();
			}

            TourismCore.Services.ViewFlow = new ELSATIAViewFlow(global::Android.App.Application.Context);
			TourismCore.Services.WebServiceUrl = "http://mobileserver.example/ELSATIAService/mobiledataservice.svc/";
            TourismCore.Services.TypeFactory = new ELSATIATypeFactory();
            TourismCore.Services.Communicator = new DroidCommunicator();
                
            TourismCore.Services.UserPref.LoadPref();

			IsInitialized = true;

			// InitializeDone goes through DroidMainThread.SharedInstance, the same dispatcher that
			// AsyncCall is given.
			if(InitializeDone != null)
				DroidMainThread.SharedInstance.Invoke (() => InitializeDone ());

            // Send statistic
            ELSATIAStatistic.SendStatisticOnActivated();
        }

		/// <summary>
		/// Reads the DataVersion value through MakeDbConnection, so the EclairMr1 branch applies
		/// here too.
		/// </summary>
		bool MustUpgradeMainDatabase()
		{
			int existingVersion = SqlQueryHelper.RunScalarQuery<int> (
				() => MakeDbConnection(mainDb.ConnectionString), "select DataVersion from DatabaseInfo");
			return existingVersion < 5 ;
		}

		/// <summary>
		/// Checks sqlite_master first because the user file may lack a DatabaseInfo table; lower()
		/// makes the name match case-insensitive. A count of 0 means upgrade; otherwise
		/// SchemaVersion 0 upgrades and 1 or higher keeps the file. Here the connections are always
		/// plain SqliteConnection.
		/// </summary>
		bool MustUpgradeUserDatabase()
		{
			long presentDatabaseInfo = SqlQueryHelper.RunScalarQuery<long> (()
				=> new SqliteConnection(userDb.ConnectionString),
				"SELECT count(name) as present FROM sqlite_master WHERE type='table' AND lower(name)='databaseinfo'");
			if (presentDatabaseInfo > 0) {
				int existingVersion = SqlQueryHelper.RunScalarQuery<int> (
					() => new SqliteConnection(userDb.ConnectionString), "select SchemaVersion from DatabaseInfo");
				return existingVersion < 1;
			} else
				return true;
		}

		// Statistic
        void HandleFirstActivityStarted()
        {
            ((GoogleAnalyticAdapter)TourismCore.Services.Analytic).StartSession();
            // Before initialization completes, the statistic is left to SetupAsync, which sends it
            // at its end.
            if (IsInitialized)
                ELSATIAStatistic.SendStatisticOnActivated();
        }
        /// <summary>
        /// Like the start handler, it casts Analytic to GoogleAnalyticAdapter, so Services.Analytic
        /// must still hold that type or the cast throws InvalidCastException.
        /// </summary>
        void HandleAllActivitiesStopped()
        {
            ((GoogleAnalyticAdapter)TourismCore.Services.Analytic).StopSession();
        }

        // DB
        DbConnection MakeDbConnection(string connectionString)
        {
            // This is the delegate behind DbConnectionFactoryMethod. Devices at SDK level
            // EclairMr1 or lower get a connection from PatchSqliteConnectionFactory; newer ones
            // get a plain SqliteConnection.
            var os = global::Android.OS.Build.VERSION.SdkInt;
			if(os <= global::Android.OS.BuildVersionCodes.EclairMr1)
                return dbConnectionFactory.MakeConnection(connectionString);

            return new SqliteConnection(connectionString);

        }

        IDbReader MakeDbReader(string dbPath)
        {
            // Uses the same SDK split as MakeDbConnection. Old devices pass readOnly false
            // explicitly, while newer ones use the constructor's default.
            var os = global::Android.OS.Build.VERSION.SdkInt;
			if(os <= global::Android.OS.BuildVersionCodes.EclairMr1)
                return new SqliteDbReader(dbPath, readOnly:false);

            return new SqliteDbReader(dbPath);
        }


        /// <summary>
        /// Registers, in DroidAdapterCollection, each image path string that shared code uses
        /// against the matching Android drawable id.
        /// </summary>
        void SetImageMap()
        {
            DroidAdapterCollection.SetImageIdMap("Resource/Final/Listing/img-placeholder-about.png", Resource.Drawable.img_placeholder_about);
            DroidAdapterCollection.SetImageIdMap("Resource/Final/Listing/img-placeholder-activities.png", Resource.Drawable.img_placeholder_activities);
            DroidAdapterCollection.SetImageIdMap("Resource/Final/Listing/img-placeholder-contact.png", Resource.Drawable.img_placeholder_contact);
            DroidAdapterCollection.SetImageIdMap("Resource/Final/Listing/img-placeholder-events.png", Resource.Drawable.img_placeholder_events);
            DroidAdapterCollection.SetImageIdMap("Resource/Final/Listing/img-placeholder-explore.png", Resource.Drawable.img_placeholder_explore);
            DroidAdapterCollection.SetImageIdMap("Resource/Final/Listing/img-placeholder-gastronomy.png", Resource.Drawable.img_placeholder_gastronomy);
            DroidAdapterCollection.SetImageIdMap("Resource/Final/Listing/img-placeholder-images.png", Resource.Drawable.img_placeholder_images);
            DroidAdapterCollection.SetImageIdMap("Resource/Final/Listing/img-placeholder-infos.png", Resource.Drawable.img_placeholder_infos);
            DroidAdapterCollection.SetImageIdMap("Resource/Final/Listing/img-placeholder-lodging.png", Resource.Drawable.img_placeholder_lodging);
            DroidAdapterCollection.SetImageIdMap("Resource/Final/Listing/img-placeholder-shopping.png", Resource.Drawable.img_placeholder_shopping);

            // Language-specific cancel images and slideshow fallbacks, one each for fr and en.
            DroidAdapterCollection.SetImageIdMap("Resource/Final/Listing/img-cancel-fr.png", Resource.Drawable.img_cancel_fr);
            DroidAdapterCollection.SetImageIdMap("Resource/Final/Listing/img-cancel-en.png", Resource.Drawable.img_cancel_en);
            DroidAdapterCollection.SetImageIdMap("Resource/Final/Slideshow/img-fallback-fr.jpg", Resource.Drawable.img_fallback_fr);
            DroidAdapterCollection.SetImageIdMap("Resource/Final/Slideshow/img-fallback-en.jpg", Resource.Drawable.img_fallback_en);

			//UI2014
			DroidAdapterCollection.SetImageIdMap("Resource/UI2014/map_marker_poi.png", Resource.Drawable.map_marker_poi);
			DroidAdapterCollection.SetImageIdMap("Resource/UI2014/map_marker_camera.png", Resource.Drawable.map_marker_camera);
			DroidAdapterCollection.SetImageIdMap("Resource/UI2014/cell_disclosure.png", Resource.Drawable.cell_disclosure);
			DroidAdapterCollection.SetImageIdMap("Resource/UI2014/map_disclosure.png", Resource.Drawable.map_disclosure);
			
			// Twelve blue menu icons; the block below registers the white version of each of the
			// same twelve names.
			DroidAdapterCollection.SetImageIdMap("Resource/UI2014/menu_apropos_bleu.png", Resource.Drawable.menu_apropos_bleu);
			DroidAdapterCollection.SetImageIdMap("Resource/UI2014/menu_attrait_bleu.png", Resource.Drawable.menu_attrait_bleu);
			DroidAdapterCollection.SetImageIdMap("Resource/UI2014/menu_decouverte_bleu.png", Resource.Drawable.menu_decouverte_bleu);
			DroidAdapterCollection.SetImageIdMap("Resource/UI2014/menu_event_bleu.png", Resource.Drawable.menu_event_bleu);
			DroidAdapterCollection.SetImageIdMap("Resource/UI2014/menu_fav_bleu.png", Resource.Drawable.menu_fav_bleu);
			DroidAdapterCollection.SetImageIdMap("Resource/UI2014/menu_hebergement_bleu.png", Resource.Drawable.menu_hebergement_bleu);
			DroidAdapterCollection.SetImageIdMap("Resource/UI2014/menu_image_bleu.png", Resource.Drawable.menu_image_bleu);
			DroidAdapterCollection.SetImageIdMap("Resource/UI2014/menu_info_bleu.png", Resource.Drawable.menu_info_bleu);
			DroidAdapterCollection.SetImageIdMap("Resource/UI2014/menu_magasin_bleu.png", Resource.Drawable.menu_magasin_bleu);
			DroidAdapterCollection.SetImageIdMap("Resource/UI2014/menu_resto_bleu.png", Resource.Drawable.menu_resto_bleu);
			DroidAdapterCollection.SetImageIdMap("Resource/UI2014/menu_setting_bleu.png", Resource.Drawable.menu_setting_bleu);
			DroidAdapterCollection.SetImageIdMap("Resource/UI2014/menu_social_bleu.png", Resource.Drawable.menu_social_bleu);

			DroidAdapterCollection.SetImageIdMap("Resource/UI2014/menu_apropos_blanc.png", Resource.Drawable.menu_apropos_blanc);
			DroidAdapterCollection.SetImageIdMap("Resource/UI2014/menu_attrait_blanc.png", Resource.Drawable.menu_attrait_blanc);
			DroidAdapterCollection.SetImageIdMap("Resource/UI2014/menu_decouverte_blanc.png", Resource.Drawable.menu_decouverte_blanc);
			DroidAdapterCollection.SetImageIdMap("Resource/UI2014/menu_event_blanc.png", Resource.Drawable.menu_event_blanc);
			DroidAdapterCollection.SetImageIdMap("Resource/UI2014/menu_fav_blanc.png", Resource.Drawable.menu_fav_blanc);
			DroidAdapterCollection.SetImageIdMap("Resource/UI2014/menu_hebergement_blanc.png", Resource.Drawable.menu_hebergement_blanc);
			DroidAdapterCollection.SetImageIdMap("Resource/UI2014/menu_image_blanc.png", Resource.Drawable.menu_image_blanc);
			DroidAdapterCollection.SetImageIdMap("Resource/UI2014/menu_info_blanc.png", Resource.Drawable.menu_info_blanc);
			DroidAdapterCollection.SetImageIdMap("Resource/UI2014/menu_magasin_blanc.png", Resource.Drawable.menu_magasin_blanc);
			DroidAdapterCollection.SetImageIdMap("Resource/UI2014/menu_resto_blanc.png", Resource.Drawable.menu_resto_blanc);
			DroidAdapterCollection.SetImageIdMap("Resource/UI2014/menu_setting_blanc.png", Resource.Drawable.menu_setting_blanc);
			DroidAdapterCollection.SetImageIdMap("Resource/UI2014/menu_social_blanc.png", Resource.Drawable.menu_social_blanc);
		}
    }
}
