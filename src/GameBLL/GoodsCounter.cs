/*
 * Keeps an in-memory tally of item quantities per player, per acquisition route and per item ID,
 * shared through a lazily created singleton. AddGoods sums quantities into a three-level
 * dictionary. GetGoods copies the counts for one route into new PropsInfo objects, or the counts
 * for every route when asked for Total. Clear removes a player's whole tally.
 */
using System.Collections.Generic;
using Faster.Entity;

namespace Faster.GameBLL
{
    public class GoodsCounter
    {
        #region 全局实例

        private static GoodsCounter _instance = null;
        private static readonly object _singletonLock = new object();
        /// <summary>
        /// Double-checked creation: the outer check skips the lock once the instance exists. The
        /// inner check stops two threads that both saw null from each building an instance.
        /// </summary>
        public static GoodsCounter Instance
        {
            get
            {
                if (_instance != null)
                {
                    return _instance;
                }
                else
                {
                    lock (_singletonLock)
                    {
                        if (_instance == null)
                        {
                            _instance = new GoodsCounter();
                        }
                        return _instance;
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// 物品计数器
        /// </summary>
        public GoodsCounter()
        {
            // Nesting is player key, then route, then item ID, then summed count.
            _goodsCountCol = new Dictionary<string, Dictionary<GoodsFromType, Dictionary<int, int>>>();
        }

        /// <summary>
        /// 每种途径获取物品的物品数量
        /// </summary>
        private Dictionary<string, Dictionary<GoodsFromType, Dictionary<int, int>>> _goodsCountCol;

        /// <summary>
        /// 添加物品
        /// </summary>
        /// <param name="type"></param>
        /// <param name="props"></param>
        /// <param name="user"></param>
        public void AddGoods(GoodsFromType type, PropsInfo props, UserInfo user)
        {
            // The player key joins UserID and UserDomain with an underscore, so user 42 in domain
            // "s1" becomes "42_s1". GetGoods and Clear build the key the same way, and all three
            // must stay in step.
            string userKey = user.UserID + "_" + user.UserDomain;
            if (_goodsCountCol.ContainsKey(userKey))
            {
                // Each missing level is created on first use, seeded with the item's Number. Later
                // adds for the same player, route and item sum onto it, so adding 3 and then 5
                // gives 8.
                if (_goodsCountCol[userKey].ContainsKey(type)) 
                {
                    // 存在GoodsFromType
                    if (_goodsCountCol[userKey][type].ContainsKey(props.ID))
                    {
                        // 存在物品
                        _goodsCountCol[userKey][type][props.ID] += props.Number;
                    }
                    else
                    {
                        // 物品ID不存在
                        _goodsCountCol[userKey][type].Add(props.ID, props.Number);
                    }
                }
                else
                {
                    // 物品类型不存在
                    Dictionary<int, int> propsIDCountCol = new Dictionary<int, int>();
                    propsIDCountCol.Add(props.ID, props.Number);
                    _goodsCountCol[userKey].Add(type, propsIDCountCol);
                }
            }
            else
            {
                // 玩家不存在
                Dictionary<int, int> propsIDCountCol = new Dictionary<int, int>();
                propsIDCountCol.Add(props.ID, props.Number);
                Dictionary<GoodsFromType, Dictionary<int, int>> goodsFromTypeCol = new Dictionary<GoodsFromType, Dictionary<int, int>>();
                goodsFromTypeCol.Add(type, propsIDCountCol);
                _goodsCountCol.Add(userKey, goodsFromTypeCol);
            }
        }

        /// <summary>
        /// 获取某用户的物品
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        public List<PropsInfo> GetGoods(UserInfo user, GoodsFromType type)
        {
            string userKey = user.UserID + "_" + user.UserDomain;
            List<PropsInfo> propsCol = new List<PropsInfo>();
            if (_goodsCountCol.ContainsKey(userKey))
            {
                // With Total, each route's entries are listed separately, so an item gained by two
                // routes appears twice rather than summed. For example, ID 7 with 2 from one route
                // and 4 from another yields two entries.
                if (type == GoodsFromType.Total)
                {
                    // 返回某用户全部物品
                    foreach (KeyValuePair<GoodsFromType, Dictionary<int, int>> item in _goodsCountCol[userKey])
                    {
                        foreach (KeyValuePair<int, int> typePropsItem in item.Value)
                        {
                            // The returned objects are new, with only ID and Number set, so
                            // editing them leaves the stored counts unchanged.
                            PropsInfo propsItem = new PropsInfo();
                            propsItem.ID = typePropsItem.Key;
                            propsItem.Number = typePropsItem.Value;
                            propsCol.Add(propsItem);
                        }
                    }
                }
                else
                {
                    // 返回某用户指定某物品
                    if (_goodsCountCol[userKey].ContainsKey(type))
                    {
                        foreach (KeyValuePair<int, int> item in _goodsCountCol[userKey][type])
                        {
                            PropsInfo props = new PropsInfo();
                            props.ID = item.Key;
                            props.Number = item.Value;
                            propsCol.Add(props);
                        }
                    }
                }
            }
            // An unknown player or route gives an empty list, not null.
            return propsCol;
        }

        /// <summary>
        /// 清空某用户的记录
        /// </summary>
        /// <param name="user"></param>
        public void Clear(UserInfo user)
        {
            string userKey = user.UserID + "_" + user.UserDomain;
            // Clearing a player with no tally does nothing.
            if (_goodsCountCol.ContainsKey(userKey))
            {
                _goodsCountCol.Remove(userKey);
            }
        }
    }
}
