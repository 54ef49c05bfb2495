/*
 * Defines the data for a single hole and for the per-hole hunting settings built on it. HoleInfo
 * carries the hole's identity plus runtime state that XmlSerializer skips, so only Type, Name,
 * HoleNumber and HoleID (written as an XML attribute) are saved. HoleSettingInfo wraps one
 * HoleInfo with plant lists, friends and numeric limits. Its constructor supplies defaults but
 * leaves HoleInfo null, and both Equals and ToString on the setting dereference it, so it must be
 * assigned first.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Faster.Entity
{
    /// <summary>
    /// Equality uses Type and HoleNumber only, so EqualityComparer&lt;HoleInfo&gt;.Default, as used
    /// by List&lt;HoleInfo&gt;.Contains and IndexOf, treats holes with different names or IDs as
    /// the same hole.
    /// </summary>
    public class HoleInfo : IEquatable<HoleInfo>
    {
        private HoleType type;
        private string name;
        private int holeNumber;
        private int zombieNumber;
        private long holeID;
        private int leftSeconds;
        private int otherLeftSeconds;
        private int needLevel;
        private int needMoney;
        public HoleType Type { get { return type; } set { type = value; } }
        public string Name { get { return name; } set { name = value; } }
        public int HoleNumber { get { return holeNumber; } set { holeNumber = value; } }
        /// <summary>
        /// The XmlIgnore properties from here through NeedMoney do not survive an XML save and load
        /// round trip; they come back as zero.
        /// </summary>
        [XmlIgnore]
        public int ZombieNumber { get { return zombieNumber; } set { zombieNumber = value; } }
        [XmlAttribute]
        public long HoleID { get { return holeID; } set { holeID = value; } }
        [XmlIgnore]
        public int LeftSeconds { get { return leftSeconds; } set { leftSeconds = value; } }
        [XmlIgnore]
        public int OtherLeftSeconds { get { return otherLeftSeconds; } set { otherLeftSeconds = value; } }
        [XmlIgnore]
        public int NeedLevel { get { return needLevel; } set { needLevel = value; } }
        [XmlIgnore]
        public int NeedMoney { get { return needMoney; } set { needMoney = value; } }
        /// <summary>
        /// Reads other's properties without a check, so other must be non-null.
        /// </summary>
        public bool Equals(HoleInfo other)
        {
            return this.Type == other.Type && this.HoleNumber == other.HoleNumber;
        }
        /// <summary>
        /// Builds a label from a type-specific prefix and HoleNumber minus a per-type offset, then
        /// a space and the name; for example a DarkHole numbered 25 gives 暗 followed by 1, while a
        /// PublicHole numbered 5 keeps 5 unchanged.
        /// </summary>
        public override string ToString()
        {
            string str = "";
            switch (this.Type)
            {
                case HoleType.DarkHole: str += "暗" + (this.HoleNumber - 24); break;
                case HoleType.PublicHole: str += "公" + this.HoleNumber; break;
                case HoleType.PersonalHole: str += "个" + (this.HoleNumber - 12); break;
                case HoleType.HightDarkHole: str += "高级暗" + (this.HoleNumber - 48); break;
                case HoleType.HightPublicHole: str += "高级公" + (this.HoleNumber - 21); break;
                case HoleType.HightPersonalHole: str += "高级个" + (this.HoleNumber - 33); break;
                case HoleType.SuperPublicHole: str += "超级公" + (this.HoleNumber - 42); break;
                case HoleType.SuperPersonalHole: str += "超级个" + (this.HoleNumber - 54); break;
                case HoleType.SuperDarkHole: str += "超级暗" + (this.HoleNumber - 105); break;
            }
            // A type not listed in the switch adds no prefix, so the result is just a space and
            // the name; a null Name adds nothing after the space.
            str += " " + this.Name;
            return str;
        }
    }

    /// <summary>
    /// Two settings are equal when their holes share a HoleNumber, whatever their HoleType, so
    /// settings for different hole types with the same number match each other.
    /// </summary>
    public class HoleSettingInfo : IEquatable<HoleSettingInfo>
    {
        private List<PlantInfo> mainPlant;
        private List<PlantInfo> backupPlant;
        private int difficulty;
        private bool isInUse;
        private int totalNumber;
        private int zombieStartNum;
        private int zombieEndNum;
        private int fightingLeastCount;
        private bool enableFightingLeastCount;
        private int fightingBackupLeastCount;
        private bool enableFightingBackupLeastCount;
        private int useTimesandsHours;
        private bool autoUseChallengeBook;
        private HoleInfo holeInfo;
        private List<FriendInfo> friends;

        private bool enableZombieNumber;

        private bool enableTotalNumber;

        private int todayHuntingTimes;

        private DateTime lastHuntingTime;

        private bool autoUseTimesands;

        /// <summary>
        /// Not set by the constructor; it must be assigned before Equals, ToString or the
        /// HuntingSetting lookups that read HoleInfo.HoleNumber are used.
        /// </summary>
        public HoleInfo HoleInfo { get { return holeInfo; } set { holeInfo = value; } }
        /// <summary>
        /// Unlike the two plant lists, Friends is left null by the constructor.
        /// </summary>
        public List<FriendInfo> Friends { get { return friends; } set { friends = value; } }
        public List<PlantInfo> MainPlant { get { return mainPlant; } set { mainPlant = value; } }
        public List<PlantInfo> BackupPlant { get { return backupPlant; } set { backupPlant = value; } }
        public int Difficulty { get { return difficulty; } set { difficulty = value; } }
        public bool IsInUse { get { return isInUse; } set { isInUse = value; } }

        public bool EnableZombieNumber { get { return this.enableZombieNumber; } set { this.enableZombieNumber = value; } }

        public bool EnableTotalNumber { get { return this.enableTotalNumber; } set { this.enableTotalNumber = value; } }

        public int TodayHuntingTimes { get { return this.todayHuntingTimes; } set { this.todayHuntingTimes = value; } }

        public DateTime LastHuntingTime { get { return this.lastHuntingTime; } set { this.lastHuntingTime = value; } }
        public int TotalNumber { get { return totalNumber; } set { totalNumber = value; } }
        public int ZombieStartNum { get { return zombieStartNum; } set { zombieStartNum = value; } }
        public int ZombieEndNum { get { return zombieEndNum; } set { zombieEndNum = value; } }
        public int FightingLeastCount { get { return fightingLeastCount; } set { fightingLeastCount = value; } }
        public bool EnableFightingLeastCount { get { return enableFightingLeastCount; } set { enableFightingLeastCount = value; } }
        public int FightingBackupLeastCount { get { return fightingBackupLeastCount; } set { fightingBackupLeastCount = value; } }
        public bool EnableFightingBackupLeastCount { get { return enableFightingBackupLeastCount; } set { enableFightingBackupLeastCount = value; } }
        public bool AutuUseTimesands { get { return autoUseTimesands; } set { autoUseTimesands = value; } }
        public int UseTimesandsHours { get { return useTimesandsHours; } set { useTimesandsHours = value; } }
        public bool AutoUseChallengeBook { get { return autoUseChallengeBook; } set { autoUseChallengeBook = value; } }
        /// <summary>
        /// Both this and other must carry a non-null HoleInfo.
        /// </summary>
        public bool Equals(HoleSettingInfo other)
        {
            return this.HoleInfo.HoleNumber == other.HoleInfo.HoleNumber;
        }
        /// <summary>
        /// Defaults are empty plant lists, difficulty 3, in use, total number 2, zombie range 3 to
        /// 7, fighting least count 1 enabled, backup least count 8 with its flag left false, and 1
        /// for UseTimesandsHours. Every other bool is false, every other number zero, and
        /// LastHuntingTime is DateTime.MinValue.
        /// </summary>
        public HoleSettingInfo()
        {
            mainPlant = new List<PlantInfo>();
            backupPlant = new List<PlantInfo>();
            difficulty = 3;
            isInUse = true;
            totalNumber = 2;
            zombieStartNum = 3;
            zombieEndNum = 7;
            fightingLeastCount = 1;
            enableFightingLeastCount = true;
            fightingBackupLeastCount = 8;
            useTimesandsHours = 1;
        }
        /// <summary>
        /// Delegates to the hole's label, so a setting displays the same as its HoleInfo.
        /// </summary>
        public override string ToString()
        {
            return this.HoleInfo.ToString();
        }
    }

}
