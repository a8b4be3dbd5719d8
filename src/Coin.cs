/*
 * Places a pickup at a random spot below the visible area, checks each frame whether it overlaps
 * the player, and after a pickup shows effCoin for coinEndTime seconds, blinking it during the
 * last warningTime seconds. Start caches audio sources and screen limits, then calls replace.
 * Update refreshes the vertical limits from CharacterControl and moves the coin back below the
 * screen once it is well above it. It also drives the looping sound volume and runs checkCollide
 * and the effect timer. Pickup state is cleared whenever CameraDown.start is false.
 */
using UnityEngine;

[System.Serializable]
/// <summary>
/// Coin.
/// </summary>
public class Coin : MonoBehaviour
{
	// player obj. 
	public GameObject player;
	// player size. 
	public Vector2 playerSize;
	// camera obj
	public Camera cameraObj;
	// GUI camera obj 
	public Camera GuiCameraObj;
	// effcoin
	public GameObject effCoin;
	// sound manager
	public GameObject sound;
    
	// viewport vector.
	private Vector3		viewportRU;
	private Vector3		viewportLD;
	// viewport limit.
	private float		upperLimit;
	private float		lowerLimit;
	private float		rightLimit;
	private float		leftLimit;
	// coin weight. 
	public float		coinWeight = 1;
	// random range
	public Vector2		randRange;
	// sound volume.
	[HideInInspector]
	public float		soundTemp = 0;
	// sound volume giveup.
	public float		soundFadeOut = 0.3f;
	// coin rotation.  
	public float		coinRotateSteep = 20;
	private AudioSource coinSound;
	private AudioSource getCoinSound;
	// get coin ?
	public bool			getCoin = false;
	// coin rotation count.
	private float		coinTimeStart = 0;
	// coin rotation end time.
	public float		coinEndTime = 3;
	private float		warningTime;
	// flash time.
	private float		flStartTime;
	private int			flswap;
	public float 		flTime = 0.25f;
	[HideInInspector]
	public int			flCount = 0;
	
	public void  Start()
	{
        Component[] _audio = sound.GetComponents(typeof(AudioSource));	
		// The sound object must carry at least eleven AudioSource components for both indices to
		// exist.
		getCoinSound = _audio[6] as AudioSource;
		coinSound = _audio[10] as AudioSource;
        
        getCoin = false;
        
        // The x scale serves as the coin size for the edge margin, the respawn depth and the
        // overlap test.
        coinWeight = transform.localScale.x;
        effCoin.active = false;
        
        // get GUI camera's viewport infomation to check player whether is in screen.
        viewportLD = GuiCameraObj.ViewportToWorldPoint(new Vector3(0, 0, GuiCameraObj.nearClipPlane));
        viewportRU = GuiCameraObj.ViewportToWorldPoint(new Vector3(1, 1, GuiCameraObj.nearClipPlane));

        upperLimit = viewportRU.y;
        lowerLimit = viewportLD.y;
        // The horizontal limits are set only here, inset by one coin size per side, while the
        // vertical limits are refreshed in Update.
        rightLimit = viewportRU.x - coinWeight;
        leftLimit = viewportLD.x + coinWeight;
        
        warningTime = (player.GetComponent(typeof(CharacterControl)) as CharacterControl).warningTime;
        // After scaling, playerSize is in world units: checkCollide treats y as height above the
        // player's position and x as a width centred on it.
        playerSize.x *= player.transform.localScale.x;
        playerSize.y *= player.transform.localScale.y;
        replace();
	}
	
