/*
 * Reads shared app data through a ModelQuery: attributes, menus, menu titles, slides, extension
 * text and binaries, and media. Each method builds a fresh CommonSqlBuilder that carries the
 * context's language and region. It fills that builder with one select and passes it to the
 * context with a cache option. Attributes also go through a static list that is kept across every
 * instance.
 */
using System.Collections.Generic;
using NorleVel.Core.DataProvider;

namespace TourismCore
{
	public class CommonQuery
	{
		ModelQuery context;
        /// <summary>
        /// These fields are static, so all instances share one attribute list, and the language id
        /// beside it records which language that list was built for.
        /// </summary>
        static AttributeList cachedAttributeList;
        static object cachedAttributeLanguageId;

		public CommonQuery (ModelQuery context)
		{
			this.context = context;
		}

		public AttributeList GetAllAttributes ()
		{
			var queryBuilder = this.NewQueryBuilder ();
			queryBuilder.SelectAttributes ();

            // The list is rebuilt when the query is not already cached, when no list exists yet,
            // or when the last static list was built for another language.
            if (!this.context.IsQueryInCache(queryBuilder) || cachedAttributeList == null
                || !object.Equals(cachedAttributeLanguageId, this.context.LanguageId))
            {
                // After a language switch, object.Equals fails against the stored id, and this
                // reload runs even when the query itself is cached.
                var attributes = this.context.GetModels<Attribute>(queryBuilder, CacheOption.InCache);
                cachedAttributeList = AttributeList.NewGlobalList (attributes);
                cachedAttributeLanguageId = this.context.LanguageId;
            }

			return cachedAttributeList;
		}

		public MenuList GetAllMenus ()
		{
			var queryBuilder = this.NewQueryBuilder ();
			queryBuilder.SelectMenus ();

			var menus = this.context.GetModels<Menu> (queryBuilder, CacheOption.InCache);
			var result = this.context.CreateModelList<MenuList> (menus);

			return result;
		}

        public string GetMenuName(int menuId)
        {
            var queryBuilder = this.NewQueryBuilder();
            queryBuilder.SelectMenuName(menuId);

            // Returns the Title of the menu's localized row for the context's language.
            var name = this.context.GetValue<string>(queryBuilder, CacheOption.InCache);
            return name;
        }

		public List<int> GetSlideList (int regionId)
		{
			var queryBuilder = this.NewQueryBuilder ();
			queryBuilder.SelectSlideList ();

			var result = this.context.GetValues<int> (queryBuilder, CacheOption.InCache);
			return result;
		}

		public object GetSlideImage (int id)
		{
			var queryBuilder = this.NewQueryBuilder ();
			queryBuilder.SelectSlideById (id);

			// Image and binary bytes are requested with CacheOption.InMemory, while the id and
			// text lookups use InCache.
			var result = this.context.GetValue<byte[]> (queryBuilder, CacheOption.InMemory);

			return result;
		}

		public byte[] GetBinaryData (IExtensionDescription extension)
		{
			var queryBuilder = this.NewQueryBuilder ();
			queryBuilder.SelectBinaryExtensionById (extension.Id);

			var binaryData = this.context.GetValue<byte[]> (queryBuilder, CacheOption.InMemory);

			return binaryData;
		}

		public string GetTextExtension (IExtensionDescription extension)
		{
			var queryBuilder = this.NewQueryBuilder ();
			queryBuilder.SelectTextExtensionById (extension.Id);

			var text = this.context.GetValue<string> (queryBuilder, CacheOption.InCache);

			return text;
		}

		public List<int> GetMediaIdsByType (MediaTypeEnum type)
		{
			var queryBuilder = this.NewQueryBuilder ();
			queryBuilder.SelectMediaIdsByType (type);

			var ids = this.context.GetValues<int> (queryBuilder, CacheOption.InCache);

			return ids;
		}

		public byte[] GetMediaBinary (int mediaId)
		{
			var queryBuilder = this.NewQueryBuilder ();
			queryBuilder.SelectMediaBinary (mediaId);

			var bytes = this.context.GetValue<byte[]> (queryBuilder, CacheOption.InCache);

			return bytes;
		}

		/// <summary>
		/// Each call gets a new builder because builder methods add to the clauses already there,
		/// and a reused builder would carry one query's clauses into the next.
		/// </summary>
		CommonSqlBuilder NewQueryBuilder()
		{
			var queryBuilder = new CommonSqlBuilder (this.context.LanguageId, this.context.RegionId);
			return queryBuilder;
		}
	}
}
