using PelmeRa_Model;

namespace TellaRel
{
    /// <summary>
    /// 当前登录的用户
    /// </summary>
    public class User
    {
        /// <summary>
        /// 用户的实体信息
        /// </summary>
        public static Operator oper;

        /// <summary>
        /// 当前登录用户的userId
        /// </summary>
        public static string userId = "";

        /// <summary>
        /// 当前登录用户的密码
        /// </summary>
        public static string passWord = string.Empty;

        /// <summary>
        /// 当前登录用户的userName
        /// </summary>
        public static string userName = string.Empty;

        /// <summary>
        /// 用户的前置机
        /// </summary>
        public static string beforePosId = string.Empty;

        /// <summary>
        /// 前置机
        /// </summary>
        public static string posId = string.Empty;

        /// <summary>
        /// 操作类型 new新做，old 返补料等
        /// </summary>
        public static string pickType = string.Empty;

        /// <summary>
        /// 石头重量差异
        /// </summary>
        public static double StoneWeightDiff = 0d;

        /// <summary>
        /// 用户所属的公司
        /// </summary>
        public static string posBranchId = string.Empty;

        /// <summary>
        /// 公司名称
        /// </summary>
        public static string posBranchName = string.Empty;

        /// <summary>
        /// 承接工厂的库房（面料工厂的库房）
        /// </summary>
        public static string posStorageId = "";

        /// <summary>
        /// 承接工厂的库房
        /// </summary>
        public static string posStorageName = "";

        /// <summary>
        /// 交货公司（发货单的交货公司）
        /// </summary>
        public static string deliveryBranchId = string.Empty;
    }
}
