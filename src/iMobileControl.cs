/*
 * In each scene, looks up the persistent object named "iMoblie" and asks its iMobileFN to hide or
 * show the ad, depending on startHideBanner; if no such object exists, nothing happens.
 */
using System;
using UnityEngine;

[Serializable]
public class iMobileControl : MonoBehaviour
{
    public GameObject iMobileObj;

    public bool startHideBanner;

    public virtual void Start()
    {
        iMobileObj = GameObject.Find("iMoblie");
        if (iMobileObj != null)
            if (startHideBanner)
                ((iMobileFN) iMobileObj.GetComponent(typeof(iMobileFN))).hideAd();
            else
                ((iMobileFN) iMobileObj.GetComponent(typeof(iMobileFN))).showAd();
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
