/*
 * Drives the cave part of the game for one logged-in account. It reads a cave's holes from an XML
 * reply to a GET request, then posts AMF3 calls to the account's domain to challenge a hole, draw
 * the reward lottery, use healing bottles, challenge books and time sands, refresh quality and run
 * synthesis. Every request takes its domain, cookies and signature values from the User property,
 * so User must be set before any other member is called. Challenge calls GetChallengeLotteryEx
 * when the server returns an awards key, and CheckUseBlood calls UseBlood up to three times per
 * plant. Several methods also change User's counters and the passed plant objects in place, so
 * local state follows the server's answers.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Web;

using Faster.GameUtility;

namespace Faster.GameBLL
{
    public class HoleHelper
    {
        /// <summary>
        /// Backing field for User; it stays null until assigned, and every method below
        /// dereferences it without checking.
        /// </summary>
        private Faster.Entity.UserInfo user;

        public HoleHelper()
        {

        }

        public Faster.Entity.UserInfo User
        {
            get { return user; }
            set { user = value; }
        }

        /// <summary>
        /// Offline accounts are answered from the cached User.Huntings list: the first entry of the
        /// requested type, or null if there is none. Online accounts get a fresh GET to the URL
        /// from GetHoleRequestURL, and the reply is parsed by loadFromHololURL. Any parse exception
        /// is swallowed, so null means either no cached entry or an unreadable reply.
        /// </summary>
        public Faster.Entity.HuntingInfo GetHuntingInfo(long userid, Faster.Entity.HoleType type)
        {
            if (User.IsOffline)
            {
                foreach (Faster.Entity.HuntingInfo huntinginfo in User.Huntings)
                {
                    if (huntinginfo.Type == type)
                    {
                        return huntinginfo;
                    }
                }
                return null;
            }
            string url = GetHoleRequestURL(userid, type);
            // The session cookies go with the request so the server answers for the logged-in
            // account.
            string result = RequestHelper.GetRequest(url, User.Cookies, "");

            Faster.Entity.HuntingInfo huntingInfo = null;
            try {
               huntingInfo= loadFromHololURL(result, type);
            } catch (Exception)
            {

            }


            return huntingInfo;
        }


        /// <summary>
        /// Turns the XML reply into a HuntingInfo. The owner ID comes from /root/hunting/user, and
        /// each /root/hunting/h element becomes one HoleInfo. Malformed XML, a missing user node or
        /// a non-numeric value throws, and GetHuntingInfo catches the exception.
        /// </summary>
        private Faster.Entity.HuntingInfo loadFromHololURL(string result, Faster.Entity.HoleType type)
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml(result);

            Faster.Entity.HuntingInfo info = new Faster.Entity.HuntingInfo();

            XmlNode huntingUser = document.SelectSingleNode("/root/hunting/user");

            // The owner ID is taken from the first attribute by position, not by name, so the
            // attribute order in the reply matters.
            info.OwnerID = Convert.ToInt64(huntingUser.Attributes[0].Value);

            XmlNodeList xmlHoles = document.SelectNodes("/root/hunting/h");

            // Computed once before the loop because the answer is the same for every hole.
            bool isSinaUser = User.IsSinaUser();

            foreach (XmlNode xmlHole in xmlHoles)
            {
                Faster.Entity.HoleInfo hole = new Faster.Entity.HoleInfo();

                hole.Type = type;
                hole.HoleNumber = Convert.ToInt32(xmlHole.Attributes[0].Value);

                // For IsSinaUser accounts the hole ID starts out equal to the hole number. A
                // non-empty "oi" child still overrides it below. Example: an h element whose first
                // attribute is 3 and whose oi is empty keeps HoleID 3 for such accounts. Other
                // accounts keep whatever HoleInfo started with.
                if (isSinaUser)
                {
                    hole.HoleID = hole.HoleNumber;
                }

                // Children are matched by tag name. Unknown tags are ignored, and if a tag
                // repeats, the last one wins.
                foreach (XmlNode node in xmlHole.ChildNodes)
                {

                    if (node.Name == "oi")
                    {
                        // An empty "oi" is skipped rather than converted, because Convert.ToInt64
                        // would throw on an empty string.
                        if (node.InnerText == "")
                        {
                            continue;
                        }
                        hole.HoleID = Convert.ToInt64(node.InnerText);
                    }
                    else if (node.Name == "og")
                    {
                        hole.NeedLevel = Convert.ToInt32(node.InnerText);
                    }
                    else if (node.Name == "na")
                    {
                        hole.Name = node.InnerText;
                    }
                    else if (node.Name == "lt")
                    {
                        hole.OtherLeftSeconds = Convert.ToInt32(node.InnerText);
                    }
                    else if (node.Name == "ct")
                    {
                        hole.LeftSeconds = Convert.ToInt32(node.InnerText);
                    }
                    else if (node.Name == "bm")
                    {
                        hole.NeedMoney = Convert.ToInt32(node.InnerText);
                    }
                    else if (node.Name == "orgs")
                    {
                        // Only the number of child nodes under "orgs" is kept; their contents are
                        // not read.
                        hole.ZombieNumber = node.ChildNodes.Count;
                    }
                }

                // Holes whose number is zero or negative are parsed but not added to the result.
                if (hole.HoleNumber > 0)
                {
                  info.Holes.Add(hole);
                }
            }
            return info;
        }


        /// <summary>
        /// Maps each HoleType to the type segment of the cave URL and appends the user's signature
        /// string and random number. A HoleType not listed in the switch leaves the URL as an empty
        /// string, which GetHuntingInfo then requests as is.
        /// </summary>
        private string GetHoleRequestURL(long userid, Faster.Entity.HoleType type)
        {
            string url = "";
            switch (type)
            {
                case Faster.Entity.HoleType.DarkHole:
                    url = string.Format("{0}/pvz/index.php/cave/index/id/{1}/type/private_2/sig/{2}?{3}", User.UserDomain, userid, User.UserRandomString, User.UserRandomNumber);
                    break;
                case Faster.Entity.HoleType.PublicHole:
                    url = string.Format("{0}/pvz/index.php/cave/index/id/{1}/type/public/sig/{2}?{3}", User.UserDomain, userid, User.UserRandomString, User.UserRandomNumber);
                    break;
                case Faster.Entity.HoleType.PersonalHole:
                    url = string.Format("{0}/pvz/index.php/cave/index/id/{1}/type/private/sig/{2}?{3}", User.UserDomain, userid, User.UserRandomString,User.UserRandomNumber);
                    break;
                case Faster.Entity.HoleType.HightDarkHole:
                    url = string.Format("{0}/pvz/index.php/cave/index/id/{1}/type/private_4/sig/{2}?{3}", User.UserDomain, userid, User.UserRandomString, User.UserRandomNumber);
                    break;
                case Faster.Entity.HoleType.HightPublicHole:
                    url = string.Format("{0}/pvz/index.php/cave/index/id/{1}/type/public_2/sig/{2}?{3}", User.UserDomain, userid, User.UserRandomString, User.UserRandomNumber);
                    break;
                case Faster.Entity.HoleType.HightPersonalHole:
                    url = string.Format("{0}/pvz/index.php/cave/index/id/{1}/type/private_3/sig/{2}?{3}",User.UserDomain, userid, User.UserRandomString, User.UserRandomNumber);
                    break;
                case Faster.Entity.HoleType.SuperPublicHole:
                    url = string.Format("{0}/pvz/index.php/cave/index/id/{1}/type/public_3/sig/{2}?{3}", User.UserDomain, userid, User.UserRandomString, User.UserRandomNumber);
                    break;
                case Faster.Entity.HoleType.SuperPersonalHole:
                    url = string.Format("{0}/pvz/index.php/cave/index/id/{1}/type/private_5/sig/{2}?{3}", User.UserDomain, userid, User.UserRandomString, User.UserRandomNumber);
                    break;
                case Faster.Entity.HoleType.TopPublicHole:
                    url = string.Format("{0}/pvz/index.php/cave/index/id/{1}/type/public_4/sig/{2}?{3}", User.UserDomain, userid, User.UserRandomString, User.UserRandomNumber);
                    break;
                case Faster.Entity.HoleType.TopPersonalHole:
                    url = string.Format("{0}/pvz/index.php/cave/index/id/{1}/type/private_7/sig/{2}?{3}", User.UserDomain, userid, User.UserRandomString, User.UserRandomNumber);
                    break;
                case Faster.Entity.HoleType.SuperDarkHole:
                    url = string.Format("{0}/pvz/index.php/cave/index/id/{1}/type/private_6/sig/{2}?{3}", User.UserDomain, userid, User.UserRandomString, User.UserRandomNumber);
                    break;

            }
            return url;
        }

        /// <summary>
        /// Posts api.cave.challenge with these arguments: the friend ID (IsSinaUser accounts only),
        /// the hole ID, a nested array of plant IDs, and the difficulty. The result text is written
        /// before the reply is read, using friend's name and level, so friend must be non-null for
        /// every account. There are three outcomes. A null reply gives an error suffix and Hunting
        /// -1. A non-empty awards_key gives success and Hunting 1. Anything else gives a failure,
        /// with the server's description in Log.
        /// </summary>
        public Faster.Entity.ExecuteResult Challenge(Faster.Entity.HoleInfo hole, List<Faster.Entity.PlantInfo> plants, int difficulty, out string result,Faster.Entity.FriendInfo friend)
        {
            Faster.Entity.ExecuteResult executeResult = new Faster.Entity.ExecuteResult();
            bool isSinaUser = User.IsSinaUser();
            Faster.GameUtility.AMFPostData amfPostData = new Faster.GameUtility.AMFPostData(Faster.GameUtility.AMFType.AMF3, 0, 1);
            amfPostData.AddTargetAndResponse("api.cave.challenge", "/1");
            // The declared count is 4 or 3 because the plant array counts as one argument, plus
            // the optional friend ID.
            Faster.GameUtility.AMFPostDataBody body = new Faster.GameUtility.AMFPostDataBody(Faster.GameUtility.DataType.Array, isSinaUser ? 4 : 3);
            if (isSinaUser)
            {
                body.AddData(Faster.GameUtility.DataType.Number, friend.FriendID.ToString());
            }
            
            body.AddData(Faster.GameUtility.DataType.Number, hole.HoleID.ToString());
            // Opens a nested array of plants.Count elements. The loop must add exactly that many
            // numbers before the difficulty, or the difficulty would land inside the array.
            body.AddArrayData(plants.Count);

            for (int i = 0; i < plants.Count; i++)
            {
                body.AddData(Faster.GameUtility.DataType.Number, plants[i].PlantID.ToString());
            }
            body.AddData(Faster.GameUtility.DataType.Number, difficulty.ToString());

            amfPostData.AddBody(body);
            
            byte[] requestBuffer = amfPostData.Message.ToArray();
            FluorineFx.IO.AMFMessage amfResponse = RequestHelper.PostRequestEx(User.UserDomain + "/pvz/amf/", User.Cookies, requestBuffer);

            // Example of the prefix built here: friend "A" at level 20 and hole "B" needing level
            // 30 give the names with their levels in parentheses, then the plants joined by commas
            // inside brackets.
            result = "挑战" + friend.FriendName + "(" + friend.FriendLevel + ")的" + hole.Name + "(" + hole.NeedLevel + "),出战植物 [";
            for (int i = 0; i < plants.Count; i++)
            {
                result += i > 0 ? "," : "";
                result += plants[i].ToString();
            }
            result = result + "] ";

            string reward = "";
            string description = "";

            if (amfResponse != null)
            {
                // Only the first body of the reply is read.
                FluorineFx.ASObject response = amfResponse.Bodies[0].Content as FluorineFx.ASObject;
                if (response.ContainsKey("assailants"))
                {
                    object[] zombies = response["assailants"] as object[];

                    foreach (FluorineFx.ASObject zombie in zombies)
                    {
                        Faster.Entity.PlantInfo plant = new Faster.Entity.PlantInfo();
                        if (zombie.ContainsKey("id"))
                        {
                            plant.PlantID = Convert.ToInt32(zombie["id"]);
                        }
                        else if (zombie.ContainsKey("hp"))
                        {
                            plant.PlantHP = Convert.ToDouble(zombie["hp"]);
                        }
                        else if (zombie.ContainsKey("hp_max"))
                        {
                            plant.PlantHP = Convert.ToDouble(zombie["hp_max"]);
                        }
                        else if (zombie.ContainsKey("grade"))
                        {
                            plant.PlantLevel = Convert.ToInt32(zombie["grade"]);
                        }
                    }
                }
                if(response.ContainsKey("awards_key"))
                {
                    reward = response["awards_key"].ToString();
                }
                if (response.ContainsKey("description"))
                {
                    description = response["description"].ToString();
                }
                
                // A non-empty awards key is the only sign of a won challenge. The 300 ms pause
                // comes before the separate lottery call that turns the key into items.
                if (reward != "")
                {
                    System.Threading.Thread.Sleep(300);
                    List<Faster.Entity.PropsInfo> props = this.GetChallengeLotteryEx(reward);
                    int count = 0;
                    // The success text is added before the first item, and a comma separates the
                    // rest. If the lottery returns no items, no success text is added, but the
                    // challenge still counts as won below.
                    foreach (Faster.Entity.PropsInfo prop in props)
                    {
                        if (count == 0)
                        {
                            result += "成功,获得物品:";
                        }
                        else
                        {
                            result += ",";
                        }
                        
                        // Each won item is counted under a source chosen by hole type. The three
                        // dark types go to Dark, and PersonalHole, HightPersonalHole and
                        // SuperPersonalHole go to Private. Every other type goes to Public.
                        if (hole.Type == Faster.Entity.HoleType.DarkHole
                            || hole.Type == Faster.Entity.HoleType.SuperDarkHole
                            || hole.Type == Faster.Entity.HoleType.HightDarkHole)
                        {
                            GoodsCounter.Instance.AddGoods(GoodsFromType.Dark, prop,User);
                        }
                        else if (hole.Type == Faster.Entity.HoleType.PersonalHole
                            || hole.Type == Faster.Entity.HoleType.HightPersonalHole
                            || hole.Type == Faster.Entity.HoleType.SuperPersonalHole)
                        {
                            GoodsCounter.Instance.AddGoods(GoodsFromType.Private, prop,User);
                        }
                        else
                        {
                            GoodsCounter.Instance.AddGoods(GoodsFromType.Public, prop,User);
                        }

                        result += PropsBaike.Instance.GetPropName(prop.ID) + "(" + prop.Number + ")";
                        count++;
                    }
                    result = result + "!";

                    // Counters change only on a win. Example: LeftHuntingTimes 10, Money 2000 and
                    // NeedMoney 500 become 9 and 1500, and today's hunting count rises by one.
                    User.Settings.HuntingSeting.TodayHuntingTimes += 1;
                    User.LeftHuntingTimes -= 1;
                    User.Money -= hole.NeedMoney;
                    
                    executeResult.IsSuccess = true;
                    executeResult.Hunting = 1;

                    return executeResult;
                }
                else
                {
                    // An empty or missing awards key is a loss; Log carries the server's
                    // description, or an empty string if none came.
                    result = result + "失败";
                    executeResult.IsSuccess = false;
                    executeResult.Hunting = -1;
                    executeResult.Log = description;
                    return executeResult;
                }
            }
            else
            {
                result = result + ",出错了!";
                executeResult.IsSuccess = false;
                executeResult.Hunting = -1;
                return executeResult;
            }
        }

        /// <summary>
        /// Posts api.reward.lottery with the awards key as its only string argument, and reads the
        /// "tools" array of the reply. Each tool becomes a PropsInfo with its amount and id. Tools
        /// without a positive id are dropped. A null reply or a reply without "tools" gives an
        /// empty list, never null.
        /// </summary>
        public List<Faster.Entity.PropsInfo> GetChallengeLotteryEx(string key)
        {
            Faster.GameUtility.AMFPostData amfPostData = new Faster.GameUtility.AMFPostData(Faster.GameUtility.AMFType.AMF3, 0, 1);
            amfPostData.AddTargetAndResponse("api.reward.lottery", "/1");
            Faster.GameUtility.AMFPostDataBody body = new Faster.GameUtility.AMFPostDataBody(Faster.GameUtility.DataType.Array, 1);
            body.AddData(Faster.GameUtility.DataType.String, key);
            amfPostData.AddBody(body);

            byte[] requestBuffer = amfPostData.Message.ToArray();
            FluorineFx.IO.AMFMessage amfResponse = RequestHelper.PostRequestEx(User.UserDomain + "/pvz/amf/", User.Cookies, requestBuffer);

            List<Faster.Entity.PropsInfo> props = new List<Faster.Entity.PropsInfo>();
            if (amfResponse != null)
            {
                FluorineFx.ASObject response = amfResponse.Bodies[0].Content as FluorineFx.ASObject;
                if (response.ContainsKey("tools"))
                {
                    object[] propItems = response["tools"] as object[];

                    foreach (FluorineFx.ASObject propItem in propItems)
                    {
                        Faster.Entity.PropsInfo prop = new Faster.Entity.PropsInfo();

                        if (propItem.ContainsKey("amount"))
                        {
                            prop.Number = Convert.ToInt32(propItem["amount"]);
                        }

                        if (propItem.ContainsKey("id"))
                        {
                            prop.ID = Convert.ToInt32(propItem["id"]);
                        }
                        if (prop.ID > 0)
                        {
                            props.Add(prop);
                        }
                    }
                }
            }
            return props;
        }

        /// <summary>
        /// Posts api.apiorganism.refreshHp with the plant ID and bottle ID, then converts the reply
        /// body to a double. A value of 2.0 or more is taken as the plant's new HP. A smaller value
        /// makes the method estimate HP locally from the bottle ID. Any conversion exception gives
        /// false, and so does a null reply.
        /// </summary>
        public bool UseBlood(Faster.Entity.PlantInfo plant, int bottlesID)
        {
            Faster.GameUtility.AMFPostData amfPostData = new AMFPostData(AMFType.AMF3, 0, 1);
            amfPostData.AddTargetAndResponse("api.apiorganism.refreshHp", "/1");
            AMFPostDataBody body = new AMFPostDataBody(DataType.Array, 2);

            body.AddData(DataType.Number, plant.PlantID.ToString());
            body.AddData(DataType.Number, bottlesID.ToString());
            amfPostData.AddBody(body);
            byte[] requestBuffer = amfPostData.Message.ToArray();
            FluorineFx.IO.AMFMessage amfResponse = RequestHelper.PostRequestEx(User.UserDomain + "/pvz/amf/", User.Cookies, requestBuffer);

            List<Faster.Entity.PropsInfo> lotterys = new List<Faster.Entity.PropsInfo>();
            if (amfResponse != null)
            {
                try
                {
                    double newLife = Convert.ToDouble(amfResponse.Bodies[0].Content);
                    // Local estimate by bottle ID: 15 sets HP to max, 14 adds half of max, and 13
                    // adds 30% of max; any other ID returns false without changing HP. Example:
                    // max 1000 and HP 400 with bottle 14 give 900. HP 700 would give 1200, which
                    // is capped to 1000. The cap applies only when max is above zero.
                    if (newLife < 2.0)
                    {
                        if (bottlesID == 15)
                        {
                            plant.PlantHP = plant.PlantMaxHP;
                        }
                        else if(bottlesID == 14)
                        {
                            plant.PlantHP = plant.PlantHP + (plant.PlantMaxHP * 0.5);
                            if (plant.PlantHP > plant.PlantMaxHP && plant.PlantMaxHP > 0)
                            {
                                plant.PlantHP = plant.PlantMaxHP;
                            }
                        }
                        else if (bottlesID == 13)
                        {
                            plant.PlantHP = plant.PlantHP + (plant.PlantMaxHP * 0.3);
                            if (plant.PlantHP > plant.PlantMaxHP && plant.PlantMaxHP > 0)
                            {
                                plant.PlantHP = plant.PlantMaxHP;
                            }
                        }
                        else
                        {
                            return false;
                        }

                        return true;
                    }

                    plant.PlantHP = newLife;
                    return true;
                }
                catch
                {
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// 使用挑战书
        /// </summary>
        /// <param name="propsID">挑战书ID</param>
        /// <returns></returns>
        public bool UseChallengebooks(int propsID)
        {
            // Posts api.tool.useOf with the prop ID and a quantity of 1. An "effect" key in the
            // reply means success. Prop 7 adds five remaining hunts and prop 6 adds one; any other
            // ID succeeds without touching the counter.
            Faster.GameUtility.AMFPostData amfPostData = new AMFPostData(AMFType.AMF3, 0, 1);
            amfPostData.AddTargetAndResponse("api.tool.useOf", "/1");
            AMFPostDataBody body = new AMFPostDataBody(DataType.Array, 2);

            body.AddData(DataType.Number, propsID.ToString());
            body.AddData(DataType.Number, "1");
            amfPostData.AddBody(body);
            byte[] requestBuffer = amfPostData.Message.ToArray();
            FluorineFx.IO.AMFMessage amfResponse = RequestHelper.PostRequestEx(User.UserDomain + "/pvz/amf/", User.Cookies, requestBuffer);

            List<Faster.Entity.PropsInfo> lotterys = new List<Faster.Entity.PropsInfo>();
            if (amfResponse != null)
            {
                FluorineFx.ASObject response = amfResponse.Bodies[0].Content as FluorineFx.ASObject;
                if (response.ContainsKey("effect"))
                {
                    if (propsID == 7)
                    {
                        User.LeftHuntingTimes += 5;
                    }
                    else if (propsID == 6)
                    {
                        User.LeftHuntingTimes += 1;
                    }

                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Posts api.cave.useTimesands with the friend ID (IsSinaUser accounts only) followed by
        /// the hole ID. friend is read only for those accounts, so it may be null for others.
        /// Success requires an "open_id" key in the reply whose text is not empty.
        /// </summary>
        public bool UseTimesands(long holeid, Faster.Entity.FriendInfo friend)
        {
            bool isSinaUser = User.IsSinaUser();
            Faster.GameUtility.AMFPostData amfPostData = new Faster.GameUtility.AMFPostData(Faster.GameUtility.AMFType.AMF3, 0, 1);
            amfPostData.AddTargetAndResponse("api.cave.useTimesands", "/1");
            Faster.GameUtility.AMFPostDataBody body = new Faster.GameUtility.AMFPostDataBody(Faster.GameUtility.DataType.Array, isSinaUser ? 2 : 1);
            if (isSinaUser)
            {
                body.AddData(Faster.GameUtility.DataType.Number, friend.FriendID.ToString());
            }
            body.AddData(Faster.GameUtility.DataType.Number, holeid.ToString());
            amfPostData.AddBody(body);
            byte[] requestBuffer = amfPostData.Message.ToArray();
            FluorineFx.IO.AMFMessage amfResponse = RequestHelper.PostRequestEx(User.UserDomain + "/pvz/amf/", User.Cookies, requestBuffer);

            List<Faster.Entity.PropsInfo> lotterys = new List<Faster.Entity.PropsInfo>();
            if (amfResponse != null)
            {
                FluorineFx.ASObject response = amfResponse.Bodies[0].Content as FluorineFx.ASObject;
                if (response.ContainsKey("open_id"))
                {
                    return response["open_id"].ToString() != "";
                }
            }
            return false;
        }

        /// <summary>
        /// Returns a log string of bottle attempts, empty when all three auto flags are off or
        /// nothing was tried. Only main plants known to User with StayAt &lt;= 0 are considered.
        /// For each one the big, mid and small bottles are checked in that order, each gated by its
        /// own flag and percent threshold.
        /// </summary>
        public string CheckUseBlood(Faster.Entity.HoleSettingInfo holeSetting)
        {
            string result = "";
            if (!User.Settings.HuntingSeting.AutoUseBigBottles
                && !User.Settings.HuntingSeting.AutoUseMidBottles
                && !User.Settings.HuntingSeting.AutoUseSmallBottles)
            {
                return result;
            }

            foreach (Faster.Entity.PlantInfo plant in holeSetting.MainPlant)
            {
                Faster.Entity.PlantInfo plantInfo = User.GetPlantInfo(plant.PlantID);
                if (plantInfo != null
                    && plantInfo.StayAt <= 0)
                {     
                    // A successful big bottle skips the mid and small checks through continue. A
                    // failed big bottle falls through to them. Because UseBlood raises plantInfo's
                    // HP in place, the mid and small checks read the new percent. Example: with
                    // thresholds 30, 50 and 70 and a plant at 40, big is skipped, mid is tried,
                    // and small runs only if the new percent is still below 70.
                    if (User.Settings.HuntingSeting.AutoUseBigBottles
                        && plantInfo.GetHPPercent() < User.Settings.HuntingSeting.BigBottlesPercent)
                    {
                        if (UseBlood(plantInfo, 15))
                        {
                            User.Settings.HuntingSeting.TodayUseBloodTimes += 1;

                            result += string.Format("{0}({1})使用高级血瓶成功,", plantInfo.PlantName, plantInfo.PlantLevel);
                            // The pause of Settings.WaitTimes follows every bottle attempt,
                            // success or failure, which spaces out the server calls.
                            System.Threading.Thread.Sleep(User.Settings.WaitTimes);
                            continue;
                        }
                        else
                        {
                            result += string.Format("{0}({1})使用高级血瓶失败,", plantInfo.PlantName, plantInfo.PlantLevel);
                            System.Threading.Thread.Sleep(User.Settings.WaitTimes);
                        }
                    }

                    if (User.Settings.HuntingSeting.AutoUseMidBottles
                        && plantInfo.GetHPPercent() < User.Settings.HuntingSeting.MidBottlesPercent)
                    {
                        if (UseBlood(plantInfo, 14))
                        {
                            User.Settings.HuntingSeting.TodayUseBloodTimes += 1;
                            result += string.Format("{0}({1})使用中级血瓶成功,", plantInfo.PlantName, plantInfo.PlantLevel);
                        }
                        else
                        {
                            result += string.Format("{0}({1})使用中级血瓶失败,", plantInfo.PlantName, plantInfo.PlantLevel);
                        }
                        System.Threading.Thread.Sleep(User.Settings.WaitTimes);
                    }

                    if (User.Settings.HuntingSeting.AutoUseSmallBottles
                        && plantInfo.GetHPPercent() < User.Settings.HuntingSeting.SmallBottlesPercent)
                    {
                        if (UseBlood(plantInfo, 13))
                        {
                            User.Settings.HuntingSeting.TodayUseBloodTimes += 1;
                            result += string.Format("{0}({1})使用低级血瓶成功,", plantInfo.PlantName, plantInfo.PlantLevel);
                        }
                        else
                        {
                            result += string.Format("{0}({1})使用低级血瓶失败,", plantInfo.PlantName, plantInfo.PlantLevel);
                        }
                        System.Threading.Thread.Sleep(User.Settings.WaitTimes);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Packs plants greedily into User.OpenCaveGrid units of width. Main plants are taken first
        /// in their listed order, then backup plants. A plant that does not fit is skipped, but a
        /// narrower one later may still fit. Example: grid 5 and widths 2, 2, 2, 1 take the first
        /// two (4), skip the third (6 &gt; 5) and take the fourth (5). The out values report the
        /// main count, the backup count and the width used.
        /// </summary>
        public List<Faster.Entity.PlantInfo> GetHuntingPlant(Faster.Entity.HoleSettingInfo holeSetting, out int mainplantcount, out int backupplantcount, out int usereduseGrid)
        {
            List<Faster.Entity.PlantInfo> plants = new List<Faster.Entity.PlantInfo>();
            int usedGrid = 0;
            // The initial 1 is always overwritten by the plant's width before it is used.
            int plantGrid = 1;
            Faster.Entity.PlantInfo lastestPlant = null;
            int usedMainPlantCount = 0;
            int usedBackupPlantCount = 0;

            foreach (Faster.Entity.PlantInfo plant in holeSetting.MainPlant)
            {
                // A main plant must be at home and known to User with HP of at least 1. When
                // EnableExitFightingBlood is on, its HP percent must also reach ExitFightingBlood.
                if (User.IsPlantStayAtHome(plant.PlantID))
                {
                    lastestPlant = User.GetPlantInfo(plant.PlantID);
                    if (lastestPlant == null || lastestPlant.PlantHP < 1)
                    {
                        continue;
                    }

                    if (User.Settings.HuntingSeting.EnableExitFightingBlood && lastestPlant.GetHPPercent() < User.Settings.HuntingSeting.ExitFightingBlood)
                    {
                        continue;
                    }

                    plantGrid = PlantBaike.Instance.GetPlantWidth(lastestPlant.PlantType);

                    if (usedGrid + plantGrid <= User.OpenCaveGrid)
                    {
                        plants.Add(lastestPlant);
                        usedGrid += plantGrid;
                        usedMainPlantCount ++;
                    }
                }
            }

            // Backup plants are looked at only while some grid width is left.
            if (usedGrid < User.OpenCaveGrid)
            {
                // Replaces each non-null backup entry in the caller's holeSetting with the user's
                // current plant object. An entry not found becomes null and is skipped below.
                for (int i = 0; i < holeSetting.BackupPlant.Count; i++)
                {
                    if (holeSetting.BackupPlant[i] != null)
                    {
                        holeSetting.BackupPlant[i] = User.GetPlantInfo(holeSetting.BackupPlant[i].PlantID);
                    }
                }

                // A failing sort is ignored, and the loop then runs over the list as it stands.
                try
                {
                    holeSetting.BackupPlant.Sort(PlantHelper.SortBackupPlantByLevel);
                }
                catch
                { }

                // Backup plants need HP of at least 1 and must be at home, but the
                // ExitFightingBlood check applies only to main plants.
                foreach (Faster.Entity.PlantInfo plant in holeSetting.BackupPlant)
                {
                    if (plant != null)
                    {
                        lastestPlant = User.GetPlantInfo(plant.PlantID);
                        if (lastestPlant == null || lastestPlant.PlantHP < 1)
                        {
                            continue;
                        }

                        if (User.IsPlantStayAtHome(plant.PlantID))
                        {
                            plantGrid = PlantBaike.Instance.GetPlantWidth(lastestPlant.PlantType);

                            if (usedGrid + plantGrid <= User.OpenCaveGrid)
                            {
                                plants.Add(lastestPlant);
                                usedGrid += plantGrid;
                                usedBackupPlantCount++;
                            }
                        }
                    }
                }
            }

            mainplantcount = usedMainPlantCount;
            backupplantcount = usedBackupPlantCount;
            usereduseGrid = usedGrid;

            return plants;
        }

        /// <summary>
        /// Posts api.apiorganism.qualityUp with the plant ID. A null reply, or one without
        /// "quality_name", throws an Exception carrying the message text. The returned value is
        /// true when the new quality name differs from the plant's previous one. PlantQuality is
        /// overwritten with the new name in both cases.
        /// </summary>
        public bool QualityUp(Faster.Entity.PlantInfo plant)
        {
            Faster.GameUtility.AMFPostData amfPostData = new AMFPostData(AMFType.AMF3, 0, 1);
            amfPostData.AddTargetAndResponse("api.apiorganism.qualityUp", "/1");
            AMFPostDataBody body = new AMFPostDataBody(DataType.Array, 1);

            body.AddData(DataType.Number, plant.PlantID.ToString());
            amfPostData.AddBody(body);
            byte[] requestBuffer = amfPostData.Message.ToArray();
            FluorineFx.IO.AMFMessage amfResponse = RequestHelper.PostRequestEx(User.UserDomain + "/pvz/amf/", User.Cookies, requestBuffer);
            FluorineFx.ASObject response;
            if (amfResponse != null)
            {
                response = amfResponse.Bodies[0].Content as FluorineFx.ASObject;
                
                if (!response.ContainsKey("quality_name") )
                {
                    throw new Exception("品质刷新书不足,或者出错了!");
                }
            }
            else
            {
                throw new Exception("品质刷新书不足,或者出错了!");
            }

            bool result = response["quality_name"].ToString() != plant.PlantQuality;

            plant.PlantQuality = response["quality_name"].ToString();

            return result;
        }

        public bool Eat(int eaterID,int foodids,int propid ,int zhenqian)
        {
            Faster.GameUtility.AMFPostData amfPostData = new AMFPostData(AMFType.AMF3, 0, 1);
            amfPostData.AddTargetAndResponse("api.tool.synthesis", "/1");
            AMFPostDataBody body = new AMFPostDataBody(DataType.Array, 4); //Array

            body.AddData(DataType.Number, eaterID.ToString());
            body.AddData(DataType.Number, foodids.ToString());
            body.AddData(DataType.Number, propid.ToString());
            body.AddData(DataType.Number, zhenqian.ToString());
            amfPostData.AddBody(body);

            byte[] requestBuffer = amfPostData.Message.ToArray();
            FluorineFx.IO.AMFMessage amfResponse = RequestHelper.PostRequestEx(User.UserDomain + "/pvz/amf/", User.Cookies, requestBuffer);
            if (amfResponse != null)
            {
                FluorineFx.ASObject response = amfResponse.Bodies[0].Content as FluorineFx.ASObject;
                if (response.ContainsKey("fight"))
                {
                    double newFight = Utility.ToDouble(response["fight"].ToString(), 0);
                    if(newFight == 0)
                        return false;
                    return true;
                }
                return false;
            }

            return false;
        }

    }
}
