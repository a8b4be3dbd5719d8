/*
 * Keeps buff effect objects on a target and stacks the visible ones vertically in the order shown,
 * closing gaps when one is hidden. showID maps an effect to its stack slot, 99 meaning not shown;
 * posID maps a slot back to an effect, and totalShow is the stack height. Indices 0 and 2 stay out
 * of the stack. createCover clones effect 0 into scaled, tinted cover sprites tracked in delCover,
 * which reset destroys wholesale and dedtoryCover removes one at a time.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
/// <summary>
/// EffLink.
/// </summary>
public class EffLink : MonoBehaviour
{
	// player obj.
	public GameObject target;
	public GameObject player;
	public GameObject[] effObj = new GameObject[8];
	public int[] buffID = new int[8];
	private Vector3	offset;
	// show ID for check where up; 
	private int[] showID;
	// pos ID for check shop is there.
	private int[] posID;
	// total show num.
	private int totalShow;
	private float startPos;
	public float moveUnit = 0.5f;
	// cover;
	public float 	coverSizeUnit;
	private Array	delCover;
	
	public void  Awake()
	{
		offset = target.transform.position - transform.position;
		showID = new int[effObj.Length];
		posID = new int[effObj.Length];
		// Slot 0 sits at effect 1's starting local y, each further slot moveUnit higher; with
		// startPos 0 and moveUnit 0.5, slot 2 is at 1.0.
		startPos = effObj[1].transform.localPosition.y;
        delCover = new Array();
        offset = new Vector3(0, 1.6f, 0.1f);
	}
	
	public void  Update()
	{
		transform.position = target.transform.position;
    }
	
	public virtual void  reset()
	{
		// Marks stacked effects as not shown; show depends on this, since showID holds 0 after
		// Awake.
		for(int i=0; i < effObj.Length; i++)
		{
		    if(i != 2)
		    {
		        hide(i);
		        showID[i] = 99;
		    }
		}
		totalShow = 0;
		if(delCover.length > 0) 
		{
		    foreach (GameObject cover in delCover) 
		    {
		        if(cover != null) 
		        {
		            Destroy(cover);
		        }
		    }
		    delCover			= new Array();
		}
    }
	
	public virtual void  show(int id)
	{
		if (id == 0 || id == 2) return;
		if (showID[id] == 99)
		{
			showID[id] = totalShow;
			posID[totalShow] = id;
			float y = startPos + moveUnit * totalShow;
			effObj[id].transform.localPosition = new Vector3(effObj[id].transform.localPosition.x, y, effObj[id].transform.localPosition.z);
			totalShow ++;
		}
		effObj[id].active = true;
	}
	
	public virtual void  hide(int id)
	{
		if (id == 0 || id == 2) return;
		// An effect leaves the stack only when its buff flag is off; otherwise it is just
		// deactivated and keeps its slot.
		if (disableCheck(id))
		{
			if (player.GetComponent<CharacterControl>().playerState.dead == false) totalShow -= 1;
			if (showID[id] < totalShow)
			{
            
				int showIdNow = showID[id];
				// Each effect above the removed one takes the height of the one below; with
				// effects 1, 3, 4 in slots 0 to 2, hiding 3 moves 4 to slot 1's height.
				for (int i = totalShow; i > showIdNow; i --)
				{
					float y = effObj[posID[i - 1]].transform.localPosition.y;
					effObj[posID[i]].transform.localPosition = new Vector3(effObj[posID[i]].transform.localPosition.x, y, effObj[posID[i]].transform.localPosition.z);
					showID[posID[i]] = showID[posID[i]] - 1;
				}
            
				for (int i = showIdNow; i < totalShow; i ++)
				{
					posID[i] = posID[i + 1];
				}
			}
			if (showID[id] != 99)showID[id] = 99;
		}
		effObj[id].active = false;
	}

	/// <summary>
	/// True when the player-state flag for the index is false; other indices return false and never
	/// leave the stack.
	/// </summary>
	public virtual bool  disableCheck(int id)
	{
		var buffOff = false;
		switch (id)
		{
			case 1:
					if (player.GetComponent<CharacterControl>().playerState.chaos == false)
						buffOff = true;
				break;
			case 3:
					if (player.GetComponent<CharacterControl>().playerState.timeUp == false)
						buffOff = true;
				break;
			case 4:
					if (player.GetComponent<CharacterControl>().playerState.coinBuff == false)
						buffOff = true;
				break;
			case 5:
					if (player.GetComponent<CharacterControl>().playerState.poisonBuff == false)
						buffOff = true;
				break;
			case 6:
					if (player.GetComponent<CharacterControl>().playerState.effTimeUp == false)
						buffOff = true;
				break;
			case 7:
					if (player.GetComponent<CharacterControl>().playerState.effTimeSlow == false)
						buffOff = true;
				break;
		}
		return buffOff;
	}
	
	public virtual void  createCover(int life)
	{   
		// life sets both scale axes to 1 + coverSizeUnit × life, so 0.1 and life 3 give 1.3.
		GameObject spriteCover 		= Instantiate(effObj[0], effObj[0].transform.position, effObj[0].transform.rotation) as GameObject;
		delCover.Add(spriteCover);
		spriteCover.transform.parent= effObj[0].transform.parent;
		spriteCover.name			= "Cover" + life;
		Vector3 scale 				= spriteCover.transform.localScale;
		scale.x  					= 1 + coverSizeUnit * life;
		spriteCover.transform.localScale 	= scale;
		scale 				= spriteCover.transform.localScale;
		scale.y  			= 1 + coverSizeUnit * life;
		spriteCover.transform.localScale 	= scale;
		spriteCover.active 			= true;
		coverColor(spriteCover, life);
    }
	
	public virtual void  dedtoryCover(int life)
	{
		if(delCover.length > 0)
		{
			// life is a position in delCover, so it must be below the number of covers created
			// since the last reset.
			GameObject delCoverDes = delCover[life] as GameObject;
			delCover.RemoveAt(life);
			Destroy(delCoverDes);
		}
    }
	
	public virtual void  coverColor(GameObject _cover, int life)
	{
		float r = 1.0f;
		float b = 1.0f;
		// After decrementing, life steps the colour by 0.2: up to 5 lowers green with red at 1, up
		// to 10 lowers red and raises green, up to 15 lowers green, beyond both are 0; life 3
		// gives red 1, green 0.6.
		life --;
		if (life <= 5){
			r = 1.0f;
			b -= life * 0.2f;
		}
		else if (life <= 10)
		{
			r -= (life - 5) * 0.2f;
			b = (life - 5) * 0.2f;
		}
		else if (life <= 15)
		{
			r = 0;
			b -= (life - 10) * 0.2f;
		}
		else
		{
			r = 0;
			b = 0;
		}
		(_cover.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color = new Color(r, b, 1.0f, 0.2f);
	}
}
