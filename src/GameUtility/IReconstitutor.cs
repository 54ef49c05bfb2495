using System.Collections;

namespace Faster.GameUtility
{
    /// <summary>
    /// Turns a typed AMF object, read as a Hashtable, into the .Net object registered under its class name
    /// </summary>
    public interface IReconstitutor
    {
        string RegisteredName { get; }

        bool ParametersAreValid(Hashtable parameters);

        object Reconstitute(Hashtable parameters);
    }
}
