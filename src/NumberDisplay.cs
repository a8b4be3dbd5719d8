using UnityEngine;

[System.Serializable]
public class NumberDisplay : MonoBehaviour {

	public GameObject numberG;
	/// <summary>
	/// number[0] is the ones digit and higher indices are higher digits.
	/// </summary>
	public GameObject[] number; //display Value Unit //ex)5008  4:5,3:0,2:0,1:8   numberdisplay is number[] 4~1
	public Texture[] texture;

	public virtual void Start (){}

	public virtual void Update (){}

	public virtual void nmberChange(int _num){
		numberDisplay(_num, number, numberG);
	}

	public virtual void numberDisplay(int _num, GameObject[] obj, GameObject objG){
		int[] digits = new int[obj.Length];

		for(int i = 0; i < obj.Length; i++){
			// Takes digit i; for 5008 and i 3, 5008 % 10000 / 1000 gives 5.
			digits[i] = (int)(_num % Mathf.Pow(10, i+1) / Mathf.Pow(10, i));
			if(i != 0)
				obj[i].active = false;
		}

		// Finds the highest non-zero digit (the ones digit at least), centres the group on that
		// width and turns on every digit below it.
		for(int i = obj.Length - 1; i >= 0; i--){
			if(digits[i] > 0 || i == 0){
				// NumberObject of Parent Transform.localPosition.x is ex)numberObject[1] - numberObject[2] / 2 * countDigit
				float groupX = i * ((obj[0].transform.localPosition.x - obj[1].transform.localPosition.x)/2);
				objG.transform.localPosition = new Vector3(groupX, objG.transform.localPosition.y, objG.transform.localPosition.z);
				
				// next digit Active true!
				for(int j = i; j >= 1; j--)
					obj[j].active = true;
				break;
			}
		}
		
		for(int i = 0; i < obj.Length; i++){
			if(obj[i].active)
				obj[i].renderer.material.mainTexture = texture[digits[i]];
		}
	}
}
