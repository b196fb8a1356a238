/*
 * Creates an interstitial ad and starts loading it when the stored "carpmak" value is 1, 2, 4 or
 * 8. The ad is kept in a static field that r_reklamgoster polls and shows.
 */
using GoogleMobileAds;
using GoogleMobileAds.Api;
using UnityEngine;

public class r_reklamiste : MonoBehaviour
{
    int carpmasayisi;
    public static InterstitialAd reklamObjesi;
    // Start is called before the first frame update
    void Start()
    {
        try {
            // A missing key or a read failure falls back to 1, which lets the ad load.
            carpmasayisi = PlayerPrefs.GetInt("carpmak", 1);
        }
        catch (System.Exception) {
            carpmasayisi = 1;
        }
        if (carpmasayisi == 1 || carpmasayisi == 2 || carpmasayisi == 4 || carpmasayisi == 8)
        {
            reklamObjesi = new InterstitialAd("ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX");
            AdRequest istek = new AdRequest.Builder().Build();
            reklamObjesi.LoadAd(istek);
        }

    }

    // Update is called once per frame
    void Update()
    {

    }

}
