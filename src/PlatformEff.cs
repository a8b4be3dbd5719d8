/*
 * Shows a decorative sprite on top of a platform and controls a particle effect tied to it.
 * show(type) picks a texture from the TextureSize component at index type + stage*platformTypeMax.
 * It sizes the object from that texture's size divided by PlatformControl.textReSize and places it
 * above the platform object. Start copies platformTypeMax and stage from PlatformControl, so it
 * must run before show. The particle system keeps playing from Start with its emission rate at
 * zero, and only show turns emission on, by restoring the cached rate.
 */
using System;
using UnityEngine;

[Serializable]
public class PlatformEff : MonoBehaviour
{
    public Camera cameraObj;

    public GameObject CostumeScript;

    public GameObject platformParent;

    public GameObject platform;

    public GameObject textureObj;

    private int platformTypeMax;

    private int stage;

    public ParticleSystem pirateHealthEff;

    public float pirateHealthRate;

    public virtual void Start()
    {
        platformTypeMax = platformParent.GetComponent<PlatformControl>().platformTypeMax;
        stage = platformParent.GetComponent<PlatformControl>().stage;
        // Caches the emission rate set in the inspector before the rate is zeroed below, so show
        // can restore it later.
        pirateHealthRate = pirateHealthEff.emissionRate;
        // This check runs once: when both default costume types are 10, particles get a start
        // speed from the integer Range overload (5 to 9), half their lifetime, and SizeAnim runs
        // at half speed.
        if ((CostumeScript.GetComponent<Costume_Control>().defaultHeadCostumeType == 10) &&
            (CostumeScript.GetComponent<Costume_Control>().defaultBodyCostumeType == 10))
        {
            pirateHealthEff.startSpeed = UnityEngine.Random.Range(5, 10);
            pirateHealthEff.startLifetime = pirateHealthEff.startLifetime*0.5f;
            GetComponent<SizeAnim>().scaleDefSpeed =
                GetComponent<SizeAnim>().scaleDefSpeed*0.5f;
        }
        // The system plays with zero emission, so nothing appears until show raises the rate; hide
        // sets it back to zero.
        pirateHealthEff.emissionRate = 0;
        pirateHealthEff.Play();
        hide();
    }

    public virtual void show(int type)
    {
        // Index example: stage 1, platformTypeMax 5, type 2 gives slot 7. With no texture in that
        // slot nothing is resized or shown, but the particle check at the end still runs.
        if (textureObj.GetComponent<TextureSize>().texture[type + stage*platformTypeMax] != null)
        {
            Vector3 localScale = transform.localScale;
            // Width is texture width over textReSize.x and is then multiplied by platformScale;
            // height uses textReSize.y only and is not multiplied by platformScale.
            localScale.x = 1f*
                           textureObj.GetComponent<TextureSize>().textureSize[type + stage*platformTypeMax].x
                           /
                           platformParent.GetComponent<PlatformControl>().textReSize.x;
            transform.localScale = localScale;
            localScale = transform.localScale;
            localScale.y = 1f*
                           textureObj.GetComponent<TextureSize>().textureSize[type + stage*platformTypeMax].y/
                           platformParent.GetComponent<PlatformControl>().textReSize.y;
            transform.localScale = localScale;
            localScale = transform.localScale;
            localScale.x = transform.localScale.x*platformParent.GetComponent<PlatformControl>().platformScale;
            transform.localScale = localScale;
            Vector3 localPosition = transform.localPosition;
            // Adds half of this object's height, half of the platform's height and a per-texture
            // offset. For example, heights 2 and 1 with offset 0.2 give y = 1.7.
            localPosition.y = transform.localScale.y/2f + platform.transform.localScale.y/2f +
                              textureObj.GetComponent<TextureSize>().textureOffset[type + stage*platformTypeMax];
            transform.localPosition = localPosition;
            renderer.enabled = true;
            renderer.material.mainTexture =
                textureObj.GetComponent<TextureSize>().texture[type + stage*platformTypeMax];
            // The size animation runs only on stage 0.
            if (stage == 0)
            {
                GetComponent<SizeAnim>().enabled = true;
            }
            else
            {
                GetComponent<SizeAnim>().enabled = false;
            }
        }
        // This works even when no texture was found, so the particles can still emit.
        if ((stage == 2) && (type == 1))
        {
            pirateHealthEff.emissionRate = pirateHealthRate;
        }
    }

    public virtual void clearHealthParticle()
    {
        pirateHealthEff.Clear();
    }

    public virtual void hide()
    {
        renderer.enabled = false;
        GetComponent<SizeAnim>().enabled = false;
        pirateHealthEff.emissionRate = 0;
    }
}
