/*
 * Captures the current screen as a PNG and saves it in the app's persistent data folder. Outside
 * the editor it then hands the image to Android's share mechanism, with a promotional text in
 * Russian or English. ShareMe only starts the ShareScreenshot coroutine, which does all of this
 * after the frame has finished rendering.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.IO;

public class RepostLevel : MonoBehaviour
{
    /// <summary>
    /// Set each time ShareScreenshot runs, chosen by the tipLanguage setting.
    /// </summary>
    private string gameLink;
    //Отправка скриншота в другие приложения
    public void ShareMe()
    {
        StartCoroutine(ShareScreenshot());
    }

    public IEnumerator ShareScreenshot()
    {
        string shareText = "The Small Brave Knight\n";
        // A value of 1 picks the Russian text; any other value, including an unset key (read as
        // 0), picks English.
        if (PlayerPrefs.GetInt("tipLanguage") == 1)
        {
            gameLink = "Скачайте игру для Android!\nplay.google.com/store/apps/details?id=com.example.knightgame\nСледите за новостями об игре: \nknightgame.example/news-ru\nvk.com/examplegame\nfacebook.com/groups/examplegame\ntwitter.com/exampleauthor";
        }
        else
            gameLink = "Download the game on Android!\nplay.google.com/store/apps/details?id=com.example.knightgame\nFollow news of the game: \nknightgame.example/news\nfacebook.com/groups/examplegame\ntwitter.com/exampleauthor\nvk.com/examplegame";
        // ReadPixels must run after the frame has finished rendering, or it may capture an
        // incomplete image.
        yield return new WaitForEndOfFrame();

        //Делаем скриншот игры
        Texture2D screenTexture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, true);
        screenTexture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
        screenTexture.Apply();

        //Кодируем данные в PNG
        byte[] dataToSave = screenTexture.EncodeToPNG();
        // The PNG bytes are already encoded, so the texture can be freed at once.
        Destroy(screenTexture);

        //Сохраняем их в файле на устройстве
        string destination = Path.Combine(Application.persistentDataPath,System.DateTime.Now.ToString("yyyy-MM-dd-HHmmss") + ".png");
        // The file name is the local time to the second, so two shares within the same second
        // write to the same file.
        File.WriteAllBytes(destination, dataToSave);

        // In the editor the screenshot is only saved, because the Android bridge classes below
        // exist only on the device.
        if (!Application.isEditor)
        {
            //Используем Android Intent для отправки
            AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
            AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
            intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));

            AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
            AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse", "file://" + destination);

            //Прикрепляем файл с нашим сообщением
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);
            // This type is replaced by the later setType call, so the intent goes out as
            // image/png.
            intentObject.Call<AndroidJavaObject>("setType", "text/plain");

            //Добавляем в наше сообщение описания к игре
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), shareText + gameLink);
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), "SUBJECT");

            // Запуск приложения для публикации этого скриншота
            intentObject.Call<AndroidJavaObject>("setType", "image/png");
            AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
            // Launches an app that handles ACTION_SEND, started from Unity's current activity.
            currentActivity.Call("startActivity", intentObject);
        }
    }
}
