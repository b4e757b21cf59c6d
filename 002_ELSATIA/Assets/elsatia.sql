-- elsatia.db: the content database the app copies from its asset elsatia.png at first start.
-- Declared types decide what Mono.Data.Sqlite hands back: INT = Int32, BIGINT = Int64 (ticks),
-- BIT = Boolean, BLOB = byte[]. Every *CSVList is in ascending order. LanguageId 1 = fr, 2 = en.
PRAGMA page_size = 1024;
BEGIN;
CREATE TABLE DatabaseInfo (SchemaVersion INT NOT NULL, DataVersion INT NOT NULL);
CREATE TABLE Package (Id TEXT NOT NULL PRIMARY KEY, Version INT NOT NULL);
CREATE TABLE Setting (KeyName TEXT NOT NULL PRIMARY KEY, Value TEXT);
CREATE TABLE TextLocalize (KeyName TEXT NOT NULL, LanguageId INT NOT NULL, Value TEXT, PRIMARY KEY (KeyName, LanguageId));
CREATE TABLE Attribute (AttributeId INT NOT NULL PRIMARY KEY, ParentCSVList TEXT, [Order] INT, Icon BLOB);
CREATE TABLE AttributeLocalize (AttributeId INT NOT NULL, LanguageId INT NOT NULL, Description TEXT, PRIMARY KEY (AttributeId, LanguageId));
CREATE TABLE Menu (MenuId INT NOT NULL PRIMARY KEY, MenuTypeId INT NOT NULL, ParentId INT, [Order] INT, Icon BLOB,
  RegionId INT, AttributeCSVList TEXT, InactiveInRegionCSVList TEXT);
CREATE TABLE MenuLocalize (MenuId INT NOT NULL, LanguageId INT NOT NULL, Title TEXT, PRIMARY KEY (MenuId, LanguageId));
CREATE TABLE Region (RegionId INT NOT NULL PRIMARY KEY, RegionTypeId INT, Latitude NUMERIC, Longitude NUMERIC,
  Thumbnail BLOB, Image BLOB, Phone TEXT, SortKey INT);
CREATE TABLE RegionLocalize (RegionId INT NOT NULL, LanguageId INT NOT NULL, Title TEXT, Summary TEXT, Detail TEXT,
  URL TEXT, Overlay BLOB, Splash BLOB, PRIMARY KEY (RegionId, LanguageId));
CREATE TABLE RegionExtension (RegionId INT NOT NULL, ExtensionId INT NOT NULL, PRIMARY KEY (RegionId, ExtensionId));
CREATE TABLE RegionZoneCoordinate (RegionId INT NOT NULL, [Order] INT NOT NULL, Latitude NUMERIC NOT NULL,
  Longitude NUMERIC NOT NULL, PRIMARY KEY (RegionId, [Order]));
CREATE TABLE Place (PlaceId INT NOT NULL PRIMARY KEY, PlaceTypeId INT NOT NULL, RegionId INT, Latitude NUMERIC,
  Longitude NUMERIC, AttributeCSVList TEXT, HasSummaryExtension BIT NOT NULL DEFAULT 0, IsDeleted BIT NOT NULL DEFAULT 0,
  Thumbnail BLOB, Image BLOB, ImageUrl TEXT, Phone TEXT, TollFreePhone TEXT, Email TEXT, PostalCode TEXT,
  ExternalId TEXT, TitleId INT);
CREATE TABLE PlaceLocalize (PlaceId INT NOT NULL, LanguageId INT NOT NULL, Title TEXT, Summary TEXT, Detail TEXT,
  AddressLine1 TEXT, AddressLine2 TEXT, City TEXT, State TEXT, URL TEXT, PRIMARY KEY (PlaceId, LanguageId));
CREATE TABLE PlaceAttribute (PlaceId INT NOT NULL, AttributeId INT NOT NULL, PRIMARY KEY (PlaceId, AttributeId));
CREATE TABLE PlaceExtension (PlaceId INT NOT NULL, ExtensionId INT NOT NULL, AttributeId INT, PRIMARY KEY (PlaceId, ExtensionId));
CREATE TABLE Extension (ExtensionId INT NOT NULL PRIMARY KEY, ExtensionTypeId INT, ExtensionKeyId INT NOT NULL,
  LanguageId INT, Text TEXT, [Sort] INT, ParentId INT, IncludeInSummary BIT NOT NULL DEFAULT 0, Binary BLOB);
CREATE TABLE Post (PostId INT NOT NULL PRIMARY KEY, PostTypeId INT NOT NULL, RegionId INT, [Order] INT,
  IsCanceled BIT NOT NULL DEFAULT 0, AttributeCSVList TEXT, PublicationDate BIGINT NOT NULL DEFAULT 0, Thumbnail BLOB,
  Image BLOB, ImageUrl TEXT, Phone TEXT, TollFreePhone TEXT, ExternalId TEXT, EndDate TEXT, TitleId INT);
CREATE TABLE PostLocalize (PostId INT NOT NULL, LanguageId INT NOT NULL, Title TEXT, Summary TEXT, Detail TEXT,
  Url TEXT, Note TEXT, PRIMARY KEY (PostId, LanguageId));
CREATE TABLE PostAttribute (PostId INT NOT NULL, AttributeId INT NOT NULL, PRIMARY KEY (PostId, AttributeId));
CREATE TABLE PostExtension (PostId INT NOT NULL, ExtensionId INT NOT NULL, PRIMARY KEY (PostId, ExtensionId));
CREATE TABLE PostPlace (PostId INT NOT NULL, PlaceId INT NOT NULL, PRIMARY KEY (PostId, PlaceId));
CREATE TABLE PostScheduleEntry (PostScheduleEntryId INT NOT NULL PRIMARY KEY, PostId INT NOT NULL,
  StartDateTime BIGINT NOT NULL, EndDateTime BIGINT NOT NULL);
-- Event, LanguageWord and the TitleId columns are read by SearchQuery.LoadIndexUpdates; Post.EndDate by
-- PostSqlBuilder.SelectExpiredPost. They stay empty.
CREATE TABLE Event (EventId INT NOT NULL PRIMARY KEY, TitleId INT);
CREATE TABLE Trail (TrailId INT NOT NULL PRIMARY KEY, RegionId INT, Thumbnail BLOB, Image BLOB);
CREATE TABLE TrailLocalize (TrailId INT NOT NULL, LanguageId INT NOT NULL, Title TEXT, Summary TEXT, Detail TEXT,
  PRIMARY KEY (TrailId, LanguageId));
CREATE TABLE TrailPlace (TrailId INT NOT NULL, PlaceId INT NOT NULL, SortKey INT, Station TEXT, PRIMARY KEY (TrailId, PlaceId));
CREATE TABLE Slide (SlideId INT NOT NULL PRIMARY KEY, RegionId INT, Image BLOB);
CREATE TABLE Media (MediaId INT NOT NULL PRIMARY KEY, MediaTypeId INT NOT NULL, Binary BLOB, Url TEXT);
CREATE TABLE SearchIndex (LanguageId INT NOT NULL PRIMARY KEY, Data BLOB);
CREATE TABLE SearchIndexUpdate (SearchIndexUpdateId INT NOT NULL PRIMARY KEY, LanguageId INT NOT NULL, Data TEXT);
CREATE TABLE LanguageWord (Language_Code INT NOT NULL, Text TEXT, Source TEXT, LanguageId INT NOT NULL,
  TableName TEXT, Colname TEXT);

-- the art is a blank placeholder: one 1x1 white PNG for every picture
CREATE TEMP TABLE img (b BLOB);
INSERT INTO img VALUES (X'89504E470D0A1A0A0000000D49484452000000010000000108000000003A7E9B550000000A49444154789C63F80F0001010100B138F6140000000049454E44AE426082');
-- ticks of a date: (unix seconds + 62135596800) * 10^7
CREATE TEMP VIEW t AS SELECT (strftime('%s','2020-01-01') + 62135596800) * 10000000 AS y2020;

INSERT INTO DatabaseInfo VALUES (1, 5);
INSERT INTO Package VALUES ('ELSATIA-Base', 5);
INSERT INTO Setting VALUES ('DefaultRegionLat','46.8139'),('DefaultRegionLong','-71.2080'),('DefaultRegionLatSpan','0.6'),
 ('DefaultRegionLongSpan','0.8'),('StatServerUrl','http://mobileserver.example/ELSATIAService/statistic.svc/v1/PostStatistic');

