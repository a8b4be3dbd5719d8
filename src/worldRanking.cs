/*
 * Runs a leaderboard window fed by the FBLeaderBoard singleton. subMenu buttons pick a board
 * index, and sideMenu buttons pick world (nowRank 0) or friends (nowRank 1). Clicks go through
 * clickControl, which swaps the highlight and calls changeLeaderBoard to switch source and clear
 * the loading flags. While rankWin is active, Update calls updateRankInfor each frame, first until
 * the row texts are set (rankGeted) and then until the pictures are set (updatedRank), showing the
 * loading label meanwhile.
 */
using UnityEngine;
using System;

[Serializable]
public class worldRanking : MonoBehaviour
{

	public GameObject[] subMenu;
	public Color[] backColor;
	public GameObject[] sideMenu;
	public GameObject title;
	public Sprite titleWorld;
	public Sprite titleFriend;
	public GameObject rankObjG;
	public Texture2D nullPlayerPic;
	public UIScrollView rankScrolView;
	public GameObject rankScrolViewG;
	public GameObject loading;
	
	public GameObject[] rankObj;
	
	[HideInInspector]
	public int nowSub;
	[HideInInspector]
	public int nowRank;

	/// <summary>
	/// This loop counter is shared by the loops in Start, Update, the menu methods, getAllRankInfor
	/// and updateRankInfor. A call made in the middle of one of these loops that runs another of
	/// them overwrites it.
	/// </summary>
	private int i;
	/// <summary>
	/// Set once every row's picture has been assigned for the current board.
	/// </summary>
	private bool updatedRank;
	/// <summary>
	/// Set once every row's rank, name and score text is written; until then, Update keeps the
	/// loading label up.
	/// </summary>
	private bool rankGeted;
	private int updatedRankCount;
	/// <summary>
	/// Records whether the network check passed during the current load; it is cleared when loading
	/// ends so the next load checks again.
	/// </summary>
	private bool netChecked;
	
	public rankInfor[] themeRank;
	private int rankObjCount;
	public GameObject rankWin;

	public virtual void Start()
	{
		nowSub =  0 ;
		updatedRankCount =  0 ;
		updatedRank = false;
		rankGeted = false;
		netChecked = false;

		rankObjCount = rankObjG.transform.GetChildCount();

		for (i =  0 ; i < subMenu.Length; i ++)
		{
			// Both menus index backColor by position, so it needs as many entries as the longer
			// menu.
			subMenu[i].GetComponent<SpriteRenderer>().color = backColor[i];
			UIEventListener.Get(subMenu[i]).onClick = clickControl;
		}

		for (i =  0 ; i < sideMenu.Length; i ++)
		{
			sideMenu[i].GetComponent<SpriteRenderer>().color = backColor[i];
			UIEventListener.Get(sideMenu[i]).onClick = clickControl;
		}

		rankObj = new GameObject[rankObjCount];
		for (i =  0 ; i < rankObjCount; i ++)
			rankObj[i] = rankObjG.transform.GetChild(i).gameObject;

		themeRank = new rankInfor[subMenu.Length];
		for (i =  0 ; i < subMenu.Length; i ++)
		{
			themeRank[i] = new rankInfor();
			themeRank[i].rank = new String[rankObjCount];
			themeRank[i].playerName = new String[rankObjCount];
			themeRank[i].pic = new Texture2D[rankObjCount];
			themeRank[i].scroe = new String[rankObjCount];
		}

		for (i =  0 ; i < rankObjCount; i ++)
			rankObj[i].GetComponent<RankObjControl>().changeRankInfor(String.Empty + (i +  1 ) , "Player" + i, nullPlayerPic, "0");

		rankWin.active = false;
	}

