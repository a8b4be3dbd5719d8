/*
 * Shows best-distance records for three modes. Start hides the menu; open reads the saved
 * distances, reveals the JB and Pirate rows once another mode's record reaches their unlock
 * distance, and draws each record with numberDisplay.
 */
using UnityEngine;

public class ScoreMenu : MonoBehaviour {
	
	public int jbUnlockDis;
	public int PirateUnlockDis;
	public GameObject scoreMenu;
	
	public GameObject heaveDisNumberG;
	public GameObject[] heaveDisNumber;
	
	public GameObject jbDisNumberG;
	public GameObject[] jbDisNumber;
	
	public GameObject pirateDisNumberG;
	public GameObject[] pirateDisNumber;
	
	public GameObject fileScript;
	public GameObject disTextureObj;
	
	public GameObject jbIcon;
	public GameObject pirateIcon;

	public void Start () {
		close();
	}
	
	public void Update () {
	
	}
	
	public void open () {
		
		var heaveDis = ReadWriteFile.readFileToInt("Heave_Best_Distance");
		var jbDis = ReadWriteFile.readFileToInt("JB_Best_Distance");
		var pirateDis = ReadWriteFile.readFileToInt("Pirate_Best_Distance");
	
		// JB unlocks from the Heave or Pirate record and Pirate from Heave or JB; close hides both
		// rows again, and open never hides them.
		if(heaveDis >= jbUnlockDis || pirateDis >= jbUnlockDis) {
			jbDisNumberG.active = true;
			jbIcon.active = true;
		}
		
		if(heaveDis >= PirateUnlockDis || jbDis >= PirateUnlockDis) {
			pirateDisNumberG.active = true;
			pirateIcon.active = true;
		}
		
		scoreMenu.active = true;
		
		numberDisplay(heaveDis, heaveDisNumber, heaveDisNumberG);
		numberDisplay(jbDis, jbDisNumber, jbDisNumberG);
		numberDisplay(pirateDis, pirateDisNumber, pirateDisNumberG);
	}
	
	public void close () {
		jbIcon.active = false;
		pirateIcon.active = false;
		
		jbDisNumberG.active = false;
		pirateDisNumberG.active = false;
		
		scoreMenu.active = false;
	}
	
	public void numberDisplay (int _num, GameObject[] obj, GameObject objG) {
		string paddedNumber = _num.ToString().PadLeft(obj.Length, '0');
		var digits = new int[obj.Length];
		
		for(int i = 0; i < obj.Length; i++) {
			int.TryParse("" + paddedNumber[obj.Length-1-i], out digits[i]);
			
			if(i != 0) {
				obj[i].active = false;	
			}
		}
		
		for(int i = obj.Length-1; i >= 1; i--) {
			
			if(digits[i] > 0) {
				// Signed spacing from the first two slots; the group is placed at i*wordDis in
				// world x with no stored offset, so 120 in four slots lands at 2*wordDis.
				var wordDis = obj[0].transform.position.x - obj[1].transform.position.x;
				Vector3 groupPos = objG.transform.position;
				groupPos.x = i*wordDis;
				objG.transform.position = groupPos;
				
				for(var j = i; j >= 1; j--) {
					obj[j].active = true;
				}
				
				break;
			}
		}
		
		for(int i = 0; i < obj.Length; i++) {
			if(obj[i].active == true) {
				// Only visible slots are textured, each from TextureSize.texture at its digit
				// value.
				obj[i].renderer.material.mainTexture = (disTextureObj.GetComponent(typeof(TextureSize)) as TextureSize).texture[digits[i]];
			}
		}
	}
}
