// Stand-in for the App42 SDK (ServiceAPI, App42CallBack, game.ScoreBoardService and the Game/Score
// result it answers with). A plain stand-in written from the game's calls, not the vendor's code:
// there is no server and no key. The score boards are kept in memory, one per game name, for as long
// as the program runs; a call does its work at once and answers its callback half a second of frames
// later, as the server's answer would come. While the host's DeviceSettings.online is false, every
// call answers OnException.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace com.shephertz.app42.paas.sdk.csharp
{
	public interface App42CallBack
	{
		void OnSuccess (object response);

		void OnException (Exception e);
	}

	/// <summary>The service entry point. It holds no keys: the game has none.</summary>
	public class ServiceAPI
	{
		public game.ScoreBoardService BuildScoreBoardService ()
		{
			return new game.ScoreBoardService();
		}
	}
}

namespace com.shephertz.app42.paas.sdk.csharp.storage
{
	// The game imports this namespace and uses nothing in it. A namespace with no type does not reach
	// another assembly, so this empty internal type is here only to make the namespace exist.
	internal class StorageNamespaceMarker
	{
	}
}

namespace com.shephertz.app42.paas.sdk.csharp.game
{
	/// <summary>The answer of a score board call: the game name and its score entries.</summary>
	public class Game
	{
		private readonly IList<Game.Score> scoreList;

		internal Game (IList<Game.Score> scoreList)
		{
			this.scoreList = scoreList;
		}

		/// <summary>Best first for the top-N calls; the one saved entry for SaveUserScore.</summary>
		public IList<Game.Score> GetScoreList ()
		{
			return scoreList;
		}

		public class Score
		{
			private readonly string userName;

			private readonly double value;

			private readonly string rank;

			internal Score (string userName, double value, string rank)
			{
				this.userName = userName;
				this.value = value;
				this.rank = rank;
			}

			public string GetUserName ()
			{
				return userName;
			}

			public double GetValue ()
			{
				return value;
			}

			/// <summary>"1" for the best; empty for a just-saved score.</summary>
			public string GetRank ()
			{
				return rank;
			}
		}
	}

	public class ScoreBoardService
	{
		// Frames from a call to its answer.
		private const int answerFrames = 30;

		private class Entry
		{
			public string userName;

			public double value;
		}

		// Game name -> saved scores in the order they were saved. Static, so the boards outlive levels.
		private static readonly Dictionary<string, List<Entry>> boards = new Dictionary<string, List<Entry>>();

		public void SaveUserScore (string gameName, string userName, double score, App42CallBack cb)
		{
			if (Offline(cb)) {
				return;
			}
			if (String.IsNullOrEmpty(gameName) || String.IsNullOrEmpty(userName)) {
				Answer(cb, new Exception("game name and user name are required"));
				return;
			}
			List<Entry> board;
			if (!boards.TryGetValue(gameName, out board)) {
				board = new List<Entry>();
				boards[gameName] = board;
			}
			Entry entry = new Entry();
			entry.userName = userName;
			entry.value = score;
			board.Add(entry);
			List<Game.Score> saved = new List<Game.Score>();
			saved.Add(new Game.Score(userName, score, String.Empty));
			Answer(cb, new Game(saved));
		}

		/// <summary>The max best players of the board, each with their best score, best first (among
		/// equal scores, the player who first saved on this board comes first), ranked from "1".</summary>
		public void GetTopNRankers (string gameName, int max, App42CallBack cb)
		{
			if (Offline(cb)) {
				return;
			}
			Answer(cb, new Game(TopRankers(gameName, max, null)));
		}

		/// <summary>As GetTopNRankers, among the Facebook user whose token this is and their friends.
		/// Rule here: the only Facebook users known are the FB stand-in's local test user and its friends.
		/// A token that is not the open FB session's is refused.</summary>
		public void GetTopNRankersFromFacebook (string gameName, string fbAccessToken, int max, App42CallBack cb)
		{
			if (Offline(cb)) {
				return;
			}
			if (String.IsNullOrEmpty(fbAccessToken) || fbAccessToken != FB.AccessToken) {
				Answer(cb, new Exception("invalid Facebook access token"));
				return;
			}
			Answer(cb, new Game(TopRankers(gameName, max, new List<string>(FB.LocalFriendIds) { FB.UserId })));
		}

		private static void Answer (App42CallBack cb, object response)
		{
			Engine.Later(answerFrames, () => {
				if (response is Exception) {
					cb.OnException((Exception)response);
				} else {
					cb.OnSuccess(response);
				}
			});
		}

		private static bool Offline (App42CallBack cb)
		{
			if (DeviceSettings.online) {
				return false;
			}
			Answer(cb, new Exception("network unavailable"));
			return true;
		}

		private static List<Game.Score> TopRankers (string gameName, int max, List<string> onlyUsers)
		{
			// Best score per user, in the order users first appear; the stable sort keeps that order
			// among equal scores.
			List<Entry> best = new List<Entry>();
			List<Entry> board;
			if (gameName != null && boards.TryGetValue(gameName, out board)) {
				foreach (Entry entry in board) {
					if (onlyUsers != null && !onlyUsers.Contains(entry.userName)) {
						continue;
					}
					Entry own = best.Find(e => e.userName == entry.userName);
					if (own == null) {
						own = new Entry();
						own.userName = entry.userName;
						own.value = entry.value;
						best.Add(own);
					} else if (entry.value > own.value) {
						own.value = entry.value;
					}
				}
			}
			List<Entry> sorted = new List<Entry>();
			foreach (Entry entry in best) {
				int at = sorted.FindIndex(e => e.value < entry.value);
				sorted.Insert(at < 0 ? sorted.Count : at, entry);
			}
			List<Game.Score> top = new List<Game.Score>();
			for (int i = 0; i < sorted.Count && i < max; i++) {
				top.Add(new Game.Score(sorted[i].userName, sorted[i].value, (i + 1).ToString(CultureInfo.InvariantCulture)));
			}
			return top;
		}
	}
}
