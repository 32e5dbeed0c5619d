/*
 * Downloads an image from a URL on its own temporary GameObject and passes the texture, or null on
 * error, to OnLoad. Then it destroys itself. Call Create, subscribe to OnLoad, then call
 * LoadTexture.
 */
using System;
using System.Collections;
using UnityEngine;


public class WWWTextureLoader : MonoBehaviour {

    private string _url;

    /// <summary>
    /// Starts with an empty handler, so it can be invoked without a null check.
    /// </summary>
    public event System.Action<Texture2D> OnLoad = (t)=>{};

    public static WWWTextureLoader Create(){
        GameObject go = new GameObject("WWWTextureLoader");
        return go.AddComponent<WWWTextureLoader>();
    }

    public void LoadTexture(string url){
        _url = url;
        StartCoroutine(LoadCoroutin());
    }

    IEnumerator LoadCoroutin() {
        WWW www = new WWW(_url);
        // wait until the download is done
        yield return www;
        if (www.error == null) {
            // assign texture
            OnLoad(www.texture);
        } else {
            OnLoad(null);
        }
        Destroy(gameObject);
    }

}
