/*
 * Reads and writes favorite flags for one kind of item in the user database, each row keyed by an
 * item id column plus a MenuContextId. The two factory methods pick the table and id column for
 * posts or places; every method builds its SQL from those names and runs it through SqlQueryHelper
 * with the user database connection.
 */
using NorleVel.Core.DataProvider;
using TourismCore;
using System.Data.Common;

namespace ELSATIA
{
	public class FavoriteManagerQuery
	{
		string tableName;
		string columnName;

		public FavoriteManagerQuery (string table, string column)
		{
			tableName = table;
			columnName = column;
		}

		#region static methods
		public static FavoriteManagerQuery NewFavoritePostQuery()
		{
			return new FavoriteManagerQuery ("PostFavorite", "PostId");
		}

		public static FavoriteManagerQuery NewFavoritePlaceQuery()
		{
			return new FavoriteManagerQuery ("PlaceFavorite", "PlaceId");
		}
		#endregion

		#region Methods

		public bool GetFavoriteStatus(IFavoriteItem item, int? contextId)
		{
			// A null contextId is matched with "IS NULL" instead of an equality test in the SQL.
			string query = string.Format ("Select Favorite From {0} WHERE {1} = {2} and MenuContextId {3}", tableName, columnName, item.Id, contextId.HasValue ? "= " + contextId.Value : "IS NULL");
			// Example: a place query for item 42 in context 3 reads Favorite from PlaceFavorite
			// where PlaceId = 42 and MenuContextId = 3.
			return SqlQueryHelper.RunScalarQuery<bool> (Services.MakeUserDbConnection, query);
		}

		public void AddToFavorite(int id, string name, int? contextId)
		{
			// Inserts a row with Favorite = 1 when none exists; otherwise the existing row,
			// possibly cleared, is set back to 1.
			bool isAdded = AddFavoriteEntryIfMissing (id, contextId);

			if (!isAdded)
			{
				var query = string.Format ("UPDATE {0} SET Favorite = 1 WHERE {1} = {2} and MenuContextId = {3}", tableName, columnName, id, contextId);
				SqlQueryHelper.RunNonQuery(Services.MakeUserDbConnection, query);
			}
		}

		public long GetFavoritesCount()
		{
			// Counts flagged rows over every context, so one item favorited in two contexts counts
			// twice.
			string query = string.Format ("SELECT COUNT({0}) FROM {1} WHERE Favorite = 1", columnName, tableName);

			var count = SqlQueryHelper.RunScalarQuery<long> (Services.MakeUserDbConnection, query);

			return count;
		}

		public void AddToFavorite(IFavoriteItem item, int? contextId)
		{
			// The in-memory flag is set before the database write.
			item.IsFavorite = true;
			AddToFavorite (item.Id, item.Title, contextId);
		}

		/// <summary>
		/// Unmark the item as favorite by removing its entry.
		/// </summary>
		/// <param name="item">The item that will be unmarked as "favorite".</param>
		public void RemoveFromFavorite(IFavoriteItem item, int? contextId)
		{
			item.IsFavorite = false;
			var query = string.Format ("DELETE FROM {0} WHERE {1} = {2} and MenuContextId = {3}", tableName, columnName, item.Id, contextId);
			SqlQueryHelper.RunNonQuery(Services.MakeUserDbConnection, query);
		}

		bool AddFavoriteEntryIfMissing(int itemId, int? contextId)
		{
			string query = string.Format ("Select count(*) from {0} where {1} = {2} and MenuContextId = {3} ", tableName, columnName, itemId, contextId);
			if (SqlQueryHelper.RunScalarQuery<long> (Services.MakeUserDbConnection, query) == 0) 
			{
				query = string.Format ("Insert into {0} ({1}, MenuContextId, Favorite) values ({2}, {3}, 1)", tableName, columnName, itemId, contextId);
				SqlQueryHelper.RunNonQuery (Services.MakeUserDbConnection, query);
				return true;
			} 
			else 
			{
				return false;
			}
		}
		#endregion
	}
}
