/*
 * Keeps in-memory running totals of what each account has gained: money, medals, experience,
 * plantings, and hunt results. Callers pass CounterHelper.Instance a CounterData of new amounts
 * through AddData, which merges them into that account's entry, and read the totals back with
 * GetData. Accounts are told apart by user ID together with domain.
 */
using System.Collections.Generic;
using Faster.Entity;

namespace Faster.WinPvZ.GameBLL
{
    #region CounterData

    /// <summary>
    /// 统计数据
    /// </summary>
    public class CounterData
    {
        private int money;
        /// <summary>
        /// 获得余额
        /// </summary>
        public int Money
        {
            get { return money; }
            set { money = value; }
        }

        private int honour;
        /// <summary>
        /// 获得勋章
        /// </summary>
        public int Honor
        {
            get { return honour; }
            set { honour = value; }
        }

        private int experience;
        /// <summary>
        /// 获得经验
        /// </summary>
        public int Experience
        {
            get { return experience; }
            set { experience = value; }
        }

        private int planting;
        /// <summary>
        /// 种植植物成功次数
        /// </summary>
        public int Planting
        {
            get { return planting; }
            set { planting = value; }
        }

        private int hunting_success;
        /// <summary>
        /// 狩猎成功次数
        /// </summary>
        public int HuntingSuccess
        {
            get { return hunting_success; }
            set { hunting_success = value; }
        }

        private int hunting_faild;
        /// <summary>
        /// 狩猎失败次数
        /// </summary>
        public int HuntingFaild
        {
            get { return hunting_faild; }
            set { hunting_faild = value; }
        }
    }

    #endregion

    /// <summary>
    /// 计数器操作类
    /// </summary>
    public class CounterHelper
    {
        /// <summary>
        /// Instance creates the shared object lazily behind a double-checked lock, so concurrent
        /// first calls still receive one object. The public constructor can still make separate
        /// pools that are not shared.
        /// </summary>
        private static CounterHelper instance = null;
        private static readonly object syncRoot = new object();

        /// <summary>
        /// 单件模型
        /// </summary>
        public static CounterHelper Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                            instance = new CounterHelper();
                    }
                }
                return instance;
            }
        }

        /// <summary>
        /// 记录的数据
        /// </summary>
        private Dictionary<string, CounterData> m_pool;

        /// <summary>
        /// 构造函数
        /// </summary>
        public CounterHelper()
        {
            m_pool = new Dictionary<string, CounterData>();
        }

        /// <summary>
        /// 添加一条记录
        /// </summary>
        /// <param name="user"></param>
        /// <param name="data"></param>
        public void AddData(UserInfo user, CounterData data)
        {
            // The key joins ID and domain with "#"; for example, user 42 on domain d gives "42#d",
            // so the same ID on two domains keeps separate totals.
            string key = "" + user.UserID + "#" + user.UserDomain;
            if (m_pool.ContainsKey(key))
            {
                CounterData cache = m_pool[key];
                cache.Experience += data.Experience;
                cache.Honor += data.Honor;
                cache.HuntingFaild += data.HuntingFaild;
                cache.HuntingSuccess += data.HuntingSuccess;
                cache.Money += data.Money;
                cache.Planting += data.Planting;
            }
            else
            {
                // The first CounterData for a key is stored as given, not copied, so later AddData
                // calls for that key add into the caller's object.
                m_pool.Add(key, data);
            }
        }

        /// <summary>
        /// 取得用户记录
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        public CounterData GetData(UserInfo user)
        {
            string key = "" + user.UserID + "#" + user.UserDomain;
            if (m_pool.ContainsKey(key))
            {
                return m_pool[key];
            }
            // An unknown user gets a fresh all-zero CounterData that is not stored, so changing it
            // has no effect on the pool.
            return new CounterData();
        }
    }
}
