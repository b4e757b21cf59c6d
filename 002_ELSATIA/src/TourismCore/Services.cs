/*
 * Holds the app's shared services as static fields, most created on first read and reused
 * afterwards. Device, ViewFlow, Communicator, Analytic, the three database paths and WebServiceUrl
 * have no defaults, and their getters throw ApplicationException until startup code assigns them.
 * Other members are built on top of these, so read order matters: ModelQuery needs QueryCache,
 * which needs TypeFactory, DataCache and DatabasePath. A language change or a completed main
 * package download clears DataCache and reloads or drops the cached dictionary and settings so
 * that later reads see fresh data.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using NorleVel.Core.DataProvider;
using NorleVel.Core.Mobile;
using NorleVel.Core.Data;
using NorleVel.Core.DeviceAdapter;
using Mono.Data.Sqlite;
using NorleVel.Core.UIAdapter;

namespace TourismCore
{
public static class Services
{
	static string webServiceUrl;
	static string databasePath;
	static string mapDatabasePath;
	static string userDatabasePath;
	static ModelQuery modelQuery;
    static ModelQuery mapModelQuery;
	static QueryCache queryCache;
	static QueryCache mapQueryCache;
	static DataCache dataCache;
	static WebPackage webPackage;
	static WebPackage mapWebPackage;
	static UserPref userPref;
	static IDevice device;
	static UserLocator userLocator;
	static IViewFlow viewFlow;
	static TextDictionary dictionary;
	static Settings settings;
	static ICommunicator communicator;
	static IGoogleAnalyticAdapter analytic;
	static AppSession appSession;
    static ITypeFactory typeFactory;
    static StatisticSender statisticSender;

    /// <summary>
    /// Forwards to Device, so it throws the same ApplicationException when no device has been set.
    /// </summary>
    public static INetwork Network { get { return Device.Network; } }

    public static IDevice Device {
		get { 
			if (device == null) {
				throw new ApplicationException ("IDevice must be set during application startup");
			}
			return device;
		}
		set { device = value; }
	}

	public static IViewFlow ViewFlow {
		get {
			if (viewFlow == null) {
				throw new ApplicationException ("IViewFlow must be set during application startup");
			}
			return viewFlow;
		}
		set { viewFlow = value; }
	}

	public static ICommunicator Communicator {
		get {
			if (communicator == null) {
				throw new ApplicationException ("ICommunicator must be set during application startup");
			}
			return communicator;
		}
		// Reading Dictionary here builds it from QueryCache, so DatabasePath and TypeFactory must
		// already be set before assigning Communicator.
		set { communicator = value; communicator.SetDictionary (Dictionary); }
	}

	public static IGoogleAnalyticAdapter Analytic {
		get {
			if (analytic == null) {
				throw new ApplicationException ("IGoogleAnalyticAdapter must be set during application startup");
			}
			return analytic;
		}
		set { analytic = value; }
	}

	public static string DatabasePath {
		get {
			if (databasePath == null) {
				throw new ApplicationException (
					"DatabasePath must be set during application startup");
			}
			return databasePath;
		}
		set { databasePath = value; }
	}

	public static string MapDatabasePath {
		get {
			if (mapDatabasePath == null) {
				throw new ApplicationException (
					"MapDatabasePath must be set during application startup");
			}
			return mapDatabasePath;
		}
		set { mapDatabasePath = value; }
	}

    public static string UserDatabasePath {
		get {
			if (userDatabasePath == null) {
				throw new ApplicationException (
					"UserDatabasePath must be set during application startup");
			}
			return userDatabasePath;
		}
		set { userDatabasePath = value; }
	}

	/// <summary>
	/// Built again on every read. For example, a DatabasePath of /data/main.db gives "Data
	/// Source=/data/main.db;Version=3", where Version=3 selects the SQLite 3 format.
	/// </summary>
	public static string ConnectionString {
		get { return string.Format ("Data Source={0};Version=3", DatabasePath); }
	}

	public static string MapConnectionString {
		get { return string.Format ("Data Source={0};Version=3", MapDatabasePath); }
	}

	public static string UserConnectionString {
		get { return string.Format ("Data Source={0};Version=3", UserDatabasePath); }
	}

	public static string WebServiceUrl {
		get {
			if (webServiceUrl == null) {
				throw new ApplicationException (
					"webServiceUrl must be set during application startup");
			}
			return webServiceUrl;
		}
		set { webServiceUrl = value; }
	}

	/// <summary>
	/// The instance is created once, but LanguageId is copied from UserPref on every read, so
	/// callers always query in the current language.
	/// </summary>
	public static ModelQuery ModelQuery {
		get {
			if (modelQuery == null) {
				modelQuery = new ModelQuery(QueryCache, TypeFactory, ConnectionString);
			}
			// Ensure language ID is up to date.
			modelQuery.LanguageId = CurrentLanguageId;
			return modelQuery;
		}
	}

	public static ModelQuery MapModelQuery {
		get {
			if (mapModelQuery == null) {
				mapModelQuery = new ModelQuery(MapQueryCache, TypeFactory, MapConnectionString);
			}
			return mapModelQuery;
		}
	}

    public static NorleVel.Core.DataProvider.QueryCache MapQueryCache {
		get {
			if (mapQueryCache == null) {
				mapQueryCache = NorleVel.Core.DataProvider.QueryCache.FromDbReader(MakeMapDbReader, TypeFactory, DataCache);
			}
			return mapQueryCache;
		}
	}

	public static NorleVel.Core.DataProvider.QueryCache QueryCache {
		get {
			if (queryCache == null) {
				queryCache = NorleVel.Core.DataProvider.QueryCache.FromDbReader(MakeDbReader, TypeFactory, DataCache);
			}
			return queryCache;
		}
	}

	public static NorleVel.Core.Data.DataCache DataCache {
		get {
			if (dataCache == null) {
				dataCache = new NorleVel.Core.Data.DataCache();
			}
			return dataCache;
		}
	}

	/// <summary>
	/// Device.LocationManager is captured once, when the locator is first created.
	/// </summary>
	public static NorleVel.Core.DeviceAdapter.UserLocator UserLocator {
		get {
			if (userLocator == null) {
				userLocator = new NorleVel.Core.DeviceAdapter.UserLocator(Device.LocationManager);
			}
			return userLocator;
		}
	}

	/// <summary>
	/// Loaded once for the current language; LanguageChanged reloads it in place, and
	/// FlushCachedData drops it so the next read rebuilds it.
	/// </summary>
	static TextDictionary Dictionary {
		get {
			if (dictionary == null) {
				dictionary = new TextDictionary (QueryCache);
				dictionary.LoadText (CurrentLanguageId);
			}
			return dictionary;
		}
	}

	/// <summary>
	/// Only instances that already exist are updated; a ModelQuery or dictionary created later
	/// picks up the language when it is built.
	/// </summary>
	public static void LanguageChanged ()
	{
		DataCache.InvalidateAll ();
		if (modelQuery != null) {
			modelQuery.LanguageId = (int)PreferedLanguage;
		}
		if (dictionary != null) {
			dictionary.LoadText ((int)PreferedLanguage);
		}
	}

	/// <summary>
	/// The setting store is loaded once; FlushCachedData clears it so the next read loads it again
	/// from QueryCache.
	/// </summary>
	public static Settings Settings {
		get {
			if (settings == null) {
				var store = new SettingStore(QueryCache);
				store.Load ();
				settings = new Settings (store);
			}
			return settings;
		}
	}

	public static AppSession AppSession {
		get {
			if (appSession == null) {
				appSession = new AppSession ();
			}
			return appSession;
		}
	}

	public static UserPref UserPref {
		get {
			if (userPref == null) {
				userPref = new UserPref ();
			}
			return userPref;
		}
	}

	public static WebPackage WebPackage {
		get {
			if (webPackage == null) {
				// The path is appended with no separator, so WebServiceUrl must end in a slash,
				// e.g. "base/" gives "base/v1/GetPackageUrls".
				var url = WebServiceUrl + "v1/GetPackageUrls";
				webPackage = new WebPackage (Device, MakeConnection, url);
				// Subscribed only once, because the package object is created only once, so each
				// full save flushes caches exactly one time.
				webPackage.AllPackagedSaved += OnMainDatabaseChanged;
			}
			return webPackage;
		}
	}

	public static WebPackage MapWebPackage {
		get {
			if (mapWebPackage == null) {
				var url = WebServiceUrl + "v1/GetPackageUrls";
				// Unlike WebPackage, this receives the map connection string rather than a
				// connection factory, and no save handler is attached.
				mapWebPackage = new NorleVel.Core.Mobile.WebPackage(Device, MapConnectionString, url);
			}
			return mapWebPackage;
		}
	}

	public static StatisticSender StatisticSender {
		get {
			if (statisticSender == null) {
				// The URL is read from settings only when the sender is first built, so later
				// settings reloads do not change it.
				var url = Settings.Store.GetText("StatServerUrl");
				statisticSender = new StatisticSender(Device, url, MakeUserDbConnection);
			}
			return statisticSender;
		}
	}

    public static ITypeFactory TypeFactory {
        // Clears queryCache and modelQuery so they are rebuilt with the new factory on their next
        // read.
        set { typeFactory = value; queryCache = null; modelQuery = null; }
        get { return typeFactory; }
    }

	public static PostWebServiceProxy NewPostWebProxy()
	{
		// Must NOT be singleton. We need a new instance on every post event
		return new PostWebServiceProxy (Device, MakeConnection, WebServiceUrl);
	}

	// Note that null is never returned
	public static string GetText(string key)
	{
		var text = Dictionary.GetText (key);
		// Null and empty dictionary results both come back as string.Empty.
		return string.IsNullOrEmpty (text) ? string.Empty : text;
	}

    public static DbConnection MakeConnection()
    {
        // A test or platform can plug in DbConnectionFactoryMethod; otherwise a new
        // SqliteConnection is made. Each call returns a new connection.
        if (DbConnectionFactoryMethod != null)
            return DbConnectionFactoryMethod(ConnectionString);
        return new SqliteConnection(ConnectionString);
    }

    public static DbConnection MakeUserDbConnection()
    {
        if (DbConnectionFactoryMethod != null)
            return DbConnectionFactoryMethod(UserConnectionString);
        return new SqliteConnection(UserConnectionString);
    }

    public static DbConnection MakeMapDbConnection()
    {
        if (DbConnectionFactoryMethod != null)
            return DbConnectionFactoryMethod(MapConnectionString);
        return new SqliteConnection(MapConnectionString);
    }

    public static Func<string, DbConnection> DbConnectionFactoryMethod { get; set; }

    public static IDbReader MakeDbReader()
    {
        // Readers are given the file path, while connections get the full connection string.
        if (DbReaderFactoryMethod != null)
            return DbReaderFactoryMethod(DatabasePath);
        return new NorleVel.Core.DataProvider.SqliteDbReader(DatabasePath);
    }

    public static IDbReader MakeMapDbReader()
    {
        if (DbReaderFactoryMethod != null)
            return DbReaderFactoryMethod(MapDatabasePath);
        return new NorleVel.Core.DataProvider.SqliteDbReader(MapDatabasePath);
    }

    public static Func<string, IDbReader> DbReaderFactoryMethod { get; set; }

	public static void CallDbAsync (Func<object> dbCall, Action<object> onSuccess, Action<Exception> onError)
	{
		// Wraps dbCall in an AsyncCall bound to Device.MainThread and starts it at once; the
		// result goes to onSuccess and an exception to onError.
		var action = new AsyncCall (Device.MainThread, dbCall) { 
			ResultHandler = onSuccess, 
			ErrorHandler = onError
		};
		action.Invoke ();
	}

	public static ImageLoader NewImageLoader (string defaultImageFile, ImageTarget target)
	{
		return NewImageLoader (defaultImageFile, null, target);
	}

	public static ImageLoader NewImageLoader (
		string defaultImageFile, string errorImageFile, ImageTarget target)
	{
		// Each call returns a new loader with no cache attached.
		var loader = new ImageLoader (defaultImageFile, errorImageFile, target) {
			MainThread = Device.MainThread,
			Cache = null
		};
		return loader;
	}
    public static int CurrentLanguageId { get { return (int) PreferedLanguage; } }
	public static LanguageEnum PreferedLanguage { get { return UserPref.PreferedLanguage; } }
    public static MetricUnitEnum MetricUnit { get { return UserPref.MetricUnit; } }

	public static MenuList GetAllMenus()
	{
        return ModelQuery.Common.GetAllMenus();
	}

	public static AttributeList GetAllAttributes()
	{
        return ModelQuery.Common.GetAllAttributes();
	}

	static void OnMainDatabaseChanged()
	{
		// Cached data is flushed before unused sync packages are removed through a new
		// main-database connection.
		FlushCachedData ();
		PostWebServiceProxy.CleanUnusedSyncPackage (MakeConnection);
	}

	public static void FlushCachedData()
	{
		DataCache.InvalidateAll ();
		// Dropping these references makes the next read rebuild them; queryCache and modelQuery
		// are kept.
		dictionary = null;
		settings = null;
	}
}
}
