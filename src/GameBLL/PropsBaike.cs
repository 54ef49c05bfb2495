/*
 * Keeps one process-wide catalog of tool definitions (id, name and type), loaded once from a
 * versioned file beside the executable or else from the server. Instance creates the single object
 * lazily, using a double-checked lock. Lookups scan the list in order and return an empty string
 * or null until LoadProps has filled it.
 */
namespace Faster.GameBLL
{
    using Faster.Entity;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;
    using System.Xml;

    public class PropsBaike
    {
        private static PropsBaike instance;
        private static readonly object syncLock = new object();
        private List<PropsInfo> props;

        private PropsBaike()
        {
        }

        /// <summary>
        /// Linear scan; when ids repeat, the first match wins. The Count check makes an empty list
        /// behave like an unloaded one.
        /// </summary>
        public string GetPropName(int propid)
        {
            if ((this.Props != null) && (this.Props.Count >= 1))
            {
                foreach (PropsInfo current in this.Props)
                {
                    if (current.ID == propid)
                    {
                        return current.Name;
                    }
                }
                return "";
            }
            return "";
        }

        public PropsInfo GetProp(int propid)
        {
            if ((this.Props != null) && (this.Props.Count >= 1))
            {
                foreach (PropsInfo current in this.Props)
                {
                    if (current.ID == propid)
                    {
                        return current;
                    }
                }
                return null;
            }
            return null;
        }

        public string GetPropsString(UserInfo user)
        {
            string url = $"{user.UserDomain}/pvz/index.php/default/tool/sig/{user.GetUserRandomString()}?{user.GetUserRandomNumber()}";
            return RequestHelper.GetRequest(url, user.Cookies, "");
        }

        /// <summary>
        /// Runs only while Props is null, so after the first load later calls do nothing, even for
        /// another user. The file name includes ProductVersion, so only a file for the running
        /// version is read.
        /// </summary>
        public void LoadProps(UserInfo user)
        {
            if (this.Props == null)
            {
                string s = "";
                string path = Application.StartupPath + @"/System_Tools" + Application.ProductVersion + ".txt";
                if (File.Exists(path))
                {
                    s = File.ReadAllText(path, Encoding.UTF8);
                }
                else
                {
                    s = this.GetPropsString(user);
                }
                this.LoadProps(s);
            }
        }

        /// <summary>
        /// Props is assigned before parsing, so a non-numeric id or type that throws leaves a
        /// partial list, and LoadProps(user) will not retry. Unlike the plant catalog, every
        /// element named item is taken at any depth, nested ones included, and duplicate ids are
        /// kept.
        /// </summary>
        public void LoadProps(string xml)
        {
            this.Props = new List<PropsInfo>();
            TextReader textReader = new StringReader(xml);
            XmlTextReader reader = new XmlTextReader(textReader) {
                WhitespaceHandling = WhitespaceHandling.All
            };
            while (reader.Read())
            {
                if ((reader.Name == "item") && (reader.NodeType == XmlNodeType.Element))
                {
                    PropsInfo item = new PropsInfo();
                    for (int i = 0; i < reader.AttributeCount; i++)
                    {
                        reader.MoveToAttribute(i);
                        if (reader.Name == "name")
                        {
                            item.Name = reader.Value;
                            continue;
                        }
                        if (reader.Name == "id")
                        {
                            item.ID = Convert.ToInt32(reader.Value);
                            continue;
                        }
                        if (reader.Name == "type")
                        {
                            item.Type = Convert.ToInt32(reader.Value);
                        }
                    }
                    // Returns the reader from the last attribute to the element, so the next Read
                    // moves on from the element itself.
                    reader.MoveToElement();
                    this.Props.Add(item);
                }
            }
            reader.Close();
            textReader.Close();
        }

        public static PropsBaike Instance
        {
            get
            {
                // Fast path without the lock once the instance exists; the second null check
                // inside the lock stops two threads from both creating one.
                if (instance != null)
                {
                    return instance;
                }
                object syncRoot = syncLock;
                lock (syncRoot)
                {
                    if (instance == null)
                    {
                        instance = new PropsBaike();
                    }
                }
                return instance;
            }
        }

        public List<PropsInfo> Props
        {
            get
            {
                return this.props;
            }
            set
            {
                this.props = value;
            }
        }
    }
}
