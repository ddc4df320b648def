// Stand-in for the example-menu helpers of Facebook's Unity SDK (Facebook.Unity.Example MenuBase,
// LogView, Constants): a menu draws its buttons through GUILayout and keeps a status line; the log
// goes to the console.
using UnityEngine;

namespace Facebook.Unity.Example
{
    public abstract class MenuBase : MonoBehaviour
    {
        public string Status { get; protected set; }

        protected abstract void GetGui();

        private void OnGUI() => GetGui();

        protected bool Button(string label) => GUILayout.Button(label);

        /// <summary>Puts the result's Error, or else its RawResult, into Status and the log.</summary>
        protected void HandleResult(IResult result)
        {
            Status = result.Error ?? result.RawResult;
            LogView.AddLog(Status);
        }
    }

    public static class LogView
    {
        public static void AddLog(string log) => Debug.Log(log);
    }

    public static class Constants
    {
        /// <summary>The build is for Android.</summary>
        public static bool IsMobile => true;
    }
}
