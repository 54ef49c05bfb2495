/*
 * Plain data holders for the inner war. InnerWarSignInfo carries sign-up state with a lowest level
 * and seconds remaining; InnerWarInfo carries remaining times, an end time and two group numbers.
 * Neither has logic or a constructor, so every value is zero, false or DateTime.MinValue until
 * set.
 */
using System;

namespace Faster.Entity
{
    public class InnerWarSignInfo
    {
        private int lowestLevel;
        private int leftSeconds;
        private bool isSignUp;
        private bool isGetSuccess;
        public int LowestLevel { get { return this.lowestLevel; } set { this.lowestLevel = value; } }

        public int LeftSeconds { get { return this.leftSeconds; } set { this.leftSeconds = value; } }

        public bool IsSignUp { get { return this.isSignUp; } set { this.isSignUp = value; } }

        public bool IsGetSuccess { get { return this.isGetSuccess; } set { this.isGetSuccess = value; } }

    }

    public class InnerWarInfo
    {
        private int leftTimes;
        private DateTime endTime;
        private int userGroup;
        private int serverGroup;
        public int LeftTimes { get { return this.leftTimes; } set { this.leftTimes = value; } }

        public DateTime EndTime { get { return this.endTime; } set { this.endTime = value; } }

        public int UserGroup { get { return this.userGroup; } set { this.userGroup = value; } }

        public int ServerGroup { get { return this.serverGroup; } set { this.serverGroup = value; } }

    }
}
