// Replacement for Proyecto26 RestClient: GET/POST over HttpClient, JSON parsed with JsonUtility, promises settled on the main thread.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using RSG;
using UnityEngine;

namespace Proyecto26
{
    public static class RestClient
    {
        // A connection is not kept between requests, so a server that closed an idle one is no trouble.
        private static readonly HttpClient client = new HttpClient(new SocketsHttpHandler { PooledConnectionLifetime = TimeSpan.Zero });

        // Sent with every request; replaced as a whole by the callers.
        public static Dictionary<string, string> DefaultRequestHeaders { get; set; } = new Dictionary<string, string>();

        public static IPromise<T> Get<T>(string url)
        {
            return Get<T>(new RequestHelper { Uri = url });
        }

        public static IPromise<T> Get<T>(RequestHelper options)
        {
            return Request<T>(HttpMethod.Get, options);
        }

        public static IPromise<T> Post<T>(RequestHelper options)
        {
            return Request<T>(HttpMethod.Post, options);
        }

        private static IPromise<T> Request<T>(HttpMethod method, RequestHelper options)
        {
            var promise = new Promise<T>();
            HttpRequestMessage message;
            try
            {
                message = BuildMessage(method, options);
            }
            catch (Exception ex)
            {
                var error = new RequestException(ex.Message, false, true, 0, null);
                EngineHost.Post(() => Fail(promise, options, method, error));
                return promise;
            }
            Send(message).ContinueWith(task =>
            {
                var outcome = task.Result;
                EngineHost.Post(() => Settle(promise, options, method, outcome));
            });
            return promise;
        }

        private static HttpRequestMessage BuildMessage(HttpMethod method, RequestHelper options)
        {
            // Only Uri, FormData and SimpleForm shape the request; per-request headers, timeouts
            // and retries that Proyecto26 RestClient supports are not read here.
            var message = new HttpRequestMessage(method, new Uri(options.Uri, UriKind.Absolute));
            var headers = DefaultRequestHeaders;
            if (headers != null)
            {
                foreach (var header in headers)
                {
                    message.Headers.TryAddWithoutValidation(header.Key, header.Value);
                }
            }
            if (options.FormData != null)
            {
                var body = new ByteArrayContent(options.FormData.data ?? new byte[0]);
                foreach (var header in options.FormData.headers)
                {
                    body.Headers.TryAddWithoutValidation(header.Key, header.Value);
                }
                message.Content = body;
            }
            else if (options.SimpleForm != null)
            {
                var fields = new List<KeyValuePair<string, string>>();
                foreach (var field in options.SimpleForm)
                {
                    fields.Add(new KeyValuePair<string, string>(field.Key, field.Value ?? ""));
                }
                message.Content = new FormUrlEncodedContent(fields);
            }
            else if (method == HttpMethod.Post)
            {
                message.Content = new ByteArrayContent(new byte[0]);
            }
            return message;
        }

        private sealed class Outcome
        {
            public long StatusCode;
            public string ReasonPhrase;
            public string Body;
            public Exception NetworkError;
        }

        private static async Task<Outcome> Send(HttpRequestMessage message)
        {
            var outcome = new Outcome();
            try
            {
                using (message)
                using (var response = await client.SendAsync(message).ConfigureAwait(false))
                {
                    outcome.StatusCode = (long)response.StatusCode;
                    outcome.ReasonPhrase = response.ReasonPhrase;
                    outcome.Body = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                }
            }
            catch (Exception ex)
            {
                outcome.NetworkError = ex;
            }
            return outcome;
        }

        private static void Settle<T>(Promise<T> promise, RequestHelper options, HttpMethod method, Outcome outcome)
        {
            if (outcome.NetworkError != null)
            {
                var reason = outcome.NetworkError.InnerException ?? outcome.NetworkError;
                Fail(promise, options, method, new RequestException("Cannot connect to destination host: " + reason.Message, false, true, 0, null));
                return;
            }
            if (outcome.StatusCode < 200 || outcome.StatusCode >= 300)
            {
                var text = "HTTP/1.1 " + outcome.StatusCode + " " + outcome.ReasonPhrase;
                Fail(promise, options, method, new RequestException(text, true, false, outcome.StatusCode, outcome.Body));
                return;
            }
            T value;
            try
            {
                value = JsonUtility.FromJson<T>(outcome.Body);
            }
            catch (Exception ex)
            {
                Fail(promise, options, method, ex);
                return;
            }
            promise.Resolve(value);
        }

        private static void Fail<T>(Promise<T> promise, RequestHelper options, HttpMethod method, Exception error)
        {
            if (options.EnableDebug)
            {
                Debug.LogError("RestClient " + method.Method + " " + options.Uri + " failed: " + error.Message);
            }
            promise.Reject(error);
        }
    }
}
