using System;
using System.Collections.Generic;
using System.Configuration;
using System.Xml;

namespace Faster.GameUtility
{
    /// <summary>
    /// The "amfnet" section of the program's config file (read by AmfNetConfigurationHandler): each
    /// &lt;reconstitutor type="..."/&gt; names an IReconstitutor to create.
    /// </summary>
    public class AMFNetConfiguration
    {
        private List<IReconstitutor> reconstitutors = new List<IReconstitutor>();

        /// <summary>
        /// null when the config file has no such section
        /// </summary>
        public static AMFNetConfiguration GetConfig
        {
            get { return ConfigurationManager.GetSection("amfnet") as AMFNetConfiguration; }
        }

        public IEnumerable<IReconstitutor> Reconstitutors
        {
            get { return reconstitutors; }
        }

        public void loadValuesFromConfig(XmlNode node)
        {
            foreach (XmlNode child in node.SelectNodes("reconstitutor"))
            {
                Type type = Type.GetType(child.Attributes["type"].Value, true);
                reconstitutors.Add((IReconstitutor)Activator.CreateInstance(type));
            }
        }
    }
}
