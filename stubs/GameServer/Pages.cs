// Stand-in for the game's server: the pages under /pvz/index.php (PROTOCOL.md 1) and the medal pages (4).
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Security;
using System.Text;
using System.Text.RegularExpressions;

namespace GameServer
{
    public partial class Server
    {
        private const string Success = "<root><response><status>success</status></response>";
        private const string Failure = "<root><response><status>failure</status></response></root>";

        private static string X(object value)
        {
            return SecurityElement.Escape(Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture));
        }

        private string Page(Account account, string path, NameValueCollection query)
        {
            Match m;
            if (path.StartsWith("/pvz/index.php/default/user/sig"))
            {
                return Profile(account);
            }
            if ((m = Regex.Match(path, @"/user/friends/page/(\d+)")).Success)
            {
                return "<root><friends>" + Friends(account, int.Parse(m.Groups[1].Value)) + "</friends></root>";
            }
            if ((m = Regex.Match(path, @"/garden/index/id/(\d+)")).Success)
            {
                return Garden(account, long.Parse(m.Groups[1].Value));
            }
            if (path.Contains("/tree/addheight"))
            {
                if (!account.Once("tree"))
                {
                    return "今日大树高度提升已达上限";
                }
                account.AddTool(13, 1);
                return Success + "<awards><award><value>13</value></award></awards></root>";
            }
            if (path.EndsWith("/user/ajaxfriendrequest"))
            {
                return string.Concat(account.Requests.Select(id => "<a href=\"javascript:void(0)\" onclick=\"agreeRequest(" + id + ")\">同意</a>"));
            }
            if (path.EndsWith("/user/ajaxfriendagree"))
            {
                long id = long.Parse(query["friend_id"]);
                if (!account.Requests.Remove(id) || !World.Accounts.ContainsKey(id))
                {
                    return "0";
                }
                account.Friends.Add(id);
                World.Accounts[id].Friends.Add(account.Id);
                return "1";
            }
            if (path.EndsWith("/user/ajaxfrienddel"))
            {
                long id = long.Parse(query["friend_id"]);
                if (!account.Friends.Remove(id))
                {
                    return "0";
                }
                World.Accounts[id].Friends.Remove(account.Id);
                return "1";
            }
            if (path.Contains("/user/removenew/"))
            {
                account.IsNew = false;
                return Success + "</root>";
            }
            if ((m = Regex.Match(path, @"/organism/evolution/id/(\d+)/route/(\d+)")).Success)
            {
                return Evolve(account, int.Parse(m.Groups[1].Value), int.Parse(m.Groups[2].Value)) ? Success + "</root>" : Failure;
            }
            if (path.Contains("/Warehouse/index"))
            {
                return Warehouse(account);
            }
            if (path.Contains("/default/organism/"))
            {
                return "<root><organisms>" + string.Concat(World.PlantTypes.Select(t => string.Format(
                    "<item id=\"{0}\" name=\"{1}\" width=\"{2}\" height=\"{3}\" output=\"{4}\" photosynthesis_time=\"{5}\"><evolutions>{6}</evolutions></item>",
                    t.Id, X(t.Name), t.Width, t.Height, t.Output, t.Time, string.Concat(t.Evolutions.Select(e => string.Format(
                    "<item id=\"{0}\" grade=\"{1}\" target=\"{2}\" tool_id=\"{3}\" money=\"{4}\"/>", e.Id, e.Grade, e.Target, e.Tool, e.Money)))))) + "</organisms></root>";
            }
            if (path.Contains("/default/tool/"))
            {
                return "<root><tools>" + string.Concat(World.Tools.Select(t => string.Format("<item id=\"{0}\" name=\"{1}\" type=\"{2}\"/>", t.Id, X(t.Name), t.Type))) + "</tools></root>";
            }
            if ((m = Regex.Match(path, @"/cave/index/id/(\d+)/type/(\w+)")).Success)
            {
                return "<root><hunting><user id=\"" + m.Groups[1].Value + "\"/>" + string.Concat(World.Holes.Where(h => h.Type == m.Groups[2].Value).Select(h => string.Format(
                    "<h id=\"{0}\"><oi>{1}</oi><og>{2}</og><na>{3}</na><lt>0</lt><ct>0</ct><bm>{4}</bm><orgs>{5}</orgs></h>",
                    h.Number, h.Id, h.Level, X(h.Name), h.Money, string.Concat(Enumerable.Repeat("<o/>", h.Count))))) + "</hunting></root>";
            }
            return Medal(account, path, query);
        }

