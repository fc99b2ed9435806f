/*
 * Shows a cached native ad image and toggles a floating gameplay ad when the object is enabled,
 * unless ads were purchased. The image is stored as a Base64 text file in persistent data, with
 * its width and height in PlayerPrefs, and is decoded into a texture applied to every listed
 * renderer. isLoaded stops the image from being loaded again on later enables once it has been
 * applied.
 */
using UnityEngine;
using System.IO;
using System;

public class GreedyNativeAdsScript : MonoBehaviour
{
    bool isLoaded = false;
    public Renderer[] renderer;
    public static string nwVersion = "0";
    public static string fileName = "imgNwGreedyNativeAd";
    public static string nwUrl;
    public GameObject gameplayFloatAds;
    void OnEnable()
    {
        // A value of "1" means ads were bought, so both ads stay off.
        if (CONTROLLER.isAdPurchased != "1")
        {
            if (!isLoaded)
            {
                // The image is applied only when the greedy ad is available, the internet check
                // passes and the cached file exists; otherwise a later enable tries again.
                if (CONTROLLER.isOnAvaiableGreedy && MainMenuUI.instance.checkTheInternet())
                {
                    if (fileExists(fileName))
                    {

                        Texture2D bt = retrieveTheTexture(fileName, "JPG");
                        for (byte i = 0; i < renderer.Length; i++)
                        {
                            renderer[i].material.mainTexture = bt;
                        }
                        isLoaded = true;
                    }
                }
            }
            // Multiplayer and fake-player games hide the floating ad even when one is available.
            if (CONTROLLER.isMultiPlayer || CONTROLLER.FakePlayer)
            {
                gameplayFloatAds.SetActive(false);
            }
            else if(CONTROLLER.isOnAvaiableGreedy && MainMenuUI.instance.checkTheInternet())
            {
                gameplayFloatAds.SetActive(true);
            }
        }
        else
        {
            gameplayFloatAds.SetActive(false);
        }
    }
    Texture2D retrieveTheTexture(string savedImageName, string imageType)
    {
        if (fileExists(savedImageName))
        {
            // The file holds Base64 text, decoded below into the image bytes.
            string sData = File.ReadAllText(Application.persistentDataPath + "/" + savedImageName + ".txt");
            int w = PlayerPrefs.GetInt(savedImageName + "_w");
            int h = PlayerPrefs.GetInt(savedImageName + "_h");
            // Convert from Base64 string to bytes
            byte[] imageBytes = Convert.FromBase64String(sData);
            // Create Texture from bytes
            Texture2D retrivedTexture;
            // Only PNG starts with DXT5; LoadImage resizes the texture to the decoded image, so
            // the stored width and height only set the initial size.
            if (imageType == "PNG")
            {
                retrivedTexture = new Texture2D(w, h, TextureFormat.DXT5, false);
            }
            else
            {
                retrivedTexture = new Texture2D(w, h, TextureFormat.ARGB32, false);
            }
            retrivedTexture.LoadImage(imageBytes);
            return retrivedTexture;
        }
        // Returns null when no cached file exists; OnEnable calls this only after its own
        // existence check.
        return null;
    }

    bool fileExists(string savedImageName)
    {
        bool res = File.Exists(Application.persistentDataPath + "/" + savedImageName + ".txt");
        return res;
    }
}
