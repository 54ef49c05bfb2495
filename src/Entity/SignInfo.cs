/*
 * Holds sign-in state: whether sign-in is done, plus two AtoolInfo lists, one of tools taken in
 * advance and one of daily tools.
 */
using System.Collections.Generic;

namespace Faster.Entity
{
    /// <summary>
    /// 签到信息类
    /// </summary>
    public class SignInfo
    {
        private bool _IsSign;
        /// <summary>
        /// Both lists stay null until assigned, because nothing in this class creates them.
        /// </summary>
        private List<AtoolInfo> _Tools;
        private List<AtoolInfo> _DayTools;

        /// <summary>
        /// 是否已签到
        /// </summary>
        public bool IsSign
        {
            get { return _IsSign; }
            set { _IsSign = value; }
        }

        /// <summary>
        /// 带领的提前领取道具列表
        /// </summary>
        public List<AtoolInfo> Tools
        {
            get { return _Tools; }
            set { _Tools = value; }
        }

        /// <summary>
        /// 带领的每日签到道具列表
        /// </summary>
        public List<AtoolInfo> DayTools
        {
            get { return _DayTools; }
            set { _DayTools = value; }
        }
    }
}
