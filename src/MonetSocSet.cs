/*
 * Shares a promotional picture with a localized text through an Android send intent. ShareMe
 * starts the ShareScreenshot coroutine, which picks the message by the stored tipLanguage setting
 * and waits for the end of the frame. It then downloads an image and saves it as a timestamped PNG
 * under the persistent data path. Outside the editor, it builds and launches the intent with that
 * file and the text attached. A failed download ends the coroutine before any file is written or
 * intent sent.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.IO;

public class MonetSocSet : MonoBehaviour
{

    /// <summary>
    /// Localized link text, rewritten on each share: a tipLanguage of 1 picks the Russian-language
    /// variant, and any other value picks the English one.
    /// </summary>
    private string gameLink;

    public void ShareMe()
    { StartCoroutine(ShareScreenshot()); }

    public IEnumerator ShareScreenshot()
    {
        string shareText = "The Small Brave Knight\n";
        if (PlayerPrefs.GetInt("tipLanguage") == 1)
        {
            gameLink = "Скачайте игру для Android!\nplay.google.com/store/apps/details?id=com.examplestudio.knightgame\nСледите за новостями об игре: \nknightgame.example/ru\nvk.com/examplegame\nfacebook.com/groups/examplegame\ntwitter.com/ExampleGameDev";
        }
        else
        {
            gameLink = "Download the game on Android!\nplay.google.com/store/apps/details?id=com.examplestudio.knightgame\nFollow news of the game: \nknightgame.example\nfacebook.com/groups/examplegame\ntwitter.com/ExampleGameDev\nvk.com/examplegame";
        }
        yield return new WaitForEndOfFrame();
        // The timestamp in the name gives each share its own file unless two shares start within
        // the same second.
        string destination = Path.Combine(Application.persistentDataPath, System.DateTime.Now.ToString("yyyy-MM-dd-HHmmss") + ".png");
        WWW www = new WWW("http://images.knightgame.example/share.png");
        yield return www;
        if (!string.IsNullOrEmpty(www.error)) yield break;
        byte[] dataToSave = www.texture.EncodeToPNG();

        File.WriteAllBytes(destination, dataToSave);
        if (!Application.isEditor)
        {
            AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
            AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
            intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
            AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
            AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse", "file://" + destination);
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);
            intentObject.Call<AndroidJavaObject>("setType", "text/plain");
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), shareText + gameLink);
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), "SUBJECT");
            // This later setType call replaces the earlier text/plain, so the intent goes out
            // typed image/png.
            intentObject.Call<AndroidJavaObject>("setType", "image/png");
            // The intent is launched from Unity's current Android activity.
            AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
            currentActivity.Call("startActivity", intentObject);
        }

    }
}
