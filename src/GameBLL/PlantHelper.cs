/*
 * Fetches the user's warehouse XML over HTTP and fills the user's plant, arena, territory and tool
 * lists from it, then copies names and sizes into each plant from the shared plant catalog.
 * GetAllPlant is the entry point, and User must be set first because every method reads it.
 * ParsePlants and ParseProps each parse the same response on their own and log any exception
 * instead of throwing, so one can fail while the other still fills its lists. The two public
 * comparators sort plants by level for use with List.Sort.
 */
namespace Faster.GameBLL
{
    using Faster.Entity;
    using Faster.GameUtility;
    using System;
    using System.Collections.Generic;
    using System.Xml;

    public class PlantHelper
    {
        /// <summary>
        /// Set through User before any call; GetAllPlant reads its domain and cookies first thing.
        /// </summary>
        private UserInfo user;

        public PlantHelper()
        {
        }

        /// <summary>
        /// Sorts by level from highest to lowest, then by type from highest to lowest, with null
        /// entries last. Example: levels 5 and 3 put the level 5 plant first; two level 5 plants of
        /// types 10 and 20 put type 20 first.
        /// </summary>
        private static int ComparePlants(PlantInfo a, PlantInfo b)
        {
            if (a == null)
            {
                if (b == null)
                {
                    return 0;
                }
                return 1;
            }
            if (b == null)
            {
                return -1;
            }
            // The minus sign turns CompareTo's ascending result into descending: 5 against 3 gives
            // -1, so a comes first.
            int order = -a.PlantLevel.CompareTo(b.PlantLevel);
            if (order != 0)
            {
                return order;
            }
            return -a.PlantType.CompareTo(b.PlantType);
        }

        /// <summary>
        /// Returns false only when the response text holds a failure status element; a parse error
        /// inside the two parsers still returns true.
        /// </summary>
        public bool GetAllPlant()
        {
            string url = $"{this.User.UserDomain}/pvz/index.php/Warehouse/index/sig/{this.User.GetUserRandomString()}?{this.User.GetUserRandomNumber()}";
            string xml = RequestHelper.GetRequest(url, this.User.Cookies, "");
            // A plain substring test, made before any XML parsing.
            if (xml.IndexOf("<status>failure</status>") > -1)
            {
                return false;
            }
            // ParsePlants must run before the SetPlantName loop below, which walks the User.Plants
            // list it fills.
            this.ParsePlants(xml);
            this.ParseProps(xml);
            // Must come before SetPlantName, which reads Plants and would fail while it is null.
            PlantBaike.Instance.LoadPlants(this.User);
            if ((this.User.Plants != null) && (this.User.Plants.Count > 0))
            {
                foreach (PlantInfo info in this.User.Plants)
                {
                    // The lookup key is PlantType, read from the pid attribute, not PlantID; a
                    // plant whose type is not in the catalog keeps its default name and sizes.
                    PlantBaike.Instance.SetPlantName(info);
                }
            }
            return true;
        }

