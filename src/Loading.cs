using UnityEngine;

[System.Serializable]

public class Loading : MonoBehaviour {
    public Camera cameraObj;
    public GameObject loadObj;
    public GameObject[] loadpointObj;
    public float pintchangeTime;
    private float startTime;
    private int pointShowCount;
    public GameObject sceneStage;

	// Use this for initialization
	public virtual void Start () {
        sceneStage = GameObject.Find("sceneState");

        // Moves on at once to the level stored in sceneState. When that object is absent, the
        // screen stays here.
        if (sceneStage != null )
        Application.LoadLevel(sceneStage.GetComponent<sceneState>().getLoadNum());
        cameraObj.backgroundColor = new Color(Random.Range(0, 1f), Random.Range(0, 1f), Random.Range(0, 1f), 1);
      
	}


    public virtual void loadNow()
    {
        loadObj.active = true;
    }
	
	// Update is called once per frame
	public virtual void Update () {
        if (loadObj.active)
        {
            // Shows one more dot every pintchangeTime seconds. The tick after the full row hides
            // all dots and the count starts again from the first.
            if (Time.time - startTime > pintchangeTime)
            {
                startTime = Time.time;
                if (pointShowCount >= loadpointObj.Length)
                {
                    pointShowCount = 0;
                    for (var count = 0; count < loadpointObj.Length; count++)
                    {
                        loadpointObj[count].active = false;
                    }
                }
                loadpointObj[pointShowCount].active = true;
                pointShowCount += 1;
            }

            // Waits until level 2 has fully streamed before it loads the stored level.
            if (Application.GetStreamProgressForLevel(2) == 1)
            {
                sceneStage = GameObject.Find("sceneState");
                if ( sceneStage!= null )
                Application.LoadLevel(sceneStage.GetComponent<sceneState>().getLoadNum());
            }
        }


         
	}
}
