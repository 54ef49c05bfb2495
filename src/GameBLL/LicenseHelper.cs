/*
 * Holds the software's registration state in a lazily created singleton. The constructor asks
 * frmRegSoft whether the software is registered and, only if it is, whether the stone and shop
 * features are allowed. When it is not registered, both feature flags keep their default of false.
 * All three flags have public setters, so other code can change them after construction.
 */
namespace Faster.GameBLL
{
    public class LicenseHelper
    {
        private static LicenseHelper instance = null;
        private static readonly object instanceLock = new object();
        /// <summary>
        /// Double-checked locking creates the instance at most once, so the registration checks in
        /// the constructor run only on first access.
        /// </summary>
        public static LicenseHelper Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (instanceLock)
                    {
                        if (instance == null)
                        {
                            instance = new LicenseHelper();
                        }
                    }
                }
                return instance;

            }
        }

        private LicenseHelper()
        {
            IsReg = Faster.WinPvZ.frmRegSoft.IsSoftReg();
            if (IsReg)
            {   
                //有注册
                 CanUSeStone = Faster.WinPvZ.frmRegSoft.CanUseStone();
                 CanUseShop = Faster.WinPvZ.frmRegSoft.CanUseShop();
            }
        }
        private bool isReg;
        /// <summary>
        /// 是否有注册软件
        /// </summary>
        public bool IsReg
        {
            get { return isReg; }
            set
            {
                isReg = value;
            }
        }
        private bool canUseStone;
        /// <summary>
        /// 是否允许使用钻石功能
        /// </summary>
        public bool CanUSeStone
        {
            get { return canUseStone; }
            set
            {
                canUseStone = value;
            }
        }

        private bool canUseShop;
        /// <summary>
        /// 商铺账号是否开通
        /// </summary>
        public bool CanUseShop
        {
            get { return canUseShop; }
            set
            {
                canUseShop = value;
            }
        }
    }
}
