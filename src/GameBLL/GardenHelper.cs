/*
 * Reads the garden XML from the server into a GardenInfo held by either the current user or one of
 * their friends. It rebuilds that garden's plant list and works out whether any plant can be
 * watered, fertilized or harvested. User must be set before GetGardeInfo is called. The
 * garden-wide flags are cleared first and then set true by any plant that meets the condition.
 * Each plant's name, size and output are then replaced with the entry from PlantBaike when one
 * exists.
 */
using System;
using System.Collections.Generic;
using Faster.Entity;
using Faster.WinPvZ.Entity;
using System.Xml;
using Faster.GameUtility;
using FluorineFx;

namespace Faster.GameBLL
{
    public class GardenHelper
    {
        public GardenHelper()
        {
        }
        /// <summary>
        /// Must be assigned before GetGardeInfo runs, which reads UserID and the friend list from
        /// it without a null check.
        /// </summary>
        private UserInfo _user;
        /// <summary>
        /// 用户信息
        /// </summary>
        public UserInfo User
        {
            get { return _user; }
            set { _user = value; }
        }
        /// <summary>
        /// 获取花园信息
        /// </summary>
        public GardenInfo GetGardeInfo(string xml, long gardenid)
        {
            // A gardenid equal to the user's own ID selects User.Garden. Any other ID must match a
            // friend, or the method returns null without changing anything.
            GardenInfo garden = null;

            //garden
            if (gardenid == User.UserID)
            {
                if (User.Garden == null)
                {
                    User.Garden = new GardenInfo();
                }
                garden = User.Garden;
            }
            else
            {
                FriendInfo friend = User.GetFriendInfo(gardenid);
                if (friend == null)
                {
                    return null;
                }
                else
                {
                    if (friend.Garden == null)
                    {
                        friend.Garden = new GardenInfo();
                    }
                    garden = friend.Garden;
                }
            }

            // The GardenInfo stored on the user or friend is reused and its plant list emptied, so
            // each call replaces the plants instead of appending to them.
            if (garden.Plants == null)
            {
                garden.Plants = new List<PlantInfo>();
            }
            else
            {
                garden.Plants.Clear();
            }

            // Cleared here so the flags reflect only this document; the plant loop below can only
            // set them back to true.
            garden.CanWarting = false;
            garden.CanFertilize = false;
            garden.CanGain = false;
            garden.OwnerID = gardenid;

            XmlDocument doc = new XmlDocument();
            // With a null resolver, XmlDocument does not fetch external DTDs or entities named in
            // the incoming XML.
            doc.XmlResolver = null;
            doc.LoadXml(xml);
            // The document must contain /root/garden, because the attribute loop uses root
            // directly.
            XmlNode root = doc.SelectSingleNode("/root/garden");
            #region 花园信息
            //花园信息
            for (int i = 0; i < root.Attributes.Count; i++)
            {
                if (root.Attributes[i].Name == "am")
                {
                    //花园格子数
                    garden.LandNumber = Utility.ToInt32(root.Attributes[i].Value, 0);
                }
                else if (root.Attributes[i].Name == "purse")
                {
                    //当前好友偷到的金钱
                    garden.Purse = (int)Utility.ToDouble(root.Attributes[i].Value, 0);
                }
            }
            //获取植物
            XmlNodeList plantNodes = root.SelectNodes("ors/or");
            foreach (XmlNode node in plantNodes)
            {
                PlantInfo plant = new PlantInfo();
                for (int i = 0; i < node.Attributes.Count; i++)
                {
                    if (node.Attributes[i].Name == "id")
                    {
                        //植物实例ID
                        plant.PlantID = Convert.ToInt32(node.Attributes[i].Value);
                    }
                    else if (node.Attributes[i].Name == "pid")
                    {
                        //植物ID
                        plant.PlantType = Convert.ToInt32(node.Attributes[i].Value);
                    }
                    else if (node.Attributes[i].Name == "owid")
                    {
                        //拥有者ID
                        plant.OwnerID = Convert.ToInt64(node.Attributes[i].Value);
                    }
                    else if (node.Attributes[i].Name == "ou")
                    {
                        //产量
                        plant.PlantOutput = Convert.ToInt32(node.Attributes[i].Value);
                    }
                    else if (node.Attributes[i].Name == "it")
                    {
                        //是否能偷，或者收获 
                        //1-[能偷]0-[不能偷]
                        plant.CanGain = (node.Attributes[i].Value == "1");
                        // The same "it" value sets both CanGain (only when it is exactly "1") and
                        // the numeric GardenStat used by the harvest rule further down.
                        plant.GardenStat = Convert.ToInt32(node.Attributes[i].Value);

                    }
                    else if (node.Attributes[i].Name == "ow")
                    {
                        //拥有者名字
                        plant.OwnerName = node.Attributes[i].Value;
                    }
                    else if (node.Attributes[i].Name == "rt")
                    {
                        //剩余时间
                        double second = Convert.ToDouble(node.Attributes[i].Value);
                        plant.LeftSeconds = second;
                        // A positive remaining time yields NextGainTime = now + seconds. Otherwise
                        // the garden is marked harvestable only if "it" has already set CanGain,
                        // so this branch depends on "it" coming before "rt" in the attribute
                        // order.
                        if (second > 0)
                        {
                            plant.NextGainTime = System.DateTime.Now.AddSeconds(second);
                        }
                        else if (plant.CanGain)
                        {
                            garden.CanGain = true;
                        }
                    }
                }
                foreach (XmlNode child in node.ChildNodes)
                {
                    if (child.Name == "position")
                    {
                        // The first attribute's name decides the mapping. With <position lx="5"
                        // ly="3"/>, X=5 and Y=3. If the first name is anything other than "lx",
                        // the first value is taken as Y and the second as X.
                        if (child.Attributes != null && child.Attributes.Count > 0)
                        {
                            if ("lx" == child.Attributes[0].Name)
                            {
                                plant.X = Convert.ToInt32(child.Attributes[0].Value);
                                if (child.Attributes.Count > 1)
                                {
                                    plant.Y = Convert.ToInt32(child.Attributes[1].Value);
                                }
                            }
                            else
                            {
                                plant.Y = Convert.ToInt32(child.Attributes[0].Value);
                                if (child.Attributes.Count > 1)
                                {
                                    plant.X = Convert.ToInt32(child.Attributes[1].Value);
                                }
                            }
                        }
                    }
                    else if (child.Name == "state")
                    {
                        // Reset for each <state> node. The switch reads the time as it stands when
                        // "ty" is reached, so "ti" must come before "ty" for its value to count.
                        double time = 0;

                        for (int i = 0; i < child.Attributes.Count; i++)
                        {
                            if (child.Attributes[i].Name == "ti")
                            {
                                time = Convert.ToDouble(child.Attributes[i].Value);
                            }
                            else if (child.Attributes[i].Name == "ty")
                            {
                                // Type "1" is watering and "2" is fertilizing. For example, ti="0"
                                // ty="1" makes the plant and the garden waterable, while ti="60"
                                // ty="1" sets NextWartingTime to one minute from now.
                                switch (child.Attributes[i].Value)
                                {
                                    case "1":
                                        if (time > 0)
                                        {
                                            plant.NextWartingTime = System.DateTime.Now.AddSeconds(time);

                                            plant.CanWarting = false;
                                        }
                                        else
                                        {
                                            plant.CanWarting = true;
                                            garden.CanWarting = true;
                                        }

                                        break;
                                    case "2":
                                        if (time > 0)
                                        {
                                            plant.NextFertilizeTime = System.DateTime.Now.AddSeconds(time);
                                            plant.CanFertilize = false;
                                        }
                                        else
                                        {
                                            plant.CanFertilize = true;
                                            garden.CanFertilize = true;
                                        }
                                        break;
                                    // Other state types only pass an already-set plant CanGain up
                                    // to the garden.
                                    default: if (plant.CanGain == true) { garden.CanGain = true; } break;
                                }

                            }
                        }

                        // Harvest rule: a plant with GardenStat 1, or one owned by the current
                        // user, is harvestable when its remaining time is negative.
                        if (plant.GardenStat == 1 && plant.LeftSeconds < 0)
                        {
                            plant.CanGain = true;
                            garden.CanGain = true;
                        }
                        if (plant.OwnerID == User.UserID && plant.LeftSeconds < 0)
                        {
                            plant.CanGain = true;
                            garden.CanGain = true;
                        }
                    }
                }

                // The same rule is applied after all child nodes, so it also reaches plants that
                // have no <state> child.
                if (plant.GardenStat == 1 && plant.LeftSeconds < 0)
                {
                    plant.CanGain = true;
                    garden.CanGain = true;
                }
                if (plant.OwnerID == User.UserID && plant.LeftSeconds < 0)
                {
                    plant.CanGain = true;
                    garden.CanGain = true;
                }

                // The catalogue entry overwrites PlantOutput read from "ou". A plant type without
                // an entry keeps its XML values and is still added.
                PlantInfo baikePlant = PlantBaike.Instance.GetPlant(plant.PlantType);
                if (baikePlant != null)
                {
                    //补充
                    plant.PlantName = baikePlant.PlantName;
                    plant.PlantWidth = baikePlant.PlantWidth;
                    plant.PlantHeight = baikePlant.PlantHeight;
                    plant.PlantOutput = baikePlant.PlantOutput;
                }
                garden.Plants.Add(plant);
            }
            #endregion
            return garden;
        }
    }
}
