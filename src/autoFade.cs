/*
 * Loads a scene by name or by build index after spawning the fader prefab and waiting, with Fading
 * blocking a second load until the wait ends. inst is set in Start, so callers need this object's
 * Start to have run.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class AutoFade : MonoBehaviour
{
    //access to generator instance
    public static AutoFade inst;

    //Vars
    public bool Fading; 
    public float FadeSpeed;

	public GameObject fader;


    void Start()
    {
        inst = this;
    }

    public void LoadLevel(string aLevelName , float aFadeOutTime , float aFadeInTime , Color aColor)
    {
        // In any scene except build index 0, menuScript's instance is told a fade-out has begun.
        if (SceneManager.GetActiveScene().buildIndex != 0)
        {
            menuScript.menuInstance.isFadeOut = true;
        }

        if (aLevelName == "menu" || aLevelName.Contains("story") || aLevelName.Contains("tutorial"))
        {
            aFadeInTime = 1;
        }

	    if(!Fading)
	    {
		    StartCoroutine(NewFade(aLevelName, 0, aFadeOutTime));
	    }
	}
	
    public void LoadLevel(int aLevelIndex , float aFadeOutTime , float aFadeInTime , Color aColor)
    {
        if (SceneManager.GetActiveScene().buildIndex != 0)
        {
            menuScript.menuInstance.isFadeOut = true;
        }

        // Indices below 12 get a fade-in time of 1, and that is the time this overload hands to
        // NewFade.
        if (aLevelIndex < 12)
        {
            aFadeInTime = 1;
        }


        if (!Fading)
	    {
		    StartCoroutine(NewFade("", aLevelIndex , aFadeInTime));       
        }
    }

    IEnumerator NewFade(string lName, int lInd, float lTime)
    {       
		Instantiate(fader, Vector3.zero, Quaternion.identity);

		// Whatever time the caller passes, the wait is fixed at 2 seconds.
		lTime = 2.0f;

        Fading = true;


        yield return new WaitForSeconds(lTime);

        Fading = false;

	    // An empty name selects the index path, which is why the index overload passes "" as the
	    // name.
	    if (lName != "")
	    {
            SceneManager.LoadScene(lName);
	    }
	    else
	    {
		    SceneManager.LoadScene(lInd);
	    }
    }
}
