// Stand-in for the game's server: arena, hunting, territory, duplicates, cross-server war, zombie mine and
// the plants' own targets (PROTOCOL.md 2.3, 2.4, 2.7-2.10).
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    public partial class Server
    {
        private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        private static double Seconds(DateTime time) { return Math.Floor((time.ToUniversalTime() - Epoch).TotalSeconds); }

        private static double Power(IEnumerable<Plant> plants) { return plants.Sum(p => p.Attack * p.Grade); }

        private object Win(Account a, bool won, int loot)
        {
            return won ? O("awards_key", World.Award(a, loot, 1)) : O("awards_key", "", "description", "挑战失败");
        }

        private object Fights(Account a, string target, object[] args)
        {
            int id = N(args, 0);
            Account other;
            switch (target)
            {
                case "api.arena.getArenaList":
                    return O("owner", O("rank", a.Rank, "num", a.ArenaTimes), "opponent", World.Accounts.Values.Where(x => x != a)
                        .Select(x => (object)O("userid", x.Id, "nickname", x.Name, "rank", x.Rank, "grade", x.Level)).ToArray());
                case "api.arena.challenge":
                    if (a.ArenaTimes <= 0 || !World.Accounts.TryGetValue(id, out other) || other == a) return Error("挑战次数不足");
                    a.ArenaTimes--;
                    if (Power(a.Plants.Where(p => p.Arena)) <= Power(other.Plants.Where(p => p.Arena))) return O("rank", a.Rank, "awards_key", "");
                    if (other.Rank < a.Rank)
                    {
                        int rank = a.Rank;
                        a.Rank = other.Rank;
                        other.Rank = rank;
                    }
                    return O("rank", a.Rank, "awards_key", World.Award(a, 13, 1));
                case "api.arena.getAwardWeekInfo":
                    return O("rank", O("rank", a.Rank, "is_reward", a.ArenaAwarded ? 1 : 0), "award", new object[] { O("award", a.Rank <= 100 && !a.ArenaAwarded ? 1 : 0) });
                case "api.arena.awardWeek":
                    if (a.Rank > 100 || a.ArenaAwarded) return Error("不能领取");
                    a.ArenaAwarded = true;
                    a.AddTool(1, 50);
                    return "true";
                case "api.cave.challenge":
                    int sina = args.Length > 1 && args[1] is object[] ? 0 : 1;
                    Foe hole = World.Holes.FirstOrDefault(h => h.Id == N(args, sina));
                    if (hole == null || a.HuntTimes <= 0) return Error("挑战次数不足");
                    if (a.Money < hole.Money) return Error("金币不足");
                    List<Plant> team = Team(a, args[sina + 1]);
                    a.HuntTimes--;
                    a.Money -= hole.Money;
                    double level = Math.Max(1, N(args, sina + 2));
                    object result = Win(a, Fight(team, hole.Hp * level, hole.Attack * level), hole.Loot);
                    ((Dictionary<string, object>)result)["assailants"] = team.Select(p => (object)O("id", p.Id, "hp", p.Hp, "hp_max", p.HpMax, "grade", p.Grade)).ToArray();
                    return result;
                case "api.cave.useTimesands":
                    if (a.Tool(18) < 1) return Error("时之沙不足");
                    a.AddTool(18, -1);
                    return O("open_id", args.Last());
                case "api.apiorganism.refreshHp":
                    Plant plant = a.Plants.FirstOrDefault(p => p.Id == id);
                    int bottle = N(args, 1);
                    if (plant == null || bottle < 13 || bottle > 15 || a.Tool(bottle) < 1) return Error("血瓶不足");
                    a.AddTool(bottle, -1);
                    plant.Hp = Math.Min(plant.HpMax, plant.Hp + plant.HpMax * (bottle == 15 ? 1 : bottle == 14 ? 0.5 : 0.3));
                    return plant.Hp;
                case "api.apiorganism.qualityUp":
                    plant = a.Plants.FirstOrDefault(p => p.Id == id);
                    if (plant == null || a.Tool(16) < 1) return Error("品质刷新书不足");
                    a.AddTool(16, -1);
                    plant.Quality = Math.Min(plant.Quality + World.Random.Next(0, 2), Qualities.Length - 1);
                    return O("quality_name", Qualities[plant.Quality]);
                case "api.tool.synthesis":
                    plant = a.Plants.FirstOrDefault(p => p.Id == id);
                    Plant food = a.Plants.FirstOrDefault(p => p.Id == N(args, 1));
                    if (plant == null || food == null || food == plant || a.Tool(N(args, 2)) < N(args, 3)) return Error("合成失败");
                    a.AddTool(N(args, 2), -N(args, 3));
                    a.Plants.Remove(food);
                    plant.Attack += Math.Round(food.Attack / 10);
                    return O("fight", plant.Fighting);
            }
            return Territories(a, target, args) ?? Others(a, target, args);
        }

        private object Territories(Account a, string target, object[] args)
        {
            long owner = N(args, 0);
            Territory t = World.Territories.FirstOrDefault(x => x.Owner == owner);
            switch (target)
            {
                case "api.territory.getTerritory":
                    return O("territory_max", 3, "teritory", World.Territories.Where(x => x.Owner == owner || x.Occupier == owner).Select(x => (object)O(
                        "user_id", x.Owner, "user_grade", World.Accounts[x.Owner].Level, "user_nickname", World.Accounts[x.Owner].Name, "income", x.Income,
                        "organisms", x.Plants.Select(p => (object)O("id", p.Id, "hp", p.Hp, "grade", p.Grade, "orid", p.Pid, "quality", p.Quality, "fighting", p.Fighting)).ToArray(),
                        "occupied_user_id", x.Occupier, "occupied_nickname", World.Accounts.ContainsKey(x.Occupier) ? World.Accounts[x.Occupier].Name : x.OccupierName,
                        "occupied_grade", World.Accounts.ContainsKey(x.Occupier) ? World.Accounts[x.Occupier].Level : x.OccupierLevel,
                        "help", x.Occupier != a.Id && x.Owner != a.Id, "occupied_time", Seconds(x.AwardAt.AddHours(-1)), "cd_time", Seconds(x.AwardAt),
                        "award_time", Seconds(x.AwardAt))).ToArray());
                case "api.territory.getAward":
                    if (t == null || t.Occupier != a.Id || t.AwardAt > DateTime.Now) return Error("还不能领取");
                    t.AwardAt = DateTime.Now.AddHours(1);
                    a.Money += t.Income;
                    a.Honor += 5;
                    return O("money", t.Income, "honor", 5);
                case "api.territory.quit":
                    if (t == null || t.Occupier != a.Id) return Error("不是你的领地");
                    t.Plants.ForEach(p => p.Territory = false);
                    t.Plants.Clear();
                    t.Occupier = 0;
                    return O("money", 0, "honor", 0);
                case "api.territory.challenge":
                    if (t == null || a.TerritoryTimes <= 0) return Error("挑战次数不足");
                    a.TerritoryTimes--;
                    List<Plant> team = Team(a, args.Length > 1 ? args[1] : null);
                    if (Fight(team, Power(t.Plants), t.Plants.Sum(p => p.Attack)))
                    {
                        if (N(args, 2) == 1)
                        {
                            t.Plants.ForEach(p => p.Territory = false);
                            t.Plants = team;
                            team.ForEach(p => p.Territory = true);
                            t.Occupier = a.Id;
                            t.AwardAt = DateTime.Now.AddHours(1);
                        }
                        a.Honor += N(args, 2) == 1 ? 10 : 2;
                    }
                    return O("honor", a.Honor, "money", a.Money, "cost_money", 0);
            }
            return null;
        }

        private object Others(Account a, string target, object[] args)
        {
            int id = N(args, 0);
            switch (target)
            {
                case "api.fuben.display":
                    return O("_caves", World.Caves.Where(c => c.Group == id).Select(c => (object)O("cave_id", c.Id, "status", c.Status, "name", c.Name, "money", c.Money, "open_cave_grid", 4)).ToArray(),
                        "_lcc", a.FubenTimes);
                case "api.fuben.caveInfo":
                    Foe cave = World.Caves.FirstOrDefault(c => c.Id == id);
                    return cave == null ? Error("没有这个副本") : O("cave_id", cave.Id, "name", cave.Name);
                case "api.fuben.challenge":
                    cave = World.Caves.FirstOrDefault(c => c.Id == id);
                    if (cave == null || cave.Status < 4 || a.FubenTimes <= 0) return Error("挑战次数不足");
                    a.FubenTimes--;
                    return Win(a, Fight(Team(a, args.Length > 1 ? args[1] : null), cave.Hp, cave.Attack), cave.Loot);
                case "api.serverbattle.ruleDescription":
                    return O("registrationLowestLevel", 30, "registrationTimeRemaining", 3600, "isSignUp", a.BattleSigned ? 1 : 0);
                case "api.serverbattle.signUp":
                    List<Plant> team = Team(a, args);
                    if (a.Level < 30 || a.BattleSigned || team.Count == 0) return Error("不能报名");
                    a.BattleSigned = true;
                    a.BattlePlants = team;
                    return "true";
                case "api.serverbattle.qualifying":
                    return O("remaining_challenges", a.BattleSigned ? a.BattleTimes : 0, "qualifyingEndTime", DateTime.Today.ToString("yyyy-MM-dd") + " 23:59:59");
                case "api.serverbattle.getOpponent":
                    if (!a.BattleSigned || a.BattleTimes <= 0) return Error("没有对手");
                    return O("opponent", O("nickname", "对手" + a.BattleTimes, "grade", a.Level));
                case "api.serverbattle.challenge":
                    if (!a.BattleSigned || a.BattleTimes <= 0) return Error("挑战次数不足");
                    a.BattleTimes--;
                    bool won = Fight(a.BattlePlants, 100 * a.Level, 10 * a.Level);
                    return O("awards_key", World.Award(a, 13, won ? 2 : 1), "is_winning", won);
                case "api.zombie.getInfo":
                    return O("count", a.ZombieTimes, "zombies", World.Zombies.Select(z => (object)O("id", z.Id, "na", z.Name, "hp", z.Hp)).ToArray());
                case "api.zombie.beat":
                    Foe zombie = World.Zombies.FirstOrDefault(z => z.Id == id);
                    if (zombie == null || a.ZombieTimes <= 0) return Error("挑战次数不足");
                    a.ZombieTimes--;
                    zombie.Hp -= Power(a.Plants.OrderByDescending(p => p.Attack * p.Grade).Take(5));
                    bool dead = zombie.Hp <= 0;
                    if (dead)
                    {
                        zombie.Hp = zombie.HpMax;
                    }
                    a.AddTool(zombie.Loot, 1);
                    return O("is_death", dead ? 1 : 0, "is_up", 0, "beat_reward", new object[] { O("id", zombie.Loot, "amount", 1) });
            }
            return null;
        }
    }
}
