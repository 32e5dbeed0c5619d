/*
 * Holds the string keys the scenes share, mostly for PlayerPrefs: the menu and level screens use
 * them to read and write TotalCoins, Muzik, MenuCount and LevelUnlocked, and the level screen
 * writes LEVEL_SELECTED.
 */
using UnityEngine;

public static class MyEnums {

	/// <summary>
	/// The fields are static but not const or readonly, so any assignment at run time changes the
	/// key every reader uses.
	/// </summary>
	public static  string GUN_ID = "GUN_ID";
	public static  string LEVEL_SELECTED = "LEVEL_SELECTED";
	public static  string gun1 = "gun1";
	public static  string gun2 = "gun2";

	public static  string gun3 = "gun3";
	public static  string gun4 = "gun4";
	public static  string gun5 = "gun5";

	/// <summary>
	/// The level screen treats this as a count: level index i opens when the stored value exceeds
	/// i.
	/// </summary>
	public static  string LevelUnlocked = "LevelUnlocked";
	public static  string StoryMode = "StoryMode";


	public static  string TutorialMode = "TutorialMode";


	public static  string FirstTime = "FirstTime";

	public static  string TotalCoins = "TotalCoins";
	/// <summary>
	/// Stored as 0 for off and 1 for on; 0, which is also the missing-key default, disables the
	/// audio listener.
	/// </summary>
	public static  string Muzik = "Muzik";

	public static  string MenuCount = "MenuCount";
	public static  string RateDone = "RateDone";

	public static  string ACHV_1 = "ACHV_1";
	public static  string ACHV_2 = "ACHV_2";
	public static  string ACHV_3 = "ACHV_3";
	public static  string ACHV_4 = "ACHV_4";
	public static  string ACHV_5 = "ACHV_5";
	public static  string ACHV_6 = "ACHV_6";
	public static  string ACHV_7 = "ACHV_7";
	public static  string ACHV_8 = "ACHV_8";
	public static  string ACHV_9 = "ACHV_9";
	public static  string ACHV_10 = "ACHV_10";


	public static  string Suicide_Bomber_Count = "Suicide_Bomber_Count";
	public static  string Sniper_Count = "Sniper_Count";
	public static  string Jeep_Count = "Jeep_Count";
	public static  string Total_Enemy_Count = "Total_Enemy_Count";
	public static  string Tower_Count = "Tower_Count";
	public static  string Machine_Gunner_Count = "Machine_Gunner_Count";
	public static  string Buggy_Count = "Buggy_Count";
}
