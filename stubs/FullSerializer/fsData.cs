// Stand-in for FullSerializer's fsData (a parsed JSON value; here it wraps a Newtonsoft JToken).
using Newtonsoft.Json.Linq;

namespace FullSerializer
{
    public sealed class fsData
    {
        internal readonly JToken Token;

        internal fsData(JToken token)
        {
            Token = token ?? JValue.CreateNull();
        }
    }
}
