// Stand-in for the publisher's in-app product list, written from this project's calls.
using UnityEngine;

public class OBMENOInApps : MonoBehaviour
{
    public static OBMENOInApps Instance;

    /// <summary>[0] no ads, [1] menu offer, [2] all guns, [3] all levels, [4] all levels and guns.</summary>
    public string[] allSkus = { "no_ads", "menu_offer", "unlock_all_guns", "unlock_all_levels", "unlock_all_levels_and_guns" };

    void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }
}
