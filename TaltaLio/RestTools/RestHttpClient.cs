/*
 * Sends JSON requests to the back end through a new UTF-8 WebClient per call, so calls share no
 * state. Reads download with a GET and deserialize the reply into the asked type. Writes serialize
 * the body and send it with POST, and one overload also deserializes the reply.
 */
using System.Net;
using System.Text;
using Newtonsoft.Json;

namespace TaltaLio.RestTools
{
    /// <summary>
    /// Calls the back end with JSON bodies (Newtonsoft.Json, which reads and writes DataSets).
    /// A status other than success throws a WebException.
    /// </summary>
    public class RestHttpClient
    {
        public T GetDeleteRequest<T>(string url)
        {
            using (var client = CreateClient())
            {
                return JsonConvert.DeserializeObject<T>(client.DownloadString(url));
            }
        }

        public void PostPutRequest<T>(T body, string url)
        {
            Post(body, url);
        }

        /// <summary>
        /// The reply text becomes TResult, while the one-type overload discards it.
        /// </summary>
        public TResult PostPutRequest<TResult, TBody>(TBody body, string url)
        {
            return JsonConvert.DeserializeObject<TResult>(Post(body, url));
        }

        private static string Post(object body, string url)
        {
            using (var client = CreateClient())
            {
                // This header is set on each new client because a WebClient's header collection
                // belongs to that client.
                client.Headers[HttpRequestHeader.ContentType] = "application/json";
                return client.UploadString(url, "POST", JsonConvert.SerializeObject(body));
            }
        }

        private static WebClient CreateClient()
        {
            return new WebClient { Encoding = Encoding.UTF8 };
        }
    }
}
