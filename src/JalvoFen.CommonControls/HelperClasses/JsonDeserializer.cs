using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json;

namespace JalvoFen.CommonControls.HelperClasses
{
    public class JsonDeserializer<T>
    {
        /// <summary>
        /// Download errors reach the caller; only unparsable JSON returns default.
        /// </summary>
        public static T DeserializeJsonFromUrl(string url)
        {
            using (WebClient client = new WebClient())
            {
                byte[] data = client.DownloadData(url);
                // Decoded as UTF-8 whatever encoding the server declares.
                string json = Encoding.UTF8.GetString(data);

                try
                {
                    return JsonConvert.DeserializeObject<T>(json);
                }
                catch (Exception)
                {
                    return default;
                }
            }
        }

        /// <summary>
        /// Both path methods let read and parse errors reach the caller.
        /// </summary>
        public static List<T> DeserializeJsonFromPathList(string path)
        {
            return JsonConvert.DeserializeObject<List<T>>(File.ReadAllText(path));
        }
        public static T DeserializeJsonFromPath(string path)
        {
            return JsonConvert.DeserializeObject<T>(File.ReadAllText(path));
        }

        /// <summary>
        /// Returns default for invalid JSON.
        /// </summary>
        public static T DeserializeJson(string json)
        {
            try
            {
                return JsonConvert.DeserializeObject<T>(json);
            }
            catch
            {
                return default;
            }
        }
        /// <summary>
        /// T is unused here; returns null if serialization throws.
        /// </summary>
        public static string Serialize(object value)
        {
            try
            {
                return JsonConvert.SerializeObject(value);
            }
            catch
            {
                return default;
            }
        }
    }
}
