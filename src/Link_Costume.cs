/*
 * Attaches costume pieces to a character rig at load time. Each array of pieces is moved under the
 * parent of its matching link joint. For example, every head piece ends up beside linkHead, so it
 * moves with that part of the rig.
 */
using UnityEngine;

[System.Serializable]
public class Link_Costume : MonoBehaviour {

	public GameObject linkHead;
	public GameObject linkBody;
	public GameObject linkHand_L;
	public GameObject linkHand_R;
	public GameObject linkUpLeg_L;
	public GameObject linkUpLeg_R;
	public GameObject linkDownLeg_L;
	public GameObject linkDownLeg_R;
	public GameObject linkFoot_L;
	public GameObject linkFoot_R;

	/// <summary>
	/// Pieces for each body part, paired by position in the list with the link joints above. An
	/// empty array moves nothing.
	/// </summary>
	public GameObject[] head_Obj;
	public GameObject[] body_Obj;
	public GameObject[] hand_L_Obj;
	public GameObject[] hand_R_Obj;
	public GameObject[] upFoot_L_Obj;
	public GameObject[] upFoot_R_Obj;
	public GameObject[] dwonFoot_L_Obj;
	public GameObject[] dwonFoot_R_Obj;
	public GameObject[] foot_L_Obj;
	public GameObject[] foot_R_Obj;

	private int i;
	
	private Vector3 offsetHeadPos;
	private Vector3 offsetHeadRot;
	
	private Vector3 offsetHand_L_Pos;
	private Vector3 offsetHand_R_Pos;

	private Vector3 offsetHand_L_Rot;
	private Vector3 offsetHand_R_Rot;
	
	private Vector3 offsetUpLeg_L_Pos;
	private Vector3 offsetUpLeg_R_Pos;

	private Vector3 offsetUpLeg_L_Rot;
	private Vector3 offsetUpLeg_R_Rot;
	
	private Vector3 offsetDownLeg_L_Pos;
	private Vector3 offsetDownLeg_R_Pos;

	private Vector3 offsetDownLeg_L_Rot;
	private Vector3 offsetDownLeg_R_Rot;
	
	private Vector3 offsetFoot_L_Pos;
	private Vector3 offsetFoot_R_Pos;

	private Vector3 offsetFoot_L_Rot;
	private Vector3 offsetFoot_R_Rot;
	
	private Vector3 offsetBodyPos;
	private Vector3 offsetBodyRot;

	public virtual void Awake(){
		// Done in Awake, so the pieces are already attached before any Start runs.
		parent();
	}

	public virtual void Start (){}

	/// <summary>
	/// Setting transform.parent keeps each piece's world position, so pieces stay where they were
	/// placed in the scene. The shared field i serves as the loop counter for every loop.
	/// </summary>
	public virtual void parent(){
		for(i = 0; i < head_Obj.Length; i++)
			head_Obj[i].transform.parent = linkHead.transform.parent;

		for(i = 0; i < body_Obj.Length; i++)
			body_Obj[i].transform.parent = linkBody.transform.parent;

		for(i = 0; i < hand_L_Obj.Length; i++)
			hand_L_Obj[i].transform.parent = linkHand_L.transform.parent;
		
		for(i = 0; i < hand_R_Obj.Length; i++)
			hand_R_Obj[i].transform.parent = linkHand_R.transform.parent;

		for(i = 0; i < upFoot_L_Obj.Length; i++)
			upFoot_L_Obj[i].transform.parent = linkUpLeg_L.transform.parent;

		for(i = 0; i < upFoot_R_Obj.Length; i++)
			upFoot_R_Obj[i].transform.parent = linkUpLeg_R.transform.parent;

		for(i = 0; i < dwonFoot_L_Obj.Length; i++)
			dwonFoot_L_Obj[i].transform.parent = linkDownLeg_L.transform.parent;

		for(i = 0; i < dwonFoot_R_Obj.Length; i++)
			dwonFoot_R_Obj[i].transform.parent = linkDownLeg_R.transform.parent;

		for(i = 0; i < foot_L_Obj.Length; i++)
			foot_L_Obj[i].transform.parent = linkFoot_L.transform.parent;

		for(i = 0; i < foot_R_Obj.Length; i++)
			foot_R_Obj[i].transform.parent = linkFoot_R.transform.parent;
	}

	public virtual void Update (){
	}
}
