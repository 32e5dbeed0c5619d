// Stand-in for the publisher's ad and cross-promotion SDK (gameConfigs, PlusButtonsAPIExample,
// GameConfigs2015), written from this project's calls. An ad stand-in: it only prints what it would show.
using UnityEngine;

public class gameConfigs : MonoBehaviour
{
    public static gameConfigs mee;
    public static string MENU_page = "MENU_page", OTHER_page = "OTHER_page", INGAME_page = "INGAME_page",
        LEVELFAIL_page = "LEVELFAIL_page", LEVELCOMPLETE_page = "LEVELCOMPLETE_page";

    void Awake()
    {
        mee = this;
        DontDestroyOnLoad(gameObject);
    }

    public void runActions(string page) => Debug.Log("gameConfigs ad on " + page);
    public void runActions(string page, int id) => runActions(page);
}

public class PlusButtonsAPIExample : MonoBehaviour
{
    public static PlusButtonsAPIExample mee;

    void Awake()
    {
        mee = this;
        DontDestroyOnLoad(gameObject);
    }

    public void ShoweButtons() => Debug.Log("PlusButtonsAPIExample show buttons");
    public void HideButtons() => Debug.Log("PlusButtonsAPIExample hide buttons");
}

public static class GameConfigs2015
{
    public static void share() => Debug.Log("GameConfigs2015 share");
    public static void moreGames() => Debug.Log("GameConfigs2015 more games");
}
