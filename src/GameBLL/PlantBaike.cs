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
        private Dictionary<int, PlantInfo> planets;

        private PlantBaike()
        {
        }

        /// <summary>
        /// Depth-first search from type a toward type b. The list passed in as line is never
        /// modified: each evolution copies it and appends one step, so sibling branches never share
        /// a list. The return value is always -1 and no caller uses it.
        /// </summary>
        private int FindLinesRecursive(int a, int b, List<EvolutionInfo> line, List<PlantLine> result)
        {
            PlantInfo plant = this.GetPlant(a);
            if ((plant != null) && (plant.EvolutionsInfo != null))
            {
                foreach (EvolutionInfo info2 in plant.EvolutionsInfo)
                {
                    List<EvolutionInfo> item = new List<EvolutionInfo>();
                    foreach (EvolutionInfo info3 in line)
                    {
                        item.Add(info3);
                    }
                    item.Add(info2);
                    // Once one of this plant's evolutions reaches b, the path is stored and the
                    // plant's remaining evolutions are not tried.
                    if (info2.TargetTypeID == b)
                    {
                        PlantLine line2 = new PlantLine {
                            Line = item
                        };
                        result.Add(line2);
                        return -1;
                    }
                    this.FindLinesRecursive(info2.TargetTypeID, b, item, result);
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
        /// be loaded: GetPlant reads Planets, which is null before LoadPlants.
        /// </summary>
        public List<PlantLine> FindLines(int originalTypeID, int targetTypeID)
        {
            List<PlantLine> result = new List<PlantLine>();
            List<EvolutionInfo> list2 = new List<EvolutionInfo>();
            this.FindLinesRecursive(originalTypeID, targetTypeID, list2, result);
            return result;
        }

        /// <summary>
        /// An unknown type gives an empty string. Like the other lookups, this needs a loaded
        /// catalog.
        /// </summary>
        public string GetPlantName(int planttype)
        {
            if (this.Planets.ContainsKey(planttype))
            {
                return this.Planets[planttype].PlantName;
            }
            return "";
        }

        public PlantInfo GetPlant(int planttype)
        {
            if (this.Planets.ContainsKey(planttype))
            {
                return this.Planets[planttype];
            }
            return null;
        }

        /// <summary>
        /// An unknown type counts as width 1.
        /// </summary>
        public int GetPlantWidth(int planttype)
        {
            if (this.Planets.ContainsKey(planttype))
            {
                return this.Planets[planttype].PlantWidth;
            }
            return 1;
        }

        public string GetPlantsString(UserInfo user)
        {
            string url = $"{user.UserDomain}/pvz/index.php/default/organism/sig/{user.GetUserRandomString()}?{user.GetUserRandomNumber()}";
            return RequestHelper.GetRequest(url, user.Cookies, "");
        }

        /// <summary>
        /// Loads only once per process. After Planets is set, later calls do nothing, even for
        /// another user. A file beside the executable whose name includes the product version is
        /// preferred to the server, so a build with a new version number never reads an older file.
        /// </summary>
        public void LoadPlants(UserInfo user)
        {
            if (this.Planets == null)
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
        /// elements are evolutions of the latest depth-2 item. Planets is assigned before parsing,
        /// so if a duplicate id or a non-numeric attribute throws, a partial catalog remains and
        /// LoadPlants(user) will not retry.
        /// </summary>
        public void LoadPlants(string xml)
        {
            this.Planets = new Dictionary<int, PlantInfo>();
            TextReader textReader = new StringReader(xml);
            XmlTextReader reader = new XmlTextReader(textReader) {
                WhitespaceHandling = WhitespaceHandling.All
            };
            PlantInfo item = null;
            while (reader.Read())
            {
                PlantInfo info;
                int ni;
                EvolutionInfo info2;
                int num4;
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
                    this.Planets.Add(info.PlantID, info);
                    // Kept so that the depth-4 evolution items that follow attach to this plant.
                    // Evolution items seen before any plant are dropped.
                    item = info;
                    continue;
                }
                if (((reader.Depth == 4) && (reader.NodeType == XmlNodeType.Element)) && (reader.Name == "item"))
                {
                    info2 = new EvolutionInfo();
                    for (num4 = 0; num4 < reader.AttributeCount; num4++)
                    {
                        reader.MoveToAttribute(num4);
                        switch (reader.Name)
                        {
                            case "id":
                                info2.ID = Convert.ToInt32(reader.Value);
                                break;

                            case "grade":
                                info2.NeedLevel = Convert.ToInt32(reader.Value);
                                break;

                            case "target":
                                info2.TargetTypeID = Convert.ToInt32(reader.Value);
                                break;

                            case "tool_id":
                                info2.NeedToolID = Convert.ToInt32(reader.Value);
                                break;

                            case "money":
                                info2.NeedMoney = Convert.ToInt64(reader.Value);
                                break;
                        }
                    }
                    reader.MoveToElement();
                    if (item != null)
                    {
                        if (item.EvolutionsInfo == null)
                        {
                            item.EvolutionsInfo = new List<EvolutionInfo>();
                        }
                        item.EvolutionsInfo.Add(info2);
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
            if (this.Planets.ContainsKey(plant.PlantType))
            {
                PlantInfo info = this.Planets[plant.PlantType];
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

        public Dictionary<int, PlantInfo> Planets
        {
            get
            {
                return this.planets;
            }
            set
            {
                this.planets = value;
            }
        }
    }
}
