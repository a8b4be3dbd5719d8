using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Platform that picks a random type whenever its height changes, and applies that type's size,
/// collider and behaviour every frame.
/// </summary>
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
        platformScript = GameObject.Find("PlatformScript");
        player = GameObject.Find("Bob2");
        platformMoveSpeed = 1.5f;
        // Range(int, int) excludes the maximum, so with N textures, types 0 to N-2 are drawn; the
        // last texture is never picked.
        platformTypeMax = platformTextture.Length - 1;
        changeplatformType();
    }

    public virtual void Update()
    {
        platformAnim(platformType);
        // A change in y means the platform was recycled to a new height, so it rolls a new type.
        if (transform.position.y != startPos)
        {
            changeplatformType();
        }
    }

    public virtual void platformAnim(int type)
    {
        // Type 5 handles its own height below, so the shared height reset would cancel its squash.
        if (type != 5)
        {
            float num = platformTextture[type].height/textReSize;
            Vector3 localScale = transform.localScale;
            float num2 = localScale.y = num;
            Vector3 localScale2 = transform.localScale = localScale;
        }
        float num3 = platformTextture[type].width/textReSize;
        Vector3 localScale3 = transform.localScale;
        float num17 = localScale3.x = num3;
        Vector3 vector = transform.localScale = localScale3;
        renderer.material.mainTexture = platformTextture[type];
        int num4 = type;
        // Bounce type: on contact, height drops to half and the player jumps. While height is at
        // least half it eases back to full; anything lower snaps straight to full.
        if (num4 == 5)
        {
            float num5 = -0.3f;
            Vector3 center = (GetComponent(typeof (BoxCollider)) as BoxCollider).center;
            float num6 = center.y = num5;
            Vector3 vector2 = (GetComponent(typeof (BoxCollider)) as BoxCollider).center = center;
            if (collided)
            {
                float num7 = platformTextture[type].height/textReSize/2;
                Vector3 localScale4 = transform.localScale;
                float num18 = localScale4.y = num7;
                Vector3 vector3 = transform.localScale = localScale4;
                (player.GetComponent(typeof (CharacterControl)) as CharacterControl).jump();
                collided = false;
            }
            if (transform.localScale.y >= platformTextture[type].height/textReSize/2)
            {
                num3 = Mathf.SmoothDamp(transform.localScale.y, platformTextture[type].height/textReSize, ref jumpDeformer, 0.05f);
                Vector3 localScale5 = transform.localScale;
                float num19 = localScale5.y = num3;
                Vector3 vector4 = transform.localScale = localScale5;
            }
            else
            {
                float num8 = platformTextture[type].height/textReSize;
                Vector3 localScale6 = transform.localScale;
                float num20 = localScale6.y = num8;
                Vector3 vector5 = transform.localScale = localScale6;
            }
        }
        else if (num4 == 6)
        {
            float num9 = -0.2f;
            Vector3 center2 = (GetComponent(typeof (BoxCollider)) as BoxCollider).center;
            float num10 = center2.y = num9;
            Vector3 vector6 = (GetComponent(typeof (BoxCollider)) as BoxCollider).center = center2;
            platformMove();
        }
        else if (num4 == 8)
        {
            float num11 = -0.1f;
            Vector3 center3 = (GetComponent(typeof (BoxCollider)) as BoxCollider).center;
            float num12 = center3.y = num11;
            Vector3 vector7 = (GetComponent(typeof (BoxCollider)) as BoxCollider).center = center3;
            // Slow type: while touching, the player's speed is moveDefSpeed / slowSpeed, so
            // slowSpeed must be nonzero. Leaving restores the default speed (OnCollisionExit), so
            // a slow platform the player is not on leaves the speed alone.
            if (collided)
            {
                (player.GetComponent(typeof (CharacterControl)) as CharacterControl).moveSpeed =
                    (player.GetComponent(typeof (CharacterControl)) as CharacterControl).moveDefSpeed/slowSpeed;
            }
        }
        else if (num4 == 9)
        {
            // Types 5, 6, 8 and 9 each use their own collider centre y; every other type uses
            // -0.1.
            float num13 = -0.6f;
            Vector3 center4 = (GetComponent(typeof (BoxCollider)) as BoxCollider).center;
            float num14 = center4.y = num13;
            Vector3 vector8 = (GetComponent(typeof (BoxCollider)) as BoxCollider).center = center4;
        }
        else
        {
            float num15 = -0.1f;
            Vector3 center5 = (GetComponent(typeof (BoxCollider)) as BoxCollider).center;
            float num16 = center5.y = num15;
            Vector3 vector9 = (GetComponent(typeof (BoxCollider)) as BoxCollider).center = center5;
        }
    }

    /// <summary>
    /// Moving type: travels back and forth between leftLimit and rightLimit. Direction flips within
    /// offset of a limit, because SmoothDamp only approaches the target and never quite reaches it.
    /// </summary>
    public virtual void platformMove()
    {
        float num = default(float);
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
            num = Mathf.SmoothDamp(transform.position.x, rightLimit, ref xMove, platformMoveSpeed);
            Vector3 position = transform.position;
            float num2 = position.x = num;
            Vector3 vector = transform.position = position;
        }
        else
        {
            num = Mathf.SmoothDamp(transform.position.x, leftLimit, ref xMove, platformMoveSpeed);
            Vector3 position2 = transform.position;
            float num3 = position2.x = num;
            Vector3 vector2 = transform.position = position2;
        }
        // The per-frame x delta is passed to the player while touching, so the player rides along.
        // oldPos is reset to 0 on a type change, so the first delta after that is the whole x
        // position.
        num = transform.position.x - oldPos;
        if (collided)
        {
            (player.GetComponent(typeof (CharacterControl)) as CharacterControl).platformEff = num;
        }
        oldPos = transform.position.x;
    }

    public virtual void changeplatformType()
    {
        oldPos = 0;
        collided = false;
        startPos = transform.position.y;
        platformType = UnityEngine.Random.Range(0, platformTypeMax);
    }

    public virtual void OnCollisionEnter(Collision collision)
    {
        collided = true;
    }

    public virtual void OnCollisionExit(Collision collisionInfo)
    {
        collided = false;
        if (platformType == 8)
        {
            (player.GetComponent(typeof (CharacterControl)) as CharacterControl).moveSpeed =
                (player.GetComponent(typeof (CharacterControl)) as CharacterControl).moveDefSpeed;
        }
    }
}
