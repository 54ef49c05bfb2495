// Stand-in for FluorineFx (not served by any registry here): a message as AMFDeserializer reads it.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace FluorineFx.IO
{
    public class AMFMessage
    {
        internal readonly List<AMFBody> BodyList = new List<AMFBody>();

        public ReadOnlyCollection<AMFBody> Bodies
        {
            get { return BodyList.AsReadOnly(); }
        }
    }

    public class AMFBody
    {
        public object Content { get; internal set; }
    }
}
