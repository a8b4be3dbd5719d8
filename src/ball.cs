/*
 * Runs a pickup ball that waits below the view, rises into it, and gives the player a random buff
 * on contact. Start reads the view edges from the GUI camera, scales the player box and calls
 * replace. Each Update refreshes the vertical limits, re-places the ball once it passes the top
 * edge, runs checkCollide, and then times any active reverse or time buff. The two timed buffs
 * share effect, effectTimeStart and flCount. During their last warningTime seconds, flash blinks
 * effBall before the move speed or Time.timeScale is put back.
 */
using UnityEngine;

[System.Serializable]
public class Ball : MonoBehaviour {
	public GameObject player;
	public GameObject healthBar;
	public Vector2 playerSize;			//將角色縮放後的大小
	public Camera cameraObj;
	public Camera GuiCameraObj;
	public GameObject buffTexture;
	public GameObject effBall;
	public GameObject sound;
	private bool effect;
	[HideInInspector]
	public float effectTimeStart;
	public float effEndTime;
	private Vector3 viewportRU;private Vector3 viewportLD;
	private float upperLimit;private float lowerLimit;
	private float rightLimit;private float leftLimit;
	[HideInInspector]
	public float ballType = 0;
	public float ballWeight = 0.0f;
	public Vector2 randRange;
	private float warningTime;
	private float flStartTime;
	private int flswap;
	public float flTime;
	[HideInInspector]
	public int flCount;
	private AudioSource poison, therapy,chaos,time,superman;
	public float timeScale;

	public void Start () {
		// The x scale is used as the ball's size on both axes: by the limits, by the spawn offset
		// and by the collision box.
		ballWeight = transform.localScale.x;
		warningTime = player.GetComponent<CharacterControl>().warningTime;
		effBall.active = false;
		viewportLD = GuiCameraObj.ViewportToWorldPoint(new Vector3(0,0,GuiCameraObj.nearClipPlane));
		viewportRU = GuiCameraObj.ViewportToWorldPoint(new Vector3(1,1,GuiCameraObj.nearClipPlane));
		upperLimit = viewportRU.y;
		lowerLimit = viewportLD.y;
		// The horizontal limits are moved in by one ball size on each side, so a re-placed ball
		// does not sit on the screen edge.
		rightLimit = viewportRU.x - ballWeight;
		leftLimit = viewportLD.x + ballWeight;
		AudioSource[] _sound = sound.GetComponents<AudioSource>();
		// These are fixed slots in the sound object's AudioSource array, so that object needs at
		// least sixteen sources.
		poison = _sound[2];therapy=_sound[0];chaos=_sound[14];time=_sound[15];
		playerSize.x *= player.transform.localScale.x;
		playerSize.y *= player.transform.localScale.y;
		// replace reads the limits set above, so it has to run last.
		replace();
	}
	public void Update () {
		// While the camera has not started, any running buff is cancelled and the move speed is
		// made positive again.
		if(!cameraObj.GetComponent<CameraDown>().start){
			effect = false;
			effBall.active = false;
			player.GetComponent<CharacterControl>().moveDefSpeed = Mathf.Abs(player.GetComponent<CharacterControl>().moveDefSpeed);
		}
		if(Time.frameCount % 5 == 0){
			upperLimit = player.GetComponent<CharacterControl>().viewportRU.y;
			lowerLimit = player.GetComponent<CharacterControl>().viewportLD.y;
		}
		if(transform.position.y > upperLimit)
			replace();
		checkCollide();

		if(effect){
			//檢查是否有反向buff
			if(effBall.renderer.material.mainTexture == buffTexture.GetComponent<TextureSize>().texture[2]){
				// The effect ball blinks once elapsed time passes effEndTime minus warningTime.
				// With effEndTime 5 and warningTime 2, it blinks from 3 s to 5 s.
				if(!(Time.time - effectTimeStart <= effEndTime -warningTime)){
					if(flash(1,0,flTime) !=0 )	effBall.active = true;
					else 	effBall.active = false;
				}
				if(Time.time - effectTimeStart > effEndTime ){
					effBall.active = false;
					effect = false;
					flCount = 0;
					player.GetComponent<CharacterControl>().moveDefSpeed = Mathf.Abs(player.GetComponent<CharacterControl>().moveDefSpeed);
				}
			}
			//檢查是否有停止buff
			if(effBall.renderer.material.mainTexture == buffTexture.GetComponent<TextureSize>().texture[3]){
				// Time.time runs slower under the reduced Time.timeScale, so these limits are
				// scaled as well. With timeScale 0.5 and effEndTime 6, the buff ends after 3 s of
				// game time.
				if(!(Time.time - effectTimeStart <= (effEndTime-warningTime)*timeScale)){
					if(flash(1,0,flTime*timeScale) !=0 )	effBall.active = true;
					else 	effBall.active = false;
				}
				if(Time.time - effectTimeStart > effEndTime*timeScale){
					effBall.active = false;
					effect = false;
					flCount = 0;
					Time.timeScale = cameraObj.GetComponent<CameraDown>().baseTimeScale;
				}
			}
		}
	}

