/*
 * Passes values unchanged to Newtonsoft.Json's JsonConvert with its default settings, adding no
 * options or converters.
 */
using Newtonsoft.Json;

namespace Cydaria.HoleBASESI.Web.SDK.Common.JSON
{
    public static class JSONSerialization
    {
        public static T DeserializeObject<T>(string value)
        {
            return JsonConvert.DeserializeObject<T>(value);
        }

        public static string SerializeObject(object obj)
        {
            return JsonConvert.SerializeObject(obj);
        }
    }
}
