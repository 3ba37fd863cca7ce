/*
 * Wraps Newtonsoft.Json serialization and deserialization so that exceptions are logged through
 * LogOperationWriter rather than thrown, and each payload is logged at Info level. Callers receive
 * a fallback value when conversion fails.
 */
using Newtonsoft.Json;
using System;
using static DRAVOVIA.Logger.LogOperation;

namespace DRAVOVIA.JsonHelper
{
    public class JsonConvertor
    {
        public static string SerializeObject(Object o) {
            string json=string.Empty;
            try
            {
                json = JsonConvert.SerializeObject(o);
                LogOperationWriter.Info("Returned Json Is:" + (string.IsNullOrEmpty(json) ? "Null" : json), "JsonConvertor");
            }
            catch (Exception ex)
            {
                LogOperationWriter.Error("Serialization Exception:" + ex.Message, "JsonConvertor");
            }
           // When serialization throws, json is still string.Empty at this point.
           return json ;
        }
        public static T DeserializeObject<T>(String value) where T :new() {
            // The new() constraint supplies this fallback instance, which is returned unchanged if
            // deserialization throws.
            T t = new T();
            try
            {
                LogOperationWriter.Info("Request Json Is:" + (string.IsNullOrEmpty(value) ? "Null" : value), "JsonConvertor");
                t = JsonConvert.DeserializeObject<T>(value);
            }
            catch (Exception ex)
            {
                LogOperationWriter.Error("Deserialization Exception:" + ex.Message, "JsonConvertor");
            }
            return t;
        }
    }
}
