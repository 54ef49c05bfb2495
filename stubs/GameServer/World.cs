// Stand-in for the game's server: the world it keeps in memory, read from world.xml at start.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;

namespace GameServer
{
    public class PlantType
    {
        public int Id, Width, Height, Output, Time;
        public string Name;
        public List<Evolution> Evolutions = new List<Evolution>();
    }

    public class Evolution
    {
        public int Id, Grade, Target, Tool;
        public long Money;
    }

    public class Tool
    {
        public int Id, Type, Price, Shop;
        public string Name;
    }

    public class Plant
    {
        public int Id, Pid, Grade, Speed, Quality;
        public double Hp, HpMax, Attack, Dodge, Hit;
        public long Owner, Garden;
        public int X, Y, State;
        public DateTime PlantedAt;
        public bool Arena, Territory;
        public List<long> StolenBy = new List<long>();

        public double Fighting { get { return Attack * Grade + HpMax / 10; } }
    }

    /// <summary>A foe: a hole's zombies, a duplicate cave, a zombie of the mine, a stone cave.</summary>
    public class Foe
    {
        public int Id, Number, Level, Money, Count, Group, Loot, Status;
        public double Hp, HpMax, Attack;
        public string Type, Name;
    }

    public class Duty
    {
        public int Id, Need, Done, Tool, Count;
        public string State;
    }

    public class Territory
    {
        public long Owner, Occupier;
        public string OccupierName;
        public int Income, OccupierLevel;
        public DateTime AwardAt;
        public List<Plant> Plants = new List<Plant>();
    }

    public class Account
    {
        public long Id;
        public string Name, Cookie;
        public int Level, Exp, Coupon, Honor, Lands, Purse, HuntTimes, HuntMax, TerritoryTimes, Rank, ArenaTimes,
            ZombieTimes, FubenTimes, StoneTimes, BattleTimes, ActivityPoints, Medals, GardenActions;
        public long Money;
        public bool Vip, IsNew, Auto, BattleSigned, ArenaAwarded;
        public List<long> Friends = new List<long>(), Requests = new List<long>();
        public List<Plant> Plants = new List<Plant>(), BattlePlants = new List<Plant>();
        public Dictionary<int, int> Tools = new Dictionary<int, int>();
        public List<Duty> Duties = new List<Duty>();
        public Dictionary<int, int> Boxes = new Dictionary<int, int>();
        public Dictionary<int, int> Signs = new Dictionary<int, int>();
        public HashSet<string> DoneToday = new HashSet<string>();
        public HashSet<int> MedalGifts = new HashSet<int>();
        public HashSet<int> Claimed = new HashSet<int>();
        public Dictionary<int, int> Bought = new Dictionary<int, int>();
        public Dictionary<string, List<int[]>> Awards = new Dictionary<string, List<int[]>>();
        public DateTime Day = DateTime.Today;

        public int Tool(int id) { int n; return Tools.TryGetValue(id, out n) ? n : 0; }

        public void AddTool(int id, int amount) { Tools[id] = Tool(id) + amount; }

        /// <summary>A new day clears what was done and bought.</summary>
        private void Today()
        {
            if (Day != DateTime.Today)
            {
                Day = DateTime.Today;
                DoneToday.Clear();
                Bought.Clear();
            }
        }

        public bool Done(string thing) { Today(); return DoneToday.Contains(thing); }

        /// <summary>Once a day: false when the thing was done already today.</summary>
        public bool Once(string thing) { Today(); return DoneToday.Add(thing); }

        public int BoughtToday(int tool) { Today(); int n; return Bought.TryGetValue(tool, out n) ? n : 0; }
    }

    public class World
    {
        public Dictionary<long, Account> Accounts = new Dictionary<long, Account>();
        public List<PlantType> PlantTypes = new List<PlantType>();
        public List<Tool> Tools = new List<Tool>();
        public List<Foe> Holes = new List<Foe>(), Caves = new List<Foe>(), Zombies = new List<Foe>(), Chaps = new List<Foe>(), Stones = new List<Foe>();
        public List<Territory> Territories = new List<Territory>();
        public Random Random = new Random(1);
        private int awardSerial;

        public PlantType Type(int pid) { return PlantTypes.FirstOrDefault(t => t.Id == pid); }

        public Plant Plant(int id) { return Accounts.Values.SelectMany(a => a.Plants).FirstOrDefault(p => p.Id == id); }

        public string Tool(int id) { Tool t = Tools.FirstOrDefault(x => x.Id == id); return t == null ? "" : t.Name; }

        /// <summary>Gives the loot to the account and keeps it under a new key until the lottery call reads it.</summary>
        public string Award(Account account, params int[] tools)
        {
            string key = "k" + (++awardSerial);
            List<int[]> loot = new List<int[]>();
            for (int i = 0; i + 1 < tools.Length; i += 2)
            {
                account.AddTool(tools[i], tools[i + 1]);
                loot.Add(new[] { tools[i], tools[i + 1] });
            }
            account.Awards[key] = loot;
            return key;
        }

        static string A(XmlNode node, string name, string value = "")
        {
            XmlAttribute attribute = node.Attributes[name];
            return attribute == null ? value : attribute.Value;
        }

        static int I(XmlNode node, string name, int value = 0) { return int.Parse(A(node, name, value.ToString()), CultureInfo.InvariantCulture); }

