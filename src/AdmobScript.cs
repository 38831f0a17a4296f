using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Bannière de publicité du panneau de fin.
/// </summary>
public class AdmobScript : MonoBehaviour {

    // Identifiant du bloc d'annonces, mis dans l'inspecteur
    public string idBanniere;

    private BannerView banniere;

    // Demande une bannière en bas de l'écran
    public void RequestBanner()
    {
        banniere = new BannerView(idBanniere, AdSize.Banner, AdPosition.Bottom);
        banniere.LoadAd(new AdRequest());
    }

    // Cache la bannière
    public void BannerHide()
    {
        if (banniere != null)
        {
            banniere.Hide();
        }
    }
}
