/*
 * Fetches supplier rows for one branch with a signed GET to posapi/Supplier/GetSupplier and
 * returns them as a DataTable, throwing the server Message when Code is not 10.
 */
using CybeLix;
using System;
using System.Data;

namespace CybeLix
{
    /// <summary>
    /// 供应商操作类
    /// </summary>
    public class SupplierClient
    {
        /// <summary>
        /// 获取供应商信息
        /// </summary>
        /// <param name="selectBranchId"></param>
        /// <param name="selectBranchName"></param>
        /// <returns></returns>
        public DataTable GetSupplier(string selectBranchId, string selectBranchName)
        {
            var baseAddress = ClientGlobal.BaseAddress;
            // Both values are signed in query order, selectBranchId then selectBranchName, and the
            // name text is inserted as given into both strings.
            string sign = SignHelper.Sign(string.Format("{0}selectBranchId={1}&selectBranchName={2}", KMConfig.KEY_SECRET, selectBranchId, selectBranchName));
            var json = HttpUtility.Get(string.Format("{0}/posapi/Supplier/GetSupplier?selectBranchId={1}&selectBranchName={2}&sign={3}", baseAddress, selectBranchId, selectBranchName, sign), 30000);
            var setting = new Newtonsoft.Json.JsonSerializerSettings();
            setting.NullValueHandling = Newtonsoft.Json.NullValueHandling.Include;
            setting.FloatParseHandling = Newtonsoft.Json.FloatParseHandling.Decimal;
            // Decimal float parsing makes fractional cells in the returned DataTable decimal
            // columns rather than double.
            ApiResponse<DataTable> response = Newtonsoft.Json.JsonConvert.DeserializeObject<ApiResponse<DataTable>>(json, setting);
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            return response.Data;
        }
    }
}
