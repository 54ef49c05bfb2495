/*
 * Keeps a running in-memory total of income for each user and friend pair, shared across the whole
 * process. One instance is created lazily through Instance. AddIncome adds to a two-level
 * dictionary keyed by user ID and then friend ID, and GetIncome reads from it. Both take the same
 * lock that guards creation. The IncomeType argument plays no part in the keys, so every type adds
 * to one sum per pair.
 */
using System.Collections.Generic;

namespace Faster.GameBLL
{
    public class FriendIncomeCounter
    {

        /// <summary>
        /// Stays null until Instance is first read.
        /// </summary>
        private static FriendIncomeCounter _Instance = null;
        /// <summary>
        /// Guards both the one-time creation in Instance and every read or write of moneyList.
        /// </summary>
        private static readonly object locker = new object();

        public static FriendIncomeCounter Instance
        {
            get
            {
                // The unlocked check returns quickly once the instance exists; the second check
                // inside the lock stops two racing threads from both creating one.
                if (_Instance != null)
                {
                    return _Instance;
                }
                else
                {
                    lock (locker)
                    {
                        if (_Instance == null)
                        {
                            _Instance = new FriendIncomeCounter();
                        }
                        return _Instance;
                    }
                }
            }
        }

        /// <summary>
        /// UserID-FriendID-Money
        /// </summary>
        Dictionary<long, Dictionary<long, int>> moneyList;

        /// <summary>
        /// Private, so Instance is the only way to get the counter.
        /// </summary>
        private FriendIncomeCounter()
        {
            moneyList = new Dictionary<long, Dictionary<long, int>>();
        }

        public void AddIncome(long userid, long friend, IncomeType type, int income)
        {
            lock (locker)
            {
                // Sums accumulate per pair: AddIncome(1, 2, t, 5) creates user 1 with {2: 5}, and
                // a later AddIncome(1, 2, t, 3) makes it 8.
                if (moneyList.ContainsKey(userid))
                {
                    if (moneyList[userid].ContainsKey(friend))
                    {
                        moneyList[userid][friend] += income;
                    }
                    else
                    {
                        moneyList[userid].Add(friend, income);
                    }
                }
                else
                {
                    Dictionary<long, int> list = new Dictionary<long, int>();
                    list.Add(friend, income);
                    moneyList.Add(userid, list);
                }
            }
        }

        public int GetIncome(long userid, long friend, IncomeType type)
        {
            lock (locker)
            {
                // An unknown user or friend reads as 0, the same as a pair whose recorded total is
                // zero.
                if (!moneyList.ContainsKey(userid))
                {
                    return 0;
                }
                if (!moneyList[userid].ContainsKey(friend))
                {
                    return 0;
                }
                return moneyList[userid][friend];
            }
        }
    }
}
