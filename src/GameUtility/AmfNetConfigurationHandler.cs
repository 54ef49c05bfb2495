/*
 * Configuration section handler: Create builds an AMFNetConfiguration and fills it from the
 * section's XML node, ignoring parent and context.
 */
using System.Configuration;
using System.Xml;

namespace Faster.GameUtility
{
    public class AmfNetConfigurationHandler : IConfigurationSectionHandler
    {
        #region IConfigurationSectionHandler Members

        public object Create(object parent, object context, XmlNode node)
        {
            AMFNetConfiguration config = new AMFNetConfiguration();

            config.loadValuesFromConfig(node);

            return config;
        }

        #endregion
    }
}
