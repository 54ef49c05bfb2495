using System;
using System.Xml.Serialization;

namespace Faster.Entity
{
    /// <summary>
    /// 道具信息
    /// </summary>
    public class PropsInfo:IEquatable<PropsInfo>
    {
        /// <summary>
        /// ID
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// 物品ID
        /// </summary>
        public int PID { get; set; }

        /// <summary>
        /// 购买价格
        /// </summary>
        public double Price { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        [XmlIgnore]
        public string Name { get; set; }
        /// <summary>
        /// 类型
        /// </summary>
        [XmlIgnore]
        public int Type { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public int Number { get; set; }

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor. ID, PID, Price and Number are
        /// written; Name and Type are not.
        /// </summary>
        public PropsInfo()
        {
        }

        public PropsInfo(int id, int number)
        {
            this.ID = id;
            this.Number = number;
        }
        #region IEquatable<PropsInfo> 成员

        /// <summary>
        /// Items match by ID only, ignoring Number and Price. other must not be null.
        /// </summary>
        public bool Equals(PropsInfo other)
        {
            return this.ID == other.ID;
        }

        #endregion
    }
}
