/*
 * Spawns leaderboard traps while the player falls. Once FBLeaderBoard reports that the board for
 * the camera's stage is loaded, Update copies ranks, pictures, names and scores from it, retrying
 * every frame until each list is complete. createTrap then walks the score list from its last
 * entry toward the first. Each time the player's fall distance reaches the next score, it spawns
 * one copy of trapBase carrying that entry's picture and rank. The copies are kept in delObj so
 * that reset can destroy them and force the data to be loaded again. Network access is checked
 * only once, in Start; without it Update does nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class RankTrapControl : MonoBehaviour
{
    public GameObject cameraObj;
    public GameObject player;
    private int stage;


    public string[] playerRank;
    public Texture2D[] playerPic;
    public string[] playerName;
    public string[] playerScore;

    public GameObject trapBase;
    public Vector2 moveSpeed;
    public int appearScore;
    public bool testMode;


    private bool rankGeted;
    private bool picGeted;
    private bool playerNameGeted;
    private bool scoreGeted;


    private UnityScript.Lang.Array delObj;
    private float distanceResize;
    private int appearCount;
    private int appearId;
    private bool hasNetwork;
    private int rankMaxima;



    public virtual void Start()
    {
        // Switches the leaderboard to this stage's board before any data is read.
        stage = (cameraObj.GetComponent(typeof (CameraDown)) as CameraDown).stage;
        FBLeaderBoard.GetInstance().changeLeaderBoard(stage);
        distanceResize = (cameraObj.GetComponent(typeof (CameraDown)) as CameraDown).distanceResize;
        // trapBase is a hidden template; only copies of it are ever shown.
        trapBase.active = false;
        delObj = new UnityScript.Lang.Array();
        appearCount = 0;
        // Because this runs only once, a connection that appears later is never used until the
        // component starts again.
        if (CheckNetwork.check()) hasNetwork = true;
        else hasNetwork = false;
    }

    public virtual void Update()
    {
        if (hasNetwork && FBLeaderBoard.GetInstance().getLeaderGetedState())
        {
            // A rankMaxima of 0 means an empty board, so every list counts as loaded right away.
            rankMaxima = FBLeaderBoard.GetInstance().rankMaxima();
            if (!rankGeted)
            {
                try
                {
                    if (rankMaxima != 0)
                    {
                        // The new array is replaced at once by the array FBLeaderBoard returns. A
                        // list counts as complete when its slot at rankMaxima - 1 is non-null. Any
                        // exception leaves the flag false, so the list is fetched again next
                        // frame. The three blocks below follow the same pattern.
                        playerRank = new string[rankMaxima];
                        playerRank = FBLeaderBoard.GetInstance().allRankUserRank();
                        if (playerRank[(rankMaxima - 1)] != null) rankGeted = true;
                    }
                    else rankGeted = true;
                }
                catch (Exception)
                {
                    rankGeted = false;
                    print("Loading date now....");
                }
            }

            if (!picGeted)
            {
                try
                {
                    if (rankMaxima != 0)
                    {
                        playerPic = new Texture2D[rankMaxima];
                        playerPic = FBLeaderBoard.GetInstance().allRankUserTexture();
                        if (playerPic[(rankMaxima - 1)] != null) picGeted = true;
                    }
                    else picGeted = true;
                }
                catch (Exception)
                {
                    picGeted = false;
                }
            }

            if (!playerNameGeted)
            {
                try
                {
                    if (rankMaxima != 0)
                    {
                        playerName = new string[rankMaxima];
                        playerName = FBLeaderBoard.GetInstance().allRankUserName();
                        if (playerName[(rankMaxima - 1)] != null) playerNameGeted = true;
                    }
                    else playerNameGeted = true;
                }
                catch (Exception)
                {
                    playerNameGeted = false;
                }
            }

            if (!scoreGeted)
            {
                try
                {
                    if (rankMaxima != 0)
                    {
                        playerScore = new string[rankMaxima];
                        playerScore = FBLeaderBoard.GetInstance().allRankUserScore();
                        if (playerScore[(rankMaxima - 1)] != null) scoreGeted = true;
                    }
                    else scoreGeted = true;
                }
                catch (Exception)
                {
                    scoreGeted = false;
                }
            }

            // Runs every frame after loading; createTrap itself waits for the scores or for test
            // mode.
            createTrap();
        }
    }

    public virtual int nowScore()
    {
        // The score being compared is the player's fall distance.
        return ((player.GetComponent(typeof (CharacterControl)) as CharacterControl)
                .playerFallDis);
    }

    public virtual float scoreToDis(int _score)
    {
        return (_score / distanceResize);
    }

    public virtual void createTrap()
    {
        if (scoreGeted || testMode)
            if (nowScore() > appearScore)
            {
                int thisScore;
                // Walks backward through the scores. With 5 entries the first trap uses index 4,
                // then 3, and after the fifth trap appearId becomes -1 and spawning stops.
                appearId = playerScore.Length - 1 - appearCount;
                if (appearId >= 0)
                {
                    if (testMode) thisScore = 0;
                    else int.TryParse(playerScore[appearId], out thisScore);
                    // At most one trap is spawned per frame, because appearCount advances only by
                    // one.
                    if (nowScore() >= thisScore)
                    {
                        appearCount++;
                        createTrapFN();
                    }
                }
            }
    }



    public virtual void createTrapFN()
    {
        // The copy is placed at the template's position and rotation under the same parent, then
        // given a random speed from the moveSpeed range.
        GameObject createdTrap = Instantiate(trapBase, trapBase.transform.position, trapBase.transform.rotation) as GameObject;
        createdTrap.transform.parent = trapBase.transform.parent;
        (createdTrap.GetComponent(typeof (RankTrapMovement)) as RankTrapMovement)
            .create(UnityEngine.Random.Range(moveSpeed.x, moveSpeed.y));
        // appearCount has already been incremented, so the first trap is named RankTrap1.
        createdTrap.name = "RankTrap" + appearCount;
        // Test mode shows rank "1" with no picture, because the leaderboard arrays may not be
        // filled.
        if (testMode)
        {
            (createdTrap.GetComponent(typeof (RankTrapMovement))
             as RankTrapMovement).setRank("1");
            (createdTrap.GetComponent(typeof (RankTrapMovement))
             as RankTrapMovement).setTexture(null, 1);
        }
        else
        {
            (createdTrap.GetComponent(typeof (RankTrapMovement))
             as RankTrapMovement).setTexture(playerPic[appearId], appearId);

            (createdTrap.GetComponent(typeof (RankTrapMovement))
             as RankTrapMovement).setRank(playerRank[appearId]);
        }

        delObj.Add(createdTrap);
    }

    /// <summary>
    /// Clearing the flags makes Update fetch all four lists again, and appearCount 0 restarts
    /// spawning from the last entry.
    /// </summary>
    public virtual void reset()
    {
        rankGeted = false;
        picGeted = false;
        playerNameGeted = false;
        scoreGeted = false;
        appearCount = 0;
        if (delObj.length > 0)
        {
            foreach (GameObject obj in delObj)
                if (obj != null) Destroy(obj);
            delObj = new UnityScript.Lang.Array();
        }
    }
}
