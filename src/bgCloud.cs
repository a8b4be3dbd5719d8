/*
 * Moves a decorative cloud that drifts, falls and spins only while the camera is started and not
 * paused. The cloud bounces sideways between bounds well past the screen edges. Every fifth frame
 * Update refreshes the vertical limits from the player's viewport. When the cloud is more than a
 * view height above the top, replace re-spawns it below the view with new random speeds, depth,
 * alpha, scale and angle.
 */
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
		// The starting scale is kept so that each re-spawn scales from it and not from the last
		// random size.
		startSize.y = transform.localScale.y;
		// On this first call the vertical limits are still 0, so the spawn height is measured from
		// 0.
		replace();
	}

	public void Update () {
		if(cameraObj.GetComponent<CameraDown>().start && !cameraObj.GetComponent<CameraDown>().pause){
			if(Time.frameCount % 5 ==0){
				upperLimit = player.GetComponent<CharacterControl>().viewportRU.y;
				lowerLimit = player.GetComponent<CharacterControl>().viewportLD.y;
				if(transform.position.y > upperLimit + viewportHeigh * 1)
					replace();
			}
			// The cloud stays still while more than half a view height below the view, and resumes
			// once it comes within that distance.
			if(!(transform.position.y <= lowerLimit - viewportHeigh * 0.5f)){
				Vector3 angles = transform.localEulerAngles;
				angles.z = transform.localEulerAngles.z + rotSpeed*Time.deltaTime;
				transform.localEulerAngles = angles;
				Vector3 pos = transform.localPosition;
				pos.y = transform.localPosition.y + fallSpeed*Time.deltaTime;
				transform.localPosition = pos;
				move();
			}
		}
	}
	public void move(){
		// The bounce turns around 1.2 view widths beyond either edge, so clouds can leave the
		// screen before coming back.
		if(transform.localPosition.x > rightLimit + viewportWeigh * 1.2f)
			rightMove = false;
		if(transform.localPosition.x < leftLimit - viewportWeigh * 1.2f)
			rightMove = true;
		if(rightMove){
			Vector3 pos = transform.localPosition;
			pos.x = transform.localPosition.x + moveSpeed*Time.deltaTime;
			transform.localPosition = pos;
		}else{
			Vector3 pos = transform.localPosition;
			pos.x = transform.localPosition.x - moveSpeed*Time.deltaTime;
			transform.localPosition = pos;
		}
	}
	public void replace(){
		// Each speed is drawn from minus the x component up to the y component, so its sign can
		// change. For example, fallSpeedRange (1,3) gives -1 to 3.
		moveSpeed = Random.Range(-moveSpeedRange.x,moveSpeedRange.y);
		fallSpeed =  Random.Range(-fallSpeedRange.x,fallSpeedRange.y);
		rotSpeed = Random.Range(-rotSpeedRange.x,rotSpeedRange.y);
		Vector3 pos = transform.position;
		// The int overload gives 1, 2 or 3 view heights below the lower limit.
		pos.y = lowerLimit - viewportHeigh * Random.Range(1,4);
		transform.position = pos;
		pos = transform.position;
		pos.x = Random.Range(rightLimit,leftLimit);
		transform.position = pos;
		Vector3 localPos = transform.localPosition;
		localPos.z = Random.Range(RangeZ.x,RangeZ.y);
		transform.localPosition = localPos;
		// Clouds with a local depth under 5.3 are snapped to -6 and get alpha from alphaRange.x up
		// to 0.8. Deeper ones get 0.8 up to alphaRange.y.
		if(Mathf.Abs(transform.localPosition.z) < 5.3f){
			localPos = transform.localPosition;
			localPos.z = -6;
			transform.localPosition = localPos;
			renderer.material.color = new Color(1,1,1,Random.Range(alphaRange.x,0.8f));
		}else
			renderer.material.color = new Color(1,1,1,Random.Range(0.8f,alphaRange.y));
		// One factor scales both axes, which keeps the starting aspect ratio.
		float scaleFactor = Random.Range(scaleRange.x,scaleRange.y);
		Vector3 scale = transform.localScale;
		scale.x = startSize.x * scaleFactor;
		transform.localScale = scale;
		scale = transform.localScale;
		scale.y = startSize.y * scaleFactor;
		transform.localScale = scale;
		Vector3 angles = transform.localEulerAngles;
		angles.z = Random.Range(0f,360f);
		transform.localEulerAngles = angles;
	}
}
