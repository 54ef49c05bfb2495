/*
 * A serializable Exception subclass whose four constructors only forward their arguments to the
 * matching Exception constructors, including the protected one used when deserializing.
 */
using System;
using System.Runtime.Serialization;

namespace Faster.GameUtility
{
    [Serializable]
    public class AMFNetException : Exception
    {
        public AMFNetException()
            : base()
        {
        }

        public AMFNetException(string message)
            : base(message)
        {
        }

        public AMFNetException(string message,Exception innerException)
            : base(message, innerException)
        {
        }

        protected AMFNetException(SerializationInfo info,StreamingContext context)
            : base(info, context)
        {
        }

    }
}
