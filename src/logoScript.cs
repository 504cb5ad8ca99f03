/*
 * Runs the splash screen: it keeps the display awake and stores the screen aspect ratio and its
 * scale against 4:3 in static fields. After five seconds it loads the next scene, chosen by
 * levelScript.maxLevel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class logoScript : MonoBehaviour
{
    float secondsPassed;
    public static float aspect;
    public static float scalingFact;

    public ParticleSystem _logoPart;

    // Use this for initialization
    void Start()
    {

        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        float baseAspect = 4f / 3f;
        aspect = (float)Screen.width / Screen.height;

        // At 1920x1080, 1.778 / 1.333 gives about 1.333.
        scalingFact = aspect / baseAspect;



        StartCoroutine(LevelLoad());

    }

    IEnumerator LevelLoad()
    {

        yield return new WaitForSeconds(2);
        yield return new WaitForSeconds(3);

        // A maxLevel below 1 loads build index 2; otherwise the "menu" scene is loaded.
        if (levelScript.levelInstance.maxLevel < 1)
        {
            AutoFade.inst.LoadLevel(2, 3, 2.5f, Color.black);
        }
        else
        {
            AutoFade.inst.LoadLevel("menu", 2, 2, Color.black);
        }
    }


}
