using System.Collections;

namespace Faster.GameUtility
{
    /// <summary>
    /// Class used to store one body of an AMF message
    /// </summary>
    public class AMFBody
    {
        private string _target;
        private string _response;
        private object _content;

        public string Target
        {
            get { return _target; }
        }

        public string Response
        {
            get { return _response; }
        }

        public object Content
        {
            get { return _content; }
        }

        public AMFBody(string target, string response, object data)
        {
            _target = target;
            _response = response;
            _content = data;
        }

        /// <summary>
        /// The reply's members by name: an AMF object or mixed array reads as a Hashtable; any other value gives null.
        /// </summary>
        public Hashtable GetParameterList()
        {
            return _content as Hashtable;
        }
    }
}
