// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api): no ad service is reached. Loads,
// shows and hides are logged; an interstitial is loaded by LoadAd, and one that is shown is closed
// at once, firing AdClosed.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public enum AdPosition
    {
        Bottom
    }

    public class BannerView
    {
        private readonly string adUnitId;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request) => Debug.Log("Ads: banner " + adUnitId + " loaded");
        public void Show() => Debug.Log("Ads: banner " + adUnitId + " shown");
        public void Hide() => Debug.Log("Ads: banner " + adUnitId + " hidden");
    }

    public class InterstitialAd
    {
        private readonly string adUnitId;
        private bool loaded;

        public event EventHandler<EventArgs> AdClosed;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            Debug.Log("Ads: interstitial " + adUnitId + " loaded");
        }

        public bool IsLoaded() => loaded;

        public void Show()
        {
            loaded = false;
            Debug.Log("Ads: interstitial " + adUnitId + " shown");
            Debug.Log("Ads: interstitial " + adUnitId + " closed");
            AdClosed?.Invoke(this, EventArgs.Empty);
        }

        public void Destroy()
        {
            loaded = false;
            Debug.Log("Ads: interstitial " + adUnitId + " destroyed");
        }
    }
}
