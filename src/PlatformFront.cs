/*
 * Grows a front overlay on a platform. Once it is nearly full height, it puts the player into
 * superman mode and shrinks back to nothing. show has to be called each frame: every call moves
 * the height one SmoothDamp step, and growth and shrinking share the velocity field size. hide
 * sets the height to zero and clears the down flag, so the next cycle starts again from growth.
 */
using System;
using UnityEngine;

[Serializable]
public class PlatformFront : MonoBehaviour
{
    public Texture[] platformTexture;

    public Vector2[] textureSize;

    public GameObject platformParent;

    public GameObject player;

    private float defaultSizeY;

    private float size;

    private float size1;

    public float speed;

    private bool down;

    public virtual void Start()
    {
        hide();
    }

    public virtual void show(int type)
    {
        active = true;
        renderer.material.mainTexture = platformTexture[type];
        Vector3 localScale = transform.localScale;
        // Only width is set straight from the texture, as texture width over textReSize.x and then
        // times platformScale; height is animated toward defaultSizeY.
        localScale.x = 1f*textureSize[type].x/
                       platformParent.GetComponent<PlatformControl>().textReSize.x;
        transform.localScale = localScale;
        localScale = transform.localScale;
        localScale.x = transform.localScale.x*platformParent.GetComponent<PlatformControl>().platformScale;
        transform.localScale = localScale;
        defaultSizeY = 1f*textureSize[type].y/platformParent.GetComponent<PlatformControl>().textReSize.y;
        // Height grows only while the player is not in superman mode and flCount is 0; otherwise
        // it stays where it is for this call.
        if (!player.GetComponent<CharacterControl>().playerState.superman &&
            (player.GetComponent<CharacterControl>().flCount == 0))
        {
            localScale = transform.localScale;
            localScale.y = Mathf.SmoothDamp(transform.localScale.y, defaultSizeY, ref size, speed);
            transform.localScale = localScale;
        }
        // Threshold example: defaultSizeY 2 means a height above 1.8 calls superman(), resets
        // flCount and starts the shrink.
        if (transform.localScale.y > defaultSizeY*0.9f)
        {
            player.GetComponent<CharacterControl>().superman();
            player.GetComponent<CharacterControl>().flCount = 0;
            down = true;
        }
        if (down)
        {
            localScale = transform.localScale;
            localScale.y = Mathf.SmoothDamp(transform.localScale.y, 0, ref size, speed);
            transform.localScale = localScale;
            // The overlay is hidden once the height drops below 10 percent, for example below 0.2
            // when defaultSizeY is 2.
            if (transform.localScale.y < defaultSizeY*0.1f)
            {
                hide();
            }
        }
    }

    public virtual void hide()
    {
        active = false;
        down = false;
        Vector3 localScale = transform.localScale;
        localScale.y = 0f;
        transform.localScale = localScale;
    }
}