        private string Profile(Account a)
        {
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?>" + Success + string.Format(
                "<user id=\"{0}\" name=\"{1}\" face=\"/face/{0}.png\" money=\"{2}\" rmb_money=\"{3}\" open_cave_grid=\"4\"/>" +
                "<grade id=\"{4}\" exp=\"{5}\" exp_min=\"0\" exp_max=\"{6}\" today_exp=\"0\" today_exp_max=\"10000\" garden_organism_amount=\"{7}\"/>" +
                "<friends amount=\"{8}\" page_count=\"{9}\">{10}</friends><cave amount=\"{11}\" max_amount=\"{12}\"/><territory amount=\"{13}\" honor=\"{14}\"/></root>",
                a.Id, X(a.Name), a.Money, a.Coupon, a.Level, a.Exp, a.Level * 1000, a.Lands, a.Friends.Count, (a.Friends.Count + 19) / 20,
                Friends(a, 1), a.HuntTimes, a.HuntMax, a.TerritoryTimes, a.Honor);
        }

        /// <summary>One page of twenty friends.</summary>
        private string Friends(Account a, int page)
        {
            return string.Concat(a.Friends.Skip((page - 1) * 20).Take(20).Where(World.Accounts.ContainsKey).Select(id => World.Accounts[id]).Select(f => string.Format(
                "<item id=\"{0}\" name=\"{1}\" grade=\"{2}\" face=\"/face/{0}.png\"/>", f.Id, X(f.Name), f.Level)));
        }

        /// <summary>Seconds until the plant can be harvested: its type's photosynthesis time (minutes) since it was planted.</summary>
        private double LeftSeconds(Plant p)
        {
            return World.Type(p.Pid).Time * 60 - (DateTime.Now - p.PlantedAt).TotalSeconds;
        }

        private string Garden(Account viewer, long id)
        {
            Account owner;
            if (!World.Accounts.TryGetValue(id, out owner))
            {
                return Failure;
            }
            StringBuilder xml = new StringBuilder(string.Format("<root><garden am=\"{0}\" purse=\"{1}\"><ors>", owner.Lands, owner.Id == viewer.Id ? owner.Purse : 0));
            foreach (Plant p in World.Accounts.Values.SelectMany(a => a.Plants).Where(p => p.Garden == id))
            {
                double left = LeftSeconds(p);
                bool gainable = left <= 0 && (p.Owner == viewer.Id || !p.StolenBy.Contains(viewer.Id));
                xml.AppendFormat("<or id=\"{0}\" pid=\"{1}\" owid=\"{2}\" ow=\"{3}\" ou=\"{4}\" it=\"{5}\" rt=\"{6}\"><position lx=\"{7}\" ly=\"{8}\"/><state ti=\"0\" ty=\"{9}\"/></or>",
                    p.Id, p.Pid, p.Owner, X(World.Accounts[p.Owner].Name), World.Type(p.Pid).Output, gainable ? 1 : 0, (int)(gainable || left > 0 ? left : 1), p.X, p.Y, p.State);
            }
            return xml + "</ors></garden></root>";
        }

        private bool Evolve(Account a, int plantId, int route)
        {
            Plant plant = a.Plants.FirstOrDefault(p => p.Id == plantId);
            Evolution evolution = plant == null ? null : World.Type(plant.Pid).Evolutions.FirstOrDefault(e => e.Id == route);
            if (evolution == null || plant.Grade < evolution.Grade || a.Money < evolution.Money || (evolution.Tool > 0 && a.Tool(evolution.Tool) < 1))
            {
                return false;
            }
            a.Money -= evolution.Money;
            if (evolution.Tool > 0)
            {
                a.AddTool(evolution.Tool, -1);
            }
            plant.Pid = evolution.Target;
            return true;
        }

        private static readonly string[] Qualities = { "", "劣质", "普通", "优秀", "精良", "极品", "史诗", "传说", "神器", "魔王" };

        private string Warehouse(Account a)
        {
            return Success + "<warehouse><organisms>" + string.Concat(a.Plants.Select(p => string.Format(System.Globalization.CultureInfo.InvariantCulture,
                "<item id=\"{0}\" pid=\"{1}\" gr=\"{2}\" hp=\"{3}\" hm=\"{4}\" at=\"{5}\" mi=\"{6}\" sp=\"{7}\" pr=\"{8}\" qu=\"{9}\" gi=\"{10}\"/>",
                p.Id, p.Pid, p.Grade, p.Hp, p.HpMax, p.Attack, p.Dodge, p.Speed, p.Hit, Qualities[Math.Min(p.Quality, Qualities.Length - 1)], p.Garden)))
                + "<organisms_arena ids=\"" + string.Concat(a.Plants.Where(p => p.Arena).Select(p => p.Id + ",")) + "\"/>"
                + "<organisms_territory ids=\"" + string.Concat(a.Plants.Where(p => p.Territory).Select(p => p.Id + ",")) + "\"/></organisms><tools>"
                + string.Concat(a.Tools.Where(t => t.Value > 0).Select(t => string.Format("<item id=\"{0}\" amount=\"{1}\"/>", t.Key, t.Value)))
                + "</tools></warehouse></root>";
        }

        private static readonly int[] MedalGifts = { 3, 5, 10 };

        /// <summary>The medal page a sign-in address points at, its daily sign-in and its gifts.</summary>
        private string Medal(Account a, string path, NameValueCollection query)
        {
            if (path.EndsWith("/ksmedal/sign"))
            {
                if (!a.Once("medal"))
                {
                    return "2";
                }
                a.Medals++;
                return "1";
            }
            if (path.EndsWith("/allmedal/getgift"))
            {
                int gid = int.Parse(query["gid"] ?? "0");
                if (!MedalGifts.Contains(gid) || a.Medals < gid)
                {
                    return "-1";
                }
                if (!a.MedalGifts.Add(gid))
                {
                    return "-2";
                }
                a.AddTool(1, gid * 10);
                return (gid * 10) + "个" + World.Tool(1);
            }
            return string.Format("<html><span id=\"medalnums\">{0}</span><a onclick=\"$(this).qiandao('/index.php/ksmedal/sign?uid={1}')\">签到</a>{2}</html>",
                a.Medals, a.Id, string.Concat(MedalGifts.Select(g => string.Format("<a onclick=\"$(this).getGifts('{0}','{1}','s','t','sign')\">{0}</a>", g, a.Id))));
        }
    }
}
