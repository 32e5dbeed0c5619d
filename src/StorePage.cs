/*
 * Shows a store screen of GUITexture elements. Start resizes the elements through ScaleController
 * and switches the audio listener from the saved music setting. Each mouse-button release is
 * tested against the back button and four purchase buttons, and a purchase button starts an in-app
 * purchase of its product.
 */
using UnityEngine;

public class StorePage : MonoBehaviour {

	public GUITexture BG;

	public GUITexture NoAds;

	public GUITexture UnlockAllGuns;

	public GUITexture UnlockAllLevels;

	public GUITexture UnlockAllLevelsandGuns;

	public GUITexture BTN0;

	public GUITexture BTN1;

	public GUITexture BTN2;

	public GUITexture BTN3;
	
	public GUITexture Title;

	public GUITexture BACK;
		
	/// <summary>
	/// Scene name that the back button loads. It starts empty, so it needs a value before back is
	/// tapped.
	/// </summary>
	public static string Prev_Page = string.Empty;
	
	public AudioListener listener;

	void Start () {

		SetToScaleController(BG);
	
		SetToScaleController(NoAds);

		SetToScaleController(UnlockAllGuns);

		SetToScaleController(UnlockAllLevels);

		SetToScaleController(UnlockAllLevelsandGuns);

		SetToScaleController(BTN0);

		SetToScaleController(BTN1);

		SetToScaleController(BTN2);

		SetToScaleController(BTN3);
		
		SetToScaleController(BACK);
		
		SetToScaleController(Title);

		// A saved Muzik of 0 mutes the listener; any other value, including the default 1, enables
		// it.
		if(PlayerPrefs.GetInt(MyEnums.Muzik) == 0)
        {
            listener.enabled=false;
        }
        else
        {
            listener.enabled=true;
        }
	}

	void Update (){

		if(Input.GetMouseButtonUp(0)){
			
			CheckForTap(Input.mousePosition);
		}

	}

	void CheckForTap(Vector3 pos){

		if(BACK.GetScreenRect().Contains(pos))
		{
			// There is no return after this, so the purchase checks below still run for the same
			// tap.
			Application.LoadLevel(Prev_Page);
			
		}

		if(BTN0.GetScreenRect().Contains(pos))
		{
			Debug.Log("BTN0");

			// BTN0 through BTN3 buy the SKUs at indices 0, 2, 3 and 4, so index 1 is never bought
			// from this page.
			GoogleIAB.purchaseProduct(OBMENOInApps.Instance.allSkus[0]);
		}

		if(BTN1.GetScreenRect().Contains(pos))
		{
			Debug.Log("BTN1");

			GoogleIAB.purchaseProduct(OBMENOInApps.Instance.allSkus[2]);
		}

		if(BTN2.GetScreenRect().Contains(pos))
		{
			Debug.Log("BTN2");

			GoogleIAB.purchaseProduct(OBMENOInApps.Instance.allSkus[3]);
		}

		if(BTN3.GetScreenRect().Contains(pos))
		{
			Debug.Log("BTN3");
			
			GoogleIAB.purchaseProduct(OBMENOInApps.Instance.allSkus[4]);
		}

	}
	
	void SetToScaleController(GUITexture guiObject)
	{
		guiObject.pixelInset = ScaleController.scaledRect(0,0,guiObject.gameObject.GetComponent<GUITexture>().pixelInset.width,guiObject.gameObject.GetComponent<GUITexture>().pixelInset.height);
	}
}
