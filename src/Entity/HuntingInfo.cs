/*
 * Holds hunting data for one owner and the global hunting settings that tie the per-hole settings
 * together. HuntingInfo is a list of holes with a lookup by number. HuntingSetting keeps a list of
 * HoleSettingInfo plus limits for fights, timesands and blood bottles, daily counters and last-use
 * times. Its lookup and removal are keyed on the hole number inside each setting's HoleInfo. Both
 * constructors create empty lists, so a lookup on a fresh instance returns null rather than
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Faster.Entity
{
    public class HuntingInfo
    {
        private List<HoleInfo> holes;
        private HoleType type;
        private long ownerID;

        public List<HoleInfo> Holes { get { return holes; } set { holes = value; } }
        public HoleType Type { get { return type; } set { type = value; } }
        /// <summary>
        /// Because OwnerID is XmlIgnore, XML serialization of a HuntingInfo writes only its holes
        /// and type.
        /// </summary>
        [XmlIgnore]
        public long OwnerID { get { return ownerID; } set { ownerID = value; } }
        /// <summary>
        /// Scans linearly and returns the first hole whose number matches, ignoring Type. Returns
        /// null when none matches, and throws if Holes has been set to null.
        /// </summary>
        public HoleInfo GetHoleInfo(int holeNumber)
        {
            foreach (HoleInfo item in this.Holes)
            {
                if (item.HoleNumber == holeNumber)
                {
                    return item;
                }
            }
            return null;
        }
        public HuntingInfo()
        {
            holes = new List<HoleInfo>();
        }
    }



    /// <summary>
    /// HoleSetting entries are matched by HoleInfo.HoleNumber alone, so every entry must have a
    /// non-null HoleInfo, and among duplicate numbers the earliest entry wins.
    /// </summary>
    public class HuntingSetting
    {
        private List<HoleSettingInfo> holeSetting;
        private bool enableFightingTotalNumber;
        private int fightingTotalNumber;

        private bool enableTotalTimesands;

        private int totalTimesands;

        private bool enableTotalBloodBottles;
        private int totalBloodBottles;

        private bool autoUseBigBottles;

        private int bigBottlesPercent;

        private bool autoUseMidBottles;

        private int midBottlesPercent;

        private bool autoUseSmallBottles;

        private int smallBottlesPercent;

        private bool enableExitFightingBlood;

        private bool enableOtherPlanting;

        private int otherPlantingBlood;

        private int exitFightingBlood;

        /// <summary>
        /// The daily counters and last-time stamps below are plain values with no reset logic in
        /// this class; they default to zero and DateTime.MinValue.
        /// </summary>
        private int todayTimesandsCount;

        private int todayHuntingTimes;

        private DateTime lastHuntingTime;
        private DateTime lastUseTimesandsTime;
        private int todayUseBloodTimes;
        private string eventUrl;

        public List<HoleSettingInfo> HoleSetting { get { return holeSetting; } set { holeSetting = value; } }
        public bool EnableFightingTotalNumber { get { return enableFightingTotalNumber; } set { enableFightingTotalNumber = value; } }
        public int FightingTotalNumber { get { return fightingTotalNumber; } set { fightingTotalNumber = value; } }
        public bool EnableTotalTimesands { get { return this.enableTotalTimesands; } set { this.enableTotalTimesands = value; } }
        public int TotalTimesands { get { return this.totalTimesands; } set { this.totalTimesands = value; } }
        public int TodayTimesandsCount { get { return this.todayTimesandsCount; } set { this.todayTimesandsCount = value; } }
        public bool EnableTotalBloodBottles { get { return enableTotalBloodBottles; } set { enableTotalBloodBottles = value; } }
        public int TotalBloodBottles { get { return totalBloodBottles; } set { totalBloodBottles = value; } }
        public bool AutoUseBigBottles { get { return this.autoUseBigBottles; } set { this.autoUseBigBottles = value; } }
        public int BigBottlesPercent { get { return this.bigBottlesPercent; } set { this.bigBottlesPercent = value; } }
        public bool AutoUseMidBottles { get { return this.autoUseMidBottles; } set { this.autoUseMidBottles = value; } }
        public int MidBottlesPercent { get { return this.midBottlesPercent; } set { this.midBottlesPercent = value; } }
        public bool AutoUseSmallBottles { get { return this.autoUseSmallBottles; } set { this.autoUseSmallBottles = value; } }
        public int SmallBottlesPercent { get { return this.smallBottlesPercent; } set { this.smallBottlesPercent = value; } }
        public bool EnableExitFightingBlood { get { return this.enableExitFightingBlood; } set { this.enableExitFightingBlood = value; } }
        public bool EnableOtherPlanting { get { return this.enableOtherPlanting; } set { this.enableOtherPlanting = value; } }
        public int OtherPlantingBlood { get { return this.otherPlantingBlood; } set { this.otherPlantingBlood = value; } }
        public int ExitFightingBlood { get { return this.exitFightingBlood; } set { this.exitFightingBlood = value; } }

        public int TodayHuntingTimes { get { return this.todayHuntingTimes; } set { this.todayHuntingTimes = value; } }

        public DateTime LastHuntingTime { get { return this.lastHuntingTime; } set { this.lastHuntingTime = value; } }

        public DateTime LastUseTimesandsTime { get { return this.lastUseTimesandsTime; } set { this.lastUseTimesandsTime = value; } }

        public int TodayUseBloodTimes { get { return todayUseBloodTimes; } set { todayUseBloodTimes = value; } }
        /// <summary>
        /// Returns the first setting whose hole number matches, or null if none does, scanning the
        /// whole list in the worst case.
        /// </summary>
        public HoleSettingInfo GetHoleSetting(int holeNumber)
        {
            foreach (HoleSettingInfo item in this.HoleSetting)
            {
                if (item.HoleInfo.HoleNumber == holeNumber)
                {
                    return item;
                }
            }
            return null;
        }
        /// <summary>
        /// Removes only the first setting with the given number and does nothing if none matches.
        /// </summary>
        public void RemoveHoleSetting(int holeNumber)
        {
            // The index is recorded and removal deferred until after the loop because changing a
            // List<T> while a foreach enumerates it throws InvalidOperationException.
            int index = 0;
            int rem = -1;
            foreach (HoleSettingInfo item in this.HoleSetting)
            {
                if (item.HoleInfo.HoleNumber == holeNumber)
                {
                    rem = index;
                    break;
                }
                index++;
            }
            if (rem > -1)
            {
                this.HoleSetting.RemoveAt(rem);
            }
        }
        /// <summary>
        /// Defaults are 20 fights, 4 timesands and 20 bottles, with the Enable flags for those
        /// totals left false. Big bottles are on at 30, mid bottles on at 50, small bottles at 80
        /// with their flag off, exit-fighting blood on at 30, and other-planting blood 70 with its
        /// flag off.
        /// </summary>
        public HuntingSetting()
        {
            HoleSetting = new List<HoleSettingInfo>();
            FightingTotalNumber = 20;
            TotalTimesands = 4;
            TotalBloodBottles = 20;
            AutoUseBigBottles = true;
            BigBottlesPercent = 30;
            AutoUseMidBottles = true;
            MidBottlesPercent = 50;
            SmallBottlesPercent = 80;
            EnableExitFightingBlood = true;
            OtherPlantingBlood = 70;
            ExitFightingBlood = 30;
        }

        /// <summary>
        /// Not set by the constructor, so it stays null until assigned.
        /// </summary>
        public string EventUrl { get { return eventUrl; } set { eventUrl = value; } }
    }

}
