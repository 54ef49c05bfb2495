/*
 * Holds one UserInfo reference behind a property, with no other logic.
 */
namespace Faster.WinPvZ.Entity
{
    public class OfflineInfo
    {
        private Faster.Entity.UserInfo user;
        public Faster.Entity.UserInfo User { get { return this.user; } set { this.user = value; } }
    }
}
