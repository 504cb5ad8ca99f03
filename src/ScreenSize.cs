using UnityEngine;
using UnityEngine.SceneManagement;


/// <summary>
/// Fits the camera viewport to a 4:3 area centred in the window, running once at Start, so a window
/// resized later keeps the old viewport.
/// </summary>
public class ScreenSize : MonoBehaviour {


    // Use this for initialization
    void Start () {
			


		// set the desired aspect ratio (the values in this example are
		// hard-coded for 4:3, but you could make them into public
		// variables instead so you can set them at design time)
		float targetaspect = 4.0f / 3.0f;

		// determine the game window's current aspect ratio
		float windowaspect = (float)Screen.width / Screen.height;

		// current viewport height should be scaled by this amount
		float scaleheight = windowaspect / targetaspect;

		// obtain camera component so we can modify its viewport
		Camera camera = GetComponent<Camera>();

		// if scaled height is less than current height, add letterbox
		if (scaleheight < 1.0f)
		{  
			Rect rect = camera.rect;

			rect.width = 1.0f;
			rect.height = scaleheight;
			rect.x = 0;
			// Centres the band vertically: a 16:9 window gives scaleheight 0.75, so y = 0.125 and
			// equal bars sit above and below.
			rect.y = (1.0f - scaleheight) / 2.0f;

			camera.rect = rect;
		}
		else // add pillarbox
		{
			// A scaleheight of 1 lands here with width 1, so an exact 4:3 window gets no bars.
			float scalewidth = 1.0f / scaleheight;

			Rect rect = camera.rect;

			rect.width = scalewidth;
			rect.height = 1.0f;
			rect.x = (1.0f - scalewidth) / 2.0f;
			rect.y = 0;

			camera.rect = rect;
		}

    }
   

}