INSERT INTO TextLocalize VALUES
 ('AboutCollaboration',1,'En collaboration avec'),('AboutCollaboration',2,'In collaboration with'),
 ('AboutELSATIA',1,'ELSATIA est le guide touristique officiel de la région : où manger, dormir, sortir et quoi voir.'),
 ('AboutELSATIA',2,'ELSATIA is the official tourist guide to the region: where to eat, sleep, go out and what to see.'),
 ('AboutLinkAmalgame',1,'http://www.example.org/amalgame'),('AboutLinkAmalgame',2,'http://www.example.org/amalgame'),
 ('AboutLinkCLD',1,'http://www.example.org/cld'),('AboutLinkCLD',2,'http://www.example.org/cld'),
 ('AboutLinkCanada',1,'http://www.example.org/canada/fr'),('AboutLinkCanada',2,'http://www.example.org/canada/en'),
 ('AboutLinkCapitalDesk',1,'http://www.example.org/capitale'),('AboutLinkCapitalDesk',2,'http://www.example.org/capital'),
 ('AboutLinkCityQc',1,'http://www.example.org/ville/fr'),('AboutLinkCityQc',2,'http://www.example.org/ville/en'),
 ('AboutLinkCoteDeBeaupre',1,'http://www.example.org/cotedebeaupre'),('AboutLinkCoteDeBeaupre',2,'http://www.example.org/cotedebeaupre'),
 ('AboutLinkELSATIA',1,'http://www.example.org/elsatia/fr'),('AboutLinkELSATIA',2,'http://www.example.org/elsatia/en'),
 ('AboutLinkGardanex',1,'http://www.example.org/gardanex'),('AboutLinkGardanex',2,'http://www.example.org/gardanex'),
 ('AboutLinkGouvQc',1,'http://www.example.org/gouv/fr'),('AboutLinkGouvQc',2,'http://www.example.org/gouv/en'),
 ('AboutLinkIleOrleans',1,'http://www.example.org/iledorleans'),('AboutLinkIleOrleans',2,'http://www.example.org/iledorleans'),
 ('AboutLinkJacquesCartier',1,'http://www.example.org/jacquescartier'),('AboutLinkJacquesCartier',2,'http://www.example.org/jacquescartier'),
 ('AboutLinkPortneuf',1,'http://www.example.org/portneuf'),('AboutLinkPortneuf',2,'http://www.example.org/portneuf'),
 ('AboutMadeBy',1,'Conçu par'),('AboutMadeBy',2,'Made by'),('AboutMadeWith',1,'Réalisé avec'),('AboutMadeWith',2,'Made with'),
 ('AboutOtherPartners',1,'Autres partenaires'),('AboutOtherPartners',2,'Other partners'),
 ('AboutPartners',1,'Partenaires'),('AboutPartners',2,'Partners'),
 ('AboutPhotoCredit',1,'<p>Photos : Studio Exemple</p>'),('AboutPhotoCredit',2,'<p>Photos: Studio Exemple</p>'),
 ('AboutRealisation',1,'Réalisation'),('AboutRealisation',2,'Production'),
 ('AboutTitleApp',1,'À propos'),('AboutTitleApp',2,'About'),('AboutTitleELSATIA',1,'ELSATIA'),('AboutTitleELSATIA',2,'ELSATIA'),
 ('AboutTitleGetSupport',1,'Obtenir de l''aide'),('AboutTitleGetSupport',2,'Get support'),
 ('AboutTitlePhotoCredit',1,'Crédits photo'),('AboutTitlePhotoCredit',2,'Photo credits'),
 ('AboutTitleRealisationOf',1,'Une réalisation de'),('AboutTitleRealisationOf',2,'Produced by'),
 ('AppsUrlAndroid',1,'http://mobileserver.example/apps/android?lang=fr'),('AppsUrlAndroid',2,'http://mobileserver.example/apps/android?lang=en'),
 ('AppsUrlIOS',1,'http://mobileserver.example/apps/ios?lang=fr'),('AppsUrlIOS',2,'http://mobileserver.example/apps/ios?lang=en'),
 ('ButtonCall',1,'Appeler'),('ButtonCall',2,'Call'),('ButtonDownload',1,'Télécharger'),('ButtonDownload',2,'Download'),
 ('ButtonDownloadOfflineMap',1,'Télécharger la carte hors ligne'),('ButtonDownloadOfflineMap',2,'Download the offline map'),
 ('ButtonFilters',1,'Filtres'),('ButtonFilters',2,'Filters'),('ButtonNavigate',1,'Itinéraire'),('ButtonNavigate',2,'Directions'),
 ('ButtonWebsite',1,'Site Web'),('ButtonWebsite',2,'Website'),('CancelComment',1,'Annuler'),('CancelComment',2,'Cancel'),
 ('CloseExpandableText',1,'Réduire'),('CloseExpandableText',2,'Show less'),
 ('CommentAddButton',1,'Ajouter'),('CommentAddButton',2,'Add'),('CommentCityPlaceholder',1,'Ville'),('CommentCityPlaceholder',2,'City'),
 ('CommentDateFormat',1,'d MMMM yyyy'),('CommentDateFormat',2,'MMMM d, yyyy'),
 ('CommentEmailPlaceholder',1,'Courriel'),('CommentEmailPlaceholder',2,'E-mail'),
 ('CommentFormNotValid',1,'Veuillez remplir tous les champs et choisir une note.'),('CommentFormNotValid',2,'Please fill in every field and pick a rating.'),
 ('CommentHeaderAverage',1,'Moyenne'),('CommentHeaderAverage',2,'Average'),
 ('CommentHeaderReviewNumberMany',1,'{0} avis'),('CommentHeaderReviewNumberMany',2,'{0} reviews'),
 ('CommentHeaderReviewNumberOne',1,'{0} avis'),('CommentHeaderReviewNumberOne',2,'{0} review'),
 ('CommentInstructions',1,'Donnez votre avis sur cet endroit.'),('CommentInstructions',2,'Tell us about this place.'),
 ('CommentNamePlaceholder',1,'Nom'),('CommentNamePlaceholder',2,'Name'),
 ('CommentPostErrorOccured',1,'Votre avis n''a pu être envoyé.'),('CommentPostErrorOccured',2,'Your review could not be sent.'),
 ('CommentProviderNameQuebecRegion',1,'ELSATIA'),('CommentProviderNameQuebecRegion',2,'ELSATIA'),
 ('CommentProviderNameTripAdvisor',1,'TripAdvisor'),('CommentProviderNameTripAdvisor',2,'TripAdvisor'),
 ('CommentServicePostUrl',1,'http://mobileserver.example/ELSATIAService/comment.svc/v1/PostComment'),
 ('CommentServicePostUrl',2,'http://mobileserver.example/ELSATIAService/comment.svc/v1/PostComment'),
 ('CommentServiceUrl',1,'http://mobileserver.example/ELSATIAService/comment.svc/v1/GetComments/{0}'),
 ('CommentServiceUrl',2,'http://mobileserver.example/ELSATIAService/comment.svc/v1/GetComments/{0}'),
 ('CommentTextPlaceholder',1,'Commentaire'),('CommentTextPlaceholder',2,'Comment'),
 ('CommentTitlePlaceholder',1,'Titre'),('CommentTitlePlaceholder',2,'Title'),
 ('CurrentLocation',1,'Ma position'),('CurrentLocation',2,'My location'),('DetailPlace',1,'Lieu'),('DetailPlace',2,'Place'),
 ('DetailSchedule',1,'Horaire'),('DetailSchedule',2,'Schedule'),('DetailScheduleClosed',1,'Fermé : '),('DetailScheduleClosed',2,'Closed: '),
 ('DetailUnitCount',1,'Nombre d''unités'),('DetailUnitCount',2,'Unit count'),
 ('DisplayExpandableText',1,'Lire la suite'),('DisplayExpandableText',2,'Read more'),
 ('EventDatePickerFormat',1,'dddd d MMMM yyyy'),('EventDatePickerFormat',2,'dddd, MMMM d, yyyy'),
 ('EventNote',1,'Note'),('EventNote',2,'Note'),('EventPrice',1,'Prix'),('EventPrice',2,'Price'),
 ('FavoriteImportAction',1,'Importation…'),('FavoriteImportAction',2,'Importing…'),
 ('FavoriteImportButton',1,'Importer'),('FavoriteImportButton',2,'Import'),('FavoriteImportCancel',1,'Annuler'),('FavoriteImportCancel',2,'Cancel'),
 ('FavoriteImportFailedTryLater',1,'L''importation a échoué. Réessayez plus tard.'),('FavoriteImportFailedTryLater',2,'The import failed. Try again later.'),
 ('FavoriteImportMailPlaceholder',1,'Votre courriel'),('FavoriteImportMailPlaceholder',2,'Your e-mail'),
 ('FavoriteImportSubtitle',1,'Récupérez les favoris enregistrés sur le site Web.'),('FavoriteImportSubtitle',2,'Get the favourites saved on the website.'),
 ('FavoriteImportTitle',1,'Importer mes favoris'),('FavoriteImportTitle',2,'Import my favourites'),
 ('FavoriteImportedMany',1,'{0} favoris importés.'),('FavoriteImportedMany',2,'{0} favourites imported.'),
 ('FavoriteImportedNothing',1,'Aucun favori à importer.'),('FavoriteImportedNothing',2,'No favourite to import.'),
 ('FavoriteImportedOne',1,'1 favori importé.'),('FavoriteImportedOne',2,'1 favourite imported.'),
 ('FavoriteServiceUrl',1,'http://mobileserver.example/ELSATIAService/favorite.svc/v1/GetFavorites/{0}'),
 ('FavoriteServiceUrl',2,'http://mobileserver.example/ELSATIAService/favorite.svc/v1/GetFavorites/{0}'),
 ('FavoritesButtonDone',1,'Terminé'),('FavoritesButtonDone',2,'Done'),('FavoritesButtonEdit',1,'Modifier'),('FavoritesButtonEdit',2,'Edit'),
 ('FilterByDistance',1,'Distance'),('FilterByDistance',2,'Distance'),('FilterByPrice',1,'Prix'),('FilterByPrice',2,'Price'),
 ('FilterByRegion',1,'Région'),('FilterByRegion',2,'Region'),('FilterByType',1,'Type'),('FilterByType',2,'Type'),
 ('FilterDistanceMaxSelected',1,'Toutes distances'),('FilterDistanceMaxSelected',2,'Any distance'),
 ('FilterFree',1,'Gratuit seulement'),('FilterFree',2,'Free only'),('FilterNoneSelected',1,'Aucun'),('FilterNoneSelected',2,'None'),
 ('FilterTitle',1,'Filtres'),('FilterTitle',2,'Filters'),('FilterTo',1,'à'),('FilterTo',2,'to'),
 ('GardanexEmailSubject',1,'ELSATIA Android : soutien'),('GardanexEmailSubject',2,'ELSATIA Android: support'),
 ('GardanexWebsite',1,'http://www.example.org/gardanex/fr'),('GardanexWebsite',2,'http://www.example.org/gardanex/en'),
 ('LRQStreetNamePrefix',1,'Rue'),('LRQStreetNamePrefix',2,'Street'),('Loading',1,'Chargement…'),('Loading',2,'Loading…'),
 ('LodgingUnit',1,'unités'),('LodgingUnit',2,'units'),('ManyPlaces',1,'Plusieurs lieux'),('ManyPlaces',2,'Several places'),
 ('MapUserGuide',1,'La carte hors ligne sert quand vous n''avez pas de connexion.'),('MapUserGuide',2,'The offline map is used when you have no connection.'),
 ('MenuTypeAttraction',1,'Attrait'),('MenuTypeAttraction',2,'Attraction'),('MenuTypeBit',1,'Information touristique'),('MenuTypeBit',2,'Tourist information'),
 ('MenuTypeEvent',1,'Événement'),('MenuTypeEvent',2,'Event'),('MenuTypeLRQ',1,'Rue commerciale'),('MenuTypeLRQ',2,'Shopping street'),
 ('MenuTypeLodging',1,'Hébergement'),('MenuTypeLodging',2,'Lodging'),('MenuTypeMustSee',1,'Incontournable'),('MenuTypeMustSee',2,'Must-see'),
 ('MenuTypeOther',1,'Autre'),('MenuTypeOther',2,'Other'),('MenuTypeRestaurant',1,'Restaurant'),('MenuTypeRestaurant',2,'Restaurant'),
 ('MenuTypeShopping',1,'Magasinage'),('MenuTypeShopping',2,'Shopping'),('MenuTypeTheater',1,'Salle de spectacle'),('MenuTypeTheater',2,'Theatre'),
 ('MenuTypeWashroom',1,'Toilettes publiques'),('MenuTypeWashroom',2,'Public washroom'),
 ('MsgConnectionRequiredForComments',1,'Une connexion Internet est requise pour les avis.'),('MsgConnectionRequiredForComments',2,'An Internet connection is required for reviews.'),
 ('MsgConnectionRequiredForSlideshow',1,'Une connexion Internet est requise pour les diaporamas.'),('MsgConnectionRequiredForSlideshow',2,'An Internet connection is required for slideshows.'),
 ('NoComments',1,'Aucun avis'),('NoComments',2,'No reviews'),('NoEvent',1,'Aucun événement'),('NoEvent',2,'No event'),
 ('NoEventFiltered',1,'Modifiez les filtres pour voir plus d''événements.'),('NoEventFiltered',2,'Change the filters to see more events.'),
 ('NoFavorite',1,'Aucun favori'),('NoFavorite',2,'No favourite'),('NoPlace',1,'Aucun lieu'),('NoPlace',2,'No place'),
 ('NoPlaceFiltered',1,'Modifiez les filtres pour voir plus de lieux.'),('NoPlaceFiltered',2,'Change the filters to see more places.'),
 ('PriceFilterAll',1,'Tous les prix'),('PriceFilterAll',2,'All prices'),
 ('PriceFilterBetweenPattern',1,'{0} $ à {1} $'),('PriceFilterBetweenPattern',2,'${0} to ${1}'),
 ('PriceFilterLessThan',1,'Moins de '),('PriceFilterLessThan',2,'Less than '),('PriceFilterMoreThan',1,'Plus de '),('PriceFilterMoreThan',2,'More than '),
 ('PriceRangeTo',1,'à'),('PriceRangeTo',2,'to'),('ProcessingMessage',1,'Traitement…'),('ProcessingMessage',2,'Processing…'),
 ('PromptDownloadMap',1,'Voulez-vous télécharger la carte hors ligne ?'),('PromptDownloadMap',2,'Do you want to download the offline map?'),
 ('SearchDoServerSearch',1,'Touchez pour chercher sur le serveur.'),('SearchDoServerSearch',2,'Tap to search the server.'),
 ('SearchErrorTryLater',1,'La recherche a échoué. Réessayez plus tard.'),('SearchErrorTryLater',2,'The search failed. Try again later.'),
 ('SearchFieldHint',1,'Rechercher'),('SearchFieldHint',2,'Search'),('SearchLocalResult',1,'{0} résultats'),('SearchLocalResult',2,'{0} results'),
 ('SearchLocalSingleResult',1,'{0} résultat'),('SearchLocalSingleResult',2,'{0} result'),
 ('SearchRegionResultSubTitle',1,'Région'),('SearchRegionResultSubTitle',2,'Region'),
 ('SearchRemoteServer',1,'Recherche sur le serveur…'),('SearchRemoteServer',2,'Searching the server…'),
 ('SendComment',1,'Envoyer'),('SendComment',2,'Send'),('Settings',1,'Paramètres'),('Settings',2,'Settings'),
 ('SettingsLanguageAutomatic',1,'Automatique'),('SettingsLanguageAutomatic',2,'Automatic'),
 ('SettingsLanguageEnglish',1,'English'),('SettingsLanguageEnglish',2,'English'),
 ('SettingsLanguageFrench',1,'Français'),('SettingsLanguageFrench',2,'Français'),
 ('SettingsLanguageKey',1,'Langue'),('SettingsLanguageKey',2,'Language'),
 ('SettingsMetricAutomatic',1,'Automatique'),('SettingsMetricAutomatic',2,'Automatic'),
 ('SettingsMetricKey',1,'Unité de distance'),('SettingsMetricKey',2,'Distance unit'),
 ('SettingsMetricKm',1,'Kilomètres'),('SettingsMetricKm',2,'Kilometres'),('SettingsMetricMile',1,'Milles'),('SettingsMetricMile',2,'Miles'),
 ('SlideshowCameraCallout',1,'Point de vue du photographe'),('SlideshowCameraCallout',2,'Where the photo was taken'),
 ('SlideshowPoiCallout',1,'Sujet de la photo'),('SlideshowPoiCallout',2,'Photo subject'),
 ('SocialNetworkFacebookUrl',1,'http://mobileserver.example/social/facebook?lang=fr'),('SocialNetworkFacebookUrl',2,'http://mobileserver.example/social/facebook?lang=en'),
 ('SocialNetworkTwitterUrl',1,'http://mobileserver.example/social/twitter?lang=fr'),('SocialNetworkTwitterUrl',2,'http://mobileserver.example/social/twitter?lang=en'),
 ('SortByCategory',1,'Catégorie'),('SortByCategory',2,'Category'),('SortByDistance',1,'Distance'),('SortByDistance',2,'Distance'),
 ('SortByName',1,'Nom'),('SortByName',2,'Name'),('SortByPrice',1,'Prix'),('SortByPrice',2,'Price'),
 ('SortByRating',1,'Classification'),('SortByRating',2,'Rating'),('SortByType',1,'Type'),('SortByType',2,'Type'),
 ('SupportEmailCc',1,'equipe@gardanex.example'),('SupportEmailCc',2,'equipe@gardanex.example'),
 ('SupportEmailRecipient',1,'soutien@gardanex.example'),('SupportEmailRecipient',2,'soutien@gardanex.example'),
 ('SysCall',1,'Appeler'),('SysCall',2,'Call'),('SysCancel',1,'Annuler'),('SysCancel',2,'Cancel'),
 ('SysCloseAndCall',1,'Quitter l''application et appeler'),('SysCloseAndCall',2,'Leave the app and call'),
 ('SysCloseAndNavigate',1,'Quitter l''application pour l''itinéraire vers'),('SysCloseAndNavigate',2,'Leave the app for directions to'),
 ('SysEmailCreateAccount',1,'Aucun compte de courriel. Voulez-vous en configurer un ?'),('SysEmailCreateAccount',2,'No e-mail account. Do you want to set one up?'),
 ('SysNavigate',1,'Itinéraire'),('SysNavigate',2,'Directions'),
 ('SysMile',1,'mille'),('SysMile',2,'mile'),('SysMiles',1,'milles'),('SysMiles',2,'miles'),
 ('SysNoConnectionBody',1,'Aucune connexion Internet.'),('SysNoConnectionBody',2,'No Internet connection.'),('SysOK',1,'OK'),('SysOK',2,'OK'),
 ('TabAvis',1,'Avis'),('TabAvis',2,'Reviews'),('TabCredits',1,'Crédits'),('TabCredits',2,'Credits'),('TabHelp',1,'Aide'),('TabHelp',2,'Help'),
 ('TabInfo',1,'Info'),('TabInfo',2,'Info'),('TabList',1,'Liste'),('TabList',2,'List'),('TabMap',1,'Carte'),('TabMap',2,'Map'),
 ('TabTrailStationsTitle',1,'Arrêts'),('TabTrailStationsTitle',2,'Stops'),
 ('UpdateLater',1,'Plus tard'),('UpdateLater',2,'Later'),
 ('UpdateNewMap',1,'Une carte hors ligne de {0} Ko est offerte.'),('UpdateNewMap',2,'An offline map of {0} KB is available.'),
 ('UrlNotConnected',1,'Une connexion Internet est requise pour ouvrir cette page.'),('UrlNotConnected',2,'An Internet connection is required to open this page.');

