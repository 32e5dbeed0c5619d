// Stand-in for Google in-app billing, written from this project's calls. A billing stand-in: it
// always answers unpaid, so nothing is ever unlocked through it.
using UnityEngine;

public static class GoogleIAB
{
    public static void purchaseProduct(string sku) => Debug.Log("GoogleIAB purchase of " + sku + " was not paid");
}
