/*
 * Holds navigation state between scenes in static fields, read and written through get and set
 * methods on a component that survives scene loads. Because the fields are static, every copy sees
 * the same values, including a copy from a reloaded scene. While scene 0 is loaded, Update
 * destroys every tagged copy after the first one found.
 */
using System;
using UnityEngine;

[Serializable]
public class sceneState : MonoBehaviour
{
    [NonSerialized]
    public static int prevScene;

    [NonSerialized]
    public static int charSelect;

    [NonSerialized]
    public static int loadNum;

    [NonSerialized]
    public static float charGPos;

    [NonSerialized]
    public static bool backToChar;

    [NonSerialized]
    public static bool gotoPlay;
    
    /// <summary>
    /// Persisting the object lets other scenes find it by name, as Tutorial does with
    /// GameObject.Find.
    /// </summary>
    public virtual void Awake()
    {
        DontDestroyOnLoad(transform.gameObject);
    }

    public virtual void Update()
    {
        // Cleanup runs only while scene 0 is loaded; duplicates in other scenes are left alone.
        if (Application.loadedLevel == 0)
            deleteObj();
    }

    public virtual void setLoadNum(int num)
    {
        loadNum = num;
    }

    public virtual int getLoadNum()
    {
        return loadNum;
    }

    public virtual void setGotoPlay(bool state)
    {
        gotoPlay = state;
    }

    public virtual bool getGotoPlay()
    {
        return gotoPlay;
    }

    public virtual void setBackToChar(bool state)
    {
        backToChar = state;
    }

    public virtual bool getBackToChar()
    {
        return backToChar;
    }

    public virtual void setCharGPos(float pos)
    {
        charGPos = pos;
    }

    public virtual float getCharGPos()
    {
        return charGPos;
    }

    public virtual void setCharSelect(int num)
    {
        charSelect = num;
        print("SetCharSelect:" + charSelect);
    }

    public virtual int getCharSelect()
    {
        return charSelect;
    }

    public virtual void setPrevScene(int num)
    {
        prevScene = num;
    }

    public virtual int getPrevScene()
    {
        return prevScene;
    }

    public virtual void deleteObj()
    {
        // Once the extras are destroyed, later frames find a single object and do nothing.
        GameObject[] delObj = GameObject.FindGameObjectsWithTag("sceneState");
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