-- attributes, in ascending id order (AttributeList reads them as a sorted list);
-- ParentCSVList runs from the root down to the direct parent; [Order] ranks the classifications
INSERT INTO Attribute (AttributeId, ParentCSVList, [Order]) VALUES
 (1,NULL,1),(2,'1',1),(3,'1',2),(100,NULL,1),(101,'100',1),(102,'100,101',1),(103,'100,101',2),(201,NULL,1),(202,'201',1),
 (203,'201',2),(301,NULL,1),(302,'301',1),(303,'301',2),(401,NULL,1),(402,'401',1),(501,NULL,1),(502,'501',1),(503,'501',2),
 (601,NULL,1),(602,'601',1),(603,'601',2),(604,'601',3),(701,NULL,1),(702,'701',1),(704,'701',2),(801,NULL,1),(802,'801',2),
 (803,'801',3),(804,'801',4),(805,'801',5),(806,'801',1),(900,NULL,1),(902,'900',1),(903,'900,902',1),(934,'900',2),(1000,NULL,1),(1001,'1000',1),
 (1100,NULL,1),(1101,'1100',1),(1102,'1100',2),(1200,NULL,1),(1201,'1200',1),(1202,'1200',2),(1300,NULL,1),(1301,'1300',1),
 (1302,'1300',2),(1500,NULL,1),(1600,NULL,1),(1700,NULL,1),(2001,NULL,1),(5301,NULL,1),(5302,'5301',1),(5800,NULL,1),(5801,'5800',1);
INSERT INTO AttributeLocalize VALUES
 (1,1,'Région'),(1,2,'Region'),(2,1,'Québec'),(2,2,'Québec'),(3,1,'Charlevoix'),(3,2,'Charlevoix'),
 (100,1,'Activités'),(100,2,'Activities'),(101,1,'Type d''activité'),(101,2,'Activity type'),(102,1,'Musée'),(102,2,'Museum'),
 (103,1,'Parc'),(103,2,'Park'),(201,1,'Catégorie'),(201,2,'Category'),(202,1,'Festival'),(202,2,'Festival'),
 (203,1,'Spectacle'),(203,2,'Show'),(301,1,'Cuisine'),(301,2,'Cuisine'),(302,1,'Française'),(302,2,'French'),
 (303,1,'Italienne'),(303,2,'Italian'),(401,1,'Services'),(401,2,'Services'),(402,1,'Terrasse'),(402,2,'Terrace'),
 (501,1,'Type de restauration'),(501,2,'Restaurant type'),(502,1,'Bistro'),(502,2,'Bistro'),(503,1,'Pizzeria'),(503,2,'Pizzeria'),
 (601,1,'Prix'),(601,2,'Price'),(602,1,';25'),(602,2,';25'),(603,1,'25;50'),(603,2,'25;50'),(604,1,'50;'),(604,2,'50;'),
 (701,1,'Type d''hébergement'),(701,2,'Lodging type'),(702,1,'Hôtel'),(702,2,'Hotel'),(704,1,'Gîte'),(704,2,'Bed and breakfast'),
 (801,1,'Classification'),(801,2,'Rating'),(802,1,'2 étoiles'),(802,2,'2 stars'),(803,1,'3 étoiles'),(803,2,'3 stars'),
 (804,1,'4 étoiles'),(804,2,'4 stars'),(805,1,'5 étoiles'),(805,2,'5 stars'),(806,1,'1 étoile'),(806,2,'1 star'),(900,1,'Magasinage'),(900,2,'Shopping'),(902,1,'Boutique'),(902,2,'Store'),
 (903,1,'Vêtements'),(903,2,'Clothing'),(934,1,'Grand magasin'),(934,2,'Department store'),
 (1000,1,'Information touristique'),(1000,2,'Tourist information'),(1001,1,'Bureau d''accueil'),(1001,2,'Welcome centre'),
 (1100,1,'Commerces'),(1100,2,'Stores'),(1101,1,'Mode'),(1101,2,'Fashion'),(1102,1,'Café'),(1102,2,'Café'),
 (1200,1,'Se rendre'),(1200,2,'Getting here'),(1201,1,'En voiture'),(1201,2,'By car'),(1202,1,'En avion'),(1202,2,'By plane'),
 (1300,1,'Se déplacer'),(1300,2,'Moving around'),(1301,1,'Transport en commun'),(1301,2,'Public transit'),(1302,1,'À vélo'),(1302,2,'By bike'),
 (1500,1,'Restauration'),(1500,2,'Dining'),(1600,1,'Hébergement'),(1600,2,'Lodging'),(1700,1,'Boutiques'),(1700,2,'Shops'),
 (2001,1,'Avis'),(2001,2,'Reviews'),(5301,1,'Langues parlées'),(5301,2,'Spoken languages'),(5302,1,'Français'),(5302,2,'French'),
 (5800,1,'Prix d''entrée'),(5800,2,'Admission'),(5801,1,'Gratuit'),(5801,2,'Free');

-- menus (MenuTypeId); ids of MenuEnum/CustomMenuEnum where they pick an icon. Home shows the top level and
-- the children of parent menus (type 1); 30 is the region menu root (109), its children make each region's menu.
-- A place menu's AttributeCSVList holds root ids of AttributeRootEnum: it selects the menu's places (those with the
-- roots or their children) and files an imported favourite under the first menu holding its attribute or its parent
INSERT INTO Menu (MenuId, MenuTypeId, ParentId, [Order], RegionId, AttributeCSVList, InactiveInRegionCSVList) VALUES
 (1,2,NULL,1,NULL,'501',NULL),(2,3,NULL,2,NULL,'701',NULL),(3,1,NULL,3,NULL,NULL,NULL),(4,5,3,1,NULL,'101',NULL),
 (6,6,NULL,4,NULL,'201',NULL),(7,1,NULL,6,NULL,NULL,NULL),(9,104,NULL,7,NULL,NULL,NULL),
 (10,115,NULL,8,NULL,NULL,NULL),(11,108,NULL,10,NULL,NULL,NULL),(12,1,NULL,5,NULL,NULL,NULL),
 (13,101,NULL,11,NULL,NULL,NULL),(14,107,3,2,NULL,NULL,NULL),(18,1,NULL,9,NULL,NULL,NULL),
 (30,109,NULL,99,NULL,NULL,NULL),(31,2,30,1,NULL,'501',NULL),(32,5,30,2,NULL,'101',NULL),
 (33,3,30,3,NULL,'701',NULL),(34,6,30,4,NULL,'201','2'),(40,8,3,4,1,NULL,NULL),(41,8,3,5,2,NULL,NULL),
 (42,116,3,3,NULL,NULL,NULL),(43,4,12,1,NULL,'902,934',NULL),(44,102,12,2,NULL,NULL,NULL),
 (45,105,7,1,NULL,NULL,NULL),(46,110,7,2,NULL,NULL,NULL),(47,111,7,3,NULL,NULL,NULL),(48,103,7,4,NULL,NULL,NULL),
 (49,112,7,5,NULL,NULL,NULL),(50,113,18,1,NULL,NULL,NULL),(51,114,18,2,NULL,NULL,NULL),
 (52,117,18,3,NULL,NULL,NULL);
UPDATE Menu SET Icon = (SELECT b FROM img);
INSERT INTO MenuLocalize VALUES
 (1,1,'Restaurants'),(1,2,'Restaurants'),(2,1,'Hébergement'),(2,2,'Lodging'),
 (3,1,'Découvrir'),(3,2,'Discover'),(4,1,'Attraits'),(4,2,'Attractions'),(6,1,'Événements'),(6,2,'Events'),
 (7,1,'Infos utiles'),(7,2,'Useful info'),(9,1,'Diaporamas'),(9,2,'Slideshows'),
 (10,1,'Favoris'),(10,2,'Favourites'),(11,1,'Paramètres'),(11,2,'Settings'),
 (12,1,'Magasinage'),(12,2,'Shopping'),(13,1,'À propos'),(13,2,'About'),
 (14,1,'Incontournables'),(14,2,'Must-see'),(18,1,'Suivez-nous'),(18,2,'Follow us'),
 (30,1,'Menu régional'),(30,2,'Region menu'),(31,1,'Restaurants'),(31,2,'Restaurants'),
 (32,1,'Attraits'),(32,2,'Attractions'),(33,1,'Hébergement'),(33,2,'Lodging'),
 (34,1,'Événements'),(34,2,'Events'),(40,1,'Québec'),(40,2,'Québec'),(41,1,'Charlevoix'),(41,2,'Charlevoix'),
 (42,1,'Salles de spectacle'),(42,2,'Theatres'),(43,1,'Boutiques'),(43,2,'Stores'),
 (44,1,'Rues commerciales'),(44,2,'Shopping streets'),(45,1,'FAQ'),(45,2,'FAQ'),
 (46,1,'Se rendre'),(46,2,'Getting here'),(47,1,'Se déplacer'),(47,2,'Moving around'),
 (48,1,'Bureaux d''information'),(48,2,'Tourist offices'),(49,1,'Toilettes publiques'),(49,2,'Public washrooms'),
 (50,1,'Facebook'),(50,2,'Facebook'),(51,1,'Twitter'),(51,2,'Twitter'),
 (52,1,'Nos applications'),(52,2,'Our apps');

-- regions: 1 and 2 (type 1), shopping streets 11 and 12 (type 101, LRQ)
INSERT INTO Region VALUES (1,1,46.8139,-71.2080,NULL,NULL,'418 555-0100',1),(2,1,47.5500,-70.4000,NULL,NULL,'418 555-0200',2),
 (11,101,46.8110,-71.2190,NULL,NULL,NULL,1),(12,101,46.8140,-71.2270,NULL,NULL,NULL,2);
UPDATE Region SET Thumbnail = (SELECT b FROM img), Image = (SELECT b FROM img);
INSERT INTO RegionLocalize (RegionId, LanguageId, Title, Summary, Detail, URL) VALUES
 (1,1,'Québec','Capitale-Nationale','<p>La ville de Québec et ses environs.</p>','http://www.example.org/fr/quebec'),
 (1,2,'Québec','Capital region','<p>Québec City and its surroundings.</p>','http://www.example.org/en/quebec'),
 (2,1,'Charlevoix','Entre fleuve et montagnes','<p>Villages, falaises et baleines.</p>','http://www.example.org/fr/charlevoix'),
 (2,2,'Charlevoix','Between river and mountains','<p>Villages, cliffs and whales.</p>','http://www.example.org/en/charlevoix'),
 (11,1,'Rue Saint-Jean','Boutiques et cafés',NULL,NULL),(11,2,'Saint-Jean Street','Shops and cafés',NULL,NULL),
 (12,1,'Rue Saint-Joseph','Mode et design',NULL,NULL),(12,2,'Saint-Joseph Street','Fashion and design',NULL,NULL);