	//閃爍
	public int flash(int swapNum1,int swapNum2,float _flTime){
		if(flCount == 0){
			flswap = swapNum1;
			flStartTime = Time.time;
			flCount++;
		}
		if(Time.time - flStartTime > _flTime*flCount){
			flCount++;
			if(flswap == swapNum1)
				flswap = swapNum2;
			else
				flswap = swapNum1;
		}
		return flswap;
	}
	public void replace(){
		// The int overload leaves out the upper bound, so with six textures ballType runs from 0
		// to 5.
		ballType = Random.Range(0,buffTexture.GetComponent<TextureSize>().texture.Length);
		renderer.material.mainTexture = buffTexture.GetComponent<TextureSize>().texture[(int)ballType];
		Vector3 pos = transform.position;
		// The ball is placed below the view by two ball sizes plus a random fraction of the view
		// height. With limits -5 and 5, size 1 and randRange (0.5,1), y falls between -17 and -12.
		pos.y = lowerLimit - ballWeight*2 - (upperLimit-lowerLimit) * Random.Range(randRange.x,randRange.y);
		transform.position = pos;
		pos = transform.position;
		pos.x = Random.Range(rightLimit,leftLimit);
		transform.position = pos;
	}
	public void checkCollide(){
	//方塊與球體的碰撞檢測
		if(transform.position.y - ballWeight/2 >= player.transform.position.y + playerSize.y) return;
		if(transform.position.y + ballWeight/2 <= player.transform.position.y ) return;
		if(transform.position.x + ballWeight/2 <= player.transform.position.x - playerSize.x/2 ) return;
		if(transform.position.x - ballWeight/2 >= player.transform.position.x + playerSize.x/2) return;
		// Types 0 and 1 change health by -3 and +3. Types 2 and 3 start the timed buffs. Types 4
		// and 5 call the player's superman and cover methods.
		if(ballType == 0){
			poison.Play();
			healthBar.GetComponent<HealthControl>().health(-3,1);
		}
		if(ballType == 1){
			therapy.Play();
			healthBar.GetComponent<HealthControl>().health(3,1);
		}
		if(ballType == 2){
			chaos.Play();
			player.GetComponent<CharacterControl>().moveDefSpeed = -1 * Mathf.Abs(player.GetComponent<CharacterControl>().moveDefSpeed);
			effBall.active = true;
			effBall.renderer.material.mainTexture = renderer.material.mainTexture;
			effect = true;
			effectTimeStart = Time.time;
		}
		if(ballType == 3){
			time.Play();
			Time.timeScale = cameraObj.GetComponent<CameraDown>().baseTimeScale * timeScale;
			effBall.active = true;
			effBall.renderer.material.mainTexture = renderer.material.mainTexture;
			effect = true;
			effectTimeStart = Time.time;
		}
		if(ballType == 4)
			player.GetComponent<CharacterControl>().superman();
		if(ballType == 5)
			player.GetComponent<CharacterControl>().cover();
		// Each touch ends in a re-place, so a buff applies once per contact.
		replace();
	}
}
