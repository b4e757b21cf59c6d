/*
 * Extension that turns comma-separated integers such as "1,5,9" into a list; null or empty input
 * gives an empty list, while non-numeric items make int.Parse throw.
 */
using System;
using System.Collections.Generic;
namespace TourismCore {
	public static class ModelHelper {
		public static List<int> ParseCSVList(this string csvList) {
            List<int> parsedList = new List<int>();

			if (string.IsNullOrEmpty(csvList)) {
                return parsedList;
			}

            string[] items = csvList.Split(new char[] { ',' });
            foreach (var item in items) {
                parsedList.Add(int.Parse(item));
            }

            return parsedList;
		}
	}
}
