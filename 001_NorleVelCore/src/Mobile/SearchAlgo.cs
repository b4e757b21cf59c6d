using System;
using System.Collections.Generic;
using System.Linq;
using NorleVel.Core.DataProvider;

namespace NorleVel.Core.Mobile
{
	/// <summary>
	/// Search result entry.
	/// </summary>
	public class SearchResultEntry
	{
		public SearchResultEntry ()
		{
		}

		public int Id { get; set; }

		public byte Type { get; set; }

		public short SubType { get; set; }

		public int Score { get; set; }

		public List<int> WordRelations { get; set; }
	}	


	/// <summary>
	/// Scores index entities against the words of a search text; an entity's score sums over all
	/// matching words and index words.
	/// </summary>
	public class SearchAlgo
	{
		SearchIndex index;
		int minLenghtForScore = 2;
		bool isCancelled;
		int maxFoundScore;
		Dictionary<ResultKey, SearchResultEntry> searchResults;
		int? logMatchForEntityId;
		List<SearchResultEntry> entityWordRelation = new List<SearchResultEntry>();


		internal class ResultKey
		{
			public ResultKey()
			{
			}

			public int Id { get; set; }

			public int Type { get; set; }

			public int SubType { get; set; }

			/// <summary>
			/// Equal keys give equal hashes; the XOR lets different keys collide, which only costs
			/// lookup speed.
			/// </summary>
			public override int GetHashCode ()
			{
				return Id ^ Type ^ SubType;
			}


			public override bool Equals (object obj)
			{
				var key = obj as ResultKey;
				if (key == null)
					return false;

				return key.Id == Id && key.Type == Type && key.SubType == SubType;
			}
		}


		/// <summary>
		/// Initializes a new instance of the <see cref="SearchAlgo"/> class.
		/// </summary>
		public SearchAlgo (SearchIndex index)
		{
			this.index = index;
			MustContainEveryWord = false;
		}


		/// <summary>
		/// Gets or sets a value indicating whether found entities must contain all words of input search text.
		/// </summary>
		/// <value><c>true</c> if must contain every word; otherwise, <c>false</c>.</value>
		public bool MustContainEveryWord { get; set; }


		/// <summary>
		/// Gets or sets a value indicating whether to return all found result.
		/// If this value is false only the best scored results are returned.
		/// </summary>
		/// <returns><c>true</c> if keep all results; otherwise, <c>false</c>.</returns>
		public bool KeepAllResults { get; set; }


		/// <summary>
		/// Sets the entity identifier for which to log all matches.
		/// </summary>
		/// <param name="id">Identifier.</param>
		public void LogMatchForEntityId(int id)
		{
			this.logMatchForEntityId = id;
		}
		

		/// <summary>
		/// Search the index for entities that are matching the search string.
		/// </summary>
		/// <param name="searchText">Search text.</param>
		/// <returns>List of found entities sorted by their match score.</returns>
		public List<SearchResultEntry> Search(string searchText)
		{
			maxFoundScore = 0;

			int minCumulatedScore = 0;

			searchResults = new Dictionary<ResultKey, SearchResultEntry>();
			entityWordRelation.Clear ();

			var words = SearchIndex.Tokenize (searchText);

			int wordCount = 0;
			// Words of three characters or fewer are ignored; wordCount numbers the remaining
			// words from 1.
			foreach (var searchWord in words.Where(x => x.Length > 2)) {
				if (string.IsNullOrEmpty(searchWord)) {
					continue;
				}
				wordCount++;
				SearchForWord (searchWord, wordCount);
				// Each word raises the threshold by its length plus 10, the score of a prefix
				// match, so "cat" adds 13.
				minCumulatedScore += searchWord.Length - GetMaxDistance(searchWord) + 10;
			}

			// A cancelled search returns null, not an empty list.
			if (isCancelled) {
				return null;
			}

			if (KeepAllResults) {
				return searchResults.Values.OrderByDescending (x => x.Score).ToList ();
			}

			if (MustContainEveryWord && wordCount > 0) {
				return searchResults.Values
					.Where (x => DoesEntityContainsEveryWord(x, wordCount))
					.OrderByDescending (x => x.Score).ToList ();
			}

			// Without the flags, keeps entities scoring at least the sum of the per-word
			// thresholds.
			return GetMostRelevantResults (minCumulatedScore);
		}


