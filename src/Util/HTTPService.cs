using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading;

namespace DataCapture_MA.Util
{
    /// <summary>
    /// Sends requests to host + url and gives the reply body as text, whatever its status. A failed
    /// connection or a timeout throws.
    /// </summary>
    public class HTTPService
    {
        private static readonly HttpClient client = new HttpClient { Timeout = Timeout.InfiniteTimeSpan };
        private readonly string host;

        public HTTPService(string host)
        {
            this.host = host;
        }

        /// <summary>
        /// POST the JSON body; headerDict may be null. timeout is in seconds.
        /// </summary>
        public string postContentForString(string url, string body, IDictionary<string, string> headerDict, int timeout)
        {
            var request = new HttpRequestMessage(HttpMethod.Post, host + url);
            request.Content = new StringContent(body, Encoding.UTF8, "application/json");
            if (headerDict != null)
            {
                foreach (var header in headerDict)
                {
                    request.Headers.TryAddWithoutValidation(header.Key, header.Value);
                }
            }
            return Send(request, timeout);
        }

        /// <summary>
        /// POST the JSON body with an Authorization: Bearer header when the token is not empty.
        /// </summary>
        public string postContentForStringWithToken(string url, string body, Guid guid, string token, int timeout)
        {
            var headerDict = new Dictionary<string, string>();
            if (!string.IsNullOrEmpty(token))
            {
                headerDict.Add("Authorization", "Bearer " + token);
            }
            return postContentForString(url, body, headerDict, timeout);
        }

        public string getContentForString(string url, Guid guid, int timeout)
        {
            return Send(new HttpRequestMessage(HttpMethod.Get, host + url), timeout);
        }

        private static string Send(HttpRequestMessage request, int timeout)
        {
            using (var cts = new CancellationTokenSource(TimeSpan.FromSeconds(timeout)))
            using (var response = client.Send(request, cts.Token))
            {
                return response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
            }
        }
    }
}
