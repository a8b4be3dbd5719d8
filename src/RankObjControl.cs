/*
 * Fills one leaderboard row's UI labels and texture with rank, name, picture and score.
 * changeRankInfor sets them all at once; the setters change one field at a time.
 */
using System;
using UnityEngine;
[Serializable]
public class RankObjControl : MonoBehaviour
{
	public UILabel rank;

	public UILabel playerName;

	public UITexture pic;

	public UILabel score;

	public virtual void Start ()
	{
	}

	public virtual void Update ()
	{
	}

	public virtual void changeRankInfor (string _rank, string _name, Texture2D _pic, string _score)
	{
		rank.text = _rank;
		playerName.text = _name;
		pic.mainTexture = _pic;
		score.text = _score;
	}

	public virtual void setRank (object _rank)
	{
		// The caller must pass a string; a boxed int here throws InvalidCastException.
		rank.text = (string)_rank;
	}

	public virtual void setName (string _name)
	{
		playerName.text = _name;
	}

	public virtual void setPic (Texture2D _pic)
	{
		pic.mainTexture = _pic;
	}

	public virtual void setScore (string _score)
	{
		score.text = _score;
	}

	public virtual void Main ()
	{
	}
}