	public virtual void Update()
	{
		print("rankGeted:"+rankGeted);
		if (rankWin.active)
		{
			// While row texts are missing, updateRankInfor runs every frame, even if the network
			// check failed.
			if (!rankGeted)
			{
				if (!netChecked)
				{
					if (CheckNetwork.check())
						netChecked = true;
					 else 
						if (LocaleLanguage.getLanguage() == "zh")
							loading.GetComponent<UILabel>().text = "請確認您的網際網路後\n在試一次 ...";
						else if (LocaleLanguage.getLanguage() == "ja")
							loading.GetComponent<UILabel>().text = "ネットワーク接続を確認して\nもう一回やり直してください";
						else
							loading.GetComponent<UILabel>().text = "Please check you network\n connection and try again";
				}

				if (netChecked)
				{
					if (LocaleLanguage.getLanguage() == "zh")
						if (nowRank == 1 && !FB.IsLoggedIn)
							loading.GetComponent<UILabel>().text = "Facebook登入中...";
						else
							loading.GetComponent<UILabel>().text = "資料讀取中\n請稍候 ...";
					else if (LocaleLanguage.getLanguage() == "ja")
						if (nowRank == 1 && !FB.IsLoggedIn)
							loading.GetComponent<UILabel>().text = "フェイスブックにログイン中...";
						else
							loading.GetComponent<UILabel>().text = "データを読み込み中です\nしばらくお待ちください ...";
					else
						if (nowRank == 1 && !FB.IsLoggedIn)
							loading.GetComponent<UILabel>().text = "Logging in to Facebook...";
						else
							loading.GetComponent<UILabel>().text = "Loading Data\nPlease Wait ...";
					
					// Buttons are disabled only when data is expected: on the world board, or on
					// the friends board with a Facebook login.
					if (nowRank == 0 || (nowRank == 1 && FB.IsLoggedIn))
					{
						for (i =  0 ; i < subMenu.Length; i ++)
							subMenu[i].GetComponent<BoxCollider>().enabled = false;
						
						for (i =  0 ; i < sideMenu.Length; i ++)
							sideMenu[i].GetComponent<BoxCollider>().enabled = false;
					}
				}
				
				updateRankInfor();
				loading.active = true;
				rankScrolViewG.active = false;
			}
			else
			{
				// Row texts are in, so this keeps polling until the pictures finish, then
				// re-enables the buttons and hides the loading label.
				if (!updatedRank)
					updateRankInfor();

				for (i =  0 ; i < subMenu.Length; i ++)
					subMenu[i].GetComponent<BoxCollider>().enabled = true;
				
				for (i =  0 ; i < sideMenu.Length; i ++)
					sideMenu[i].GetComponent<BoxCollider>().enabled = true;
				
				netChecked = false;
				loading.active = false;
				rankScrolViewG.active = true;
			}
		}
	}

	public virtual void changeSubMenu(GameObject obj)
	{
		var z = 0.0f;
		var c = Color.white;
		
		for (i =  0 ; i < subMenu.Length; i ++)
		{
			// Swaps depth and colour with the selected button, e.g. a clicked button at z 2 and
			// the current one at z 0 end at 0 and 2.
			if (obj == subMenu[i])
			{
				z = obj.transform.localPosition.z;
				c = obj.GetComponent<SpriteRenderer>().color;
				
				obj.transform.localPosition = new Vector3(obj.transform.localPosition.x, obj.transform.localPosition.y, subMenu[nowSub].transform.localPosition.z);
				obj.GetComponent<SpriteRenderer>().color = subMenu[nowSub].GetComponent<SpriteRenderer>().color;
				
				subMenu[nowSub].transform.localPosition = new Vector3(subMenu[nowSub].transform.localPosition.x, subMenu[nowSub].transform.localPosition.y, z);
				subMenu[nowSub].GetComponent<SpriteRenderer>().color = c;
				
				nowSub = i;
				break;
			}
		}
		changeLeaderBoard(nowSub, nowRank);
	}

	public virtual void changeSideMenu(GameObject obj)
	{
		var z = 0.0f;
		var c = Color.red;
		
		for (i =  0 ; i < sideMenu.Length; i ++)
		{
			if (obj == sideMenu[i])
			{
				z = obj.transform.localPosition.z;
				c = obj.GetComponent<SpriteRenderer>().color;
				
				obj.transform.localPosition = new Vector3(obj.transform.localPosition.x, obj.transform.localPosition.y, sideMenu[nowRank].transform.localPosition.z);
				obj.GetComponent<SpriteRenderer>().color = sideMenu[nowRank].GetComponent<SpriteRenderer>().color;
				
				sideMenu[nowRank].transform.localPosition = new Vector3(sideMenu[nowRank].transform.localPosition.x, sideMenu[nowRank].transform.localPosition.y, z);
				sideMenu[nowRank].GetComponent<SpriteRenderer>().color = c;
				
				nowRank = i;
				break;
			}
		}
		
		if (nowRank ==  0 )
			title.GetComponent<SpriteRenderer>().sprite = titleWorld;
		else
			title.GetComponent<SpriteRenderer>().sprite = titleFriend;
		
		changeLeaderBoard(nowSub, nowRank);
	}

	public virtual void getAllRankInfor()
	{
		for (var t =  0 ; t < subMenu.Length; t ++)
		{
			// Switches FBLeaderBoard to world board t; after the loop it stays on the last one.
			FBLeaderBoard.GetInstance().changeLeaderBoard(t);
			themeRank[t].length = FBLeaderBoard.GetInstance().rankMaxima();
			
			// themeRank arrays hold rankObjCount slots, so rankMaxima must not exceed
			// rankObjCount.
			for (i =  0 ; i < FBLeaderBoard.GetInstance().rankMaxima(); i ++)
			{
				// An empty rank string marks a missing entry, which is filled with the same
				// placeholders Start uses.
				if (FBLeaderBoard.GetInstance().rankUserRank(i) != String.Empty)
				{
					themeRank[t].rank[i] = FBLeaderBoard.GetInstance().rankUserRank(i);
					themeRank[t].playerName[i] = FBLeaderBoard.GetInstance().rankUserName(i);
					themeRank[t].pic[i] = FBLeaderBoard.GetInstance().rankUserTexture(i);
					themeRank[t].scroe[i] = FBLeaderBoard.GetInstance().rankUserScore(i);
				}
				else
				{
					themeRank[t].rank[i] = String.Empty+(i+ 1);
					themeRank[t].playerName[i] = "Player"+i;
					themeRank[t].pic[i] = nullPlayerPic;
					themeRank[t].scroe[i] = "0";
				}
			}
		}
	}

