/*
 * Fills the start menu greeting and avatar from the Graph API. Each enable while logged in
 * requests the user's id and first name. DealWithName retries failures, stores the id and writes
 * the greeting. Unless a picture has already loaded, it then starts a coroutine that downloads a
 * 300-pixel profile picture into the avatar's RawImage.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Facebook.Unity;

public class StartMenuFBRenderer : MonoBehaviour
{
    /* Reference to the StartMenuFBRenderer object. This variable
       is initialised in the Start() method */
    private GameObject StartMenuFBRendererObject;

    // Avatar
    public GameObject FBAvatar;

    // Name
    private IDictionary profile;
    private string facebookID;

    private bool userAvatarSuccess;
    private int userNameGetIteration;



    // Start is called before the first frame update
    void Start()
    {

        StartMenuFBRendererObject = GameObject.Find("StartMenuFBRenderer");

        userAvatarSuccess = false;
        userNameGetIteration = 0;
    }

    private void OnEnable()
    {
        if (FB.IsLoggedIn)
        {
            FB.API("/me?fields=id,name,first_name", HttpMethod.GET, DealWithName);
        }
    }

    private void OnDisable()
    {
        // Stopping by name works because StartCoroutine is given the method name as a string;
        // disabling cancels an unfinished download.
        StopCoroutine("DealWithProfilePicture");
    }

    private void DealWithName(IResult result)
    {
        // Check For Error
        if (result.Error != null)
        {
            Debug.LogError("Error Loading FB Name!" + result.Error);
            // Retries chain through this same callback. Counter values 0 to 4 each send one more
            // request, so a run of failures makes at most six requests before the counter returns
            // to 0 and stops.
            if (userNameGetIteration < 5)
            {
                FB.API("/me?fields=id,name,first_name", HttpMethod.GET, DealWithName);
                userNameGetIteration++;
            }
            else if (userNameGetIteration >= 5)
            {
                userNameGetIteration = 0;
                return;
            }
            return;
        }

        // Parse JSON
        profile = MiniJSON.Json.Deserialize(result.RawResult) as IDictionary;
        // facebookID must be set before the coroutine starts, because the picture URL is built
        // from it.
        facebookID = profile["id"].ToString();

        // The reply arrives asynchronously, so the greeting and avatar are only touched if the
        // renderer object is still active in the hierarchy.
        if (StartMenuFBRendererObject.activeInHierarchy)
        {
            // Get User Name
            GameObject userName = GameObject.Find("FBUserName");
            Text userNameComponent = userName.GetComponent<Text>();
            userNameComponent.text = "Hey, " + profile["first_name"].ToString();

            // Get User Profile Picture
            if (!userAvatarSuccess)
            {
                // Once a picture has loaded, later replies skip the download.
                StartCoroutine("DealWithProfilePicture");
            }
        }


    }
    public IEnumerator DealWithProfilePicture()
    {
        Debug.Log("Getting Facebook Profile Picture!");

        RawImage UserAvatar = FBAvatar.GetComponent<RawImage>();
        using WWW www = new WWW("https://graph.facebook.com/" + facebookID + "/picture?&width=300&height=300");
        Texture2D tempPic = new Texture2D(300, 300);

        yield return www;

        // A failed download leaves the avatar and the flag alone, so the next reply tries again.
        if (www.error != null)
        {
            Debug.LogError("Error Loading FB Profile Picture!" + www.error);
            yield break;
        }

        www.LoadImageIntoTexture(tempPic);
        UserAvatar.texture = tempPic;

        userAvatarSuccess = true;
    }

    /// <summary>
    /// Setting this to false lets the next successful name reply download the picture again.
    /// </summary>
    public void setUserAvatarSuccess(bool newValue)
    {
        userAvatarSuccess = newValue;
    }

}