	public void  Update()
	{	
        if ((cameraObj.GetComponent(typeof(CameraDown)) as CameraDown).start == false) {
            getCoin = false;
            effCoin.active = false;
            // As when the pickup effect ends, the next flash() starts a fresh cycle.
            flCount = 0;
        }

        if (Time.frameCount % 5 == 0)
        {
            upperLimit = (player.GetComponent(typeof(CharacterControl)) as CharacterControl).viewportRU.y;
            lowerLimit = (player.GetComponent(typeof(CharacterControl)) as CharacterControl).viewportLD.y;
        }
        
        // Respawn once the coin is over 30% of the screen height above the top; limits 0 and 10
        // give a threshold of 13.
        if (transform.position.y > upperLimit + (upperLimit - lowerLimit) * 0.3f)
            replace();
        if (transform.position.y > upperLimit)
        {
            // Damping toward a target just below zero lets the volume actually reach zero within
            // the fade time.
            coinSound.volume = Mathf.SmoothDamp(coinSound.volume, -0.1f, ref soundTemp, soundFadeOut);
        }
        else if (transform.position.y > (lowerLimit - (upperLimit - lowerLimit) * 0.3f))
        {
            if (!coinSound.isPlaying)
                coinSound.Play();
            // Inside the band from 30% of the screen height below the bottom up to the top, the
            // sound plays and eases toward 1.1 times its default volume scaled by the global
            // volume.
            coinSound.volume = Mathf.SmoothDamp(coinSound.volume, (sound.GetComponent(typeof(AudioVolume)) as AudioVolume).soundDefVolume[10] * (sound.GetComponent(typeof(AudioVolume)) as AudioVolume).soundVolume * 1.1f, ref soundTemp, soundFadeOut);
        }
        
        checkCollide();
        if (getCoin == true)
        {
            // With coinEndTime 3 and warningTime 1, effCoin blinks from 2 to 3 seconds after the
            // pickup.
            if (Time.time - coinTimeStart > coinEndTime - warningTime)
                if (flash(1, 0) == 0) effCoin.active = false;
                else effCoin.active = true;
            if (Time.time - coinTimeStart > coinEndTime)
            {
                effCoin.active = false;
                getCoin = false;
                flCount = 0;
            }
        }
	}
	
	/// <summary>
	/// Returns swapNum1 on a cycle's first call, then switches value when another flTime has passed
	/// since that call; flCount marks the cycle as started and counts intervals, so it must be set
	/// back to 0 to restart.
	/// </summary>
	public virtual int  flash(int swapNum1, int swapNum2)
	{
        if (flCount == 0)
        {
            flswap = swapNum1;
            flStartTime = Time.time;
            flCount ++;
        }
        if (Time.time - flStartTime > flTime * flCount)
        {
            flCount ++;
            if (flswap == swapNum1) flswap = swapNum2;
            else flswap = swapNum1;
        }
		return flswap;
    }
	
	public virtual void  replace()
	{
		coinSound.volume = 0;
		coinSound.Stop();
		// With limits 0 and 10, size 1 and random fraction 0.5, y = 0 - 2 - 5 = -7.
		float y 		= lowerLimit - (coinWeight * 2) - (upperLimit - lowerLimit) * Random.Range(randRange.x, randRange.y);
		transform.position 	= new Vector3(transform.position.x, y, transform.position.z);
		float x				= Random.Range(rightLimit, leftLimit);
		transform.position 	= new Vector3(x, transform.position.y, transform.position.z);
	}
	
	public virtual void  checkCollide()
	{
		// Axis-aligned overlap of a coin box of side coinWeight, centred on the coin, with the
		// player box.
		if (transform.position.y - coinWeight / 2 < player.transform.position.y + playerSize.y)
			if (transform.position.y + coinWeight / 2 > player.transform.position.y)
				if (transform.position.x + coinWeight / 2 > player.transform.position.x - playerSize.x / 2)
					if (transform.position.x - coinWeight / 2 < player.transform.position.x + playerSize.x / 2)
					{
						effCoin.active = true;
						getCoin = true;
						coinTimeStart = Time.time;
                        if (!getCoinSound.isPlaying)
						    getCoinSound.Play();
						// Respawning at once makes one overlap count only once, while the effect
						// timer keeps running.
						replace();
					}
	}
}
