/*
 * Sways two groups of character parts, index 0 and 1, back and forth around their local z axis
 * once a start delay has passed. Start records each part's initial angles. shakeMilk eases a
 * per-group z angle toward just past one end of rotRangeZ, flips direction at that end, applies
 * the angle on top of the first part's initial angles and copies the result to the second part.
 * When destoryObj is set, Update sways the one group chosen by bodyCostumeType; otherwise it sways
 * both.
 */
using UnityEngine;

[System.Serializable]
public class milkParts {
	
	public GameObject[]		milkObj;
	public Vector3[]		offest;
}

[System.Serializable]
public class ShakeMilk : MonoBehaviour {

	public milkParts[]		milkBody;
	
	public	float[]			speed;
	
	public	Vector2			rotRangeX				= new Vector2(-10f, 10f);
	public	Vector2			rotRangeY				= new Vector2(-10f, 10f);
	public	Vector2			rotRangeZ				= new Vector2(-2.1f, 2.1f);
	
	private Vector3[]		rotation;
	
	public float			offestTime				= 1.0f;
	private bool[]			max;
	
	public bool				destoryObj				= false;
	
	// Use this for initialization
	public void Start () {
		
		// Fixed at two entries, so only groups 0 and 1 can sway, and speed needs at least two
		// values.
		max							= new bool[2];
		rotation					= new Vector3[2];
	
		//給定初始旋轉值設定
		for(int m = 0; m < milkBody.Length; m++) {
			
			for(int i = 0; i < milkBody[m].milkObj.Length; i++) {
			
				// In each group, offest must be at least as long as milkObj.
				milkBody[m].offest[i] = milkBody[m].milkObj[i].transform.localEulerAngles;
			}
		}
	}
	
	public void shakeMilk (int _type) {
		
		// Time.time counts from game start, so offestTime is a delay before any sway begins.
		if(Time.time > offestTime) {
			
			//旋轉角度計算
			if(max[_type]) {
			
				// The target is 20% past the lower bound (-2.1 gives -2.52) because Lerp only
				// approaches it. Crossing -2.1 then flips the direction.
				rotation[_type].z	=	Mathf.Lerp(rotation[_type].z
												   ,rotRangeZ.x+(rotRangeZ.x*(0.2f))
												   , Time.deltaTime*speed[_type]);
			
				if(rotation[_type].z <= rotRangeZ.x)				max[_type]			= false;
			
			}else {
			
				rotation[_type].z	=	Mathf.Lerp(rotation[_type].z
												   ,rotRangeZ.y+(rotRangeZ.y*(0.2f))
												   , Time.deltaTime*speed[_type]);
			
				if(rotation[_type].z >= rotRangeZ.y)				max[_type]			= true;
			}
			
			//旋轉物件
			if(milkBody[_type].milkObj[0]!=null) {
				
				milkBody[_type].milkObj[0].transform.localRotation	=	Quaternion.Euler(new Vector3(rotation[_type].x
																									 +milkBody[_type].offest[0].x
																									 ,rotation[_type].y
																									 +milkBody[_type].offest[0].y
																									 ,rotation[_type].z
																									 +milkBody[_type].offest[0].z));
			
				// The second part takes the first part's final rotation, so each group needs two
				// milkObj entries, and the second part's own initial angles are not used.
				milkBody[_type].milkObj[1].transform.localRotation	=	milkBody[_type].milkObj[0].transform.localRotation;
				
			}
		}
	}
																														//讓牛奶抖動
	
	// Update is called once per frame
	public void Update () {
	
		//偵測狀態是否搖動(每個角色都調適過值不一樣，使用時必須重新調整速度、角度、時間)
		//注意:全世界只有一個人是MM，所以不判斷狀態==1
		
		
		if(destoryObj){
		
		if			(	GetComponent<CharacterControl>().bodyCostumeType == 8		//Spiderman
						)			{
			
			shakeMilk(0);
		
		}else if	(	GetComponent<CharacterControl>().bodyCostumeType == 14	//SuperMan
						)			{
			
			shakeMilk(1);
		}
		
		}else {
			
			shakeMilk(0);
			
			shakeMilk(1);
		}
	
	}
}
