using Newtonsoft.Json;

namespace _soldeLin.Helpers
{
    /// <summary>
    /// Copies an object through a JSON round trip: a new instance built by its constructor with
    /// the public read-write state of the source; events, fields and properties without a public
    /// setter are not carried over.
    /// </summary>
    public static class CloneHelper
    {
        public static T Clone<T>(T source)
        {
            if (source == null)
            {
                return default(T);
            }
            var settings = new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore };
            return JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(source, settings), settings);
        }
    }
}
