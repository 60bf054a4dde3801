// Replacement for Proyecto26 RestClient: RequestHelper, the options of one request.
using System.Collections.Generic;
using UnityEngine;

namespace Proyecto26
{
    public class RequestHelper
    {
        public string Uri { get; set; }

        // Sent as application/x-www-form-urlencoded.
        public Dictionary<string, string> SimpleForm { get; set; }

        // Sent as multipart/form-data.
        public WWWForm FormData { get; set; }

        // Logs failed requests.
        public bool EnableDebug { get; set; }
    }
}
