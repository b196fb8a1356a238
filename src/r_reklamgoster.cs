/*
 * Waits frame by frame for the interstitial ad in r_reklamiste's static field to finish loading,
 * then shows it. This happens only when the stored "carpmak" value is 1, 2, 4 or 8.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class r_reklamgoster : MonoBehaviour
{
    int carpmasayisi;

    // Start is called before the first frame update
    void Start()
    {
        try {
            carpmasayisi = PlayerPrefs.GetInt("carpmak", 1);
        }
        catch (System.Exception) {
            carpmasayisi = 1;
        }
        if (carpmasayisi == 1 || carpmasayisi == 2 || carpmasayisi == 4 || carpmasayisi == 8)
        {
            StartCoroutine(ReklamiGoster());
        }
    }

    IEnumerator ReklamiGoster()
    {
        // Requires reklamObjesi to have been assigned already, or this line throws.
        while (!r_reklamiste.reklamObjesi.IsLoaded())
        {
            yield return null;
        }
        r_reklamiste.reklamObjesi.Show();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
