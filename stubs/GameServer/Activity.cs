// Stand-in for the game's server: activity, sign-in, tasks, VIP and shop targets (PROTOCOL.md 2.2, 2.5, 2.6).
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    public partial class Server
    {
        private static readonly int[] BoxPoints = { 30, 50, 90 };
        private static readonly int[] SignDays = { 1, 3, 7 };

        /// <summary>Shop types of the shop dialog: 1 money, 2 gift certificates (tool 1), 3 gold coupons, 5 honor, 6 VIP (gold coupons).</summary>
        private static readonly Dictionary<int, int[]> Goods = new Dictionary<int, int[]>
        {
            // merchandise id: shop, price, stock a day, tool
            { 113, new[] { 1, 100, 50, 13 } }, { 1006, new[] { 2, 10, 20, 6 } }, { 1018, new[] { 2, 5, 20, 18 } }, { 1015, new[] { 2, 12, 10, 15 } },
            { 1014, new[] { 2, 8, 10, 14 } }, { 1013, new[] { 2, 4, 10, 13 } }, { 2473, new[] { 3, 3, 5, 2473 } }, { 1007, new[] { 5, 20, 10, 7 } },
            { 497, new[] { 6, 50, 1, 497 } }
        };

        private static int Stock(Account a, int tool)
        {
            return Goods[tool][2] - a.BoughtToday(tool);
        }

        private bool Pay(Account a, int shop, int cost)
        {
            switch (shop)
            {
                case 1: if (a.Money < cost) return false; a.Money -= cost; return true;
                case 2: if (a.Tool(1) < cost) return false; a.AddTool(1, -cost); return true;
                case 5: if (a.Honor < cost) return false; a.Honor -= cost; return true;
                default: if (a.Coupon < cost) return false; a.Coupon -= cost; return true;
            }
        }

        private object Duty(Account a)
        {
            Duty duty = a.Duties.FirstOrDefault(d => d.State != "claimed");
            if (duty == null) return O("status", -2);
            if (duty.State == "new") return O("status", -1);
            return O("status", a.GardenActions - duty.Done >= duty.Need ? 1 : 0);
        }

        private object Activity(Account a, string target, object[] args)
        {
            int id = N(args, 0);
            switch (target)
            {
                case "api.apiactivity.info":
                    Ecma boxes = new Ecma();
                    foreach (KeyValuePair<int, int> box in a.Boxes)
                    {
                        boxes[boxes.Count.ToString()] = O("toolId", box.Key, "state", box.Value);
                    }
                    return O("allAPoint", a.ActivityPoints, "aTool", boxes);
                case "api.apiactivity.getActTool":
                    int index = a.Boxes.Keys.ToList().IndexOf(id);
                    if (index < 0 || a.Boxes[id] != 0 || a.ActivityPoints < BoxPoints[Math.Min(index, 2)]) return 0;
                    a.Boxes[id] = 1;
                    a.AddTool(id, 1);
                    return id;
                case "api.active.sign":
                    if (!a.Once("sign")) return 0;
                    a.Signs[DateTime.Today.Day] = 2;
                    a.ActivityPoints += 10;
                    return 1;
                case "api.active.getSignInfo":
                    return O("signs", Enumerable.Range(1, DateTime.Today.Day).Select(d => (object)O("id", d, "state", a.Signs.ContainsKey(d) ? 2 : 1)).ToArray(),
                        "activereward", BoxPoints.Select((p, i) => (object)O("id", i + 1, "state", RewardState(a, 100 + i, a.ActivityPoints >= p), "count", p)).ToArray(),
                        "signreward", SignDays.Select((d, i) => (object)O("id", i + 1, "state", RewardState(a, 200 + i, a.Signs.Count >= d), "count", d)).ToArray());
                case "api.active.rewardPoint":
                case "api.active.rewardTimes":
                    int key = (target == "api.active.rewardPoint" ? 99 : 199) + id;
                    if (id < 1 || id > 3 || RewardState(a, key, target == "api.active.rewardPoint" ? a.ActivityPoints >= BoxPoints[id - 1] : a.Signs.Count >= SignDays[id - 1]) != 1) return 0;
                    a.Claimed.Add(key);
                    a.AddTool(1, 10 * id);
                    return 1;
                case "api.duty.acceptedDuty":
                    Duty next = a.Duties.FirstOrDefault(d => d.State == "new");
                    if (next == null || a.Duties.Any(d => d.State == "accepted")) return 0;
                    next.State = "accepted";
                    next.Done = a.GardenActions;
                    return 1;
                case "api.duty.getDuty": return Duty(a);
                case "api.duty.getAward":
                    Duty done = a.Duties.FirstOrDefault(d => d.State == "accepted" && a.GardenActions - d.Done >= d.Need);
                    if (done == null) return Error("任务未完成");
                    done.State = "claimed";
                    a.AddTool(done.Tool, done.Count);
                    return O("award", new object[] { O("id", done.Tool, "count", done.Count) });
                case "api.vip.rewards":
                    return O("exp", a.Exp, "reward", new object[] { O("status", !a.Vip ? 0 : a.Done("vip.awards") ? -2 : 1) });
                case "api.vip.awards":
                    if (!a.Vip || !a.Once("vip.awards")) return new object[0];
                    a.AddTool(1, 20);
                    return new object[] { O("tool_id", 1, "amount", 20) };
                case "api.reward.vipRewards":
                    return O("exp", 50, "vip_get", a.Vip ? 1 : 0, "tools", new object[] { new object[] { 13, 2 } });
                case "api.reward.getVipRewards":
                    if (!a.Vip || !a.Once("vip.rewards")) return Error("今天已经领取过了");
                    a.Exp += 50;
                    a.AddTool(13, 2);
                    return O("exp", 50, "is_up", false, "tools", new object[] { new object[] { 13, 2 } });
                case "api.shop.getMerchandises":
                    return Goods.Where(g => g.Value[0] == id).Select(g => (object)O("id", g.Key, "p_id", g.Value[3], "num", Stock(a, g.Key), "price", g.Value[1])).ToArray();
                case "api.shop.init":
                    return O("goods", Goods.Where(g => g.Value[0] == 3).Select(g => (object)O("id", g.Key, "num", Stock(a, g.Key))).ToArray());
                case "api.shop.buy":
                    int number = N(args, 1);
                    if (!Goods.ContainsKey(id) || number < 1 || Stock(a, id) < number || !Pay(a, Goods[id][0], Goods[id][1] * number)) return Error("购买失败");
                    a.Bought[id] = a.BoughtToday(id) + number;
                    a.AddTool(Goods[id][3], number);
                    return O("status", "success");
            }
            return null;
        }

        /// <summary>0 not reached, 1 to be claimed, 2 claimed.</summary>
        private static int RewardState(Account a, int key, bool reached)
        {
            return a.Claimed.Contains(key) ? 2 : reached ? 1 : 0;
        }
    }
}