	public virtual void updateRankInfor()
	{
		// Does nothing until FBLeaderBoard reports its data fetched, so Update's per-frame calls
		// act as polling.
		if (FBLeaderBoard.GetInstance().getLeaderGetedState())
		{
			if (FBLeaderBoard.GetInstance().rankMaxima() ==  0 )
			{
				// On an empty board, both flags are set only for the world board or a logged-in
				// friends view; otherwise Update keeps retrying.
				if (nowRank ==  0 )
				{
					rankGeted = true;
					updatedRank = true;
				}
				else if (FB.IsLoggedIn)
				{
					rankGeted = true;
					updatedRank = true;
				}

				for (i =  0 ; i < rankObjCount; i ++)
					rankObj[i].GetComponent<RankObjControl>().changeRankInfor(String.Empty + (i +  1 ) , "Player" + i, nullPlayerPic, "0");
				
				return;
			}
			
			// This first pass writes text only. Rows past the fetched count get placeholders, e.g.
			// with 10 rows and 4 entries, rows 4 to 9 show Player4 to Player9.
			for (i =  0 ; i < rankObjCount; i ++)
			{
				if (i < FBLeaderBoard.GetInstance().rankMaxima())
				{
					rankObj[i].GetComponent<RankObjControl>().setRank(FBLeaderBoard.GetInstance().rankUserRank(i));
					rankObj[i].GetComponent<RankObjControl>().setName(FBLeaderBoard.GetInstance().rankUserName(i));
					rankObj[i].GetComponent<RankObjControl>().setScore(FBLeaderBoard.GetInstance().rankUserScore(i));
				}
				else
				{
					rankObj[i].GetComponent<RankObjControl>().setRank(String.Empty+(i+ 1));
					rankObj[i].GetComponent<RankObjControl>().setName("Player"+i);
					rankObj[i].GetComponent<RankObjControl>().setScore("0");
				}
				
				if (i == rankObjCount -  1 )
				{
					if (nowRank ==  0 )
						rankGeted = true;
					else if (FB.IsLoggedIn)
						rankGeted = true;
				}
			}
			

			// Pictures are set in a second pass inside try. updatedRank is set, under the same
			// world or login condition, at the last fetched entry or, when entries run out early,
			// at the last row.
			for (i =  0 ; i < rankObjCount; i ++)
			{
				try
				{
					if (i < FBLeaderBoard.GetInstance().rankMaxima())
					{
						rankObj[i].GetComponent<RankObjControl>().setPic(FBLeaderBoard.GetInstance().rankUserTexture(i));
						
						if (i == FBLeaderBoard.GetInstance().rankMaxima()- 1 )
						{
							if (nowRank == 0)
								updatedRank = true;
							else if (FB.IsLoggedIn)
								updatedRank = true;
						}
					}
					else
					{
						rankObj[i].GetComponent<RankObjControl>().setPic(nullPlayerPic);
						
						if (i == rankObjCount -  1 )						
							if (nowRank ==  0 )
								updatedRank = true;
							else if (FB.IsLoggedIn)
								updatedRank = true;
					}
				}
				catch (Exception)
				{
					// On any failure, the row gets nullPlayerPic, the pass stops and updatedRank
					// stays false, so Update retries the whole pass next frame.
					updatedRank = false;
					rankObj[i].GetComponent<RankObjControl>().setPic(nullPlayerPic);
					break;
				}
			}
		}
	}

	public virtual void changeLeaderBoard(int _id, int _type)
	{
		// _type 0 selects the world board and 1 the friends board; any other value keeps the
		// current source but still resets the flags.
		nowRank = _type;
		
		if (_type ==  0 )
			FBLeaderBoard.GetInstance().changeLeaderBoard(_id);
		else if (_type ==  1 )
			FBLeaderBoard.GetInstance().changeFdLeaderBoard(_id);
		
		updatedRank = false;
		rankGeted = false;
		updatedRankCount =  0 ;
		updateRankInfor();
	}

	public virtual void clickControl(GameObject obj)
	{
		// Requires at least two sideMenu entries; every other click, including clicks on extra
		// side buttons, goes to changeSubMenu.
		if (obj == sideMenu[ 0 ] || obj == sideMenu[ 1 ])
			changeSideMenu(obj);
		else
			changeSubMenu(obj);
	}

}