		/// <summary>
		/// Gets the most relevant results.
		/// </summary>
		/// <returns>The most relevant result.</returns>
		/// <param name="minWordScore">Minimum word score.</param>
		List<SearchResultEntry> GetMostRelevantResults(int minWordScore)
		{
			int minAcceptedScore = Math.Max (minWordScore, 0);
			return searchResults.Values.Where (x => x.Score >= minAcceptedScore).OrderByDescending (x => x.Score).ToList ();
		}


		/// <summary>
		/// Cancel the search.
		/// </summary>
		public void Cancel()
		{
			isCancelled = true;
		}


		/// <summary>
		/// Search the index for one word.
		/// </summary>
		/// <param name="word">Word.</param>
		/// <param name="wordPos">Word position.</param>
		void SearchForWord(string word, int wordPos)
		{
			foreach (var indexWord in index.Words) {

				if (isCancelled) {
					break;
				}

				var wordScore = GetWordScore(word, indexWord);

				if (wordScore < 1) {
					continue;
				}

				// The word relation is recorded for every entity of a matching index word, before
				// its score is added.
				var indexEntities = index.GetEntities (indexWord);
				for (int i = 0; i < indexEntities.Count; i++) {
					KeedEntityWordRelation(indexEntities[i], wordPos);
					var currentScore = ProcessEntity (indexEntities[i], wordScore);

					if (logMatchForEntityId.HasValue) {
						LogMatch (word, indexWord, indexEntities[i], currentScore);
					}

					if (currentScore >= maxFoundScore) {
						maxFoundScore = currentScore;
					}
				}
			}
		}


		/// <summary>
		/// Process found entity.
		/// 
		/// Will check if an entity already exist as a search result. If yes it will increate its score.
		/// If no it adds it to the result list.
		/// </summary>
		/// <param name="entity">Entity.</param>
		/// <param name="inputScore">Input score.</param>
		int ProcessEntity (SearchIndexEntity entity, int inputScore)
		{
			var key = new ResultKey () {
				Id = entity.Id,
				Type = entity.Type,
				SubType = entity.SubType
			};

			// The context factor scales the word score and the result is truncated to int.
			var score = (int)(inputScore * index.GetContextScoreFactor (entity.Context));

			if (!searchResults.ContainsKey (key)) {
				var foundEntity = new SearchResultEntry () {
					Id = entity.Id,
					Type = entity.Type,
					SubType = entity.SubType,
					Score = score
				};
				searchResults.Add (key, foundEntity);
			} else {
				searchResults[key].Score += score;
			}

			return searchResults[key].Score;

		}


		/// <summary>
		/// Gets a score value for two matching words.
		/// </summary>
		/// <returns>The word score.</returns>
		/// <param name="inputWord">Input word to be searched for.</param>
		/// <param name="indexWord">Index word that was found to be a match for the input word.</param>
		int GetWordScore(string inputWord, string indexWord)
		{
			// The distance compares the input with only as many leading characters of the index
			// word as the input has.
			int distance = DamerauLevenshteinDistance (inputWord, indexWord);

			// GetMaxDistance is 0, so only index words beginning with the input word pass.
			if (distance > GetMaxDistance (inputWord)) {
				return -1;
			}


			int score = inputWord.Length - distance;

			// Inputs of up to minLenghtForScore characters get no bonus.
			if (inputWord.Length <= minLenghtForScore) {
				return score;
			}

			// An exact word gets 20 extra, a prefix 10, for example "cat" scores 23 against "cat"
			// and 13 against "catalog".
			if (distance == 0 && inputWord.Length == indexWord.Length) {
				score += 20;
			} else if (distance == 0) {
				score += 10;
			} else if (inputWord[0] == indexWord[0]) {
				score += 2;
			}

			return score;
		}


