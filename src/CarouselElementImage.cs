/*
 * A carousel card that opens a URL when tapped, with an optional separate link for Android.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class CarouselElementImage : CarouselElementBase 
{
    protected string iosUrl;
    protected string androidUrl;
    
    public void Init(Game game, string imageName, string iosUrl, string androidUrl = "") {
        base.Init(game);
        this.iosUrl = iosUrl;
        this.androidUrl = androidUrl;

        button.onClick.AddListener(OnButtonClicked);
    }

    protected void OnButtonClicked()
    {
        // The iOS URL is used on iPhone and also whenever no Android URL was given, so an Android
        // device with an empty androidUrl opens iosUrl.
        if (string.IsNullOrEmpty(androidUrl) || Application.platform == RuntimePlatform.IPhonePlayer) {
            Application.OpenURL(iosUrl);
        } else {
            Application.OpenURL(androidUrl);
        }
    }
	
}
