using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Networking;
using CalsaLio.Utils.Extensions;
using CalsaLio.Utils.PlayerPrefs;
using Random = UnityEngine.Random;

namespace CalsaLio.Utils
{
  public class ImageCache
  {
    private static readonly Dictionary<string, ImageCache> imageCaches = new Dictionary<string, ImageCache>();

    private readonly string url;
    private readonly string path;

    private UnityAction<Sprite> onSuccess;
    private UnityAction onError;

    private Sprite sprite;

    /// <summary>
    /// Constructor
    /// </summary>
    private ImageCache(string url, UnityAction<Sprite> onSuccess, UnityAction onError)
    {
      this.url = url;
      imageCaches[url] = this;

      if (string.IsNullOrEmpty(url))
      {
        Debug.LogError("[Utils] Image url cannot be empty.");
        return;
      }
      
      path = Utils.GetPath(url);

      RegisterHandlers(onSuccess, onError);

      LoadAndCache();
    }

    /// <summary>
    /// Public interface for load image
    /// </summary>
    /// <param name="url">Path of image</param>
    /// <param name="onSuccess">Callback when load success</param>
    /// <param name="onError">Callback when load error</param>
    public static void Load(string url, UnityAction<Sprite> onSuccess, UnityAction onError = null)
    {
      if (imageCaches.ContainsKey(url))
        imageCaches[url].RegisterHandlers(onSuccess, onError);
      else
        new ImageCache(url, onSuccess, onError);
    }

#region Private logic

    /// <summary>
    /// Register handlers for onSucces and onError callbacks
    /// </summary>
    private void RegisterHandlers(UnityAction<Sprite> onSuccess, UnityAction onError)
    {
      this.onSuccess += onSuccess;
      this.onError += onError;

      if (sprite != null)
        DispatchSuccess();
    }

    /// <summary>
    /// If sprite is exist just dispatch success, 
    /// else check image in Cache, if Exist load from it, 
    /// if not download and dispatch success
    /// </summary>
    private void LoadAndCache()
    {
      if (sprite != null)
        DispatchSuccess();
      else if (IsCached)
        LoadFromCache();
      else
        Download();
    }

    /// <summary>
    /// Download by url
    /// </summary>
    private void Download()
    {
      Debug.LogFormat("[Utils] Downloading texture for url: '{0}'.", url);
      CoroutineManager.StartCoroutine(DownloadCor(url));
    }

    /// <summary>
    /// Try to load by local path
    /// </summary>
    private void LoadFromCache()
    {
      Debug.LogFormat("[Utils] Loading texture from path: '{0}'.", path);
      var texture = LoadLocalImage(path);
      if (texture == null)
      {
        HPlayerPrefs.DeleteKey(url);
        DispatchError();
      }
      else
      {
        sprite = Utils.GetSprite(texture);
        DispatchSuccess();
      }
    }

    /// <summary>
    /// Tries to load an image from a given file path.
    /// </summary>
    /// <param name="filePath">Path to the image</param>
    /// <returns>Texture2D if loading was successful, null otherwise</returns>
    private static Texture2D LoadLocalImage(string filePath)
    {
      Texture2D tex = null;

      if (File.Exists(filePath))
      {
        byte[] fileData = File.ReadAllBytes(filePath);
        tex = new Texture2D(2, 2);
        tex.LoadImage(fileData);
      }

      return tex;
    }

    /// <summary>
    /// Save loaded image to PlayerPrefs and FileSystem
    /// </summary>
    /// <param name="rawData">Data for saving</param>
    private void SaveToCache(byte[] rawData)
    {
      Debug.LogFormat("[Utils] Saving downloaded texture to cache for url: '{0}' at path: '{1}'.", url, path);

      File.WriteAllBytes(path, rawData);
      Utils.SetCachedPath(url, path);
    }

    /// <summary>
    /// Corountine method for downloadin image
    /// </summary>
    /// <param name="url">URL to image</param>
    private IEnumerator DownloadCor(string url)
    {
      using var request = UnityWebRequestTexture.GetTexture(url);

      yield return request.SendWebRequest();

      if (request.isNetworkError || request.isHttpError)
      {
        Debug.LogErrorFormat("[Utils] Error downloading image from: '{0}'. Error: {1}.", url, request.error);
        DispatchError();
      }
      else
      {
        DownloadHandlerTexture handler = (DownloadHandlerTexture) request.downloadHandler;

        sprite = Utils.GetSprite(handler.texture);
        DispatchSuccess();

        if (!IsCached)
          SaveToCache(handler.data);
      }
    }

    /// <summary>
    /// Dispatch success callback with sprite if it exist
    /// </summary>
    private void DispatchSuccess()
    {
      onSuccess.Dispatch(sprite);
      ResetCallbacks();
    }

    /// <summary>
    /// Dispatch error callback
    /// </summary>
    private void DispatchError()
    {
      imageCaches.Remove(url);
      onError.Dispatch();
      ResetCallbacks();
    }

    private void ResetCallbacks()
    {
      onSuccess = null;
      onError = null;
    }

    #endregion

    /// <summary>
    /// Property checking is image in cache
    /// </summary>
    private bool IsCached => Utils.IsCached(url);

    private static class Utils
    {
      private static readonly string directory = Application.persistentDataPath + "/imageCache/";

      /// <summary>
      /// Generate unique name for image
      /// </summary>
      /// <returns>Unique name</returns>
      private static string GenerateName(string url) => Random.Range(0, int.MaxValue) + url.Split('/').Last().Split('?')[0];

      /// <summary>
      /// Get path for image
      /// </summary>
      /// <param name="url">Image url</param>
      /// <returns>Image path</returns>
      public static string GetPath(string url)
      {
        if (!Directory.Exists(directory))
          Directory.CreateDirectory(directory);

        if (IsCached(url))
          return GetCachedPath(url);

        return directory + GenerateName(url);
      }

      /// <summary>
      /// Checking existing url in cache
      /// </summary>
      /// <param name="url">Checking url</param>
      /// <returns>true if url exist</returns>
      public static bool IsCached(string url) => !string.IsNullOrEmpty(GetCachedPath(url));

      /// <summary>
      /// Get cached path for url
      /// </summary>
      /// <param name="url">Checking url</param>
      private static string GetCachedPath(string url) => HPlayerPrefs.GetString(url, string.Empty);

      /// <summary>
      /// Save new url to cache
      /// </summary>
      /// <param name="url">Cached url</param>
      /// <param name="path">Cached path for url</param>
      public static void SetCachedPath(string url, string path) => HPlayerPrefs.SetString(url, path);

      /// <summary>
      /// Get new sprite from texture 2d
      /// </summary>
      public static Sprite GetSprite(Texture2D texture)
      {
        var rect = new Rect(0, 0, texture.width, texture.height);
        var pivot = new Vector2(0.5f, 0.5f);
        return Sprite.Create(texture, rect, pivot);
      }
    }
  }
}
