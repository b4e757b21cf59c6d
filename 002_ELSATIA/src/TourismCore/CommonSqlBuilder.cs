/*
 * Adds the select statements for shared data to the fluent BaseSqlBuilder. Each public method
 * chains Select, From, Join and Where calls onto the current builder and returns nothing. The
 * caller then passes that same builder to the query context.
 */
using NorleVel.Core.DataProvider;
using System.Linq;

namespace TourismCore
{
	public class CommonSqlBuilder : BaseSqlBuilder
	{
		public CommonSqlBuilder (int languageId, int regionId)
			: base (languageId, regionId)
		{ }

		public void SelectBinaryExtensionById (int id)
		{
			// The language test also accepts rows with a null LanguageId, so an extension stored
			// without a language matches every language.
			this
				.Select ("E.Binary")
				.From ("Extension E")
				.Where ("E.ExtensionId = {0}", id)
				.Where ("E.LanguageId = {0} or E.LanguageId is null", LanguageId);
		}

		public void SelectTextExtensionById (int id)
		{
			this
				.Select ("E.Text")
				.From ("Extension E")
				.Where ("E.ExtensionId = {0}", id)
				.Where ("E.LanguageId = {0} or E.LanguageId is null", LanguageId);
		}

		public void SelectSlideList ()
		{
			this
				.Select ("S.SlideId")
				.From ("Slide S")
				.Where ("S.RegionId = {0} or S.RegionId is NULL", this.RegionId);
		}

		public void SelectSlideById (int id)
		{
			this
				.Select ("S.Image")
				.From ("Slide S")
				.Where ("S.SlideId = {0}", id);
		}

		public void SelectAttributes ()
		{
			// The outer join with the null test keeps attributes that have no localized row at
			// all, and their Description then comes back null.
			this
				.Select ("A.AttributeId as Id", "A.ParentCSVList", "A.[Order]", "A.Icon", "AL.Description")
				.From ("Attribute A")
				.OuterJoin ("AttributeLocalize AL", "A.AttributeId = AL.AttributeId")
				.Where ("AL.LanguageId = {0} or AL.LanguageId is null", this.LanguageId);
		}

		public void SelectMenus ()
		{
			// The aliases Id and InnerType and the other column names are the ones Menu.SetFromDb
			// reads. The inner join drops menus that have no title in the current language.
			this
				.Select ("M.MenuId as Id", "M.MenuTypeId as InnerType", "M.ParentId", "M.[Order]", "M.Icon", "ML.Title")
				.Select ("M.RegionId", "M.AttributeCSVList", "M.InactiveInRegionCSVList")
				.From ("Menu M")
				.Join ("MenuLocalize ML", "ML.MenuId = M.MenuId")
				.Where ("ML.LanguageId = {0}", this.LanguageId);
		}

        public void SelectMenuName(int menuId)
        {
            this
            .Select("Title")
            .From("MenuLocalize")
            .Where("MenuId = {0}", menuId)
            .Where("LanguageId = {0}", this.LanguageId);          
        }

        public void SelectMediaIdsByType(MediaTypeEnum type)
        {
            this
            .Select("MediaId")
            .From("Media")
            .Where("MediaTypeId = {0}", (int)type);
        }

        public void SelectMediaBinary(int id)
        {
            this
            .Select("Binary")
            .From("Media")
            .Where("MediaId = {0}", id);
        }

		public void SelectTile (int zoom, int x, int y)
		{
			this
				.Select ("tile_data")
				.From ("tiles")
				.Where ("zoom_level = {0}", zoom)
				.Where ("tile_column = {0}", x)
				.Where ("tile_row = {0}", y);
		}
       
	}
}
