// Stand-in for FluorineFx (not served by any registry here): an AMF object read off the wire.
using System.Collections.Generic;

namespace FluorineFx
{
    /// <summary>
    /// An AMF0 object: its members by name.
    /// </summary>
    public class ASObject : Dictionary<string, object>
    {
    }
}
