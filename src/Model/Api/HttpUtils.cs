/*
 * Sends a dictionary as a UTF-8 JSON POST and folds every outcome into an HttpResult. HTTP 200
 * yields the body, any other status yields the response text as the error, and a missing response
 * yields the exception message. Callers check Successful before using Body.
 */
namespace Lorvalor.Client.Setup.Model.Api
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Net;
    using System.Text;
    using Newtonsoft.Json;

    internal struct HttpResult
    {
        public bool Successful
        {
            get;
            set;
        }

        public string ErrorMessage
        {
            get;
            set;
        }

        public string Body
        {
            get;
            set;
        }
    }

    internal static class HttpUtils
    {
        /// <summary>
        /// Posts serialized dictionary of values as json to
        /// specified URL!
        /// </summary>
        /// <param name="url">URL where json will be posted!</param>
        /// <param name="dictionary">Dictionary of values</param>
        /// <returns>Response (unsuccessful result if error)!</returns>
        public static HttpResult PostJson(Uri url, Dictionary<string, object> dictionary)
        {
            var webRequest = (HttpWebRequest)WebRequest.Create(url);
            webRequest.Method = "POST";
            webRequest.ContentType = "application/json";

            string content = JsonConvert.SerializeObject(dictionary);
            // The length comes from the UTF-8 byte count, not the character count, so non-ASCII
            // text such as "č" (two bytes) is not cut off.
            webRequest.ContentLength = Encoding.UTF8.GetByteCount(content);

            HttpWebResponse webResponse = null;
            string errorMessage = null;

            // send request
            try
            {
                // UTF8Encoding(false) writes no byte-order mark, so the bytes sent match the
                // ContentLength computed above.
                var requestWriter = new StreamWriter(webRequest.GetRequestStream(), new UTF8Encoding(false));
                requestWriter.Write(content);
                requestWriter.Close();

                webResponse = webRequest.GetResponse() as HttpWebResponse;
            }
            catch (WebException webEx)
            {
                // A WebException for an HTTP error status still carries the server's response, so
                // its body is read below. For network failures Response is null and only the
                // message is kept.
                webResponse = webEx.Response as HttpWebResponse;
                errorMessage = webEx.Message;
            }

            // read response
            Stream responseStream = webResponse?.GetResponseStream();
            if (responseStream == null)
            {
                // ERROR
                return new HttpResult
                {
                    Successful = false,
                    ErrorMessage = errorMessage
                };
            }

            var reader = new StreamReader(responseStream, Encoding.UTF8);
            string jsonString = reader.ReadToEnd();
            reader.Close();
            webResponse.Close();

            // The status is checked after reading, so the server's error text reaches the caller
            // as ErrorMessage.
            if (webResponse.StatusCode != HttpStatusCode.OK)
            {
                return new HttpResult
                {
                    ErrorMessage = jsonString,
                    Successful = false
                };
            }

            return new HttpResult
            {
                Body = jsonString,
                Successful = true
            };
        }
    }
}