INSERT INTO RegionZoneCoordinate VALUES (1,1,47.10,-71.60),(1,2,47.10,-70.90),(1,3,46.60,-70.90),(1,4,46.60,-71.60),
 (2,1,47.90,-70.90),(2,2,47.90,-69.90),(2,3,47.20,-69.90),(2,4,47.20,-70.90),
 (11,1,46.8120,-71.2230),(11,2,46.8120,-71.2150),(11,3,46.8100,-71.2150),(11,4,46.8100,-71.2230),
 (12,1,46.8150,-71.2310),(12,2,46.8150,-71.2230),(12,3,46.8130,-71.2230),(12,4,46.8130,-71.2310);
INSERT INTO Slide VALUES (1,NULL,NULL),(2,NULL,NULL);
UPDATE Slide SET Image = (SELECT b FROM img);

-- places (PlaceTypeId): 1 restaurant, 2 lodging, 3 shop, 4 attraction, 5 event venue, 101 tourist office,
-- 102 must-see, 104 washroom, 105 theatre; attribute 2001 turns the reviews tab on. A detail shows Detail (and an
-- alternate description, extension key 2) as plain text, but a must-see place's as HTML
INSERT INTO Place (PlaceId, PlaceTypeId, RegionId, Latitude, Longitude, AttributeCSVList, HasSummaryExtension, ImageUrl,
  Phone, TollFreePhone, Email, PostalCode, ExternalId) VALUES
 (1001,1,1,46.8123,-71.2145,'2,302,402,502,602,2001,5302',1,'http://mobileserver.example/images/bistro.png','418 555-0101',NULL,'info@bistro.example','G1R 1A1','R-1001'),
 (1002,1,1,46.8101,-71.2080,'2,303,503,603',0,'http://mobileserver.example/images/pizzeria.png','418 555-0102',NULL,NULL,'G1R 1A2','R-1002'),
 (1011,2,1,46.8110,-71.2060,'2,702,804,2001',0,'http://mobileserver.example/images/hotel.png','418 555-0111','1 800 555-0111',NULL,'G1R 2B1','H-1011'),
 (1012,2,2,47.4400,-70.5000,'3,704,803',0,NULL,'418 555-0112',NULL,'gite@example.org','G0A 1A1','H-1012'),
 (1021,3,1,46.8080,-71.2150,'2,903',0,NULL,'418 555-0121',NULL,NULL,'G1R 3C1','S-1021'),
 (1022,3,2,47.4300,-70.5100,'3,934',0,NULL,'418 555-0122',NULL,NULL,'G0A 1A2','S-1022'),
 (1031,4,1,46.8080,-71.2200,'2,102,2001',0,'http://mobileserver.example/images/musee.png','418 555-0131',NULL,NULL,'G1R 4D1','A-1031'),
 (1032,4,1,46.8030,-71.2150,'2,103',0,'http://mobileserver.example/images/parc.png','418 555-0132',NULL,NULL,'G1R 4D2','A-1032'),
 (1041,101,1,46.8130,-71.2110,'2,1001',0,NULL,'418 555-0141','1 877 555-0141',NULL,'G1R 5E1','B-1041'),
 (1042,101,2,47.4350,-70.5050,'3,1001',0,NULL,'418 555-0142',NULL,NULL,'G0A 1A3','B-1042'),
 (1051,102,1,46.8120,-71.2050,'2',0,'http://mobileserver.example/images/chateau.png','418 555-0151',NULL,NULL,'G1R 6F1','M-1051'),
 (1052,102,2,47.4200,-70.4800,'3',0,'http://mobileserver.example/images/falaises.png',NULL,NULL,NULL,'G0A 1A4','M-1052'),
 (1061,104,1,46.8125,-71.2070,'2',0,NULL,NULL,NULL,NULL,NULL,NULL),(1062,104,1,46.8090,-71.2120,'2',0,NULL,NULL,NULL,NULL,NULL,NULL),
 (1071,105,1,46.8095,-71.2130,'2',0,NULL,'418 555-0171',NULL,NULL,'G1R 7G1','T-1071'),
 (1072,105,2,47.4380,-70.5020,'3',0,NULL,'418 555-0172',NULL,NULL,'G0A 1A5','T-1072'),
 (1081,5,1,46.8150,-71.2100,NULL,0,NULL,NULL,NULL,NULL,'G1R 8H1',NULL),(1082,5,2,47.4360,-70.5010,NULL,0,NULL,NULL,NULL,NULL,'G0A 1A6',NULL),
 (1091,3,11,46.8112,-71.2200,'1101',0,NULL,'418 555-0191',NULL,NULL,'G1R 1B1','L-1091'),
 (1092,3,11,46.8108,-71.2170,'1102',0,NULL,'418 555-0192',NULL,NULL,'G1R 1B2','L-1092'),
 (1093,3,12,46.8140,-71.2280,'1101',0,NULL,'418 555-0193',NULL,NULL,'G1K 1C1','L-1093');
UPDATE Place SET Thumbnail = (SELECT b FROM img), Image = (SELECT b FROM img) WHERE PlaceTypeId IN (1,2,3,4,102,105);
INSERT INTO PlaceLocalize VALUES
 (1001,1,'Le Petit Bistro','Cuisine du marché','Bistro de quartier, produits locaux.','12, rue Saint-Jean',NULL,'Québec','QC','http://www.example.org/fr/bistro'),
 (1001,2,'Le Petit Bistro','Market cuisine','Neighbourhood bistro, local produce.','12 Saint-Jean Street',NULL,'Québec','QC','http://www.example.org/en/bistro'),
 (1002,1,'Pizzeria du Port','Pizzas au four à bois','Pâte maison.','8, rue Dalhousie',NULL,'Québec','QC',NULL),
 (1002,2,'Harbour Pizzeria','Wood-oven pizzas','Home-made dough.','8 Dalhousie Street',NULL,'Québec','QC',NULL),
 (1011,1,'Hôtel du Fort','Au cœur du Vieux-Québec','42 chambres avec vue.','5, rue du Fort',NULL,'Québec','QC','http://www.example.org/fr/hotel'),
 (1011,2,'Hotel du Fort','In the heart of Old Québec','42 rooms with a view.','5 du Fort Street',NULL,'Québec','QC','http://www.example.org/en/hotel'),
 (1012,1,'Gîte des Érables','Gîte familial','Cinq chambres, petit-déjeuner compris.','30, rue Principale',NULL,'Baie-Saint-Paul','QC',NULL),
 (1012,2,'Maple Inn','Family bed and breakfast','Five rooms, breakfast included.','30 Principale Street',NULL,'Baie-Saint-Paul','QC',NULL),
 (1021,1,'Boutique Exemple','Vêtements d''ici','Créateurs québécois.','40, côte de la Fabrique',NULL,'Québec','QC',NULL),
 (1021,2,'Example Shop','Local clothing','Québec designers.','40 Côte de la Fabrique',NULL,'Québec','QC',NULL),
 (1022,1,'Magasin général','Grand magasin d''antan','De tout, depuis 1890.','2, rue Saint-Jean-Baptiste',NULL,'Baie-Saint-Paul','QC',NULL),
 (1022,2,'General Store','Old-time department store','A bit of everything since 1890.','2 Saint-Jean-Baptiste Street',NULL,'Baie-Saint-Paul','QC',NULL),
 (1031,1,'Musée Exemple','Histoire et art','Collections permanentes et expositions.','1, place de l''Église',NULL,'Québec','QC','http://www.example.org/fr/musee'),
 (1031,2,'Example Museum','History and art','Permanent collections and exhibitions.','1 Place de l''Église',NULL,'Québec','QC','http://www.example.org/en/museum'),
 (1032,1,'Parc des Plaines','Grand parc urbain','Sentiers et belvédères.','835, avenue Laurier',NULL,'Québec','QC',NULL),
 (1032,2,'Plains Park','Large city park','Trails and lookouts.','835 Laurier Avenue',NULL,'Québec','QC',NULL),
 (1041,1,'Centre Infotouriste','Accueil et information','Cartes, conseils et réservations.','12, rue Sainte-Anne',NULL,'Québec','QC',NULL),
 (1041,2,'Infotouriste Centre','Welcome and information','Maps, advice and bookings.','12 Sainte-Anne Street',NULL,'Québec','QC',NULL),
 (1042,1,'Bureau touristique de Charlevoix','Accueil régional',NULL,'444, boulevard Mgr-De Laval',NULL,'Baie-Saint-Paul','QC',NULL),
 (1042,2,'Charlevoix Tourist Office','Regional welcome',NULL,'444 Mgr-De Laval Boulevard',NULL,'Baie-Saint-Paul','QC',NULL),
 (1051,1,'Château Exemple','L''emblème de la ville','<p>Vue sur le fleuve depuis la <a href="http://www.example.org/fr/terrasse">terrasse</a>.</p>','1, rue des Carrières',NULL,'Québec','QC',NULL),
 (1051,2,'Example Castle','The city''s landmark','<p>River view from the <a href="http://www.example.org/en/boardwalk">boardwalk</a>.</p>','1 des Carrières Street',NULL,'Québec','QC',NULL),
 (1052,1,'Falaises de Charlevoix','Panorama sur le fleuve','<p>Belvédère ouvert toute l''année.</p>','Route 362',NULL,'Les Éboulements','QC',NULL),
 (1052,2,'Charlevoix Cliffs','River panorama','<p>Lookout open all year.</p>','Route 362',NULL,'Les Éboulements','QC',NULL),
 (1061,1,'Toilettes du Vieux-Port','Accès gratuit',NULL,'100, quai Saint-André',NULL,'Québec','QC',NULL),
 (1061,2,'Old Port washrooms','Free access',NULL,'100 Saint-André Wharf',NULL,'Québec','QC',NULL),
 (1062,1,'Toilettes de la place d''Youville','Accès gratuit',NULL,'Place d''Youville',NULL,'Québec','QC',NULL),
 (1062,2,'Place d''Youville washrooms','Free access',NULL,'Place d''Youville',NULL,'Québec','QC',NULL),
 (1071,1,'Théâtre Exemple','Théâtre et humour','450 places.','269, boulevard René-Lévesque',NULL,'Québec','QC',NULL),
 (1071,2,'Example Theatre','Drama and comedy','450 seats.','269 René-Lévesque Boulevard',NULL,'Québec','QC',NULL),
 (1072,1,'Salle de la Baie','Musique et chanson',NULL,'11, rue Forget',NULL,'Baie-Saint-Paul','QC',NULL),
 (1072,2,'Bay Hall','Music and songs',NULL,'11 Forget Street',NULL,'Baie-Saint-Paul','QC',NULL),
 (1081,1,'Parc de la Francophonie','Lieu de l''événement',NULL,'Rue Pierre-Olivier-Chauveau',NULL,'Québec','QC',NULL),
 (1081,2,'Francophonie Park','Event venue',NULL,'Pierre-Olivier-Chauveau Street',NULL,'Québec','QC',NULL),
 (1082,1,'Quai de Baie-Saint-Paul','Lieu de l''événement',NULL,'Rue du Quai',NULL,'Baie-Saint-Paul','QC',NULL),
 (1082,2,'Baie-Saint-Paul Wharf','Event venue',NULL,'du Quai Street',NULL,'Baie-Saint-Paul','QC',NULL),
 (1091,1,'Mode Saint-Jean','Prêt-à-porter',NULL,'780, rue Saint-Jean',NULL,'Québec','QC',NULL),
 (1091,2,'Mode Saint-Jean','Ready-to-wear',NULL,'780 Saint-Jean Street',NULL,'Québec','QC',NULL),
 (1092,1,'Café du Faubourg','Torréfacteur',NULL,'815, rue Saint-Jean',NULL,'Québec','QC',NULL),
 (1092,2,'Faubourg Café','Coffee roaster',NULL,'815 Saint-Jean Street',NULL,'Québec','QC',NULL),
 (1093,1,'Atelier Saint-Joseph','Mode et design',NULL,'500, rue Saint-Joseph Est',NULL,'Québec','QC',NULL),
 (1093,2,'Atelier Saint-Joseph','Fashion and design',NULL,'500 Saint-Joseph Street East',NULL,'Québec','QC',NULL);
