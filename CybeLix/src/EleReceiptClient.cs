/*
 * Fetches one branch's EleReceipt settings. The branchId is signed with ClientGlobal.SysCode
 * through SignHelper.Sign and sent as a GET query along with the sign. The ApiResponse body is
 * then parsed with decimal floats and ignored nulls.
 */
using Newtonsoft.Json;
using System;

namespace CybeLix
{
    public class EleReceiptClient
    {

        public EleReceiptBranchSetEntity GetEleReceiptBranchSet(string branchId)
        {
            var baseAddress = ClientGlobal.BaseAddress;

            var sign = SignHelper.Sign($"{ClientGlobal.SysCode}branchId={branchId}");

            var json = HttpUtility.Get($"{baseAddress}/posapi/EleReceipt/GetEleReceiptBranchSet?branchId={branchId}&sign={sign}", 30000);

            var jsonSettings = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                FloatParseHandling = FloatParseHandling.Decimal
            };

            var response = JsonConvert.DeserializeObject<ApiResponse<EleReceiptBranchSetEntity>>(json, jsonSettings);
            // Any code other than 10 throws with the server message, so Data is returned only for
            // code 10.
            if (response.Code != 10) throw new Exception(response.Message);
            return response.Data;
        }

    }
}
