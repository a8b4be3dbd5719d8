/*
 * Builds a stage-select screen that shows which stages are unlocked, displays best distances as
 * digit sprites, and starts a stage or the menu when one is tapped or clicked. Start draws the
 * unlock thresholds, hides every stage except index 0, then calls checkLock. checkLock reads the
 * saved best distances through ReadWriteFile and re-enables stages that have been earned. Each
 * frame, touchCheck raycasts to find the pressed object and loads the matching scene.
 */
using UnityEngine;

[System.Serializable]

public class StageSelect : MonoBehaviour {


    public GameObject fileScript;
    public GameObject loadObj;
    public Camera cameraObj;
    public GameObject[] stage;
    public int jbUnlockDis;
    public int PirateUnlockDis;

    public GameObject menuObj;
    private Transform obj;
    public GameObject unlockJbDisNumberG;
    public GameObject[] unlockJbDisNumber;
    public GameObject unlockPirateDisNumberG;
    public GameObject[] unlockPirateDisNumber;
    public GameObject heaveDisNumberG;
    public GameObject[] heaveDisNumber;
    public GameObject jbDisNumberG;
    public GameObject[] jbDisNumber;
    public GameObject pirateDisNumberG;
    public GameObject[] pirateDisNumber;
    public GameObject bestScoreJB;
    public GameObject bestScorePirate;
    public GameObject jbConditionObj;
    public GameObject pirateConditionObj;
	// Use this for initialization
	public virtual void Start () {

        numberDisplay(jbUnlockDis,unlockJbDisNumber,unlockJbDisNumberG);
        numberDisplay(PirateUnlockDis, unlockPirateDisNumber, unlockPirateDisNumberG);

        // Starts at 1, so stage 0 is never hidden; checkLock then decides whether stages 1 and 2
        // come back.
        for (var count = 1; count < stage.Length; count++)
        {
            stage[count].active = false;
        }

        checkLock();
	}
 
    // Update is called once per frame
    public virtual void Update () {
        touchCheck();

    }

    public virtual void checkLock()
    {
        int bestDis = ReadWriteFile.readFileToInt("Heave_Best_Distance");
        int jbBestDis = ReadWriteFile.readFileToInt("JB_Best_Distance");
        int pirateBestDis = ReadWriteFile.readFileToInt("Pirate_Best_Distance");

        // Stage 1 depends only on the Heave best distance. Stage 2 also accepts the JB best
        // distance.
        if (bestDis >= jbUnlockDis)
            stage[1].active = true;
        else
            stage[1].active = false;

        if (bestDis >= PirateUnlockDis || jbBestDis >= PirateUnlockDis )
            stage[2].active = true;
        else
            stage[2].active = false;


        // A locked stage shows its condition panel. An unlocked one shows its best-score label and
        // digit group instead.
        jbConditionObj.active= !stage[1].active;
        bestScoreJB.active = stage[1].active;
        jbDisNumberG.active = stage[1].active;

        pirateConditionObj.active = !stage[2].active;
        bestScorePirate.active = stage[2].active;
        pirateDisNumberG.active = stage[2].active;


        numberDisplay(bestDis, heaveDisNumber, heaveDisNumberG);


        numberDisplay(jbBestDis, jbDisNumber, jbDisNumberG);

 
        numberDisplay(pirateBestDis, pirateDisNumber, pirateDisNumberG);
    }

    public virtual void numberDisplay(int _num,GameObject[] obj,GameObject objG)
    {
        int[] numberArr = new int[obj.Length];


        for (var count = 0; count < obj.Length; count++)
        {
            // Digit at position count, counting from the ones place. For 305 with four slots this
            // gives 5, 0, 3, 0. Digits beyond obj.Length are dropped, so 12345 in four slots shows
            // 2345.
            numberArr[count] = (int)((_num % Mathf.Pow(10, count + 1)) / Mathf.Pow(10, count));
            if (count != 0)
                obj[count].active = false;
        }

        // Hides leading zeros. The highest nonzero slot and every slot below it down to 1 are
        // shown. Slot 0 keeps its earlier active state, so a lone 0 can still appear.
        for (var count = obj.Length - 1; count >= 1; count--)
        {
            if (numberArr[count] > 0)
            {
                for (var count2 = count; count2 >= 1; count2--)
                    obj[count2].active = true;
                break;
            }
        }
        // Each active slot gets the texture for its digit from this object's TextureSize array,
        // indexed 0 to 9.
        for (var count = 0; count < obj.Length; count++)
        {
            if (obj[count].active)
                obj[count].renderer.material.mainTexture = GetComponent<TextureSize>().texture[numberArr[count]];
        }
    }

    public virtual void touchCheck()
    {
        RaycastHit hit;

        Ray ray = cameraObj.ScreenPointToRay(Input.mousePosition);

        // A mouse press only picks a target when no touch is active and nothing is already held.
        // While obj is set, later hits are ignored.
        if (Input.GetMouseButtonDown(0) && Input.touchCount == 0 && !obj)
            if (Physics.Raycast(ray, out hit, Mathf.Infinity))
                obj = hit.transform;


        if (Input.touchCount > 0)
        {
            Ray touchRay = cameraObj.ScreenPointToRay(Input.touches[0].position);
            if (!obj)
                if (Physics.Raycast(touchRay, out hit, Mathf.Infinity))
                    obj = hit.transform;
        }
        // Only a mouse release clears the held object; touch input has no separate release step
        // here.
        if (Input.GetMouseButtonUp(0))
            obj = null;


        // Runs in the same frame the target is picked. Hidden stages are inactive, so the raycast
        // cannot hit them.
        if (obj)
            if (obj.gameObject == menuObj)
            {
                loadObj.GetComponent<Loading>().loadNow();
                Application.LoadLevel(0);
            }
                
            else
                for (var count = 0; count < stage.Length;count++ )
                    if (stage[count] == obj.gameObject)
                    {
                        // Saves the chosen stage index before loading level 4. loadNow shows the
                        // loading indicator first.
                        ReadWriteFile.writeFileInt(count, "Stage_Select");
                        loadObj.GetComponent<Loading>().loadNow();
                        Application.LoadLevel(4);
                    }

    }
}
