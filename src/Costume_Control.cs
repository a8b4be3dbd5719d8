/*
 * Shows one head costume and one body costume on a character by enabling the matching objects and
 * copying textures from a Costume_Texture component onto the head, body, hands and legs. Awake
 * loads the current types from file unless test is set, records them as defaults and calls reset.
 * reset hides every costume object, then applies the current types through costumeChange. With
 * destroyCostume set, it also destroys the objects of every type other than the current ones and
 * 24, and nulls their material entries.
 */
using UnityEngine;

[System.Serializable]
public class charTexture
{
	public Material[] Part = new Material[17];
}

[System.Serializable]
public class bodyParts
{
	public GameObject[] Part = new GameObject[17];
}

[System.Serializable]
/// <summary>
/// Costume_ control.
/// </summary>
public class Costume_Control : MonoBehaviour
{
	//costume parts.
	public bool destroyCostume = false;
	public GameObject head;
	public GameObject body;
	public GameObject Hand_L;
	public GameObject Hand_R;
	public GameObject Leg_L;
	public GameObject Leg_R;
	
	public GameObject fileScript;
	
    //array.
	public GameObject[] Costume = new GameObject[29];
	public GameObject[] headCostume = new GameObject[29];
	public bodyParts[] BodyCostume = new bodyParts[29];
	public charTexture[] charTexture = new charTexture[29];
	
	// costume type.
	public int nowHeadCostumeType;
	public int defaultHeadCostumeType;
	public int nowBodyCostumeType;
	public int defaultBodyCostumeType;
	
	// temp for count.
	private int i;
	private int j;
	
	// test mode: costume is not read from file.
	public bool test = false;
	
	public void  Awake()
	{
		if (test == false)
		{
			nowHeadCostumeType = ReadWriteFile.readFileToInt("nowHeadCostumeType");
			nowBodyCostumeType = ReadWriteFile.readFileToInt("nowBodyCostumeType");
		}
		
		defaultHeadCostumeType = nowHeadCostumeType;
		defaultBodyCostumeType = nowBodyCostumeType;
		reset();
	}
	
	public void  Update()
	{
	}
	
	// change costume head, body.
	public virtual void  costumeChange(int headType, int bodyType)
	{
		//because of transparent cutoff diff. we must use headCostume array. when switch texture.
        if (headCostume[nowHeadCostumeType] != null) headCostume[nowHeadCostumeType].active = false;
		if (headCostume[headType] != null) headCostume[headType].active = true;
		// Texture 0 goes to the head, 1 to body and hands, and 2 to the legs, so each Costume
		// entry needs at least three textures.
		head.renderer.material.mainTexture = (Costume[headType].GetComponent(typeof(Costume_Texture)) as Costume_Texture).texture[0];
        
	    // body costume
		for(i = 0; i < BodyCostume[nowBodyCostumeType].Part.Length; i++)
            if(BodyCostume[nowBodyCostumeType].Part[i] != null) BodyCostume[nowBodyCostumeType].Part[i].active = false;
        // Old parts are hidden before new ones are shown, so choosing the same type again leaves
        // it visible.
        for(i = 0; i < BodyCostume[bodyType].Part.Length; i++)
            if(BodyCostume[bodyType].Part[i] != null) BodyCostume[bodyType].Part[i].active = true;
		body.renderer.material.mainTexture = (Costume[bodyType].GetComponent(typeof(Costume_Texture)) as Costume_Texture).texture[1];
        
		Hand_L.renderer.material.mainTexture = (Costume[bodyType].GetComponent(typeof(Costume_Texture)) as Costume_Texture).texture[1];
		Hand_R.renderer.material.mainTexture = (Costume[bodyType].GetComponent(typeof(Costume_Texture)) as Costume_Texture).texture[1];
		Leg_L.renderer.material.mainTexture = (Costume[bodyType].GetComponent(typeof(Costume_Texture)) as Costume_Texture).texture[2];
		Leg_R.renderer.material.mainTexture = (Costume[bodyType].GetComponent(typeof(Costume_Texture)) as Costume_Texture).texture[2];
		// The types are stored last, so the next change hides these objects.
		nowHeadCostumeType = headType;
		nowBodyCostumeType = bodyType;
	}
	
	// reset costume type.
	public virtual void  reset()
	{
		for(i = 0; i < headCostume.Length; i++)
            if(headCostume[i] != null) headCostume[i].active = false;
        
        // body costume hide.
		for (i = 0; i < BodyCostume.Length; i ++)
            for(j = 0; j < BodyCostume[i].Part.Length; j++)
                if(BodyCostume[i].Part[j] != null) BodyCostume[i].Part[j].active = false;
        
        costumeChange(nowHeadCostumeType, nowBodyCostumeType);
        
		if (destroyCostume)
		{
			// Type 24 is kept alongside the current types.
			var extType = 24;
			for (i = 0; i < headCostume.Length; i ++)
			    if (i != nowHeadCostumeType && i != extType && headCostume[i] != null) Destroy(headCostume[i]);
			for (i = 0; i < BodyCostume.Length; i ++)
				for (j = 0; j < BodyCostume[i].Part.Length; j ++)
					if (i != nowBodyCostumeType && i != extType)
						if(BodyCostume[i].Part[j] != null) Destroy(BodyCostume[i].Part[j]);
			// Materials are only dropped from the array, not destroyed; a type matching either
			// current head or body keeps them.
			for (i = 0; i < charTexture.Length; i ++)
				for (j = 0; j < charTexture[i].Part.Length; j ++)
					if (i != nowHeadCostumeType && i != nowBodyCostumeType && i != extType)
					    if(charTexture[i].Part[j] != null) charTexture[i].Part[j] = null;
		}
	}
}
