/*
 * Search hit record with an id, type and subtype codes, titles, comparison text and a settable
 * score, plus a list type that copies any sequence of results into a ModelList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorleVel.Core.Mobile;

namespace TourismCore {
    public class SearchResult {
        public SearchResult() {
        }

        public int Id {get;private set;}
        
        public byte Type {get;set;}
        public short SubType {get;set;}
        public string Title  {get;private set;}
        public string SubTitle  {get;private set;}
        public string CompareInfo {get;private set;}
        public int Score {get;set;}
    }

    public class SearchResultList : ModelList<SearchResult> {
        public SearchResultList(IEnumerable<SearchResult> results) : base(results.ToList()) {
        }
    }
}
