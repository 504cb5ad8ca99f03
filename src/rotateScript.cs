/*
 * Spins the object by fixed rates chosen in Start, in degrees per second about y and z. Ordinary
 * and back pieces turn only while a level is playing; ice pieces turn only once any of the four
 * broken flags is set.
 */
using UnityEngine;

public class rotateScript : MonoBehaviour {

    public bool isBack;
    public bool isIce;

    float rot1;
    float rot2;
	void Start () {
        // isBack is tested first, so a piece with both flags set gets the back rates while Update
        // still treats it as ice.
        if (isBack)
        {
            rot1 = -2;
            rot2 = 0;
        }
        else if (isIce)
        {
            rot1 = 0;
            rot2 = -40;
        }
        else
        {
            rot1 = 0;
            rot2 = -20;
        }

    }
	
	// Update is called once per frame
	void Update () {

        if (!isIce)
        {
            if (menuScript.menuInstance.isLevelPlay)
            {
                transform.Rotate(new Vector3(0, Time.deltaTime * rot1, Time.deltaTime * rot2));
            }
        }
        else if(menuScript.menuInstance.isBroken1||menuScript.menuInstance.isBroken2||menuScript.menuInstance.isBroken3||menuScript.menuInstance.isBroken4)
        {
            transform.Rotate(new Vector3(0, Time.deltaTime * rot1, Time.deltaTime * rot2));
        }
    }
}
