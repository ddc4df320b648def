/*
 * Draws menu buttons that request app link data and send each reply to the shared HandleResult
 * callback.
 */
namespace Facebook.Unity.Example
{
    using UnityEngine;

    class AppLinks : MenuBase
    {
        protected override void GetGui()
        {
            if (this.Button("Get App Link"))
            {
                FB.GetAppLink(this.HandleResult);
            }

            // The deferred fetch goes through FB.Mobile, so its button is drawn only when
            // Constants.IsMobile is true.
            if (Constants.IsMobile)
            {
                if (this.Button("Fetch Deferred App Link"))
                {
                    FB.Mobile.FetchDeferredAppLinkData(this.HandleResult);
                }
            }
        }
    }
}
