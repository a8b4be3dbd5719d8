/*
 * Picks a buff type for a ball, shows the matching texture, and applies that buff to the player
 * when the ball's square bounds overlap the player's box. replace() rolls the type, adjusts it by
 * the camera's fallDistance and the player's costume types, sets the texture and raises active.
 * While active, Update runs checkCollide each frame, which applies the buff on overlap and clears
 * active. Start has to run before any collision check, because it scales playerSize and sets
 * ballWeight.
 */
using UnityEngine;

[System.Serializable]
public class BuffBall : MonoBehaviour
{
    public GameObject player;

    public GameObject cameraObj;

    public GameObject CostumeScript;

    public GameObject playerCollideObj;

    /// <summary>
    /// Width and height of the player's hit box, which Start multiplies by the player's local
    /// scale.
    /// </summary>
    public Vector2 playerSize;

    public  GameObject buffTexture;

    [HideInInspector]
    public float ballType;

    /// <summary>
    /// Used as the side length of the ball's square in checkCollide; Start overwrites any inspector
    /// value with the local x scale.
    /// </summary>
    public float ballWeight;

    public virtual void Start()
    {
        ballWeight = transform.localScale.x;
        // The scaling happens in place, so a second call would scale again; for example, size
        // (1,2) at scale (0.5,0.5) becomes (0.5,1).
        playerSize.x = playerSize.x*player.transform.localScale.x;
        playerSize.y = playerSize.y*player.transform.localScale.y;
    }

    public virtual void Update()
    {
        if (active)
        checkCollide();
    }

    public virtual void replace()
    {
        // Integer Random.Range excludes the max, so ballType is 0 to texture count minus one;
        // later overrides must stay below that count or the texture lookup at the end indexes out
        // of range.
        ballType = Random.Range(0,buffTexture.GetComponent<TextureSize>().texture.Length);
        // When head and body costume types are both 15, only type 3 is swapped, to 5, and only
        // when fallDistance is under 200.
        if (CostumeScript.GetComponent<Costume_Control>().defaultHeadCostumeType == 15 && CostumeScript.GetComponent<Costume_Control>().defaultBodyCostumeType == 15)
        {
            if (200f > cameraObj.GetComponent<CameraDown>().fallDistance && ballType == 3)
            ballType = 5;
        }
        else
        {
            // Otherwise, under 200 type 1 becomes 5 and type 3 becomes 0; the else branch then
            // turns type 1 into 5 when fallDistance is from 200 up to 300.
            if (200f > cameraObj.GetComponent<CameraDown>().fallDistance && (ballType == 1 || ballType == 3))
            {
                float currentType = ballType;
                if (currentType == 1)
                ballType = 5;
                else
                if (currentType == 3)
                ballType = 0;
            }
            else
            {
                if (300f > cameraObj.GetComponent<CameraDown>().fallDistance && ballType == 1)
                ballType = 5;
            }
        }
        // These costume checks run after the distance rules, so a matching 18 or 6 pair forces
        // type 2 or 4 whatever was rolled.
        if (CostumeScript.GetComponent<Costume_Control>().defaultHeadCostumeType == 18 && CostumeScript.GetComponent<Costume_Control>().defaultBodyCostumeType == 18)
        ballType = 2;
        if (CostumeScript.GetComponent<Costume_Control>().defaultHeadCostumeType == 6 && CostumeScript.GetComponent<Costume_Control>().defaultBodyCostumeType == 6)
        ballType = 4;
        renderer.material.mainTexture = buffTexture.GetComponent<TextureSize>().texture[(int)ballType];
        active = true;
        return;
    }

    /// <summary>
    /// Maps 0 to 7 onto the same CharacterControl calls as checkCollide; any other value does
    /// nothing.
    /// </summary>
    public virtual void randBuff(int _type)
    {
        if (_type == 0)
        player.GetComponent<CharacterControl>().cover();
        if (_type == 1)
        player.GetComponent<CharacterControl>().chaos();
        if (_type == 2)
        player.GetComponent<CharacterControl>().supermanChange();
        if (_type == 3)
        player.GetComponent<CharacterControl>().timeUp();
        if (_type == 4)
        player.GetComponent<CharacterControl>().coinBuff();
        if (_type == 5)
        {
            // The therapy buff is skipped only when head and body costume types are both 23.
            if (CostumeScript.GetComponent<Costume_Control>().defaultHeadCostumeType != 23 || CostumeScript.GetComponent<Costume_Control>().defaultBodyCostumeType != 23)
            player.GetComponent<CharacterControl>().therapyBuff();
        }
        if (_type == 6)
        player.GetComponent<CharacterControl>().effTimeUp();
        if (_type == 7)
        player.GetComponent<CharacterControl>().effTimeSlow();
        return;
    }

    public virtual void checkCollide()
    {
        // The four nested tests check axis-aligned overlap between the ball's square and the
        // player box centred on playerCollideObj; a ball at y 0 with side 1 and a box at y 1.2
        // with height 1 fails the second test, since 0.5 is not above 0.7.
        if (transform.position.y - ballWeight/2f < playerCollideObj.transform.position.y + playerSize.y/2f)
        {
            if (transform.position.y + ballWeight/2f > playerCollideObj.transform.position.y - playerSize.y/2f)
            {
                if (transform.position.x + ballWeight/2f > playerCollideObj.transform.position.x - playerSize.x/2f)
                {
                    if (transform.position.x - ballWeight/2f < playerCollideObj.transform.position.x + playerSize.x/2f)
                    {
                        if (ballType == 0)
                        player.GetComponent<CharacterControl>().cover();
                        if (ballType == 1)
                        player.GetComponent<CharacterControl>().chaos();
                        if (ballType == 2)
                        player.GetComponent<CharacterControl>().supermanChange();
                        if (ballType == 3)
                        player.GetComponent<CharacterControl>().timeUp();
                        if (ballType == 4)
                        player.GetComponent<CharacterControl>().coinBuff();
                        if (ballType == 5)
                        {
                            if (CostumeScript.GetComponent<Costume_Control>().defaultHeadCostumeType != 23 || CostumeScript.GetComponent<Costume_Control>().defaultBodyCostumeType != 23)
                            player.GetComponent<CharacterControl>().therapyBuff();
                        }
                        if (ballType == 6)
                        player.GetComponent<CharacterControl>().effTimeUp();
                        if (ballType == 7)
                        player.GetComponent<CharacterControl>().effTimeSlow();
                        if (ballType == 8)
                        {
                            // The integer Range excludes its max, so this yields 0 to texture
                            // count minus two; with nine textures that is 0 to 7, matching
                            // randBuff's cases.
                            randBuff(Random.Range(0, buffTexture.GetComponent<TextureSize>().texture.Length - 1));
                        }
                        // Clearing active stops Update from checking again until replace runs, so
                        // each placement gives one buff; types outside 0 to 8 just deactivate.
                        active = false;
                    }
                }
            }
        }
        return;
    }
}
