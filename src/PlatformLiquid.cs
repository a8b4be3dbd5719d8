using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Liquid layer that rises toward its texture height. It uses the same stage-offset texture table
/// as PlatformEff.
/// </summary>
[Serializable]
public class PlatformLiquid : MonoBehaviour
{
    public Camera cameraObj;

    public GameObject platformParent;

    private float defaultSizeY;

    private float size;

    public float speed;

    public GameObject textureObj;

    private int platformTypeMax;

    private int stage;

    public virtual void Start()
    {
        platformTypeMax = (platformParent.GetComponent<PlatformControl>() as PlatformControl).platformTypeMax;
        stage = (platformParent.GetComponent<PlatformControl>() as PlatformControl).stage;
        hide();
    }

    public virtual void show(int type)
    {
        if ((textureObj.GetComponent<TextureSize>() as TextureSize).texture[type + stage*platformTypeMax] != null)
        {
            renderer.enabled = true;
            renderer.material.mainTexture =
                (textureObj.GetComponent<TextureSize>() as TextureSize).texture[type + stage*platformTypeMax];
            float num = 1f*
                        (textureObj.GetComponent<TextureSize>() as TextureSize).textureSize[type + stage*platformTypeMax].x
                        /
                        (platformParent.GetComponent<PlatformControl>() as PlatformControl).textReSize.x;
            Vector3 localScale = transform.localScale;
            float num2 = localScale.x = num;
            Vector3 vector = transform.localScale = localScale;
            num = transform.localScale.x*(platformParent.GetComponent<PlatformControl>() as PlatformControl).platformScale;
            Vector3 localScale2 = transform.localScale;
            float num3 = localScale2.x = num;
            Vector3 vector2 = transform.localScale = localScale2;
            defaultSizeY = 1f*
                           (textureObj.GetComponent<TextureSize>() as TextureSize).textureSize[type + stage*platformTypeMax]
                               .y/
                           (platformParent.GetComponent<PlatformControl>() as PlatformControl).textReSize.y;
            // Here the offset scales the full height instead of being added to it, unlike
            // PlatformEff.
            num = defaultSizeY*
                  (textureObj.GetComponent<TextureSize>() as TextureSize).textureOffset[type + stage*platformTypeMax];
            Vector3 localPosition = transform.localPosition;
            float num4 = localPosition.y = num;
            Vector3 vector3 = transform.localPosition = localPosition;
            // One smoothing step per call, so show has to be called repeatedly to reach
            // defaultSizeY.
            num = Mathf.SmoothDamp(transform.localScale.y, defaultSizeY, ref size, speed);
            Vector3 localScale3 = transform.localScale;
            float num5 = localScale3.y = num;
            Vector3 vector4 = transform.localScale = localScale3;
        }
    }

    public virtual void hide()
    {
        renderer.enabled = false;
        int num = 0;
        Vector3 localScale = transform.localScale;
        float num2 = localScale.y = num;
        Vector3 localScale2 = transform.localScale = localScale;
    }
}
