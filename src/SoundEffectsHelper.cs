/*
 * Plays short one-shot sound effects through one persistent instance that other code reaches via
 * the static Instance field. Each public method first checks
 * levelScript.levelInstance.isSoundEffectsOff and does nothing when it is set. Drip and click
 * clips are played at the main camera's position, while the success sound uses its own assigned
 * AudioSource.
 */
using UnityEngine;

public class SoundEffectsHelper : MonoBehaviour
{
    public static SoundEffectsHelper Instance;
    private float volumnDrip;

    private int dripInt = 0;
    private int dripIntPrev = 0;

    public AudioClip dripSound;
    public AudioClip drip1Sound;
    public AudioClip drip2Sound;
    public AudioClip drip3Sound;

    public AudioClip clickSound;

    public AudioClip successSound;
    public AudioSource successSource;


    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        if (Instance != null)
            Debug.LogError("Multiple instances of SoundEffectsHelper!");

        Instance = this;

        // Used as the z coordinate of the play point in MakeSound, not as a volume level.
        volumnDrip = -3f;
    }

    public void MakeDripSound()
    {
        if (!levelScript.levelInstance.isSoundEffectsOff)
        {
            // Both counters start at 0, so the first call always rerolls. The loop draws from 0–3
            // until the value differs from the last one, so the same drip clip never plays twice
            // in a row.
            while (dripInt == dripIntPrev)
            {
                dripInt = UnityEngine.Random.Range(0, 4);
            }

            dripIntPrev = dripInt;
            if (dripInt == 0)
            {
                MakeSound(dripSound, volumnDrip);
            }

            else if (dripInt == 1)
            {
                MakeSound(drip1Sound, volumnDrip);
            }

            else if (dripInt == 2)
            {
                MakeSound(drip2Sound, volumnDrip);
            }

            else if (dripInt == 3)
            {
                MakeSound(drip3Sound, volumnDrip);
            }
        }
    }

    public void MakeClick()
    {
        if (!levelScript.levelInstance.isSoundEffectsOff)
        {
            MakeSound(clickSound, volumnDrip);
        }
    }

    public void MakeSuccessSound()
    {
        if (!levelScript.levelInstance.isSoundEffectsOff)
        {
            successSource.Play();
        }
    }

    private void MakeSound(AudioClip originalClip, float vol)
    {
        Vector3 mainCamPos = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, vol);
        AudioSource.PlayClipAtPoint(originalClip, mainCamPos);
    }
}
