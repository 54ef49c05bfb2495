namespace Faster.GameBLL
{
    using Faster.Entity;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;
    using System.Xml;

    public class PlantBaike
    {
        private static PlantBaike instance;
        private static readonly object syncLock = new object();
        private Dictionary<int, PlantInfo> plants;

        private PlantBaike()
        {
        }

        /// <summary>
        /// Depth-first search from typeID toward targetTypeID. The list passed in as line is
        /// never modified: each evolution copies it and appends one step, so sibling branches
        /// never share a list. The return value is always -1 and no caller uses it.
        /// </summary>
        private int FindLinesRecursive(int typeID, int targetTypeID, List<EvolutionInfo> line, List<PlantLine> result)
        {
            PlantInfo plant = this.GetPlant(typeID);
            if ((plant != null) && (plant.EvolutionsInfo != null))
            {
                foreach (EvolutionInfo evolution in plant.EvolutionsInfo)
                {
                    List<EvolutionInfo> path = new List<EvolutionInfo>();
                    foreach (EvolutionInfo step in line)
                    {
                        path.Add(step);
                    }
                    path.Add(evolution);
                    // Once one of this plant's evolutions reaches targetTypeID, the path is stored and
                    // the plant's remaining evolutions are not tried.
                    if (evolution.TargetTypeID == targetTypeID)
                    {
                        result.Add(new PlantLine {
                            Line = path
                        });
                        return -1;
                    }
                    this.FindLinesRecursive(evolution.TargetTypeID, targetTypeID, path, result);
                }
            }
            else
            {
                return -1;
            }
            return -1;
        }

        /// <summary>
        /// Returns each found path as its list of evolution steps, starting from originalTypeID.
        /// The list is empty when no path exists or the type is unknown. The catalog must already
        /// be loaded: GetPlant reads Plants, which is null before LoadPlants.
        /// </summary>
        public List<PlantLine> FindLines(int originalTypeID, int targetTypeID)
        {
            List<PlantLine> result = new List<PlantLine>();
            this.FindLinesRecursive(originalTypeID, targetTypeID, new List<EvolutionInfo>(), result);
            return result;
        }

        /// <summary>
        /// An unknown type gives an empty string. Like the other lookups, this needs a loaded
        /// catalog.
        /// </summary>
        public string GetPlantName(int planttype)
        {
            if (this.Plants.ContainsKey(planttype))
            {
                return this.Plants[planttype].PlantName;
            }
            return "";
        }

        public PlantInfo GetPlant(int planttype)
        {
            if (this.Plants.ContainsKey(planttype))
            {
                return this.Plants[planttype];
            }
            return null;
        }

        /// <summary>
        /// An unknown type counts as width 1.
        /// </summary>
        public int GetPlantWidth(int planttype)
        {
            if (this.Plants.ContainsKey(planttype))
            {
                return this.Plants[planttype].PlantWidth;
            }
            return 1;
        }

        public string GetPlantsString(UserInfo user)
        {
            string url = $"{user.UserDomain}/pvz/index.php/default/organism/sig/{user.GetUserRandomString()}?{user.GetUserRandomNumber()}";
            return RequestHelper.GetRequest(url, user.Cookies, "");
        }

        /// <summary>
        /// Loads only once per process. After Plants is set, later calls do nothing, even for
        /// another user. A file beside the executable whose name includes the product version is
        /// preferred to the server, so a build with a new version number never reads an older file.
        /// </summary>
        public void LoadPlants(UserInfo user)
        {
            if (this.Plants == null)
            {
                string s = "";
                string path = Application.StartupPath + @"/System_Plants" + Application.ProductVersion + ".txt";
                if (File.Exists(path))
                {
                    s = File.ReadAllText(path, Encoding.UTF8);
                }
                else
                {
                    s = this.GetPlantsString(user);
                }
                this.LoadPlants(s);
            }
        }

        /// <summary>
        /// Replaces the whole catalog. Depth-2 item elements are plant types, and depth-4 item
        /// elements are evolutions of the latest depth-2 item. Plants is assigned before parsing,
        /// so if a duplicate id or a non-numeric attribute throws, a partial catalog remains and
        /// LoadPlants(user) will not retry.
        /// </summary>
        public void LoadPlants(string xml)
        {
            this.Plants = new Dictionary<int, PlantInfo>();
            TextReader textReader = new StringReader(xml);
            XmlTextReader reader = new XmlTextReader(textReader) {
                WhitespaceHandling = WhitespaceHandling.All
            };
            PlantInfo currentPlant = null;
            while (reader.Read())
            {
                PlantInfo info;
                int ni;
                EvolutionInfo evolution;
                int ei;
                if (((reader.Depth == 2) && (reader.NodeType == XmlNodeType.Element)) && (reader.Name == "item"))
                {
                    info = new PlantInfo();
                    for (ni = 0; ni < reader.AttributeCount; ni++)
                    {
                        reader.MoveToAttribute(ni);
                        switch (reader.Name)
                        {
                            case "name":
                                info.PlantName = reader.Value;
                                break;

                            case "id":
                                info.PlantID = Convert.ToInt32(reader.Value);
                                break;

                            case "height":
                                info.PlantHeight = Convert.ToInt32(reader.Value);
                                break;

                            case "width":
                                info.PlantWidth = Convert.ToInt32(reader.Value);
                                break;

                            case "output":
                                info.PlantOutput = Convert.ToInt32(reader.Value);
                                break;

                            case "photosynthesis_time":
                                info.PhotosynthesisTime = Convert.ToInt32(reader.Value);
                                break;
                        }
                    }
                    reader.MoveToElement();
                    this.Plants.Add(info.PlantID, info);
                    // Kept so that the depth-4 evolution items that follow attach to this plant.
                    // Evolution items seen before any plant are dropped.
                    currentPlant = info;
                    continue;
                }
                if (((reader.Depth == 4) && (reader.NodeType == XmlNodeType.Element)) && (reader.Name == "item"))
                {
                    evolution = new EvolutionInfo();
                    for (ei = 0; ei < reader.AttributeCount; ei++)
                    {
                        reader.MoveToAttribute(ei);
                        switch (reader.Name)
                        {
                            case "id":
                                evolution.ID = Convert.ToInt32(reader.Value);
                                break;

                            case "grade":
                                evolution.NeedLevel = Convert.ToInt32(reader.Value);
                                break;

                            case "target":
                                evolution.TargetTypeID = Convert.ToInt32(reader.Value);
                                break;

                            case "tool_id":
                                evolution.NeedToolID = Convert.ToInt32(reader.Value);
                                break;

                            case "money":
                                evolution.NeedMoney = Convert.ToInt64(reader.Value);
                                break;
                        }
                    }
                    reader.MoveToElement();
                    if (currentPlant != null)
                    {
                        if (currentPlant.EvolutionsInfo == null)
                        {
                            currentPlant.EvolutionsInfo = new List<EvolutionInfo>();
                        }
                        currentPlant.EvolutionsInfo.Add(evolution);
                    }
                    continue;
                }
            }
            reader.Close();
            textReader.Close();
        }

        /// <summary>
        /// Copies catalog data onto an owned plant. The lookup uses the plant's PlantType, which
        /// matches the key taken from the catalog's id attribute. Unknown types are left unchanged.
        /// </summary>
        public void SetPlantName(PlantInfo plant)
        {
            if (this.Plants.ContainsKey(plant.PlantType))
            {
                PlantInfo info = this.Plants[plant.PlantType];
                plant.PlantName = info.PlantName;
                plant.PlantWidth = info.PlantWidth;
                plant.PlantHeight = info.PlantHeight;
                plant.PlantOutput = info.PlantOutput;
                plant.PhotosynthesisTime = info.PhotosynthesisTime;
            }
        }

        /// <summary>
        /// Double-checked creation. The lock guarantees one instance even when several threads make
        /// the first access at once.
        /// </summary>
        public static PlantBaike Instance
        {
            get
            {
                if (instance != null)
                {
                    return instance;
                }
                object syncRoot = syncLock;
                lock (syncRoot)
                {
                    if (instance == null)
                    {
                        instance = new PlantBaike();
                    }
                }
                return instance;
            }
        }

        public Dictionary<int, PlantInfo> Plants
        {
            get
            {
                return this.plants;
            }
            set
            {
                this.plants = value;
            }
        }
    }
}
