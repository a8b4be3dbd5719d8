/*
 * Creates one iMobile ad view, either a banner or an icon strip, and keeps it across scene loads.
 * Awake makes the object survive loads. Start positions and creates the view only when a single
 * iMobile-tagged object exists. Update destroys extra tagged copies brought in by later scenes.
 * hideAd and showAd, called from iMobileControl, toggle the view through the static handle.
 */
using System;
using UnityEngine;

[Serializable]
public class iMobileFN : MonoBehaviour
{
    public int publisherId;

    public int mediaId;

    public int spotId;

    public int spotIdIcon;

    public bool testModeIos;

    /// <summary>
    /// Passed to view creation; overwritten from widthLayout unless that is None.
    /// </summary>
    public int posX;

    public int posY;

    public bool useIcon;

    /// <summary>
    /// Overwritten in Start by iconSize truncated to int, then used as the icon view's height.
    /// </summary>
    public int iconHeight;

    public float iconScreenPercent;

    public float iconMarginTop;

    public float iconMarginLeft;

    public float iconMarginRight;

    public float iconSpaceMargin;

    public float iconSize;

    public bool iconJustify;

    public bool iconTitleEnable;

    public int iconAmount;

    public wLayout widthLayout;

    public hLayout hightLayout;

    public iconWLayout iconWidthLayout;

    public string iconTitleGravity;

    public iconHLayout iconHhightLayout;

    // One view for the app, shared by every copy, so whichever copy survives a reload can show and
    // hide it.
    public static object adView;

    public virtual void Awake()
    {
        DontDestroyOnLoad(transform.gameObject);
        print("DontDestroyOnLoad" + transform.gameObject);
    }

    public virtual void Start()
    {
        // Truncation drops the fraction, so an iconSize of 57.9 gives 57.
        iconHeight = ((int) (iconSize));
        GameObject[] delObj = GameObject.FindGameObjectsWithTag("iMobile");
        print("delObj.Length" + delObj.Length);
        // A copy arriving with a later scene finds the surviving object as well, counts two and
        // skips setup, so the view is created once.
        if (delObj.Length == 1)
        {
            if (widthLayout == wLayout.None)
                print("None");
            else if (widthLayout == wLayout.Left)
                posX = 0;
            else if (widthLayout == wLayout.Center)
                posX = ((int) ((0.5f*Screen.width - 160)/1.5f));
            else if (widthLayout == wLayout.Right)
                posX = ((int) ((Screen.width - 320) / 1.5f));
            // With Screen.height 640, Bottom gives (640 - 50) / 1.5 = 393.33, stored as 393.
            if (hightLayout == hLayout.None)
                print("None");
            else if (hightLayout == hLayout.Top)
                posY = 0;
            else if (hightLayout == hLayout.Center)
                posY = ((int) ((0.5f*Screen.height - 25)/1.5f));
            else if (hightLayout == hLayout.Bottom)
                posY = ((int) ((Screen.height - 50)/1.5f));
            // Stores the chosen icon layout's name as text.
            if (iconWidthLayout == iconWLayout.LEFT)
                iconTitleGravity = "LEFT";
            else if (iconWidthLayout == iconWLayout.CENTER)
                iconTitleGravity = "CENTER";
            else if (iconWidthLayout == iconWLayout.RIGHT)
                iconTitleGravity = "RIGHT";
            // The view is only created for Japanese locale. hideAd and showAd check the same
            // condition, and that the view exists, before unboxing adView.
            if (LocaleLanguage.getLanguage() == "ja")
                if (useIcon)
                {
                    // The icon strip spans the full screen pixel width; the float settings are
                    // truncated to int.
                    var iconParams = new iMobileIconParams_Android();
                    iconParams.iconNumber = iconAmount;
                    iconParams.iconSize = ((int) (iconSize));
                    iconParams.iconJustify = iconJustify;
                    iconParams.iconSpaceMargin = ((int) (iconSpaceMargin));
                    adView = iMobile.createIMobileAdIconView_Android(mediaId, spotIdIcon, posX, posY, DisplayMetricsAndroid.getWidthPixels(), iconHeight, iconParams);
                }
                else
                    adView = iMobile.createIMobileAdView_Android(mediaId, spotId, posX, posY);

        }
    }

    public virtual void hideAd()
    {
        if (LocaleLanguage.getLanguage() == "ja" && adView != null)
            iMobile.hideIMobileAdView((int)adView);
    }

    public virtual void showAd()
    {
        if (LocaleLanguage.getLanguage() == "ja" && adView != null)
            iMobile.showIMobileAdView((int)adView);
    }

    public virtual void Update()
    {
        // Searched every frame, so a duplicate from a newly loaded scene is removed within its
        // first frame.
        GameObject[] delObj = GameObject.FindGameObjectsWithTag("iMobile");
        // Everything after index 0 is destroyed, so the surviving instance depends on the search
        // order; the view handle is shared, so either one keeps working.
        if (delObj.Length > 1)
            for (int i = 1; i < delObj.Length; i++)
            {
                print("Delete:" + delObj[i]);
                Destroy(delObj[i]);
            }
    }

    public virtual void Main()
    {
    }
}
