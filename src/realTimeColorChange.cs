/*
 * Colours the lights and stars from a day-cycle angle. The angle is the z rotation of timeOBj,
 * read after realTimeeffect.rotateSun runs. Start collects the star objects from RandenPosition
 * and applies the look once; Update applies it again each frame only when alwaysUpdate is set.
 */
using UnityEngine;
[System.Serializable]

public class realTimeColorChange : MonoBehaviour {

    public GameObject timeOBj;
    public GameObject[] colorObj;
    public GameObject CloneStarScript;
    public GameObject[] startObj;
    public Light bgLightObj;
    public Light sceneLightObj;
    public Light pathBGLightObj;
    public Light particleLightObj;
    public Light frontCloudLightObj;


    public int testTime;


    public Color sunsetColor;
    public Color morningColor;

    public Vector2 nightTimeRange;

    private float timeRot;
    private int time;

    public float sceneLightChange;
    public float particleLightChange;
    public float frontCloudLightChange;
    public bool alwaysUpdate;

    // Use this for initialization

    public virtual void Start() {

        // Replaces any inspector-assigned star list with the clones held by RandenPosition.
        startObj = CloneStarScript.GetComponent<RandenPosition>().cloneObject;
        changeEnv();
    }

    public virtual void Update()
    {
        if (alwaysUpdate)
            changeEnv();
    }

    public virtual void changeEnv()
    {
        GetComponent<realTimeeffect>().rotateSun();
        timeRot = timeOBj.transform.localEulerAngles.z % 360;

        #region BackGround Color


        // The background light goes morning→white over 0–7.5°, stays white to 172.5°, blends
        // white→sunset to 180°, then sunset→black to 187.5°. It stays black to 352.5° and blends
        // black→morning up to 360°. At 176.25° it is halfway between white and the sunset colour.
        if (timeRot <= 7.5f)
            bgLightObj.color = Color.Lerp(morningColor, Color.white, (timeRot / 7.5f));
        else if (timeRot <= 180 - 7.5f)
            bgLightObj.color = Color.white;
        else if (timeRot <= 180)
            bgLightObj.color = Color.Lerp(Color.white, sunsetColor, (timeRot - (180 - 7.5f)) / 7.5f);
        else if (timeRot <= 180 + 7.5f)
            bgLightObj.color = Color.Lerp(sunsetColor, Color.black, (timeRot - (180)) / 7.5f);
        else if (timeRot <= 360 - 7.5f)
            bgLightObj.color = Color.black;
        else if (timeRot <= 360)
            bgLightObj.color = Color.Lerp(Color.black, morningColor, (timeRot - (360 - 7.5f)) / 7.5f);


        #endregion
        #region Star Change
        // Stars are hidden with zero alpha up to 180°. Their alpha rises 0→0.28 up to 187.5° and
        // is 1 until 352.5°, then runs 1→0.28 before 360.
        for (var count = 0; count<startObj.Length; count++)
        {
        if (timeRot <= 180)
        {
            startObj[count].renderer.material.SetColor("_TintColor", new Color(1,1,0.25f,0));
            startObj[count].active = false;
        }
        else if (timeRot <= 180 + 7.5f)
        {
            startObj[count].active = true;
            startObj[count].renderer.material.SetColor("_TintColor", Color.Lerp(new Color(1,1,0.25f,0), new Color(1,1,0.25f,0.28f), (timeRot - (180)) / 7.5f));
        }
        else if (timeRot <=  360 - 7.5f)
        {
            startObj[count].active = true;
            startObj[count].renderer.material.SetColor("_TintColor", new Color(1,1,0.25f,1));
        }
        
        else if (timeRot <= 360)
        {
            startObj[count].active = true;
            startObj[count].renderer.material.SetColor("_TintColor", Color.Lerp(new Color(1,1,0.25f,1),new Color(1,1,0.25f,0.28f), (timeRot - (360 - 7.5f)) / 7.5f));
        }
        // Each star's SizeAnim runs only while that star is active.
        startObj[count].GetComponent<SizeAnim>().always = startObj[count].active;
        }
        #endregion
        #region light color change

        // Each factor blends from white (0) toward the background colour (1). The path and scene
        // lights share sceneLightChange.
        pathBGLightObj.color= Color.Lerp(Color.white,bgLightObj.color,sceneLightChange);
        sceneLightObj.color = Color.Lerp(Color.white, bgLightObj.color, sceneLightChange);
        particleLightObj.color = Color.Lerp(Color.white, bgLightObj.color, particleLightChange);
        frontCloudLightObj.color = Color.Lerp(Color.white, bgLightObj.color, frontCloudLightChange);

        #endregion



    }
}
