// Stand-in for Unity's UnityEngine.Networking web requests: SendWebRequest does a real GET on a background task
// (HttpClient for http/https, a file read for file: URLs); the returned operation is done when it has finished.
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class UnityWebRequest : IDisposable
    {
        private static readonly HttpClient Client = new HttpClient();

        public UnityWebRequest(string url)
        {
            this.url = url;
        }

        public string url { get; }

        public DownloadHandler downloadHandler { get; set; }

        public string error { get; private set; }

        public bool isNetworkError { get; private set; }

        public bool isHttpError { get; private set; }

        /// <summary>
        /// Each call sends the request again, while Unity throws when a request is sent a second
        /// time.
        /// </summary>
        public AsyncOperation SendWebRequest()
        {
            var operation = new AsyncOperation();
            Task.Run(() =>
            {
                try
                {
                    var uri = new Uri(url);
                    byte[] data;
                    if (uri.IsFile)
                        data = File.ReadAllBytes(uri.LocalPath);
                    else
                    {
                        using (var response = Client.GetAsync(uri).GetAwaiter().GetResult())
                        {
                            var code = (int)response.StatusCode;
                            data = response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
                            isHttpError = code >= 400;
                            if (isHttpError)
                                error = "HTTP/1.1 " + code + " " + response.ReasonPhrase;
                        }
                    }
                    if (downloadHandler != null)
                        downloadHandler.bytes = data;
                }
                catch (Exception e)
                {
                    isNetworkError = true;
                    // The error is the exception's message, not Unity's own wording for network
                    // failures.
                    error = e.Message;
                }
                operation.Finish();
            });
            return operation;
        }

        public void Dispose() => downloadHandler = null;
    }

    public static class UnityWebRequestTexture
    {
        public static UnityWebRequest GetTexture(string uri)
        {
            return new UnityWebRequest(uri) { downloadHandler = new DownloadHandlerTexture() };
        }
    }

    public class DownloadHandler
    {
        // Set from the request's background task before the operation is done.
        internal volatile byte[] bytes;

        public byte[] data => bytes;
    }

    public class DownloadHandlerTexture : DownloadHandler
    {
        private Texture2D loaded;

        // Made on first read, on the caller's (main) thread.
        public Texture2D texture
        {
            get
            {
                if (loaded == null && bytes != null)
                {
                    loaded = new Texture2D(2, 2);
                    loaded.LoadImage(bytes);
                }
                return loaded;
            }
        }
    }
}