        private void ParsePlants(string xml)
        {
            try
            {
                XmlDocument document = new XmlDocument();
                document.LoadXml(xml);
                // Each warehouse organism item becomes one PlantInfo.
                XmlNodeList list = document.SelectNodes("/root/warehouse/organisms/item");
                // Existing lists are cleared and refilled instead of replaced, so anything holding
                // these same list objects sees the new contents.
                if (this.User.Plants == null)
                {
                    this.User.Plants = new List<PlantInfo>();
                }
                else
                {
                    this.User.Plants.Clear();
                }
                if (this.User.ChallengePlants == null)
                {
                    this.User.ChallengePlants = new List<PlantInfo>();
                }
                else
                {
                    this.User.ChallengePlants.Clear();
                }
                if (this.User.TerritoryPlants == null)
                {
                    this.User.TerritoryPlants = new List<PlantInfo>();
                }
                else
                {
                    this.User.TerritoryPlants.Clear();
                }
                foreach (XmlNode node in list)
                {
                    PlantInfo item = new PlantInfo();
                    // Attributes not named below are ignored, and a missing attribute leaves that
                    // field at its default. A non-numeric id, hp, hm, sp, pid, gi or gr makes
                    // Convert throw, which ends parsing in the catch block with the lists partly
                    // filled.
                    for (int i = 0; i < node.Attributes.Count; i++)
                    {
                        if (node.Attributes[i].Name == "id")
                        {
                            item.PlantID = Convert.ToInt32(node.Attributes[i].Value);
                        }
                        else if (node.Attributes[i].Name == "at")
                        {
                            item.PlantAttack = Utility.ToDouble(node.Attributes[i].Value, 0.0);
                        }
                        else if (node.Attributes[i].Name == "hp")
                        {
                            item.PlantHP = Convert.ToDouble(node.Attributes[i].Value);
                        }
                        else if (node.Attributes[i].Name == "hm")
                        {
                            item.PlantMaxHP = Convert.ToDouble(node.Attributes[i].Value);
                        }
                        else if (node.Attributes[i].Name == "mi")
                        {
                            item.PlantDodge = Utility.ToDouble(node.Attributes[i].Value, 0.0);
                        }
                        else if (node.Attributes[i].Name == "sp")
                        {
                            item.PlantSpeed = Convert.ToInt32(node.Attributes[i].Value);
                        }
                        else if (node.Attributes[i].Name == "pid")
                        {
                            // pid is the plant type used for the catalog lookup; id identifies
                            // this particular plant.
                            item.PlantType = Convert.ToInt32(node.Attributes[i].Value);
                        }
                        else if (node.Attributes[i].Name == "gi")
                        {
                            item.StayAt = Convert.ToInt64(node.Attributes[i].Value);
                        }
                        else if (node.Attributes[i].Name == "gr")
                        {
                            item.PlantLevel = Convert.ToInt32(node.Attributes[i].Value);
                        }
                        else if (node.Attributes[i].Name == "pr")
                        {
                            item.PlantHit = Utility.ToDouble(node.Attributes[i].Value, 0.0);
                        }
                        else if (node.Attributes[i].Name == "qu")
                        {
                            item.PlantQuality = node.Attributes[i].Value;
                        }
                    }
                    this.User.Plants.Add(item);
                }
                // Sorted once, after every item has been added.
                this.User.Plants.Sort(new Comparison<PlantInfo>(PlantHelper.ComparePlants));
                XmlNode arenaNode = document.SelectSingleNode("/root/warehouse/organisms/organisms_arena");
                // An absent arena or territory node gives no plants of that kind.
                for (int j = 0; arenaNode != null && j < arenaNode.Attributes.Count; j++)
                {
                    if (arenaNode.Attributes[j].Name == "ids")
                    {
                        string plantIDs = arenaNode.Attributes[j].Value;
                        // Empty entries are dropped: "12,,34," gives two IDs, 12 and 34.
                        string[] allPlantIDs = plantIDs.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string s in allPlantIDs)
                        {
                            // Only PlantID is set; these objects are separate from the entries in
                            // User.Plants and carry none of their stats.
                            PlantInfo plant = new PlantInfo {
                                PlantID = Utility.ToInt32(s, 0)
                            };
                            this.User.ChallengePlants.Add(plant);
                        }
                    }
                }
                XmlNode territoryNode = document.SelectSingleNode("/root/warehouse/organisms/organisms_territory");
                for (int k = 0; territoryNode != null && k < territoryNode.Attributes.Count; k++)
                {
                    if (territoryNode.Attributes[k].Name == "ids")
                    {
                        string plantIDs = territoryNode.Attributes[k].Value;
                        string[] allPlantIDs = plantIDs.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string s in allPlantIDs)
                        {
                            PlantInfo item = new PlantInfo {
                                PlantID = Utility.ToInt32(s, 0)
                            };
                            this.User.TerritoryPlants.Add(item);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // The message, source and stack trace are logged, then the whole XML that failed.
                UserInfoHelper.WriteErrorLog(exception.Message + exception.Source + exception.StackTrace);
                UserInfoHelper.WriteErrorLog("\r\nxml:" + xml);
            }
        }

        /// <summary>
        /// Ascending by level; if either side is null the pair compares equal.
        /// </summary>
        public static int SortBackupPlantByLevel(PlantInfo a, PlantInfo b)
        {
            if ((a == null) || (b == null))
            {
                return 0;
            }
            return a.PlantLevel.CompareTo(b.PlantLevel);
        }

        /// <summary>
        /// Descending counterpart of SortBackupPlantByLevel, with the same null rule.
        /// </summary>
        public static int SortBackupPlantByLevelDesc(PlantInfo a, PlantInfo b)
        {
            if ((a == null) || (b == null))
            {
                return 0;
            }
            return -a.PlantLevel.CompareTo(b.PlantLevel);
        }

        /// <summary>
        /// Reads the tools list from the same warehouse XML; each item needs only its id and
        /// amount.
        /// </summary>
        private void ParseProps(string xml)
        {
            try
            {
                XmlDocument document = new XmlDocument();
                document.LoadXml(xml);
                XmlNodeList list = document.SelectNodes("/root/warehouse/tools/item");
                if (this.User.Props == null)
                {
                    this.User.Props = new List<PropsInfo>();
                }
                else
                {
                    this.User.Props.Clear();
                }
                foreach (XmlNode node in list)
                {
                    PropsInfo item = new PropsInfo();
                    for (int i = 0; i < node.Attributes.Count; i++)
                    {
                        if (node.Attributes[i].Name == "id")
                        {
                            item.ID = Convert.ToInt32(node.Attributes[i].Value);
                        }
                        else if (node.Attributes[i].Name == "amount")
                        {
                            item.Number = Convert.ToInt32(node.Attributes[i].Value);
                        }
                    }
                    // Tool id 1 also sets GiftCertificates, and it is still added to Props; if no
                    // such item appears, GiftCertificates keeps its previous value.
                    if (item.ID == 1)
                    {
                        this.User.GiftCertificates = item.Number;
                    }
                    this.User.Props.Add(item);
                }
            }
            catch (Exception exception)
            {
                UserInfoHelper.WriteErrorLog(exception.Message + exception.Source + exception.StackTrace);
                UserInfoHelper.WriteErrorLog("\r\nxml:" + xml);
            }
        }

        public UserInfo User
        {
            get
            {
                return this.user;
            }
            set
            {
                this.user = value;
            }
        }
    }
}
