-- userData.db: favourites and counters, copied from the asset userData.png at first start.
-- INT columns read as Int32 and BIT as Boolean (the favourite code unboxes both).
BEGIN;
CREATE TABLE DatabaseInfo (SchemaVersion INT NOT NULL, DataVersion INT NOT NULL DEFAULT 1);
CREATE TABLE PlaceFavorite (PlaceId INT NOT NULL, MenuContextId INT NOT NULL, Favorite BIT NOT NULL DEFAULT 1,
  PRIMARY KEY (PlaceId, MenuContextId));
CREATE TABLE PostFavorite (PostId INT NOT NULL, MenuContextId INT NOT NULL, Favorite BIT NOT NULL DEFAULT 1,
  PRIMARY KEY (PostId, MenuContextId));
CREATE TABLE StatisticCounter (KeyId INT NOT NULL, GroupId BIGINT NOT NULL DEFAULT 0, Value BIGINT NOT NULL,
  Timestamp BIGINT NOT NULL);
INSERT INTO DatabaseInfo VALUES (1, 1);
-- MenuContextId is the menu type the favourite was added from (2 restaurant, 5 attraction, 6 event)
INSERT INTO PlaceFavorite VALUES (1001, 2, 1), (1031, 5, 1);
INSERT INTO PostFavorite VALUES (2001, 6, 1);
COMMIT;