-- one PlaceAttribute row per id of each place's AttributeCSVList
INSERT INTO PlaceAttribute WITH RECURSIVE s(id, a, rest) AS (
  SELECT PlaceId, NULL, AttributeCSVList || ',' FROM Place WHERE AttributeCSVList IS NOT NULL
  UNION ALL SELECT id, CAST(substr(rest, 1, instr(rest, ',') - 1) AS INT), substr(rest, instr(rest, ',') + 1) FROM s WHERE rest <> '')
 SELECT id, a FROM s WHERE a IS NOT NULL;

-- extensions (ExtensionTypeId 1 Pdf .. 7 Text; ExtensionKeyId as in ExtensionKeyEnum); LanguageId NULL = every language
INSERT INTO Extension (ExtensionId, ExtensionTypeId, ExtensionKeyId, LanguageId, Text, [Sort], ParentId, IncludeInSummary) VALUES
 (8001,NULL,3,NULL,NULL,1,NULL,1),
 (8002,2,4,NULL,'http://mobileserver.example/images/bistro-1.png',1,NULL,0),(8003,2,4,NULL,'http://mobileserver.example/images/bistro-2.png',2,NULL,0),
 (8004,7,6,NULL,'Photo : Studio Exemple',1,NULL,0),
 (8005,7,5,NULL,'Bistro',1,NULL,0),
 (8007,7,2,1,'Menu du jour à 25 $.',1,NULL,0),(8008,7,2,2,'$25 set menu every day.',1,NULL,0),
 (8011,6,11,NULL,'42',1,NULL,0),
 (8021,7,8,1,'Lun-Sam : 10 h à 18 h/nDim : 12 h à 17 h',1,NULL,0),(8022,7,8,2,'Mon-Sat: 10 am to 6 pm/nSun: noon to 5 pm',1,NULL,0),
 (8031,7,8,1,'Mar-Dim : 10 h à 17 h',1,NULL,0),(8032,7,8,2,'Tue-Sun: 10 am to 5 pm',1,NULL,0),
 (8033,7,10,1,'Lundi',1,NULL,0),(8034,7,10,2,'Monday',1,NULL,0),(8035,7,6,NULL,'Photo : Musée Exemple',1,NULL,0),
 (8036,2,4,NULL,'http://mobileserver.example/images/musee-1.png',1,NULL,0),
 (8041,7,16,1,'Été : 9 h à 19 h',1,NULL,0),(8042,7,16,1,'Hiver : 10 h à 17 h',2,NULL,0),(8043,7,16,2,'Summer: 9 am to 7 pm',1,NULL,0),
 (8044,7,16,2,'Winter: 10 am to 5 pm',2,NULL,0),
 (8051,4,17,NULL,'46.8100',1,NULL,0),(8052,4,18,NULL,'-71.2020',1,NULL,0),(8053,7,6,NULL,'Photo : Studio Exemple',1,NULL,0),
 (8101,7,12,1,'Tous les jours',1,NULL,1),(8102,7,13,1,'19 h',1,8101,0),(8103,7,14,1,'23 h',1,8102,0),
 (8104,7,12,2,'Every day',1,NULL,1),(8105,7,13,2,'7 pm',1,8104,0),(8106,7,14,2,'11 pm',1,8105,0),
 (8107,7,9,1,'Gratuit',1,NULL,0),(8108,7,9,2,'Free',1,NULL,0),(8109,7,15,1,'Apportez une chaise.',1,NULL,0),(8110,7,15,2,'Bring a chair.',1,NULL,0),
 (8111,7,12,1,'Du jeudi au dimanche',1,NULL,1),(8112,7,12,2,'Thursday to Sunday',1,NULL,1),(8113,7,9,NULL,'35 $',1,NULL,0),
 (8201,7,5,1,'À découvrir',1,NULL,0),(8202,7,0,1,'Le Vieux-Québec',1,8201,0),(8203,7,0,1,'Patrimoine mondial de l''UNESCO',1,8202,0),
 (8204,7,5,2,'Things to see',1,NULL,0),(8205,7,0,2,'Old Québec',1,8204,0),(8206,7,0,2,'UNESCO World Heritage site',1,8205,0),
 (8207,2,4,NULL,'http://mobileserver.example/images/quebec-1.png',1,NULL,0),(8208,2,4,NULL,'http://mobileserver.example/images/quebec-2.png',2,NULL,0),
 (8211,7,5,1,'Paysages',1,NULL,0),(8212,7,0,1,'Réserve mondiale de la biosphère',1,8211,0),
 (8213,7,5,2,'Landscapes',1,NULL,0),(8214,7,0,2,'World biosphere reserve',1,8213,0),
 (8215,2,4,NULL,'http://mobileserver.example/images/charlevoix-1.png',1,NULL,0);
UPDATE Extension SET Binary = (SELECT b FROM img) WHERE ExtensionKeyId = 3;
INSERT INTO PlaceExtension VALUES (1001,8001,NULL),(1001,8002,NULL),(1001,8003,NULL),(1001,8004,NULL),(1001,8005,302),
 (1001,8007,302),(1001,8008,302),(1011,8011,NULL),(1021,8021,NULL),(1021,8022,NULL),(1031,8031,NULL),(1031,8032,NULL),(1031,8033,NULL),
 (1031,8034,NULL),(1031,8035,NULL),(1031,8036,NULL),(1041,8041,NULL),(1041,8042,NULL),(1041,8043,NULL),(1041,8044,NULL),(1051,8051,NULL),(1051,8052,NULL),(1051,8053,NULL);
INSERT INTO RegionExtension VALUES (1,8201),(1,8202),(1,8203),(1,8204),(1,8205),(1,8206),(1,8207),(1,8208),
 (2,8211),(2,8212),(2,8213),(2,8214),(2,8215);

-- posts (PostTypeId): 1 event, 101 FAQ, 102 getting here, 103 moving around; published 2020-01-01. An event's Detail
-- shows as plain text, a useful-info page's as HTML
INSERT INTO Post (PostId, PostTypeId, RegionId, [Order], IsCanceled, AttributeCSVList, PublicationDate, ImageUrl, Phone, ExternalId) VALUES
 (2001,1,NULL,1,0,'202,5801',0,'http://mobileserver.example/images/festival.png','418 555-0201','E-2001'),
 (2002,1,NULL,2,0,'203',0,NULL,'418 555-0202','E-2002'),
 (2003,1,NULL,3,1,'203',0,NULL,NULL,'E-2003'),
 (3001,101,NULL,1,0,NULL,0,NULL,NULL,'F-3001'),(3002,101,NULL,2,0,NULL,0,NULL,NULL,'F-3002'),
 (3011,102,NULL,1,0,'1201',0,NULL,NULL,'F-3011'),(3012,102,NULL,2,0,'1202',0,NULL,NULL,'F-3012'),
 (3021,103,NULL,1,0,'1301',0,NULL,NULL,'F-3021'),(3022,103,NULL,2,0,'1302',0,NULL,NULL,'F-3022');
UPDATE Post SET PublicationDate = (SELECT y2020 FROM t);
UPDATE Post SET Thumbnail = (SELECT b FROM img), Image = (SELECT b FROM img) WHERE PostTypeId = 1;
INSERT INTO PostLocalize VALUES
 (2001,1,'Festival Exemple','Musique en plein air','Concerts gratuits tous les soirs.','http://www.example.org/fr/festival','Apportez une chaise.'),
 (2001,2,'Example Festival','Open-air music','Free concerts every evening.','http://www.example.org/en/festival','Bring a chair.'),
 (2002,1,'Soirées du quai','Spectacles au bord de l''eau','Chanson et humour.',NULL,NULL),
 (2002,2,'Wharf Nights','Shows by the water','Songs and comedy.',NULL,NULL),
 (2003,1,'Grand concert','Concert annulé','Le concert est annulé.',NULL,NULL),
 (2003,2,'Grand Concert','Cancelled concert','The concert is cancelled.',NULL,NULL),
 (3001,1,'Quand visiter Québec ?',NULL,'<p>Toute l''année : festivals l''été, carnaval l''hiver.</p>',NULL,NULL),
 (3001,2,'When should I visit Québec City?',NULL,'<p>All year round: festivals in summer, carnival in winter.</p>',NULL,NULL),
 (3002,1,'Où changer de l''argent ?',NULL,'<p>Dans les banques et bureaux de change du centre-ville.</p>',NULL,NULL),
 (3002,2,'Where can I change money?',NULL,'<p>At downtown banks and exchange offices.</p>',NULL,NULL),
 (3011,1,'Par la route',NULL,'<p>Autoroutes 20 et 40.</p>',NULL,NULL),(3011,2,'By road',NULL,'<p>Highways 20 and 40.</p>',NULL,NULL),
 (3012,1,'Par avion',NULL,'<p>Aéroport international Jean-Lesage.</p>',NULL,NULL),
 (3012,2,'By plane',NULL,'<p>Jean-Lesage International Airport.</p>',NULL,NULL),
 (3021,1,'Autobus',NULL,'<p>Le réseau dessert toute la ville.</p>',NULL,NULL),(3021,2,'Buses',NULL,'<p>The network serves the whole city.</p>',NULL,NULL),
 (3022,1,'Vélo',NULL,'<p>Pistes cyclables le long du fleuve.</p>',NULL,NULL),(3022,2,'Cycling',NULL,'<p>Bike paths along the river.</p>',NULL,NULL);
INSERT INTO PostAttribute WITH RECURSIVE s(id, a, rest) AS (
  SELECT PostId, NULL, AttributeCSVList || ',' FROM Post WHERE AttributeCSVList IS NOT NULL
  UNION ALL SELECT id, CAST(substr(rest, 1, instr(rest, ',') - 1) AS INT), substr(rest, instr(rest, ',') + 1) FROM s WHERE rest <> '')
 SELECT id, a FROM s WHERE a IS NOT NULL;
INSERT INTO PostPlace VALUES (2001,1081),(2002,1082),(2003,1071),(2003,1081);
INSERT INTO PostExtension VALUES (2001,8101),(2001,8102),(2001,8103),(2001,8104),(2001,8105),(2001,8106),(2001,8107),(2001,8108),
 (2001,8109),(2001,8110),(2002,8111),(2002,8112),(2002,8113);
-- each event runs from 1 January to 30 December of every year 2020 to 2099: every 31 December has no event
INSERT INTO PostScheduleEntry WITH RECURSIVE y(n) AS (SELECT 2020 UNION ALL SELECT n + 1 FROM y WHERE n < 2099)
 SELECT PostId * 10000 + n, PostId, (strftime('%s', n || '-01-01') + 62135596800) * 10000000,
  (strftime('%s', n || '-12-30 23:59:59') + 62135596800) * 10000000 FROM y, Post WHERE PostTypeId = 1;

-- slideshow albums: stops are places with an ImageUrl
INSERT INTO Trail VALUES (4001,NULL,NULL,NULL),(4002,NULL,NULL,NULL);
UPDATE Trail SET Thumbnail = (SELECT b FROM img), Image = (SELECT b FROM img);
INSERT INTO TrailLocalize VALUES (4001,1,'Vieux-Québec à pied','Trois arrêts','<p>Circuit dans la vieille ville.</p>'),
 (4001,2,'Old Québec on foot','Three stops','<p>Walking tour of the old town.</p>'),
 (4002,1,'Charlevoix en images','Deux arrêts','<p>Du fleuve aux montagnes.</p>'),
 (4002,2,'Charlevoix in pictures','Two stops','<p>From the river to the mountains.</p>');
INSERT INTO TrailPlace VALUES (4001,1051,1,'1'),(4001,1031,2,'2'),(4001,1001,3,'3'),(4002,1052,1,'1'),(4002,1032,2,'2');
-- home header pictures (MediaTypeId): 103 winter, 104 summer; blank PNGs, each of its own size (100x80, 120x96, 80x64, 60x48)
INSERT INTO Media VALUES
 (1,104,X'89504E470D0A1A0A0000000D4948445200000064000000500100000000C772ED42000000164944415478DA63F88F0C184679A3BC51DE288F6A3C00A6260C2DCE8D23770000000049454E44AE426082',NULL),
 (2,104,X'89504E470D0A1A0A0000000D4948445200000078000000600100000000FE9A8B89000000184944415478DA63F88F0A1846F9A3FC51FE287F943F22F80022309AACFB64E5460000000049454E44AE426082',NULL),
 (3,103,X'89504E470D0A1A0A0000000D4948445200000050000000400100000000A5BCCD9B000000134944415478DA63F80F070CA3CC51E650630200C6147D9F03B95EEA0000000049454E44AE426082',NULL),
 (4,103,X'89504E470D0A1A0A0000000D494844520000003C000000300100000000654524A4000000114944415478DA63F80F050CA38CA1C00000D08E7E90CB70EF540000000049454E44AE426082',NULL);
