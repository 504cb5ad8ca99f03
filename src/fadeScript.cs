using UnityEngine;
using UnityEngine.SceneManagement;

public class fadeScript : MonoBehaviour
{
    //image for fade out
    public Texture2D fadeOutTexture;

    //check fade in
    public bool isFadeIn;

    //fade vars
    int drawDepth = -1000;

    float alpha = 1.0f;
    int fadeDir = -1;
    float fadeSpeed;


    //always draw full screen on top of all else
    void OnGUI()
    {
        //fade out, once a frame: OnGUI also runs for layout and input events
        if (Event.current.type == EventType.Repaint)
        {
            alpha += fadeDir * fadeSpeed * Time.deltaTime;
        }

        //clamp alpha between 0 and 1
        alpha = Mathf.Clamp01(alpha);  

        //color of GUI and bring transparency to live
        GUI.color = new Color(GUI.color.r , GUI.color.g , GUI.color.b, alpha);
        GUI.depth = drawDepth;

        //image to display
        GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), fadeOutTexture);

        //end if fade in
        if(isFadeIn)
        {
            if(alpha <= 0)
            {
                Destroy(this.gameObject);
            }
        }
        
    }

    //fade scene out/in with speed
    public float BeginFade(int direction)
    {
        fadeDir = direction;
        return fadeSpeed;
    }

    //initialize fading
    void Start()
    {
        //fade out faster than fade in
        if(!isFadeIn)
        {
            fadeSpeed = 0.5f;
            alpha = 0;

            BeginFade(1);
        }
        else
        {
            fadeSpeed = 0.25f;
            alpha = 1;
            BeginFade(-1);
        }
    }
}
