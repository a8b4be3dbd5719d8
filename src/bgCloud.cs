using UnityEngine;

[System.Serializable]
public class BgCloud : MonoBehaviour {
	public Vector2 textReSize;
	public Camera GuiCameraObj;
	public Camera cameraObj;
	public GameObject player;
	private Vector3 viewportRU;private Vector3 viewportLD;
	private float viewportHeigh;private float viewportWeigh;
	private float upperLimit;private float lowerLimit;
	private float rightLimit;private float leftLimit;
	public Vector2 RangeZ;
	public Vector2 fallSpeedRange;
	public Vector2 rotSpeedRange;
	public Vector2 moveSpeedRange;
	public Vector2 alphaRange;
	public Vector2 scaleRange;
	public int id;
	private float fallSpeed;
	private float rotSpeed;
	private float moveSpeed;
	private bool rightMove;
	private Vector2 startSize;
	public void setId(int _id){id = _id;}
	public void Start () {
		viewportLD = GuiCameraObj.ViewportToWorldPoint(new Vector3(0,0,GuiCameraObj.nearClipPlane));
		viewportRU = GuiCameraObj.ViewportToWorldPoint(new Vector3(1,1,GuiCameraObj.nearClipPlane));
		viewportHeigh = viewportRU.y - viewportLD.y;
		viewportWeigh = viewportRU.x - viewportLD.x;
		rightLimit = viewportRU.x;
		leftLimit = viewportLD.x;
		startSize.x = transform.localScale.x;
		startSize.y = transform.localScale.y;
		replace();
	}

	public void Update () {
		if(cameraObj.GetComponent<CameraDown>().start && !cameraObj.GetComponent<CameraDown>().pause){
			if(Time.frameCount % 5 ==0){
				upperLimit = player.GetComponent<CharacterControl>().viewportRU.y;
				lowerLimit = player.GetComponent<CharacterControl>().viewportLD.y;
				// Respawns only after the cloud is a full screen above the top.
				if(transform.position.y > upperLimit + viewportHeigh * 1)
					replace();
			}
			// Clouds more than half a screen below stay frozen until they rise into range.
			if(!(transform.position.y <= lowerLimit - viewportHeigh * 0.5f)){
				float rotZ  = transform.localEulerAngles.z + rotSpeed*Time.deltaTime;
				Vector3 angles = transform.localEulerAngles;
				angles.z = rotZ;
				transform.localEulerAngles = angles;
				float a  = transform.localPosition.y + fallSpeed*Time.deltaTime;
				Vector3 pos = transform.localPosition;
				pos.y = a;
				transform.localPosition = pos;
				move();
			}
		}
	}
	public void move(){
		// Turns around 1.2 screen widths past either edge, letting clouds leave the view before
		// reversing.
		if(transform.localPosition.x > rightLimit + viewportWeigh * 1.2f)
			rightMove = false;
		if(transform.localPosition.x < leftLimit - viewportWeigh * 1.2f)
			rightMove = true;
		if(rightMove){
			float posx= transform.localPosition.x + moveSpeed*Time.deltaTime;
			Vector3 pos = transform.localPosition;
			pos.x = posx;
			transform.localPosition = pos;
		}else{
			float posx2 = transform.localPosition.x - moveSpeed*Time.deltaTime;
			Vector3 pos2 = transform.localPosition;
			pos2.x = posx2;
			transform.localPosition = pos2;
		}
	}
	public void replace(){
		float rand;
		// Both ends are random, so the sign of each speed varies; a negative moveSpeed flips the
		// drift direction.
		moveSpeed = Random.Range(-moveSpeedRange.x,moveSpeedRange.y);
		fallSpeed =  Random.Range(-fallSpeedRange.x,fallSpeedRange.y);
		rotSpeed = Random.Range(-rotSpeedRange.x,rotSpeedRange.y);
		// Integer Random.Range excludes 4, so this is one to three screen heights below.
		float posY = lowerLimit - viewportHeigh * Random.Range(1,4);
		Vector3 pos = transform.position;
		pos.y = posY;
		transform.position = pos;
		float posX = Random.Range(rightLimit,leftLimit);
		pos = transform.position;
		pos.x = posX;
		transform.position = pos;
		float posZ = Random.Range(RangeZ.x,RangeZ.y);
		Vector3 localPos = transform.localPosition;
		localPos.z = posZ;
		transform.localPosition = localPos;
		// Clouds too near the plane are pushed to z -6 and drawn more transparent, below 0.8
		// alpha.
		if(Mathf.Abs(transform.localPosition.z) < 5.3f){
			int posTempZ = -6;
			localPos = transform.localPosition;
			localPos.z = posTempZ;
			transform.localPosition = localPos;
			renderer.material.color = new Color(1,1,1,Random.Range(alphaRange.x,0.8f));
		}else
			renderer.material.color = new Color(1,1,1,Random.Range(0.8f,alphaRange.y));
		// One factor for both axes keeps the original aspect ratio.
		rand = Random.Range(scaleRange.x,scaleRange.y);
		float sizeX = startSize.x * rand;
		Vector3 scale = transform.localScale;
		scale.x = sizeX;
		transform.localScale = scale;
		float sizeY = startSize.y * rand;
		scale = transform.localScale;
		scale.y = sizeY;
		transform.localScale = scale;
		float rotZ = Random.Range(0f,360f);
		Vector3 angles = transform.localEulerAngles;
		angles.z = rotZ;
		transform.localEulerAngles = angles;
	}
}
