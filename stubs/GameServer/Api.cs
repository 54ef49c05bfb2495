// Stand-in for the game's server: the AMF targets of POST /pvz/amf/ (PROTOCOL.md 2), each answered from the
// world's state and changing it as the client reads it back.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    public partial class Server
    {
        /// <summary>An AMF0 object of name/value pairs.</summary>
        private static Dictionary<string, object> O(params object[] pairs)
        {
            Dictionary<string, object> members = new Dictionary<string, object>();
            for (int i = 0; i + 1 < pairs.Length; i += 2)
            {
                members[(string)pairs[i]] = pairs[i + 1];
            }
            return members;
        }

        private static int N(object[] args, int index)
        {
            return index < args.Length && args[index] is double ? (int)(double)args[index] : 0;
        }

        private static object[] Tools(IEnumerable<int[]> loot)
        {
            return loot.Select(t => (object)O("id", t[0], "amount", t[1])).ToArray();
        }

        /// <summary>The account's plants among the ids sent, those with hp left.</summary>
        private static List<Plant> Team(Account a, object args)
        {
            object[] ids = args as object[] ?? new object[0];
            return a.Plants.Where(p => ids.Any(id => Convert.ToInt32(id) == p.Id) && p.Hp >= 1).ToList();
        }

        /// <summary>The team fights the foe: it wins when its attack outweighs the foe's hp; each plant loses the foe's attack shared out.</summary>
        private static bool Fight(List<Plant> team, double foeHp, double foeAttack)
        {
            if (team.Count == 0)
            {
                return false;
            }
            foreach (Plant p in team)
            {
                p.Hp = Math.Max(0, p.Hp - Math.Round(foeAttack / team.Count));
            }
            return team.Sum(p => p.Attack * p.Grade) >= foeHp;
        }

        private object Call(Account a, string target, object[] args)
        {
            switch (target)
            {
                case "api.garden.removeStateAll": return RemoveState(a, N(args, 0), N(args, 1));
                case "api.garden.outAndStealAll": return Harvest(a, N(args, 0));
                case "api.garden.add": return AddToGarden(a, N(args, 0), N(args, 1), N(args, 2), N(args, 3));
                case "api.garden.exchangePurse":
                    if (a.Purse <= 0 || !a.Once("purse")) return Error("今天已经兑换过了");
                    int purse = a.Purse;
                    a.Money += purse;
                    a.Purse = 0;
                    return O("money", purse);
                case "api.guide.getDailyReward":
                    if (!a.Once("reward")) return 0;
                    a.Money += 100;
                    return 100;
                case "api.garden.organismReturnHome":
                    List<Plant> away = a.Plants.Where(p => p.Garden != 0).ToList();
                    away.ForEach(p => p.Garden = 0);
                    return away.Select(p => (object)p.Id).ToArray();
                case "api.shop.sell":
                    if (a.Tool(N(args, 1)) < N(args, 2) || N(args, 2) < 1) return 0;
                    a.AddTool(N(args, 1), -N(args, 2));
                    a.Money += 10 * N(args, 2);
                    return 10 * N(args, 2);
                case "api.reward.openbox":
                    if (a.Tool(N(args, 0)) < N(args, 1) || N(args, 1) < 1) return Error("道具不足");
                    a.AddTool(N(args, 0), -N(args, 1));
                    return O("tools", Tools(a.Awards[World.Award(a, 1013, 2 * N(args, 1))]));
                case "api.tool.useOf": return Use(a, N(args, 0), N(args, 1));
                case "api.reward.lottery":
                    List<int[]> loot;
                    if (!a.Awards.TryGetValue(Convert.ToString(args.FirstOrDefault()), out loot)) return Error("没有奖励");
                    a.Awards.Remove(Convert.ToString(args[0]));
                    return O("tools", Tools(loot));
                case "api.vip.startAuto":
                    if (!a.Vip) return O("code", "-1", "description", "不是VIP");
                    a.Auto = true;
                    return O("etime", (DateTime.UtcNow.AddHours(8) - new DateTime(1970, 1, 1)).TotalSeconds);
                case "api.vip.stopAuto":
                    bool was = a.Auto;
                    a.Auto = false;
                    return O("reward", O("money", was ? 100 : 0, "user_exp", was ? 10 : 0));
            }
            return Activity(a, target, args) ?? Fights(a, target, args) ?? Stone(a, target, args) ?? Error("未知的调用 " + target);
        }

        private object RemoveState(Account a, long garden, int state)
        {
            List<Plant> plants = World.Accounts.Values.SelectMany(x => x.Plants).Where(p => p.Garden == garden && p.State == state).ToList();
            if (plants.Count == 0 || !World.Accounts.ContainsKey(garden))
            {
                return Error("没有需要处理的植物");
            }
            plants.ForEach(p => p.State = 0);
            a.GardenActions += plants.Count;
            a.Money += plants.Count;
            a.Exp += 2 * plants.Count;
            return O("money", plants.Count, "exp", 2 * plants.Count, "is_up", false);
        }

        /// <summary>The caller's ripe plants go home with their output; of the others' ripe plants a fifth is stolen, once.</summary>
        private object Harvest(Account a, long garden)
        {
            List<Plant> ripe = World.Accounts.Values.SelectMany(x => x.Plants)
                .Where(p => p.Garden == garden && LeftSeconds(p) <= 0 && (p.Owner == a.Id || !p.StolenBy.Contains(a.Id))).ToList();
            if (ripe.Count == 0)
            {
                return Error("没有可以收获的植物");
            }
            int money = 0;
            List<object> home = new List<object>();
            foreach (Plant p in ripe)
            {
                if (p.Owner == a.Id)
                {
                    money += World.Type(p.Pid).Output;
                    p.Garden = 0;
                    p.State = 0;
                    p.StolenBy.Clear();
                    home.Add(O("id", p.Id));
                }
                else
                {
                    money += World.Type(p.Pid).Output / 5;
                    p.StolenBy.Add(a.Id);
                }
            }
            a.GardenActions += ripe.Count;
            a.Money += money;
            a.Exp += ripe.Count;
            return O("money", money, "exp", ripe.Count, "is_up", false, "out", O("success", home.ToArray()));
        }

        private object AddToGarden(Account a, long garden, int plantId, int x, int y)
        {
            Plant plant = a.Plants.FirstOrDefault(p => p.Id == plantId && p.Garden == 0);
            Account owner;
            if (plant == null || !World.Accounts.TryGetValue(garden, out owner) || (garden != a.Id && !a.Friends.Contains(garden)))
            {
                return Error("不能种植");
            }
            // Lands are counted row by row in columns 0-3; columns 4-5 are the owner's own.
            List<Plant> there = World.Accounts.Values.SelectMany(p => p.Plants).Where(p => p.Garden == garden).ToList();
            if (x < 0 || x > 5 || y < 0 || y > 2 || (x < 4 && y * 4 + x >= owner.Lands) || (x > 3 && garden != a.Id) || there.Any(p => p.X == x && p.Y == y))
            {
                return Error("没有空地了");
            }
            plant.Garden = garden;
            plant.X = x;
            plant.Y = y;
            plant.State = 1;
            plant.PlantedAt = DateTime.Now;
            a.Exp += 1;
            return O("status", "success", "state", O("type", 1), "user", O("money", 0, "exp", 1, "is_up", false));
        }

        /// <summary>Books give times: 6 one hunt, 7 five hunts, 9 a duplicate, 10 a gem duplicate; vouchers 107 and 108 give 5 and 10 gift
        /// certificates; other tools give experience.</summary>
        private object Use(Account a, int tool, int count)
        {
            if (count < 1 || a.Tool(tool) < count)
            {
                return Error("道具不足");
            }
            a.AddTool(tool, -count);
            switch (tool)
            {
                case 6: a.HuntTimes += count; break;
                case 7: a.HuntTimes += 5 * count; break;
                case 9: a.FubenTimes += count; break;
                case 10: a.StoneTimes += count; break;
                case 11: a.ArenaTimes += count; break;
                case 107: a.AddTool(1, 5 * count); break;
                case 108: a.AddTool(1, 10 * count); break;
                default: a.Exp += 10 * count; break;
            }
            return O("effect", 1);
        }
    }
}
