/*
 * Drives a rating popup built from GUITexture buttons. Start resizes each texture through
 * ScaleController, and each mouse-button release is tested against every active button. The four
 * rating buttons open the store listing and save a RateDone flag in PlayerPrefs; three of them
 * also add 5000 coins. The close button slides this object away with iTween.
 */
using UnityEngine;

public class RateMeController : MonoBehaviour {

	public GUITexture RateMe1;
	public GUITexture RateMe1_RATE;
	public GUITexture RateMe1_SHARE;
	public GUITexture RateMe2;
	public GUITexture RateMe2_1_4Star;
	public GUITexture RateMe2_5Star;
	public GUITexture RateMe3;
	public GUITexture RateMe3_5Star;
	public GUITexture Black_Faded;
	public GUITexture RateMe_Close;

	void Start () {
		
		SetToScaleController(RateMe1);
		SetToScaleController(RateMe1_RATE);
		SetToScaleController(RateMe1_SHARE);
		
		SetToScaleController(RateMe2);
		SetToScaleController(RateMe2_1_4Star);
		SetToScaleController(RateMe2_5Star);
		
		SetToScaleController(RateMe3);
		SetToScaleController(RateMe3_5Star);
		SetToScaleController(Black_Faded);
		
		SetToScaleController(RateMe_Close);
		
	}

	void Update (){
		
		// By default Unity also reports the first touch as mouse button 0, so a lifted finger
		// counts as a tap here.
		if(Input.GetMouseButtonUp(0)){
			
			CheckForTap(Input.mousePosition);
		}
		
	}
	
	/// <summary>
	/// The checks are separate ifs, not else-ifs, so overlapping active buttons can all fire on one
	/// tap. Input.mousePosition and GetScreenRect both use bottom-left screen pixels.
	/// </summary>
	void CheckForTap(Vector3 pos){
		
		if(RateMe1_RATE.gameObject.activeInHierarchy)
		{
			if(RateMe1_RATE.GetScreenRect().Contains(pos))
			{
				Debug.Log("Rate Btn");
				
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.ralvitro.assaultforceshooter&hl=en");
				
				// The flag is saved right after the listing opens; nothing here waits for an
				// actual rating.
				PlayerPrefs.SetInt(MyEnums.RateDone, 1);
				
			}
		}
		
		
		if(RateMe1_SHARE.gameObject.activeInHierarchy)
		{
			if(RateMe1_SHARE.GetScreenRect().Contains(pos))
			{
				Debug.Log("Rate Share Btn");
				
				GameConfigs2015.share();
			}
		}
		
		#region 1-4 Star or 5 Star
		if(RateMe2_1_4Star.gameObject.activeInHierarchy)
		{
			if(RateMe2_1_4Star.GetScreenRect().Contains(pos))
			{
				Debug.Log("1-4 star");
				
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.ralvitro.assaultforceshooter&hl=en");
				
				// PlayerPrefs.GetInt returns 0 when the key is missing, so a first award leaves
				// 5000 coins. Each tap on this button adds 5000 again.
				PlayerPrefs.SetInt(MyEnums.TotalCoins, PlayerPrefs.GetInt(MyEnums.TotalCoins) + 5000);
				
				PlayerPrefs.SetInt(MyEnums.RateDone, 1);
			}
		}
		
		if(RateMe2_5Star.gameObject.activeInHierarchy)
		{
			if(RateMe2_5Star.GetScreenRect().Contains(pos))
			{
				Debug.Log("5 star");
				
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.ralvitro.assaultforceshooter&hl=en");
				
				PlayerPrefs.SetInt(MyEnums.TotalCoins, PlayerPrefs.GetInt(MyEnums.TotalCoins) + 5000);
				
				PlayerPrefs.SetInt(MyEnums.RateDone, 1);
				
			}
		}
		#endregion
		
		if(RateMe3_5Star.gameObject.activeInHierarchy)
		{
			if(RateMe3_5Star.GetScreenRect().Contains(pos))
			{
				Debug.Log("RateMe 3 5Star Btn");
				
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.ralvitro.assaultforceshooter&hl=en");
				
				PlayerPrefs.SetInt(MyEnums.TotalCoins, PlayerPrefs.GetInt(MyEnums.TotalCoins) + 5000);
				
				PlayerPrefs.SetInt(MyEnums.RateDone, 1);
			
			}
		}
		
		// The active check comes first, so a hidden close button ignores taps in its area.
		if(RateMe_Close.gameObject.activeInHierarchy && RateMe_Close.GetScreenRect().Contains(pos))
		{
			Debug.Log("Close Btn");
			
			// Moves this object's y to 1 over a quarter second at a linear pace, starting at once.
			iTween.MoveTo(this.gameObject, iTween.Hash("y", 1f, "time", 0.25f, "delay", 0f, "easetype", iTween.EaseType.linear));
			
		}
	}
	
	/// <summary>
	/// Replaces the inset with ScaleController.scaledRect at origin 0,0. Only the current width and
	/// height are passed on, so any editor offset in the inset is not kept.
	/// </summary>
	void SetToScaleController(GUITexture guiObject)
	{
		guiObject.pixelInset = ScaleController.scaledRect(0, 0, guiObject.gameObject.GetComponent<GUITexture>().pixelInset.width, guiObject.gameObject.GetComponent<GUITexture>().pixelInset.height);
	}
}