-- search index, one per language: NorleVel.Core.Mobile.SearchIndex (001_NorleVelCore/src/Mobile/SearchIndex.cs)
-- serialized with its ToBinary() under Mono, built from the rows above: SetContextScoreFactor(1, 1.0), then
-- Add(title, new SearchIndexEntity { Id, Type, SubType, Context = 1 }) for each place title (Type 1, SubType =
-- PlaceTypeId; Type 4 for the shops of a type-101 street; event venues, type 5, left out), post title (Type 2,
-- SubType = PostTypeId), region title (Type 3, SubType = RegionTypeId; streets left out) and key-5 text of a
-- PlaceExtension with an AttributeId (Type 5, SubType = AttributeId). Rebuild it when those rows change.
INSERT INTO SearchIndex VALUES (1, X'0001000000FFFFFFFF01000000000000000C020000003A67656E2C2056657273696F6E3D302E302E302E302C2043756C747572653D6E65757472616C2C205075626C69634B6579546F6B656E3D6E756C6C0501000000204E6F726C6556656C2E436F72652E4D6F62696C652E536561726368496E6465780200000005696E6465780D636F6E74657874466163746F720303D30253797374656D2E436F6C6C656374696F6E732E47656E657269632E44696374696F6E61727960325B5B53797374656D2E537472696E672C206D73636F726C69622C2056657273696F6E3D342E302E302E302C2043756C747572653D6E65757472616C2C205075626C69634B6579546F6B656E3D623737613563353631393334653038395D2C5B53797374656D2E436F6C6C656374696F6E732E47656E657269632E4C69737460315B5B53797374656D2E496E7433322C206D73636F726C69622C2056657273696F6E3D342E302E302E302C2043756C747572653D6E65757472616C2C205075626C69634B6579546F6B656E3D623737613563353631393334653038395D5D2C206D73636F726C69622C2056657273696F6E3D342E302E302E302C2043756C747572653D6E65757472616C2C205075626C69634B6579546F6B656E3D623737613563353631393334653038395D5DE10153797374656D2E436F6C6C656374696F6E732E47656E657269632E44696374696F6E61727960325B5B53797374656D2E496E7433322C206D73636F726C69622C2056657273696F6E3D342E302E302E302C2043756C747572653D6E65757472616C2C205075626C69634B6579546F6B656E3D623737613563353631393334653038395D2C5B53797374656D2E446F75626C652C206D73636F726C69622C2056657273696F6E3D342E302E302E302C2043756C747572653D6E65757472616C2C205075626C69634B6579546F6B656E3D623737613563353631393334653038395D5D02000000090300000009040000000403000000D30253797374656D2E436F6C6C656374696F6E732E47656E657269632E44696374696F6E61727960325B5B53797374656D2E537472696E672C206D73636F726C69622C2056657273696F6E3D342E302E302E302C2043756C747572653D6E65757472616C2C205075626C69634B6579546F6B656E3D623737613563353631393334653038395D2C5B53797374656D2E436F6C6C656374696F6E732E47656E657269632E4C69737460315B5B53797374656D2E496E7433322C206D73636F726C69622C2056657273696F6E3D342E302E302E302C2043756C747572653D6E65757472616C2C205075626C69634B6579546F6B656E3D623737613563353631393334653038395D5D2C206D73636F726C69622C2056657273696F6E3D342E302E302E302C2043756C747572653D6E65757472616C2C205075626C69634B6579546F6B656E3D623737613563353631393334653038395D5D040000000756657273696F6E08436F6D7061726572084861736853697A650D4B657956616C756550616972730003000308920153797374656D2E436F6C6C656374696F6E732E47656E657269632E47656E65726963457175616C697479436F6D706172657260315B5B53797374656D2E537472696E672C206D73636F726C69622C2056657273696F6E3D342E302E302E302C2043756C747572653D6E65757472616C2C205075626C69634B6579546F6B656E3D623737613563353631393334653038395D5D08D70253797374656D2E436F6C6C656374696F6E732E47656E657269632E4B657956616C75655061697260325B5B53797374656D2E537472696E672C206D73636F726C69622C2056657273696F6E3D342E302E302E302C2043756C747572653D6E65757472616C2C205075626C69634B6579546F6B656E3D623737613563353631393334653038395D2C5B53797374656D2E436F6C6C656374696F6E732E47656E657269632E4C69737460315B5B53797374656D2E496E7433322C206D73636F726C69622C2056657273696F6E3D342E302E302E302C2043756C747572653D6E65757472616C2C205075626C69634B6579546F6B656E3D623737613563353631393334653038395D5D2C206D73636F726C69622C2056657273696F6E3D342E302E302E302C2043756C747572653D6E65757472616C2C205075626C69634B6579546F6B656E3D623737613563353631393334653038395D5D5B5D3400000009050000005900000009060000000404000000E10153797374656D2E436F6C6C656374696F6E732E47656E657269632E44696374696F6E61727960325B5B53797374656D2E496E7433322C206D73636F726C69622C2056657273696F6E3D342E302E302E302C2043756C747572653D6E65757472616C2C205075626C69634B6579546F6B656E3D623737613563353631393334653038395D2C5B53797374656D2E446F75626C652C206D73636F726C69622C2056657273696F6E3D342E302E302E302C2043756C747572653D6E65757472616C2C205075626C69634B6579546F6B656E3D623737613563353631393334653038395D5D040000000756657273696F6E08436F6D7061726572084861736853697A650D4B657956616C756550616972730003000308910153797374656D2E436F6C6C656374696F6E732E47656E657269632E47656E65726963457175616C697479436F6D706172657260315B5B53797374656D2E496E7433322C206D73636F726C69622C2056657273696F6E3D342E302E302E302C2043756C747572653D6E65757472616C2C205075626C69634B6579546F6B656E3D623737613563353631393334653038395D5D08E50153797374656D2E436F6C6C656374696F6E732E47656E657269632E4B657956616C75655061697260325B5B53797374656D2E496E7433322C206D73636F726C69622C2056657273696F6E3D342E302E302E302C2043756C747572653D6E65757472616C2C205075626C69634B6579546F6B656E3D623737613563353631393334653038395D2C5B53797374656D2E446F75626C652C206D73636F726C69622C2056657273696F6E3D342E302E302E302C2043756C747572653D6E65757472616C2C205075626C69634B6579546F6B656E3D623737613563353631393334653038395D5D5B5D0200000009070000000300000009080000000405000000920153797374656D2E436F6C6C656374696F6E732E47656E657269632E47656E65726963457175616C697479436F6D706172657260315B5B53797374656D2E537472696E672C206D73636F726C69622C2056657273696F6E3D342E302E302E302C2043756C747572653D6E65757472616C2C205075626C69634B6579546F6B656E3D623737613563353631393334653038395D5D00000000070600000000010000003400000003D50253797374656D2E436F6C6C656374696F6E732E47656E657269632E4B657956616C75655061697260325B5B53797374656D2E537472696E672C206D73636F726C69622C2056657273696F6E3D342E302E302E302C2043756C747572653D6E65757472616C2C205075626C69634B6579546F6B656E3D623737613563353631393334653038395D2C5B53797374656D2E436F6C6C656374696F6E732E47656E657269632E4C69737460315B5B53797374656D2E496E7433322C206D73636F726C69622C2056657273696F6E3D342E302E302E302C2043756C747572653D6E65757472616C2C205075626C69634B6579546F6B656E3D623737613563353631393334653038395D5D2C206D73636F726C69622C2056657273696F6E3D342E302E302E302C2043756C747572653D6E65757472616C2C205075626C69634B6579546F6B656E3D623737613563353631393334653038395D5D04F7FFFFFFD50253797374656D2E436F6C6C656374696F6E732E47656E657269632E4B657956616C75655061697260325B5B53797374656D2E537472696E672C206D73636F726C69622C2056657273696F6E3D342E302E302E302C2043756C747572653D6E65757472616C2C205075626C69634B6579546F6B656E3D623737613563353631393334653038395D2C5B53797374656D2E436F6C6C656374696F6E732E47656E657269632E4C69737460315B5B53797374656D2E496E7433322C206D73636F726C69622C2056657273696F6E3D342E302E302E302C2043756C747572653D6E65757472616C2C205075626C69634B6579546F6B656E3D623737613563353631393334653038395D5D2C206D73636F726C69622C2056657273696F6E3D342E302E302E302C2043756C747572653D6E65757472616C2C205075626C69634B6579546F6B656E3D623737613563353631393334653038395D5D02000000036B65790576616C756501037E53797374656D2E436F6C6C656374696F6E732E47656E657269632E4C69737460315B5B53797374656D2E496E7433322C206D73636F726C69622C2056657273696F6E3D342E302E302E302C2043756C747572653D6E65757472616C2C205075626C69634B6579546F6B656E3D623737613563353631393334653038395D5D060A000000057065746974090B00000001F4FFFFFFF7FFFFFF060D0000000662697374726F090E00000001F1FFFFFFF7FFFFFF06100000000870697A7A65726961091100000001EEFFFFFFF7FFFFFF061300000004706F7274091400000001EBFFFFFFF7FFFFFF061600000005686F74656C091700000001E8FFFFFFF7FFFFFF061900000004666F7274091A00000001E5FFFFFFF7FFFFFF061C0000000467697465091D00000001E2FFFFFFF7FFFFFF061F00000003646573092000000001DFFFFFFFF7FFFFFF062200000007657261626C6573092300000001DCFFFFFFF7FFFFFF062500000008626F757469717565092600000001D9FFFFFFF7FFFFFF0628000000076578656D706C65092900000001D6FFFFFFF7FFFFFF062B000000076D61676173696E092C00000001D3FFFFFFF7FFFFFF062E0000000767656E6572616C092F00000001D0FFFFFFF7FFFFFF0631000000056D75736565093200000001CDFFFFFFF7FFFFFF06340000000470617263093500000001CAFFFFFFF7FFFFFF063700000007706C61696E6573093800000001C7FFFFFFF7FFFFFF063A0000000663656E747265093B00000001C4FFFFFFF7FFFFFF063D0000000C696E666F746F757269737465093E00000001C1FFFFFFF7FFFFFF064000000006627572656175094100000001BEFFFFFFF7FFFFFF06430000000B746F757269737469717565094400000001BBFFFFFFF7FFFFFF06460000000A636861726C65766F6978094700000001B8FFFFFFF7FFFFFF06490000000763686174656175094A00000001B5FFFFFFF7FFFFFF064C0000000866616C6169736573094D00000001B2FFFFFFF7FFFFFF064F00000009746F696C6574746573095000000001AFFFFFFFF7FFFFFF0652000000057669657578095300000001ACFFFFFFF7FFFFFF065500000005706C616365095600000001A9FFFFFFF7FFFFFF065800000008796F7576696C6C65095900000001A6FFFFFFF7FFFFFF065B0000000774686561747265095C00000001A3FFFFFFF7FFFFFF065E0000000573616C6C65095F00000001A0FFFFFFF7FFFFFF066100000004626169650962000000019DFFFFFFF7FFFFFF0664000000046D6F64650965000000019AFFFFFFF7FFFFFF0667000000057361696E7409680000000197FFFFFFF7FFFFFF066A000000046A65616E096B0000000194FFFFFFF7FFFFFF066D0000000463616665096E0000000191FFFFFFF7FFFFFF067000000008666175626F7572670971000000018EFFFFFFF7FFFFFF0673000000076174656C6965720974000000018BFFFFFFF7FFFFFF0676000000066A6F7365706809770000000188FFFFFFF7FFFFFF067900000008666573746976616C097A0000000185FFFFFFF7FFFFFF067C00000007736F6972656573097D0000000182FFFFFFF7FFFFFF067F00000004717561690980000000017FFFFFFFF7FFFFFF0682000000056772616E640983000000017CFFFFFFF7FFFFFF068500000007636F6E6365727409860000000179FFFFFFF7FFFFFF0688000000057175616E6409890000000176FFFFFFF7FFFFFF068B0000000776697369746572098C0000000173FFFFFFF7FFFFFF068E00000006717565626563098F0000000170FFFFFFF7FFFFFF0691000000076368616E6765720992000000016DFFFFFFF7FFFFFF069400000006617267656E740995000000016AFFFFFFF7FFFFFF06970000000370617209980000000167FFFFFFF7FFFFFF069A00000005726F757465099B0000000164FFFFFFF7FFFFFF069D000000056176696F6E099E0000000161FFFFFFF7FFFFFF06A0000000076175746F62757309A1000000015EFFFFFFF7FFFFFF06A30000000476656C6F09A40000000407000000910153797374656D2E436F6C6C656374696F6E732E47656E657269632E47656E65726963457175616C697479436F6D706172657260315B5B53797374656D2E496E7433322C206D73636F726C69622C2056657273696F6E3D342E302E302E302C2043756C747572653D6E65757472616C2C205075626C69634B6579546F6B656E3D623737613563353631393334653038395D5D00000000070800000000010000000200000003E30153797374656D2E436F6C6C656374696F6E732E47656E657269632E4B657956616C75655061697260325B5B53797374656D2E496E7433322C206D73636F726C69622C2056657273696F6E3D342E302E302E302C2043756C747572653D6E65757472616C2C205075626C69634B6579546F6B656E3D623737613563353631393334653038395D2C5B53797374656D2E446F75626C652C206D73636F726C69622C2056657273696F6E3D342E302E302E302C2043756C747572653D6E65757472616C2C205075626C69634B6579546F6B656E3D623737613563353631393334653038395D5D045BFFFFFFE30153797374656D2E436F6C6C656374696F6E732E47656E657269632E4B657956616C75655061697260325B5B53797374656D2E496E7433322C206D73636F726C69622C2056657273696F6E3D342E302E302E302C2043756C747572653D6E65757472616C2C205075626C69634B6579546F6B656E3D623737613563353631393334653038395D2C5B53797374656D2E446F75626C652C206D73636F726C69622C2056657273696F6E3D342E302E302E302C2043756C747572653D6E65757472616C2C205075626C69634B6579546F6B656E3D623737613563353631393334653038395D5D02000000036B65790576616C75650000080601000000000000000000F03F015AFFFFFF5BFFFFFF02000000000000000000E03F040B0000007E53797374656D2E436F6C6C656374696F6E732E47656E657269632E4C69737460315B5B53797374656D2E496E7433322C206D73636F726C69622C2056657273696F6E3D342E302E302E302C2043756C747572653D6E65757472616C2C205075626C69634B6579546F6B656E3D623737613563353631393334653038395D5D03000000065F6974656D73055F73697A65085F76657273696F6E07000008080809A70000000200000002000000010E0000000B00000009A8000000040000000400000001110000000B00000009A9000000020000000200000001140000000B00000009AA000000040000000400000001170000000B00000009AB0000000200000002000000011A0000000B00000009AC0000000200000002000000011D0000000B00000009AD000000020000000200000001200000000B00000009AE000000040000000400000001230000000B00000009AF000000020000000200000001260000000B00000009B0000000020000000200000001290000000B00000009B10000000A0000000A000000012C0000000B00000009B20000000200000002000000012F0000000B00000009B3000000020000000200000001320000000B00000009B4000000020000000200000001350000000B00000009B5000000020000000200000001380000000B00000009B60000000200000002000000013B0000000B00000009B70000000200000002000000013E0000000B00000009B8000000020000000200000001410000000B00000009B9000000020000000200000001440000000B00000009BA000000020000000200000001470000000B00000009BB0000000600000006000000014A0000000B00000009BC0000000200000002000000014D0000000B00000009BD000000020000000200000001500000000B00000009BE000000040000000400000001530000000B00000009BF000000020000000200000001560000000B00000009C0000000020000000200000001590000000B00000009C10000000200000002000000015C0000000B00000009C20000000200000002000000015F0000000B00000009C3000000020000000200000001620000000B00000009C4000000020000000200000001650000000B00000009C5000000020000000200000001680000000B00000009C60000000400000004000000016B0000000B00000009C70000000200000002000000016E0000000B00000009C8000000020000000200000001710000000B00000009C9000000020000000200000001740000000B00000009CA000000020000000200000001770000000B00000009CB0000000200000002000000017A0000000B00000009CC0000000200000002000000017D0000000B00000009CD000000020000000200000001800000000B00000009CE000000020000000200000001830000000B00000009CF000000020000000200000001860000000B00000009D0000000020000000200000001890000000B00000009D10000000200000002000000018C0000000B00000009D20000000200000002000000018F0000000B00000009D3000000040000000400000001920000000B00000009D4000000020000000200000001950000000B00000009D5000000020000000200000001980000000B00000009D60000000400000004000000019B0000000B00000009D70000000200000002000000019E0000000B00000009D8000000020000000200000001A10000000B00000009D9000000020000000200000001A40000000B00000009DA00000002000000020000000FA7000000040000000801010100E903000000000000000000000FA8000000040000000801010100E903000005012E01E90300000FA9000000040000000801010100EA03000000000000000000000FAA000000040000000801010100EA03000001016800250400000FAB000000040000000801010200F303000000000000000000000FAC000000040000000801010200F303000000000000000000000FAD000000040000000801010200F403000000000000000000000FAE000000040000000801010200F403000001010400080400000FAF000000040000000801010200F403000000000000000000000FB0000000040000000801010300FD03000000000000000000000FB1000000100000000801010300FD0300000101040007040000010166001B040000010169002F04000002010100D10700000000000000000000000000000000000000000000000000000FB2000000040000000801010300FE03000000000000000000000FB3000000040000000801010300FE03000000000000000000000FB40000000400000008010104000704000000000000000000000FB50000000400000008010104000804000000000000000000000FB60000000400000008010104000804000000000000000000000FB70000000400000008010165001104000000000000000000000FB80000000400000008010165001104000000000000000000000FB90000000400000008010165001204000000000000000000000FBA0000000400000008010165001204000000000000000000000FBB00000008000000080101650012040000010166001C040000030101000200000000000000000000000FBC0000000400000008010166001B04000000000000000000000FBD0000000400000008010166001C04000000000000000000000FBE0000000400000008010168002504000001016800260400000FBF0000000400000008010168002504000000000000000000000FC00000000400000008010168002604000000000000000000000FC10000000400000008010168002604000000000000000000000FC20000000400000008010169002F04000000000000000000000FC30000000400000008010169003004000000000000000000000FC40000000400000008010169003004000000000000000000000FC50000000400000008040103004304000000000000000000000FC60000000400000008040103004304000004010300450400000FC70000000400000008040103004304000000000000000000000FC80000000400000008040103004404000000000000000000000FC90000000400000008040103004404000000000000000000000FCA0000000400000008040103004504000000000000000000000FCB0000000400000008040103004504000000000000000000000FCC000000040000000802010100D107000000000000000000000FCD000000040000000802010100D207000000000000000000000FCE000000040000000802010100D207000000000000000000000FCF000000040000000802010100D307000000000000000000000FD0000000040000000802010100D307000000000000000000000FD1000000040000000802016500B90B000000000000000000000FD2000000040000000802016500B90B000000000000000000000FD3000000040000000802016500B90B000003010100010000000FD4000000040000000802016500BA0B000000000000000000000FD5000000040000000802016500BA0B000000000000000000000FD6000000040000000802016600C30B000002016600C40B00000FD7000000040000000802016600C30B000000000000000000000FD8000000040000000802016600C40B000000000000000000000FD9000000040000000802016700CD0B000000000000000000000FDA000000040000000802016700CE0B000000000000000000000B');
INSERT INTO SearchIndex VALUES (2, X'0001000000FFFFFFFF01000000000000000C020000003A67656E2C2056657273696F6E3D302E302E302E302C2043756C747572653D6E65757472616C2C205075626C69634B6579546F6B656E3D6E756C6C0501000000204E6F726C6556656C2E436F72652E4D6F62696C652E536561726368496E6465780200000005696E6465780D636F6E74657874466163746F720303D30253797374656D2E436F6C6C656374696F6E732E47656E657269632E44696374696F6E61727960325B5B53797374656D2E537472696E672C206D73636F726C69622C2056657273696F6E3D342E302E302E302C2043756C747572653D6E65757472616C2C205075626C69634B6579546F6B656E3D623737613563353631393334653038395D2C5B53797374656D2E436F6C6C656374696F6E732E47656E657269632E4C69737460315B5B53797374656D2E496E7433322C206D73636F726C69622C2056657273696F6E3D342E302E302E302C2043756C747572653D6E65757472616C2C205075626C69634B6579546F6B656E3D623737613563353631393334653038395D5D2C206D73636F726C69622C2056657273696F6E3D342E302E302E302C2043756C747572653D6E65757472616C2C205075626C69634B6579546F6B656E3D623737613563353631393334653038395D5DE10153797374656D2E436F6C6C656374696F6E732E47656E657269632E44696374696F6E61727960325B5B53797374656D2E496E7433322C206D73636F726C69622C2056657273696F6E3D342E302E302E302C2043756C747572653D6E65757472616C2C205075626C69634B6579546F6B656E3D623737613563353631393334653038395D2C5B53797374656D2E446F75626C652C206D73636F726C69622C2056657273696F6E3D342E302E302E302C2043756C747572653D6E65757472616C2C205075626C69634B6579546F6B656E3D623737613563353631393334653038395D5D02000000090300000009040000000403000000D30253797374656D2E436F6C6C656374696F6E732E47656E657269632E44696374696F6E61727960325B5B53797374656D2E537472696E672C206D73636F726C69622C2056657273696F6E3D342E302E302E302C2043756C747572653D6E65757472616C2C205075626C69634B6579546F6B656E3D623737613563353631393334653038395D2C5B53797374656D2E436F6C6C656374696F6E732E47656E657269632E4C69737460315B5B53797374656D2E496E7433322C206D73636F726C69622C2056657273696F6E3D342E302E302E302C2043756C747572653D6E65757472616C2C205075626C69634B6579546F6B656E3D623737613563353631393334653038395D5D2C206D73636F726C69622C2056657273696F6E3D342E302E302E302C2043756C747572653D6E65757472616C2C205075626C69634B6579546F6B656E3D623737613563353631393334653038395D5D040000000756657273696F6E08436F6D7061726572084861736853697A650D4B657956616C756550616972730003000308920153797374656D2E436F6C6C656374696F6E732E47656E657269632E47656E65726963457175616C697479436F6D706172657260315B5B53797374656D2E537472696E672C206D73636F726C69622C2056657273696F6E3D342E302E302E302C2043756C747572653D6E65757472616C2C205075626C69634B6579546F6B656E3D623737613563353631393334653038395D5D08D70253797374656D2E436F6C6C656374696F6E732E47656E657269632E4B657956616C75655061697260325B5B53797374656D2E537472696E672C206D73636F726C69622C2056657273696F6E3D342E302E302E302C2043756C747572653D6E65757472616C2C205075626C69634B6579546F6B656E3D623737613563353631393334653038395D2C5B53797374656D2E436F6C6C656374696F6E732E47656E657269632E4C69737460315B5B53797374656D2E496E7433322C206D73636F726C69622C2056657273696F6E3D342E302E302E302C2043756C747572653D6E65757472616C2C205075626C69634B6579546F6B656E3D623737613563353631393334653038395D5D2C206D73636F726C69622C2056657273696F6E3D342E302E302E302C2043756C747572653D6E65757472616C2C205075626C69634B6579546F6B656E3D623737613563353631393334653038395D5D5B5D3700000009050000005900000009060000000404000000E10153797374656D2E436F6C6C656374696F6E732E47656E657269632E44696374696F6E61727960325B5B53797374656D2E496E7433322C206D73636F726C69622C2056657273696F6E3D342E302E302E302C2043756C747572653D6E65757472616C2C205075626C69634B6579546F6B656E3D623737613563353631393334653038395D2C5B53797374656D2E446F75626C652C206D73636F726C69622C2056657273696F6E3D342E302E302E302C2043756C747572653D6E65757472616C2C205075626C69634B6579546F6B656E3D623737613563353631393334653038395D5D040000000756657273696F6E08436F6D7061726572084861736853697A650D4B657956616C756550616972730003000308910153797374656D2E436F6C6C656374696F6E732E47656E657269632E47656E65726963457175616C697479436F6D706172657260315B5B53797374656D2E496E7433322C206D73636F726C69622C2056657273696F6E3D342E302E302E302C2043756C747572653D6E65757472616C2C205075626C69634B6579546F6B656E3D623737613563353631393334653038395D5D08E50153797374656D2E436F6C6C656374696F6E732E47656E657269632E4B657956616C75655061697260325B5B53797374656D2E496E7433322C206D73636F726C69622C2056657273696F6E3D342E302E302E302C2043756C747572653D6E65757472616C2C205075626C69634B6579546F6B656E3D623737613563353631393334653038395D2C5B53797374656D2E446F75626C652C206D73636F726C69622C2056657273696F6E3D342E302E302E302C2043756C747572653D6E65757472616C2C205075626C69634B6579546F6B656E3D623737613563353631393334653038395D5D5B5D0200000009070000000300000009080000000405000000920153797374656D2E436F6C6C656374696F6E732E47656E657269632E47656E65726963457175616C697479436F6D706172657260315B5B53797374656D2E537472696E672C206D73636F726C69622C2056657273696F6E3D342E302E302E302C2043756C747572653D6E65757472616C2C205075626C69634B6579546F6B656E3D623737613563353631393334653038395D5D00000000070600000000010000003700000003D50253797374656D2E436F6C6C656374696F6E732E47656E657269632E4B657956616C75655061697260325B5B53797374656D2E537472696E672C206D73636F726C69622C2056657273696F6E3D342E302E302E302C2043756C747572653D6E65757472616C2C205075626C69634B6579546F6B656E3D623737613563353631393334653038395D2C5B53797374656D2E436F6C6C656374696F6E732E47656E657269632E4C69737460315B5B53797374656D2E496E7433322C206D73636F726C69622C2056657273696F6E3D342E302E302E302C2043756C747572653D6E65757472616C2C205075626C69634B6579546F6B656E3D623737613563353631393334653038395D5D2C206D73636F726C69622C2056657273696F6E3D342E302E302E302C2043756C747572653D6E65757472616C2C205075626C69634B6579546F6B656E3D623737613563353631393334653038395D5D04F7FFFFFFD50253797374656D2E436F6C6C656374696F6E732E47656E657269632E4B657956616C75655061697260325B5B53797374656D2E537472696E672C206D73636F726C69622C2056657273696F6E3D342E302E302E302C2043756C747572653D6E65757472616C2C205075626C69634B6579546F6B656E3D623737613563353631393334653038395D2C5B53797374656D2E436F6C6C656374696F6E732E47656E657269632E4C69737460315B5B53797374656D2E496E7433322C206D73636F726C69622C2056657273696F6E3D342E302E302E302C2043756C747572653D6E65757472616C2C205075626C69634B6579546F6B656E3D623737613563353631393334653038395D5D2C206D73636F726C69622C2056657273696F6E3D342E302E302E302C2043756C747572653D6E65757472616C2C205075626C69634B6579546F6B656E3D623737613563353631393334653038395D5D02000000036B65790576616C756501037E53797374656D2E436F6C6C656374696F6E732E47656E657269632E4C69737460315B5B53797374656D2E496E7433322C206D73636F726C69622C2056657273696F6E3D342E302E302E302C2043756C747572653D6E65757472616C2C205075626C69634B6579546F6B656E3D623737613563353631393334653038395D5D060A000000057065746974090B00000001F4FFFFFFF7FFFFFF060D0000000662697374726F090E00000001F1FFFFFFF7FFFFFF061000000007686172626F7572091100000001EEFFFFFFF7FFFFFF06130000000870697A7A65726961091400000001EBFFFFFFF7FFFFFF061600000005686F74656C091700000001E8FFFFFFF7FFFFFF061900000004666F7274091A00000001E5FFFFFFF7FFFFFF061C000000056D61706C65091D00000001E2FFFFFFF7FFFFFF061F00000003696E6E092000000001DFFFFFFFF7FFFFFF0622000000076578616D706C65092300000001DCFFFFFFF7FFFFFF06250000000473686F70092600000001D9FFFFFFF7FFFFFF06280000000767656E6572616C092900000001D6FFFFFFF7FFFFFF062B0000000573746F7265092C00000001D3FFFFFFF7FFFFFF062E000000066D757365756D092F00000001D0FFFFFFF7FFFFFF063100000006706C61696E73093200000001CDFFFFFFF7FFFFFF0634000000047061726B093500000001CAFFFFFFF7FFFFFF06370000000C696E666F746F757269737465093800000001C7FFFFFFF7FFFFFF063A0000000663656E747265093B00000001C4FFFFFFF7FFFFFF063D0000000A636861726C65766F6978093E00000001C1FFFFFFF7FFFFFF064000000007746F7572697374094100000001BEFFFFFFF7FFFFFF0643000000066F6666696365094400000001BBFFFFFFF7FFFFFF064600000006636173746C65094700000001B8FFFFFFF7FFFFFF064900000006636C69666673094A00000001B5FFFFFFF7FFFFFF064C000000036F6C64094D00000001B2FFFFFFF7FFFFFF064F00000004706F7274095000000001AFFFFFFFF7FFFFFF06520000000977617368726F6F6D73095300000001ACFFFFFFF7FFFFFF065500000005706C616365095600000001A9FFFFFFF7FFFFFF065800000008796F7576696C6C65095900000001A6FFFFFFF7FFFFFF065B0000000774686561747265095C00000001A3FFFFFFF7FFFFFF065E00000003626179095F00000001A0FFFFFFF7FFFFFF06610000000468616C6C0962000000019DFFFFFFF7FFFFFF0664000000046D6F64650965000000019AFFFFFFF7FFFFFF0667000000057361696E7409680000000197FFFFFFF7FFFFFF066A000000046A65616E096B0000000194FFFFFFF7FFFFFF066D00000008666175626F757267096E0000000191FFFFFFF7FFFFFF067000000004636166650971000000018EFFFFFFF7FFFFFF0673000000076174656C6965720974000000018BFFFFFFF7FFFFFF0676000000066A6F7365706809770000000188FFFFFFF7FFFFFF067900000008666573746976616C097A0000000185FFFFFFF7FFFFFF067C000000057768617266097D0000000182FFFFFFF7FFFFFF067F000000066E69676874730980000000017FFFFFFFF7FFFFFF0682000000056772616E640983000000017CFFFFFFF7FFFFFF068500000007636F6E6365727409860000000179FFFFFFF7FFFFFF0688000000047768656E09890000000176FFFFFFF7FFFFFF068B0000000673686F756C64098C0000000173FFFFFFF7FFFFFF068E000000057669736974098F0000000170FFFFFFF7FFFFFF0691000000067175656265630992000000016DFFFFFFF7FFFFFF069400000004636974790995000000016AFFFFFFF7FFFFFF069700000005776865726509980000000167FFFFFFF7FFFFFF069A0000000363616E099B0000000164FFFFFFF7FFFFFF069D000000066368616E6765099E0000000161FFFFFFF7FFFFFF06A0000000056D6F6E657909A1000000015EFFFFFFF7FFFFFF06A300000004726F616409A4000000015BFFFFFFF7FFFFFF06A600000005706C616E6509A70000000158FFFFFFF7FFFFFF06A900000005627573657309AA0000000155FFFFFFF7FFFFFF06AC000000076379636C696E6709AD0000000407000000910153797374656D2E436F6C6C656374696F6E732E47656E657269632E47656E65726963457175616C697479436F6D706172657260315B5B53797374656D2E496E7433322C206D73636F726C69622C2056657273696F6E3D342E302E302E302C2043756C747572653D6E65757472616C2C205075626C69634B6579546F6B656E3D623737613563353631393334653038395D5D00000000070800000000010000000200000003E30153797374656D2E436F6C6C656374696F6E732E47656E657269632E4B657956616C75655061697260325B5B53797374656D2E496E7433322C206D73636F726C69622C2056657273696F6E3D342E302E302E302C2043756C747572653D6E65757472616C2C205075626C69634B6579546F6B656E3D623737613563353631393334653038395D2C5B53797374656D2E446F75626C652C206D73636F726C69622C2056657273696F6E3D342E302E302E302C2043756C747572653D6E65757472616C2C205075626C69634B6579546F6B656E3D623737613563353631393334653038395D5D0452FFFFFFE30153797374656D2E436F6C6C656374696F6E732E47656E657269632E4B657956616C75655061697260325B5B53797374656D2E496E7433322C206D73636F726C69622C2056657273696F6E3D342E302E302E302C2043756C747572653D6E65757472616C2C205075626C69634B6579546F6B656E3D623737613563353631393334653038395D2C5B53797374656D2E446F75626C652C206D73636F726C69622C2056657273696F6E3D342E302E302E302C2043756C747572653D6E65757472616C2C205075626C69634B6579546F6B656E3D623737613563353631393334653038395D5D02000000036B65790576616C75650000080601000000000000000000F03F0151FFFFFF52FFFFFF02000000000000000000E03F040B0000007E53797374656D2E436F6C6C656374696F6E732E47656E657269632E4C69737460315B5B53797374656D2E496E7433322C206D73636F726C69622C2056657273696F6E3D342E302E302E302C2043756C747572653D6E65757472616C2C205075626C69634B6579546F6B656E3D623737613563353631393334653038395D5D03000000065F6974656D73055F73697A65085F76657273696F6E07000008080809B00000000200000002000000010E0000000B00000009B1000000040000000400000001110000000B00000009B2000000020000000200000001140000000B00000009B3000000020000000200000001170000000B00000009B40000000200000002000000011A0000000B00000009B50000000200000002000000011D0000000B00000009B6000000020000000200000001200000000B00000009B7000000020000000200000001230000000B00000009B80000000A0000000A00000001260000000B00000009B9000000020000000200000001290000000B00000009BA0000000200000002000000012C0000000B00000009BB0000000200000002000000012F0000000B00000009BC000000020000000200000001320000000B00000009BD000000020000000200000001350000000B00000009BE000000020000000200000001380000000B00000009BF0000000200000002000000013B0000000B00000009C00000000200000002000000013E0000000B00000009C1000000060000000600000001410000000B00000009C2000000020000000200000001440000000B00000009C3000000020000000200000001470000000B00000009C40000000200000002000000014A0000000B00000009C50000000200000002000000014D0000000B00000009C6000000020000000200000001500000000B00000009C7000000020000000200000001530000000B00000009C8000000040000000400000001560000000B00000009C9000000020000000200000001590000000B00000009CA0000000200000002000000015C0000000B00000009CB0000000200000002000000015F0000000B00000009CC000000020000000200000001620000000B00000009CD000000020000000200000001650000000B00000009CE000000020000000200000001680000000B00000009CF0000000400000004000000016B0000000B00000009D00000000200000002000000016E0000000B00000009D1000000020000000200000001710000000B00000009D2000000020000000200000001740000000B00000009D3000000020000000200000001770000000B00000009D40000000200000002000000017A0000000B00000009D50000000200000002000000017D0000000B00000009D6000000020000000200000001800000000B00000009D7000000020000000200000001830000000B00000009D8000000020000000200000001860000000B00000009D9000000020000000200000001890000000B00000009DA0000000200000002000000018C0000000B00000009DB0000000200000002000000018F0000000B00000009DC000000020000000200000001920000000B00000009DD000000040000000400000001950000000B00000009DE000000020000000200000001980000000B00000009DF0000000200000002000000019B0000000B00000009E00000000200000002000000019E0000000B00000009E1000000020000000200000001A10000000B00000009E2000000020000000200000001A40000000B00000009E3000000020000000200000001A70000000B00000009E4000000020000000200000001AA0000000B00000009E5000000020000000200000001AD0000000B00000009E600000002000000020000000FB0000000040000000801010100E903000000000000000000000FB1000000040000000801010100E903000005012E01E90300000FB2000000040000000801010100EA03000000000000000000000FB3000000040000000801010100EA03000000000000000000000FB4000000040000000801010200F303000000000000000000000FB5000000040000000801010200F303000000000000000000000FB6000000040000000801010200F403000000000000000000000FB7000000040000000801010200F403000000000000000000000FB8000000100000000801010300FD0300000101040007040000010166001B040000010169002F04000002010100D10700000000000000000000000000000000000000000000000000000FB9000000040000000801010300FD03000000000000000000000FBA000000040000000801010300FE03000000000000000000000FBB000000040000000801010300FE03000000000000000000000FBC0000000400000008010104000704000000000000000000000FBD0000000400000008010104000804000000000000000000000FBE0000000400000008010104000804000000000000000000000FBF0000000400000008010165001104000000000000000000000FC00000000400000008010165001104000000000000000000000FC100000008000000080101650012040000010166001C040000030101000200000000000000000000000FC20000000400000008010165001204000000000000000000000FC30000000400000008010165001204000000000000000000000FC40000000400000008010166001B04000000000000000000000FC50000000400000008010166001C04000000000000000000000FC60000000400000008010168002504000000000000000000000FC70000000400000008010168002504000000000000000000000FC80000000400000008010168002504000001016800260400000FC90000000400000008010168002604000000000000000000000FCA0000000400000008010168002604000000000000000000000FCB0000000400000008010169002F04000000000000000000000FCC0000000400000008010169003004000000000000000000000FCD0000000400000008010169003004000000000000000000000FCE0000000400000008040103004304000000000000000000000FCF0000000400000008040103004304000004010300450400000FD00000000400000008040103004304000000000000000000000FD10000000400000008040103004404000000000000000000000FD20000000400000008040103004404000000000000000000000FD30000000400000008040103004504000000000000000000000FD40000000400000008040103004504000000000000000000000FD5000000040000000802010100D107000000000000000000000FD6000000040000000802010100D207000000000000000000000FD7000000040000000802010100D207000000000000000000000FD8000000040000000802010100D307000000000000000000000FD9000000040000000802010100D307000000000000000000000FDA000000040000000802016500B90B000000000000000000000FDB000000040000000802016500B90B000000000000000000000FDC000000040000000802016500B90B000000000000000000000FDD000000040000000802016500B90B000003010100010000000FDE000000040000000802016500B90B000000000000000000000FDF000000040000000802016500BA0B000000000000000000000FE0000000040000000802016500BA0B000000000000000000000FE1000000040000000802016500BA0B000000000000000000000FE2000000040000000802016500BA0B000000000000000000000FE3000000040000000802016600C30B000000000000000000000FE4000000040000000802016600C40B000000000000000000000FE5000000040000000802016700CD0B000000000000000000000FE6000000040000000802016700CE0B000000000000000000000B');
COMMIT;
