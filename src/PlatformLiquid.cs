/*
 * Shows a liquid layer on a platform and grows its height from zero toward the texture's height.
 * It uses the same texture slot as the other platform overlays, type + stage*platformTypeMax in
 * TextureSize, with stage and platformTypeMax copied from PlatformControl in Start. Each call to
 * show advances the height by one SmoothDamp step, using size as its velocity, so show must be
 * called repeatedly to finish growing. hide disables the renderer and sets the height to zero.
 */
using System;
using UnityEngine;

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
        platformTypeMax = platformParent.GetComponent<PlatformControl>().platformTypeMax;
        stage = platformParent.GetComponent<PlatformControl>().stage;
        hide();
    }

    public virtual void show(int type)
    {
        // With no texture in the slot the call does nothing at all, and the height does not grow.
        if (textureObj.GetComponent<TextureSize>().texture[type + stage*platformTypeMax] != null)
        {
            renderer.enabled = true;
            renderer.material.mainTexture =
                textureObj.GetComponent<TextureSize>().texture[type + stage*platformTypeMax];
            Vector3 localScale = transform.localScale;
            localScale.x = 1f*
                           textureObj.GetComponent<TextureSize>().textureSize[type + stage*platformTypeMax].x
                           /
                           platformParent.GetComponent<PlatformControl>().textReSize.x;
            transform.localScale = localScale;
            localScale = transform.localScale;
            localScale.x = transform.localScale.x*platformParent.GetComponent<PlatformControl>().platformScale;
            transform.localScale = localScale;
            // Target height example: texture height 256 with textReSize.y 128 gives 2.
            defaultSizeY = 1f*
                           textureObj.GetComponent<TextureSize>().textureSize[type + stage*platformTypeMax]
                               .y/
                           platformParent.GetComponent<PlatformControl>().textReSize.y;
            Vector3 localPosition = transform.localPosition;
            // Unlike the decorative sprite, the offset here is multiplied by the target height.
            // Offset 0.5 with height 2 gives y = 1.
            localPosition.y = defaultSizeY*
                              textureObj.GetComponent<TextureSize>().textureOffset[type + stage*platformTypeMax];
            transform.localPosition = localPosition;
            localScale = transform.localScale;
            // One step per call toward the target height, with speed as the smoothing time.
            localScale.y = Mathf.SmoothDamp(transform.localScale.y, defaultSizeY, ref size, speed);
            transform.localScale = localScale;
        }
    }

    public virtual void hide()
    {
        renderer.enabled = false;
        Vector3 localScale = transform.localScale;
        // Height goes back to zero so the next show grows from the bottom; the velocity in size is
        // not reset.
        localScale.y = 0f;
        transform.localScale = localScale;
    }
}
