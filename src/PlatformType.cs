/*
 * Drives a single platform. Each frame Update applies the current type's texture, size and
 * collider offset, and runs that type's behaviour. The type is chosen again at random whenever the
 * platform's world y differs from the y recorded when the type was last chosen. The collision
 * callbacks set the collided flag that the behaviours read. Type 5 squashes and calls the player's
 * jump, type 6 moves sideways between two limits and carries the player, type 8 lowers the
 * player's speed, and every other type only sets its collider offset.
 */
using System;
using UnityEngine;

[Serializable]
public class PlatformType : MonoBehaviour
{
    private float startPos;

    public int platformType;

    public Texture[] platformTextture;

    [HideInInspector]
    public float rightLimit;

    [HideInInspector]
    public float leftLimit;

    private int platformTypeMax;

    private GameObject platformScript;

    private GameObject player;

    private float xMove;

    private float platformMoveSpeed;

    private bool rightMove;

    private bool collided;

    private float jumpDeformer;

    private float oldPos;

    private float offset = 0.1f;

    public float slowSpeed;

    public float textReSize;

    public virtual void Start()
    {
        // Found by name, so objects with these exact names must exist when Start runs.
        platformScript = GameObject.Find("PlatformScript");
        player = GameObject.Find("Bob2");
        platformMoveSpeed = 1.5f;
        // Random.Range(0, max) excludes max, so types are drawn from 0 to Length - 2. For example,
        // 10 textures give types 0 to 8.
        platformTypeMax = platformTextture.Length - 1;
        changeplatformType();
    }

    public virtual void Update()
    {
        platformAnim(platformType);
        // This is an exact float comparison, so any vertical move of the platform triggers a new
        // type.
        if (transform.position.y != startPos)
        {
            changeplatformType();
        }
    }

    public virtual void platformAnim(int type)
    {
        // Every type except 5 takes its full height from the texture each frame; type 5 manages
        // its own height below.
        if (type != 5)
        {
            Vector3 localScale = transform.localScale;
            localScale.y = platformTextture[type].height/textReSize;
            transform.localScale = localScale;
        }
        Vector3 scale = transform.localScale;
        scale.x = platformTextture[type].width/textReSize;
        transform.localScale = scale;
        renderer.material.mainTexture = platformTextture[type];
        // On contact, type 5 drops to half height and calls jump once, because collided is cleared
        // here. After that the height eases back to full with a 0.05 smoothing time. Example:
        // texture height 128 with textReSize 64 gives a full height of 2 and a half height of 1.
        if (type == 5)
        {
            Vector3 center = (GetComponent(typeof (BoxCollider)) as BoxCollider).center;
            center.y = -0.3f;
            (GetComponent(typeof (BoxCollider)) as BoxCollider).center = center;
            if (collided)
            {
                Vector3 localScale = transform.localScale;
                localScale.y = platformTextture[type].height/textReSize/2;
                transform.localScale = localScale;
                (player.GetComponent(typeof (CharacterControl)) as CharacterControl).jump();
                collided = false;
            }
            if (transform.localScale.y >= platformTextture[type].height/textReSize/2)
            {
                Vector3 localScale = transform.localScale;
                localScale.y = Mathf.SmoothDamp(transform.localScale.y, platformTextture[type].height/textReSize, ref jumpDeformer, 0.05f);
                transform.localScale = localScale;
            }
            else
            {
                // A height below half, for example coming from a different previous type, snaps
                // straight to full height.
                Vector3 localScale = transform.localScale;
                localScale.y = platformTextture[type].height/textReSize;
                transform.localScale = localScale;
            }
        }
        else if (type == 6)
        {
            Vector3 center = (GetComponent(typeof (BoxCollider)) as BoxCollider).center;
            center.y = -0.2f;
            (GetComponent(typeof (BoxCollider)) as BoxCollider).center = center;
            platformMove();
        }
        else if (type == 8)
        {
            Vector3 center = (GetComponent(typeof (BoxCollider)) as BoxCollider).center;
            center.y = -0.1f;
            (GetComponent(typeof (BoxCollider)) as BoxCollider).center = center;
            // Slow type: while touching, the player's speed is moveDefSpeed / slowSpeed, so
            // slowSpeed must be nonzero. Leaving restores the default speed (OnCollisionExit), so
            // a slow platform the player is not on leaves the speed alone.
            if (collided)
            {
                (player.GetComponent(typeof (CharacterControl)) as CharacterControl).moveSpeed =
                    (player.GetComponent(typeof (CharacterControl)) as CharacterControl).moveDefSpeed/slowSpeed;
            }
        }
        else if (type == 9)
        {
            Vector3 center = (GetComponent(typeof (BoxCollider)) as BoxCollider).center;
            center.y = -0.6f;
            (GetComponent(typeof (BoxCollider)) as BoxCollider).center = center;
        }
        else
        {
            Vector3 center = (GetComponent(typeof (BoxCollider)) as BoxCollider).center;
            center.y = -0.1f;
            (GetComponent(typeof (BoxCollider)) as BoxCollider).center = center;
        }
    }

    /// <summary>
    /// Moves the platform back and forth between leftLimit and rightLimit. SmoothDamp only
    /// approaches its target and never quite reaches it, so the direction flips within offset (0.1)
    /// of a limit. For example, with rightLimit 5 it turns at x &gt; 4.9.
    /// </summary>
    public virtual void platformMove()
    {
        if ((transform.position.x > rightLimit - offset))
        {
            rightMove = false;
        }
        if ((transform.position.x < leftLimit + offset))
        {
            rightMove = true;
        }
        if (rightMove)
        {
            Vector3 position = transform.position;
            position.x = Mathf.SmoothDamp(transform.position.x, rightLimit, ref xMove, platformMoveSpeed);
            transform.position = position;
        }
        else
        {
            Vector3 position = transform.position;
            position.x = Mathf.SmoothDamp(transform.position.x, leftLimit, ref xMove, platformMoveSpeed);
            transform.position = position;
        }
        // The platform's movement this frame is passed to the player while they are touching, so
        // the player moves along with it.
        float moveDis = transform.position.x - oldPos;
        if (collided)
        {
            (player.GetComponent(typeof (CharacterControl)) as CharacterControl).platformEff = moveDis;
        }
        oldPos = transform.position.x;
    }

    public virtual void changeplatformType()
    {
        // Clears the per-type state and records the new reference height that Update compares
        // against.
        oldPos = 0;
        collided = false;
        startPos = transform.position.y;
        platformType = UnityEngine.Random.Range(0, platformTypeMax);
    }

    public virtual void OnCollisionEnter(Collision collision)
    {
        // Any collider sets the flag; the other object is not checked.
        collided = true;
    }

    public virtual void OnCollisionExit(Collision collisionInfo)
    {
        collided = false;
        // Restores the player's normal speed only when the platform is of type 8.
        if (platformType == 8)
        {
            (player.GetComponent(typeof (CharacterControl)) as CharacterControl).moveSpeed =
                (player.GetComponent(typeof (CharacterControl)) as CharacterControl).moveDefSpeed;
        }
    }
}
