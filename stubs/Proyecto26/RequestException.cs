// Replacement for Proyecto26 RestClient: RequestException, the rejection of a failed request (also thrown by callers to stop a chain).
using System;

namespace Proyecto26
{
    public class RequestException : Exception
    {
        public RequestException()
        {
        }

        public RequestException(string message)
            : base(message)
        {
        }

        public RequestException(string message, bool isHttpError, bool isNetworkError, long statusCode, string response)
            : base(message)
        {
            IsHttpError = isHttpError;
            IsNetworkError = isNetworkError;
            StatusCode = statusCode;
            Response = response;
        }

        public bool IsHttpError { get; private set; }

        public bool IsNetworkError { get; private set; }

        // HTTP status code, 0 when no answer arrived.
        public long StatusCode { get; private set; }

        // Body of the failed answer, if any.
        public string Response { get; private set; }
    }
}
