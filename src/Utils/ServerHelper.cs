/*
 * Sends JSON commands to a server by HTTP POST and turns the replies into strings, JObjects,
 * JArrays or typed objects. Every path ends in the same request code: it posts the optional JSON
 * body to BaseUrl plus the command and reads the whole reply. The JObject, JArray and typed
 * readers make up to three attempts and log each exception; they return null after the third
 * failure. ReadString makes one attempt and lets exceptions reach the caller.
 */
namespace evderix.Utils {
    using System;
    using System.Net;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System.IO;

    class ServerHelper {
        public static string BaseUrl = Environment.GetEnvironmentVariable("EVDERIX_SERVER") ?? "https://www.server.example/";

        private static string ReadInternal(string command, string json) {
            // These ServicePointManager settings are process-wide, so every later request in the
            // process also uses only TLS 1.2.
            ServicePointManager.Expect100Continue = true;
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            var httpWebRequest = (HttpWebRequest)WebRequest.Create(BaseUrl + command);
            httpWebRequest.ContentType = "application/json";
            httpWebRequest.Method = "POST";
            // With null json the POST goes out with no body.
            if (json != null) {
                // Disposing the writer closes the request stream, which must happen before
                // GetResponse sends the request.
                using (var streamWriter = new StreamWriter(httpWebRequest.GetRequestStream())) {
                    streamWriter.Write(json);
                }
            }

            // A non-success HTTP status makes GetResponse throw WebException, which the retry
            // loops count as a failed attempt.
            var httpResponse = httpWebRequest.GetResponse();
            using (var streamReader = new StreamReader(httpResponse.GetResponseStream())) {
                return streamReader.ReadToEnd();
            }
        }

        /// <summary>
        /// It does the same work as ReadInternal but makes one attempt only, with no logging and no
        /// catch.
        /// </summary>
        public static string ReadString(string command, string json) {
            ServicePointManager.Expect100Continue = true;
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            var httpWebRequest = (HttpWebRequest)WebRequest.Create(BaseUrl + command);
            httpWebRequest.ContentType = "application/json";
            httpWebRequest.Method = "POST";
            if (json != null) {
                using (var streamWriter = new StreamWriter(httpWebRequest.GetRequestStream())) {
                    streamWriter.Write(json);
                }
            }

            var httpResponse = httpWebRequest.GetResponse();
            using (var streamReader = new StreamReader(httpResponse.GetResponseStream())) {
                return streamReader.ReadToEnd();
            }
        }

        public static JObject ReadObject(string command, JObject data) {
            // Null data becomes null json, so the request is sent without a body.
            var json = data == null ? null : data.ToString();
            return ReadObject(command, json);
        }

        public static JObject ReadObject(string command, JArray data) {
            var json = data == null ? null : data.ToString();
            return ReadObject(command, json);
        }

        public static JObject ReadObject(string command, string json) {
            // Attempts run back to back with no delay; any exception, whether from the network or
            // from parsing, is logged and retried, and null after three failures means the caller
            // must check for it.
            for (int i = 0; i < 3; ++i) {
                try {
                    return ReadObjectInternal(command, json);
                }
                catch (Exception ex) {
                    Logger.Log(ex);
                    continue;
                }
            }
            return null;
        }

        /// <summary>
        /// JObject.Parse throws when the reply is a JSON array or invalid JSON, so such a reply is
        /// fetched three times before null is returned.
        /// </summary>
        private static JObject ReadObjectInternal(string command, string json) {
            return JObject.Parse(ReadInternal(command, json));
        }

        public static JArray ReadArray(string command, JObject data) {
            var json = data == null ? null : data.ToString();
            return ReadArray(command, json);
        }

        public static JArray ReadArray(string command, JArray data) {
            var json = data == null ? null : data.ToString();
            return ReadArray(command, json);
        }

        public static JArray ReadArray(string command, string json) {
            for (int i = 0; i < 3; ++i) {
                try {
                    return ReadArrayInternal(command, json);
                }
                catch (Exception ex) {
                    Logger.Log(ex);
                    continue;
                }
            }
            return null;
        }

        /// <summary>
        /// A reply that is an object rather than an array fails here and is likewise retried three
        /// times.
        /// </summary>
        private static JArray ReadArrayInternal(string command, string json) {
            return JArray.Parse(ReadInternal(command, json));
        }

        public static T Read<T>(string command) where T : class {
            // The cast to string selects the string overload, since a bare null would be ambiguous
            // among the JObject, JArray and string versions.
            return Read<T>(command, (string)null);
        }

        public static T Read<T>(string command, JObject data) where T : class {
            var json = data == null ? null : data.ToString();
            return Read<T>(command, json);
        }

        public static T Read<T>(string command, JArray data) where T : class {
            var json = data == null ? null : data.ToString();
            return Read<T>(command, json);
        }

        /// <summary>
        /// Deserialization errors count as failures too, so a reply that does not fit T is
        /// requested three times before null comes back.
        /// </summary>
        public static T Read<T>(string command, string json) where T : class {
            for (int i = 0; i < 3; ++i) {
                try {
                    return ReadInternal<T>(command, json);
                }
                catch (Exception ex) {
                    Logger.Log(ex);
                    continue;
                }
            }
            return null;
        }

        private static T ReadInternal<T>(string command, string json) {
            // A reply body of "null" deserializes to null, which is returned at once without a
            // retry.
            return JsonConvert.DeserializeObject<T>(ReadInternal(command, json));
        }
    }
}
