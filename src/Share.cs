/*
 * Captures the screen as a PNG file and writes it to the persistent data folder under a
 * timestamped name.
 */
using UnityEngine;
using System.Collections;
using System;
using System.IO;

public class Share : MonoBehaviour {

    public void Share_Click()
    {

        StartCoroutine(ShareScreenshot());
    }

    public IEnumerator ShareScreenshot()
    {
        // Waits until the frame is fully rendered before ReadPixels reads it.
        yield return new WaitForEndOfFrame();


        Texture2D screenTexture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, true);
        screenTexture.ReadPixels(new Rect(0f, 0f, Screen.width, Screen.height), 0, 0);
        screenTexture.Apply();

        // Encode texture into PNG
        byte[] dataToSave = screenTexture.EncodeToPNG();
        // Only the encoded bytes are needed after this, so the texture is freed.
        Destroy(screenTexture);

        // Save image in the persistent data folder
        string destination = Path.Combine(Application.persistentDataPath, System.DateTime.Now.ToString("yyyy-MM-dd-HHmmss") + ".png");
        // Names are only precise to the second, so two captures in the same second write to the
        // same file.
        File.WriteAllBytes(destination, dataToSave);
    }
}
