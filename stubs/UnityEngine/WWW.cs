// Stand-in for Unity's UnityEngine.WWW: only EscapeURL (form url-encoding: space as '+', every character but the
// unreserved ones percent-encoded as UTF-8).
using System;

namespace UnityEngine
{
    public class WWW
    {
        public static string EscapeURL(string s)
        {
            return Uri.EscapeDataString(s).Replace("%20", "+");
        }
    }
}
