/*
 * Fetches a banner ad and shows it as an NGUI texture. A first web request returns text that is
 * split on a delimiter: part 1 is kept as the click URL and part 2 is the image URL. The image is
 * downloaded into a texture that is placed on tempmat. A click asks the click URL for a link and
 * opens that link in the browser. Every URL is checked to be absolute http or https before it is
 * used.
 */
using System.Collections; 
using System.Collections.Generic; 
using UnityEngine; 
 
 
    [AddComponentMenu("NGUI/Interaction/Button")] 
    public class houseadnew : MonoBehaviour 
    { 
    private string bannerid = "BANNER_ID_PLACEHOLDER"; 
    public int bwidth = 300; 
    public int bheight = 250; 
    public float bxp = .75f; 
    public float byp = .4f; 
    public List<EventDelegate> onClick = new List<EventDelegate>(); 
     
      public int    timer       = 0; 
      public bool destroyads       = false; 
     
      private Texture2D bannerimg; 
      private string bannerurl; 
      private bool loadedinfo; 
    	private float ratioscale; 
    	private float newObjectWidth; 
    	private float newObjectHeight; 
     
         static public UIButton current; 
     
    	public Material tempmat; 
     
    	void Start() { 
     
          // This requires the object to have at least four ancestors, because the ancestor four
          // levels up is renamed.
          transform.parent.parent.parent.parent.name = "housead"; 
            StartCoroutine(loadbanner()); 
     
        } 
        void OnClick() 
        { 
     
          print("click"); 
          StartCoroutine(makeclick()); 
     
        } 
     
        IEnumerator loadbanner() { 
     
          print(" loadhttp://mads.adserver.example/md.request.php?s=" + bannerid + "&o=DEVICE_ID_PLACEHOLDER&rt=android_app&u=Mozilla&o2=null&t=0&connection_type=null&listads=&c.mraid=1&sdk=banner&u_wv=MozillaAndroid"); 
          WWW www = new WWW("http://mads.adserver.example/md.request.php?s=" + bannerid + "&o=DEVICE_ID_PLACEHOLDER&rt=android_app&u=Mozilla&o2=null&t=0&connection_type=null&listads=&c.mraid=1&sdk=banner&u_wv=MozillaAndroid"); 
          yield return www; 
          string[] arr = www.text.Split(new string[]{"-vg-"},System.StringSplitOptions.None); 
          // Stops quietly unless the reply has at least three parts and parts 1 and 2 are both web
          // URLs. In that case loadedinfo stays false and no UITexture is added.
          if (arr.Length < 3 || !IsWebUrl(arr[1]) || !IsWebUrl(arr[2])) { 
            yield break; 
          } 
     
          bannerurl = arr[1]; 
          www = new WWW(arr[2]); 
          // The texture starts at 300x250. LoadImageIntoTexture then replaces it with the
          // downloaded image at that image's own size.
          bannerimg = new Texture2D(300, 250, TextureFormat.RGB24,false);    
          yield return www; 
          www.LoadImageIntoTexture(bannerimg); 
     
          print("start " + Screen.width); 
     
         newObjectWidth = bwidth; 
         newObjectHeight = bheight; 
     
          loadedinfo = true; 
     
    		print("loadbanner"); 
          gameObject.AddComponent(typeof(UITexture)); 
          tempmat.mainTexture = bannerimg; 
          gameObject.GetComponent<UITexture>().material = tempmat; 
          gameObject.GetComponent<UITexture>().shader=null; 
    } 
     
    IEnumerator makeclick() { 
     
    	if (!IsWebUrl(bannerurl)) { 
    		yield break; 
    	} 
    	// The reply to this request must itself be an http(s) URL. Its trimmed text is what gets
    	// opened.
    	WWW www = new WWW(bannerurl + "&givelink=1"); 
    	yield return www; 
    	if (IsWebUrl(www.text)) { 
    		Application.OpenURL (www.text.Trim()); 
    	} 
     
    } 


	/// <summary>
	/// After trimming, only absolute URIs with an http or https scheme pass. Null, empty, relative
	/// or other-scheme strings return false.
	/// </summary>
	private static bool IsWebUrl(string url) {
		if (string.IsNullOrEmpty(url)) {
			return false;
		}
		System.Uri uri;
		return System.Uri.TryCreate(url.Trim(), System.UriKind.Absolute, out uri)
			&& (uri.Scheme == System.Uri.UriSchemeHttp || uri.Scheme == System.Uri.UriSchemeHttps);
	}

	void OnDestroy() {
		print ("bye ads" );
	}
} 
