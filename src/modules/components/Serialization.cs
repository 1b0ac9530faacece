/*
 * JSON helpers over Newtonsoft.Json: Stringify writes compact JSON without null or default values.
 * IntoList and From parse text, and for null or blank input they return null or default(T) instead
 * of calling the parser.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;

namespace file_upload_v2019.modules.components
{
    public class Serialization
    {

        public static string Stringify(object obj)
        {
            var jsonSerializerSettings = new JsonSerializerSettings();
            jsonSerializerSettings.NullValueHandling = NullValueHandling.Ignore;
            // This also drops 0, false and other defaults, so an int property set to 0 is left out
            // of the output.
            jsonSerializerSettings.DefaultValueHandling = DefaultValueHandling.Ignore;

            return JsonConvert.SerializeObject(obj, jsonSerializerSettings);
        }

        public static List<T> IntoList<T>(string str)
        {
            if (null == str || "" == str.Trim())
            {
                return null;
            }
            return JsonConvert.DeserializeObject<List<T>>(str);
        }
        public static T From<T>(string str)
        {
            if(null == str || "" == str.Trim())
            {
                return default(T);
            }
            return JsonConvert.DeserializeObject<T>(str);

        }
    }
}
