/*
 * allRank loops from zero to FBLeaderBoard.GetInstance().rankMaxima(), calling it on each pass,
 * with an empty body.
 */
using UnityEngine;

[System.Serializable]
public class getRankInfor : MonoBehaviour {
	public virtual void Start () {
		
	}

	public virtual void Update () {
	
	}

	public virtual void allRank(){
		for (int i=0; i<FBLeaderBoard.GetInstance().rankMaxima();i++){
		}
	}

}
