/*
 * Pulses warningObj's scale between two bounds while enable is set. show places it at the target's
 * x and starts the pulse; hide stops it.
 */
using UnityEngine;
[System.Serializable]

public class Warning : MonoBehaviour {
     public Vector2 sizeRange;
     public GameObject target;
     public GameObject warningObj;
     public float scaleDefSpeed;
     private float scaleSpeed;
     private bool scaling;
     private Vector2 scale;

     public bool enable;

    // Use this for initialization
    public virtual void Awake () {
        // Turns the multipliers into absolute scales, both based on the starting x scale. For a
        // starting x of 2 and sizeRange (0.5, 1.5), the bounds become 1 and 3.
        sizeRange.x = warningObj.transform.localScale.x * sizeRange.x;
        sizeRange.y = warningObj.transform.localScale.x * sizeRange.y;

    }
	
	// Update is called once per frame
	public virtual void Update () {
        if (enable)
            swapValue(sizeRange.x,sizeRange.y);
	}



    public virtual void show()
    {
        warningObj.active = true;
        Vector3 position = warningObj.transform.position;
        position.x = target.transform.position.x;
        warningObj.transform.position = position;
        enable = true;
    }

    public virtual void hide()
    {
        warningObj.active = false;
        enable = false;
    }

    public virtual void swapValue(float min,float max)
    {

        // Direction flips within 5% of a bound, so with bounds 1 and 3 it shrinks once x reaches
        // 2.85 and grows once x falls to 1.05. Between the bounds it keeps its current direction,
        // and scaling starts false, so it shrinks first.
        if (warningObj.transform.localScale.x>= max - Mathf.Abs(max)*0.05f)
            scaling = false;
        else if (warningObj.transform.localScale.x <= min + Mathf.Abs(min) * 0.05f)
            scaling = true;

        // The smoothing time varies by ±10% every frame, which makes the pulse uneven.
        scaleSpeed = scaleDefSpeed * Random.Range(0.9f,1.1f);

        Vector3 localScale;
        if (scaling)
        {
            localScale = warningObj.transform.localScale;
            // Both axes are driven toward the same value as x, so a non-uniform y scale converges
            // to x. The scale field holds the SmoothDamp velocities across direction changes.
            localScale.x = Mathf.SmoothDamp(warningObj.transform.localScale.x, max, ref scale.x, scaleSpeed);
            warningObj.transform.localScale = localScale;
            localScale = warningObj.transform.localScale;
            localScale.y = Mathf.SmoothDamp(warningObj.transform.localScale.y, max, ref scale.y, scaleSpeed);
            warningObj.transform.localScale = localScale;
        }

        else
         {
            localScale = warningObj.transform.localScale;
            localScale.x = Mathf.SmoothDamp(warningObj.transform.localScale.x, min, ref scale.x, scaleSpeed);
            warningObj.transform.localScale = localScale;
            localScale = warningObj.transform.localScale;
            localScale.y = Mathf.SmoothDamp(warningObj.transform.localScale.y, min, ref scale.y, scaleSpeed);
            warningObj.transform.localScale = localScale;
        }
    }
}
