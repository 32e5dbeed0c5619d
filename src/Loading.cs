/*
 * Shows a loading screen whose strip widens by one pixel per frame up to its scaled width, then
 * after five seconds loads the scene named in the static loadlevelname, which callers set before
 * switching here.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Loading : MonoBehaviour {

	public GUITexture LoadingBG,loadingStrip;
	public static string loadlevelname ="";
	
	
	public float progress =0;
	public float strip_width = 0;
	
	// Use this for initialization
	void Start () 
	{
		SetToScaleController (LoadingBG);
		SetToScaleController(loadingStrip);

		strip_width = loadingStrip.pixelInset.width;
		// The wait is fixed and not tied to the strip: at 60 frames per second the strip gains 300
		// pixels in those five seconds.
		Invoke("Delay",5);

	}

	void Delay()
	{
		SceneManager.LoadScene(loadlevelname);

	}
	

	void Update () 
	{
		if(progress > strip_width)
			progress = strip_width;
		else
			progress+=1.0f;

		loadingStrip.pixelInset = new Rect(loadingStrip.pixelInset.x,
		                                   loadingStrip.pixelInset.y,
		                                   progress,
		                                   loadingStrip.pixelInset.height);
	
	}

	private void SetToScaleController(GUITexture guiObject)
	{
		
		guiObject.pixelInset = ScaleController.scaledRect(0.0f,0.0f, 
		                                                  guiObject.gameObject.GetComponent<GUITexture>().pixelInset.width,
		                                                  guiObject.gameObject.GetComponent<GUITexture>().pixelInset.height);
	}
}