		/// <summary>
		/// Gets the damerau levenshtein distance between two words.
		/// </summary>
		/// <returns>Distance between the two words.</returns>
		/// <param name="searchWord">Word to search for.</param>
		/// <param name="compareWord"></param>
		public static int DamerauLevenshteinDistance(string searchWord, string compareWord)
		{
			int searchWordLenght = searchWord.Length;
			// Columns stop at the search word length, so a longer compare word is measured only by
			// its prefix.
			int compareWordLenght = Math.Min (searchWord.Length, compareWord.Length);

			int[,] matrix = new int[searchWordLenght + 1, compareWordLenght + 1];

			int cost, del, ins, sub;

			int lastRowIndex = matrix.GetUpperBound (0);
			int lastColumnIndex = matrix.GetUpperBound (1);

			for (int i = 0; i <= lastRowIndex; i++) {
				matrix [i, 0] = i;
			}

			for (int i = 0; i <= lastColumnIndex; i++) {
				matrix [0, i] = i;
			}

			for (int i = 1; i <= lastRowIndex; i++) {
				for (int j = 1; j <= lastColumnIndex; j++) {
					if (searchWord [i - 1] == compareWord [j - 1]) {
						cost = 0;
					} else {
						cost = 1;
					}

					del = matrix [i - 1, j] + 1;
					ins = matrix [i, j - 1] + 1;
					sub = matrix [i - 1, j - 1] + cost;

					matrix [i, j] = Math.Min (del, Math.Min (ins, sub));
					// Counts swapping two neighbouring characters as one edit, so "ab" against
					// "ba" is 1.
					if (i > 1 && j > 1 && searchWord [i - 1] == compareWord [j - 2] && searchWord [i - 2] == compareWord [j - 1]) {
						matrix [i, j] = Math.Min (matrix [i, j], matrix [i - 2, j - 2] + cost);
					}
				}
			}

			return matrix [lastRowIndex, lastColumnIndex];
		}


		/// <summary>
		/// Write to debug output.
		/// </summary>
		/// <param name="inputWord">Input word.</param>
		/// <param name="matchWord">Match word.</param>
		/// <param name="entity">Entity.</param>
		/// <param name="score">Score.</param>
		void LogMatch(string inputWord, string matchWord, SearchIndexEntity entity, int score)
		{
			if (entity.Id == logMatchForEntityId) {
				Console.WriteLine ("{0} match {1} for entity [{2}]. Score = {3}", inputWord, matchWord, entity, score);
			}
		}


		/// <summary>
		/// Checks is if an entity has been found for a specific word.
		/// 
		/// This method is a work-around since the SearchResultEntry result list does not yet reflect if an entity
		/// has been found by different words.
		/// </summary>
		/// <returns><c>true</c> if does entity contains every word the specified entry wordCount; otherwise, <c>false</c>.</returns>
		/// <param name="entry">Entry.</param>
		/// <param name="wordCount">Word count.</param>
		bool DoesEntityContainsEveryWord (SearchResultEntry entry, int wordCount)
		{
			var entityRelation = entityWordRelation.FirstOrDefault(x => x.Id == entry.Id && x.Type == entry.Type && x.SubType == entry.SubType);
			if (entityRelation != null) {
				return entityRelation.WordRelations.Count () == wordCount;
			}			

			return false;
		}


		int GetMaxDistance(string inputWord)
		{
			return 0;
		}


		/// <summary>
		/// Records which word positions found the entity, one entry per position;
		/// MustContainEveryWord compares that count with wordCount.
		/// </summary>
		void KeedEntityWordRelation(SearchIndexEntity entity, int wordPos)
		{
			var relation = entityWordRelation.FirstOrDefault (x => x.Id == entity.Id && x.Type == entity.Type && x.SubType == entity.SubType);
			if (relation == null) {
				entityWordRelation.Add (new SearchResultEntry () {
					Id = entity.Id,
					Type = entity.Type,
					SubType = entity.SubType,
					WordRelations = new List<int>(){ wordPos }
				});
			} else if (!relation.WordRelations.Contains (wordPos)) {
				relation.WordRelations.Add (wordPos);
			}
		}
	}
}
