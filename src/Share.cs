/*
 * Shares a fixed subject and message through Android. It builds an ACTION_SEND intent with
 * text/plain type and both extras, then starts it from Unity's current activity so the system
 * share chooser opens. The Java bridge classes used here only work on an Android device.
 */
using UnityEngine;

public class Share : MonoBehaviour
{
	string subject = "Water Park Slide Acventure";
    string body = "Try This Awesome Game https://play.google.com/store/apps/details?id=com.example.water.park.slide.simulator";
    public void shareText()
    {
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");

        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
        intentObject.Call<AndroidJavaObject>("setType", "text/plain");
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), body);
        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
        currentActivity.Call("startActivity", intentObject);
    }
}
