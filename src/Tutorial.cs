/*
 * Runs a paged tutorial screen with an exit-confirmation window and illustrations that change per
 * page. Start loads which stage tutorials were read. If sceneState reports the player is heading
 * to play, Start marks the selected stage's entry as read and saves it. Each frame touchCheck
 * raycasts from the camera on mouse or touch press, enlarges the held object and calls btmAction
 * on release. btmAction changes the page, the label and the arrows, then swaps buff, buffPirate
 * and platform objects for the new page.
 */
using System;
using UnityEngine;
using Array = UnityScript.Lang.Array;

[Serializable]
public class Tutorial : MonoBehaviour
{
    /// <summary>
    /// Its first AudioSource is played on every press that hits a collider.
    /// </summary>
    public GameObject sound;

    public Camera cameraObj;

    public GameObject yes;

    public GameObject no;

    /// <summary>
    /// Indexed by stage, or by page minus two when browsing; showPlatform activates at most one
    /// entry.
    /// </summary>
    public GameObject[] platform;

    public GameObject buff;

    public GameObject buffPirate;

    public GameObject warningWin;

    public GameObject next;

    public GameObject back;

    public UILabel pageLabel;

    /// <summary>
    /// Current page, starting at 1; next and back change it only in steps of one.
    /// </summary>
    public int pageNum;

    /// <summary>
    /// Start forces this to 4 when browsing; on the play path the inspector value is kept.
    /// </summary>
    public int maxPage;

    public GameObject exit;

    public GameObject pageExit;

    /// <summary>
    /// The transform hit on press; while it is set, no new press is picked up.
    /// </summary>
    private Transform heldObject;

    private AudioSource btmPushed;

    private int i;

    /// <summary>
    /// Multipliers for the x and y of the held object's recorded scale; z is left as is.
    /// </summary>
    public Vector2 scaleSize;

    /// <summary>
    /// Scale recorded on press and restored on mouse release, so repeated holds never compound.
    /// </summary>
    private Vector3 scaleTemp;

    /// <summary>
    /// One "0" or "1" string per stage, saved under "TutorialReaded".
    /// </summary>
    private Array checkReaded;

    private int stage;

    private GameObject sceneStage;

    private bool gotoPlay;

    /// <summary>
    /// Flipped every swapTime seconds on page 1 while browsing; btmAction also reads it when
    /// returning to page 1.
    /// </summary>
    private bool switchPirateBuff;

    public float swapTime;

    /// <summary>
    /// Reset on each flip and each button action while browsing, so a press restarts the full
    /// interval.
    /// </summary>
    private float startTime;

    public virtual void Start()
    {
        var components = sound.GetComponents(typeof(AudioSource));
        warningWin.active = false;
        // The sound object must carry at least one AudioSource, or indexing element 0 throws.
        btmPushed = (AudioSource) components[0];
        checkReaded = ReadWriteFile.readFileArrary("TutorialReaded");
        // With no saved file, three "0" entries cover stages 0 to 2, the range stage later
        // indexes.
        if (checkReaded == null)
        {
            checkReaded = new Array();
            for (i = 0; i < 3; i++)
                checkReaded.Add("0");
        }
        // Without a sceneState object gotoPlay stays false and the screen works as a browsable
        // tutorial.
        sceneStage = GameObject.Find("sceneState");
        if (sceneStage != null)
            gotoPlay = ((sceneState) sceneStage.GetComponent(typeof(sceneState))).getGotoPlay();

        if (gotoPlay)
        {
            // The chosen stage is marked read and saved right away, before any page is viewed.
            stage = ReadWriteFile.readFileToInt("Stage_Select");
            checkReaded[stage] = "1";
            ReadWriteFile.writeFile(checkReaded, "TutorialReaded");
            // Stage 2 shows buffPirate, every other stage shows buff; btmAction repeats this rule
            // when returning to page 1.
            if (stage == 2)
            {
                buff.active = false;
                buffPirate.active = true;
            }
            else
            {
                buff.active = true;
                buffPirate.active = false;
            }
        }
        else
        {
            buff.active = true;
            buffPirate.active = false;
            // Browsing uses four pages: page 1 shows the alternating buffs, pages 2 to 4 show
            // platform 0 to 2.
            maxPage = 4;
        }
        // pageExit's collider is only enabled on the last page, so it cannot be pressed earlier.
        pageExit.GetComponent<BoxCollider>().enabled = false;
        pageNum = 1;
        back.active = false;
        startTime = Time.time;
        // This gives a label such as "1/4".
        pageLabel.text = pageNum + "/" + maxPage;
    }

    /// <summary>
    /// Activates the entry whose index equals _stage and hides the rest; -1, or any index outside
    /// the array, hides all.
    /// </summary>
    public virtual void showPlatform(int _stage)
    {
        for (i = 0; i < platform.Length; i++)
            if (i == _stage)
                platform[i].active = true;
            else
                platform[i].active = false;
    }

    public virtual void Update()
    {
        // The window's yes and no buttons are handled in btmAction.
        if (Input.GetKeyDown(KeyCode.Escape))
            warningWin.active = true;

        // With swapTime 2, buffPirate replaces buff at 2 seconds and buff returns at 4, for as
        // long as page 1 is shown.
        if (!gotoPlay && pageNum == 1)
        {
            if (Time.time - startTime >= swapTime)
            {
                startTime = Time.time;
                switchPirateBuff = !switchPirateBuff;
            }

            if (switchPirateBuff)
            {
                buff.active = false;
                buffPirate.active = true;
            }
            else
            {
                buff.active = true;
                buffPirate.active = false;
            }
        }
        touchCheck();
    }

