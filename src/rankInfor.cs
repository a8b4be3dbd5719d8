/*
 * Parallel arrays of leaderboard rows, with length holding the row count.
 */
using System;
using UnityEngine;
[Serializable]
public class rankInfor
{
	public string[] rank;

	public string[] playerName;

	public Texture2D[] pic;

	public string[] scroe;

	public int length;
}