        static double D(XmlNode node, string name) { return double.Parse(A(node, name, "0"), CultureInfo.InvariantCulture); }

        static Plant ReadPlant(XmlNode n, long owner)
        {
            return new Plant
            {
                Id = I(n, "id"), Pid = I(n, "pid"), Grade = I(n, "grade"), Hp = D(n, "hp"), HpMax = D(n, "hm"), Attack = D(n, "at"),
                Dodge = D(n, "mi"), Speed = I(n, "sp"), Hit = D(n, "pr"), Quality = I(n, "quality", 1), Owner = owner,
                Garden = I(n, "garden"), X = I(n, "x"), Y = I(n, "y"), State = I(n, "state"),
                PlantedAt = DateTime.Now.AddSeconds(-I(n, "age")), Arena = A(n, "arena") == "1", Territory = A(n, "territory") == "1"
            };
        }

        static Foe ReadFoe(XmlNode n)
        {
            return new Foe
            {
                Id = I(n, "id"), Number = I(n, "number"), Level = I(n, "level"), Money = I(n, "money"), Count = I(n, "count", 1),
                Group = I(n, "group", 1), Loot = I(n, "loot"), Status = I(n, "status"), Hp = D(n, "hp"), HpMax = D(n, "hp"),
                Attack = D(n, "at"), Type = A(n, "type"), Name = A(n, "name")
            };
        }

        public static World Load(string file)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            World world = new World();
            foreach (XmlNode n in doc.SelectNodes("/world/plants/plant"))
            {
                PlantType type = new PlantType { Id = I(n, "id"), Name = A(n, "name"), Width = I(n, "width", 1), Height = I(n, "height", 1), Output = I(n, "output"), Time = I(n, "time") };
                foreach (XmlNode e in n.SelectNodes("evolution"))
                {
                    type.Evolutions.Add(new Evolution { Id = I(e, "id"), Grade = I(e, "grade"), Target = I(e, "target"), Tool = I(e, "tool"), Money = I(e, "money") });
                }
                world.PlantTypes.Add(type);
            }
            foreach (XmlNode n in doc.SelectNodes("/world/tools/tool"))
            {
                world.Tools.Add(new Tool { Id = I(n, "id"), Name = A(n, "name"), Type = I(n, "type", 1), Price = I(n, "price"), Shop = I(n, "shop") });
            }
            foreach (XmlNode n in doc.SelectNodes("/world/holes/hole")) world.Holes.Add(ReadFoe(n));
            foreach (XmlNode n in doc.SelectNodes("/world/caves/cave")) world.Caves.Add(ReadFoe(n));
            foreach (XmlNode n in doc.SelectNodes("/world/zombies/zombie")) world.Zombies.Add(ReadFoe(n));
            foreach (XmlNode n in doc.SelectNodes("/world/stones/chap")) world.Chaps.Add(ReadFoe(n));
            foreach (XmlNode n in doc.SelectNodes("/world/stones/cave")) world.Stones.Add(ReadFoe(n));
            foreach (XmlNode n in doc.SelectNodes("/world/account"))
            {
                Account a = new Account
                {
                    Id = I(n, "id"), Name = A(n, "name"), Cookie = A(n, "cookie"), Level = I(n, "level"), Exp = I(n, "exp"), Money = I(n, "money"),
                    Coupon = I(n, "coupon"), Honor = I(n, "honor"), Lands = I(n, "lands"), Purse = I(n, "purse"), HuntTimes = I(n, "hunting"),
                    HuntMax = I(n, "hunting"), TerritoryTimes = I(n, "territory"), Rank = I(n, "rank"), ArenaTimes = I(n, "arena"),
                    ZombieTimes = I(n, "zombie"), FubenTimes = I(n, "fuben"), StoneTimes = I(n, "stone"), BattleTimes = I(n, "battle"),
                    ActivityPoints = I(n, "points"), Medals = I(n, "medals"), Vip = A(n, "vip") == "1", IsNew = A(n, "new") == "1"
                };
                a.Friends.AddRange(A(n, "friends").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(long.Parse));
                a.Requests.AddRange(A(n, "requests").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(long.Parse));
                foreach (XmlNode p in n.SelectNodes("plant")) a.Plants.Add(ReadPlant(p, a.Id));
                foreach (XmlNode t in n.SelectNodes("tool")) a.Tools[I(t, "id")] = I(t, "amount");
                foreach (XmlNode d in n.SelectNodes("duty")) a.Duties.Add(new Duty { Id = I(d, "id"), Need = I(d, "need"), Tool = I(d, "tool"), Count = I(d, "count"), State = "new" });
                foreach (XmlNode b in n.SelectNodes("box")) a.Boxes[I(b, "tool")] = 0;
                world.Accounts[a.Id] = a;
            }
            foreach (XmlNode n in doc.SelectNodes("/world/territory"))
            {
                Territory t = new Territory { Owner = I(n, "owner"), Occupier = I(n, "occupier"), OccupierName = A(n, "name"), OccupierLevel = I(n, "level"), Income = I(n, "income"), AwardAt = DateTime.Now.AddSeconds(-I(n, "age")) };
                foreach (XmlNode p in n.SelectNodes("plant")) t.Plants.Add(ReadPlant(p, t.Occupier));
                // An account's plants stand in its territory by id.
                t.Plants.AddRange(A(n, "ids").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(id => world.Plant(int.Parse(id))));
                world.Territories.Add(t);
            }
            return world;
        }
    }
}
