/*
 * Opens a fixed Facebook page in the browser from its click handler.
 */
using UnityEngine;
// From Percent.Event
using Percent.Event;

namespace Seltenex
{
    public class Facebook : MonoBehaviour
    {

        public void onGoFacebookClick()
        {
            Application.OpenURL("https://www.facebook.com/examplestudio");
        }
    }
}
