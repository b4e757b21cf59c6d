using System;
using System.Collections.Generic;
using System.Linq;
using NorleVel.Core.Mobile;

namespace TourismCore
{
	/// <summary>
	/// 拡張プロパティ一覧
	/// </summary>
	public class ExtensionList : ModelList<Extension>
	{
		public ExtensionList(IEnumerable<Extension> extensions) : base(extensions.ToList())
		{
		}

		/// <summary>
		/// идентификатор指定で拡張プロパティを取得する
		/// </summary>
		/// <returns>拡張プロパティ</returns>
		/// <param name="id">拡張プロパティのидентификатор</param>
		public Extension GetById(int id)
		{
			// SingleOrDefault returns null for an unknown id and throws if the id occurs more than
			// once.
			return models.SingleOrDefault(x => x.Id == id);
		}

		/// <summary>
		/// Has no body, so calling it leaves the current order unchanged.
		/// </summary>
		public void OrderByName()
		{
		}

		/// <summary>
		/// 拡張プロパティのキー順に並び替え
		/// </summary>
		/// <param name="keySelector">拡張プロパティのキー</param>
		/// <typeparam name="TKey">拡張プロパティの型</typeparam>
		public void OrderByExtension<TKey>(Func<Extension, TKey> keySelector)
		{
			OrderBy(keySelector);
		}
	}
}