    /// <summary>
    /// Picks the action by comparing heldObject's GameObject with the yes, no, next, back, exit and
    /// pageExit buttons, then refreshes the label, the arrows and the illustrations.
    /// </summary>
    public virtual void btmAction(Transform _object)
    {
        GameObject obj = heldObject.gameObject;
        if (obj == yes)
        {
            Application.Quit();
            warningWin.active = false;
        }
        else if (obj == no)
            warningWin.active = false;
        else if (obj == next)
            pageNum++;
        else if (obj == back)
            pageNum--;
        else if (obj == pageExit || obj == exit)
        {
            // sceneState receives load number 2 on the play path or 0 when browsing, then scene 3
            // loads; without sceneState scene 0 loads directly.
            if (sceneStage != null)
            {
                int prevScene = ((sceneState) sceneStage.GetComponent(typeof(sceneState))).getPrevScene();
                if (gotoPlay)
                    ((sceneState) sceneStage.GetComponent(typeof(sceneState))).setLoadNum(2);
                else
                    ((sceneState) sceneStage.GetComponent(typeof(sceneState))).setLoadNum(0);

                Application.LoadLevel(3);

            }
            else
                Application.LoadLevel(0);
            
        }
        // Recomputed after every press, including presses that did not change the page.
        pageLabel.text = pageNum + "/" + maxPage;
        if (pageNum == 1)
        {
            back.active = false;
            next.active = true;
            pageExit.GetComponent<BoxCollider>().enabled = false;
        }
        else if (pageNum == maxPage)
        {
            back.active = true;
            next.active = false;
            pageExit.GetComponent<BoxCollider>().enabled = true;
            if (gotoPlay)
            {
                if (LocaleLanguage.getLanguage() == "zh")
                    pageLabel.text = "[df0000]開始";
                else if (LocaleLanguage.getLanguage() == "ja")
                    pageLabel.text = "[df0000]スタート";
                else
                    pageLabel.text = "[df0000]Start";

            }
            else
            {
                if (LocaleLanguage.getLanguage() == "zh")
                    pageLabel.text = "[df0000]離開";
                else if (LocaleLanguage.getLanguage() == "ja")
                    pageLabel.text = "[df0000]終了";
                else
                    pageLabel.text = "[df0000]Exit";

            }
        }
        else
        {
            back.active = true;
            next.active = true;
            pageExit.GetComponent<BoxCollider>().enabled = false;
        }
        // On the play path, page 1 shows the stage's buff and page 2 shows its platform; other
        // pages keep whatever is active.
        if (gotoPlay)
        {
            if (pageNum == 1)
            {
                if (stage == 2)
                {
                    buff.active = false;
                    buffPirate.active = true;
                }
                else
                {
                    buff.active = true;
                    buffPirate.active = false;
                }
                showPlatform(-1);

            }
            else if (pageNum == 2)
            {
                buff.active = false;
                buffPirate.active = false;
                showPlatform(stage);
            }
        }
        else
        {
            // Restarting the timer makes page 1 wait a full swapTime after any press before
            // flipping.
            startTime = Time.time;
            if (pageNum == 1)
            {
                if (switchPirateBuff)
                {
                    buff.active = false;
                    buffPirate.active = true;
                }
                else
                {
                    buff.active = true;
                    buffPirate.active = false;
                }
                showPlatform(-1);
            }
            else
            {
                buff.active = false;
                buffPirate.active = false;
                // Maps pages 2 to 4 onto platform 0 to 2; for example page 3 shows platform[1].
                showPlatform(pageNum - 2);
            }
        }
    }

    public virtual void touchCheck()
    {
        var hit = new RaycastHit();
        Ray ray = cameraObj.ScreenPointToRay(Input.mousePosition);
        // A mouse press counts only when no touch is active, and a press is ignored while
        // something is already held.
        if ((Input.GetMouseButtonDown(0) && Input.touchCount == 0) && !heldObject
            && Physics.Raycast(ray, out hit, float.PositiveInfinity))
        {
            heldObject = hit.transform;
            scaleTemp = heldObject.localScale;
            btmPushed.Play();
        }
        // Any active touch starts a hold if nothing is held and the ray hits a collider.
        if (Input.touchCount > 0 && !heldObject && Physics.Raycast(ray, out hit, float.PositiveInfinity))
        {
            heldObject = hit.transform;
            scaleTemp = heldObject.localScale;
            btmPushed.Play();
        }
        if (heldObject)
        {
            // Scaling always starts from scaleTemp; with scaleSize (1.2, 0.8) and scale (1,1,1)
            // the held object becomes (1.2, 0.8, 1).
            heldObject.localScale = new Vector3(scaleTemp.x*scaleSize.x, heldObject.localScale.y, heldObject.localScale.z);
            heldObject.localScale = new Vector3(heldObject.localScale.x, scaleTemp.y*scaleSize.y, heldObject.localScale.z);
            // A touch releases when the first touch ends; with no touches, a mouse-button release
            // triggers the action.
            if (Input.touchCount > 0)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Ended)
                    btmAction(heldObject);
            }
            else if (Input.GetMouseButtonUp(0))
                btmAction(heldObject);
        }
        // A mouse release restores the recorded scale and clears the hold.
        if (Input.GetMouseButtonUp(0))
        {
            if (heldObject != null)
                heldObject.localScale = scaleTemp;

            heldObject = null;
        }
    }

    public virtual void Main()
    {
    }
}
