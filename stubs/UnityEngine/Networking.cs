// Stand-in for the Unity engine's web requests: real HTTP through HttpClient, with the members that
// the game's scripts call.
using System;
using System.Buffers.Binary;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class UnityWebRequest : IDisposable
    {
        static readonly HttpClient client = new HttpClient { Timeout = Timeout.InfiniteTimeSpan };
        string url;

        /// <summary>
        /// Seconds before the request gives up; 0 waits on.
        /// </summary>
        public int timeout;

        /// <summary>
        /// null on success, else what went wrong.
        /// </summary>
        public string error { get; private set; }
        public DownloadHandler downloadHandler { get; } = new DownloadHandler();

        public static UnityWebRequest Get(string uri)
        {
            return new UnityWebRequest { url = uri };
        }

        public AsyncOperation SendWebRequest()
        {
            return new AsyncOperation(Send());
        }

        /// <summary>
        /// Releases what the request holds: here, the body received.
        /// </summary>
        public void Dispose()
        {
            downloadHandler.data = Array.Empty<byte>();
        }

        async Task Send()
        {
            using var limit = new CancellationTokenSource();
            if (timeout > 0)
            {
                limit.CancelAfter(TimeSpan.FromSeconds(timeout));
            }
            try
            {
                using HttpResponseMessage response = await client.GetAsync(url, limit.Token);
                downloadHandler.data = await response.Content.ReadAsByteArrayAsync(limit.Token);
                if ((int)response.StatusCode >= 400)
                {
                    error = "HTTP/1.1 " + (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (OperationCanceledException)
            {
                error = "Request timeout";
            }
            catch (Exception e)
            {
                error = "Cannot connect to destination host: " + e.Message;
            }
        }
    }

    public class DownloadHandler
    {
        internal byte[] data = Array.Empty<byte>();

        public string text => Encoding.UTF8.GetString(data);
    }

    public static class UnityWebRequestTexture
    {
        public static UnityWebRequest GetTexture(string uri)
        {
            return UnityWebRequest.Get(uri);
        }
    }

    public static class DownloadHandlerTexture
    {
        /// <summary>
        /// A texture of the size that the PNG received gives in its header.
        /// </summary>
        public static Texture2D GetContent(UnityWebRequest www)
        {
            byte[] png = www.downloadHandler.data;
            return new Texture2D(BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(16)), BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(20)));
        }
    }
}
