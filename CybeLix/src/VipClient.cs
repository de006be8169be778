/*
 * Wraps each server endpoint under /posapi/Vip in one blocking method, and keeps no state of its
 * own. Every call reads ClientGlobal.BaseAddress afresh, so a changed base address applies from
 * the next call on. Methods that take a request object serialize it to JSON and hand it to
 * HttpUtility.Post. Methods that take plain values build key=value text, pass that text to
 * SignHelper.Sign, and append the result as a final sign parameter on a HttpUtility.Get query.
 * Every reply is read as an ApiResponse envelope: a Code other than 10 becomes an Exception
 * carrying the envelope's Message, and otherwise Data is returned unchanged.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;

namespace CybeLix
{
	/// <summary>
	/// Has no fields, so each method depends only on its arguments and the static
	/// ClientGlobal.BaseAddress. No call here relies on an earlier call having been made, and
	/// nothing read from one reply is kept for the next.
	/// </summary>
	public class VipClient
	{
		/// <summary>
		/// This is the POST pattern that every method taking a request object follows. The object
		/// is serialized with default Json.NET settings, so null properties are written as JSON
		/// null. The reply is also read with default settings. No sign is built in this method; the
		/// body is posted as it stands. Data is returned only after the envelope's Code has been
		/// checked, so a caller never receives Data from a failed reply.
		/// </summary>
		public List<VipClsEntity> GetVipCls(VipClsRequest request)
		{
			string url = ClientGlobal.BaseAddress + "/posapi/Vip/GetVipCls";

			string json = JsonConvert.SerializeObject(request);

			string resultJson = HttpUtility.Post(url, json);

			// If the reply text deserializes to null, reading result.Code throws
			// NullReferenceException instead of raising the server's message. A Code other than 10
			// is raised as a plain Exception holding Message, so callers can tell one failure from
			// another only by that text.
			var result = JsonConvert.DeserializeObject<ApiResponse<List<VipClsEntity>>>(resultJson);
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// This is the GET pattern that the methods taking plain values follow. The signed text and
		/// the query list the same keys, in the same order, with the same values. sign is appended
		/// last, so it is not part of the text it signs. When editing, a parameter added, renamed
		/// or reordered in one string and not the other leaves the signature covering different
		/// text from what the query carries. loginKey defaults to empty, which still sends the key
		/// loginKey= and signs it the same way.
		/// </summary>
		public List<YsRechargeRuleEntity> QueryRechargeRuleList(string loginKey = "")
		{
			string url = ClientGlobal.BaseAddress;
			// For loginKey K1 the signed text is loginKey=K1. The request is then
			// {BaseAddress}/posapi/Vip/QueryRechargeRuleList?loginKey=K1&sign=, followed by
			// whatever Sign returned.
			string sign = SignHelper.Sign($"{""}loginKey={loginKey}");
			string resultJson = HttpUtility.Get($"{url}/posapi/Vip/QueryRechargeRuleList?loginKey={loginKey}&sign={sign}");

			// GET replies are read with two settings that the POST methods do not use.
			// NullValueHandling.Ignore skips JSON nulls, so a property keeps its default instead
			// of being set to null. FloatParseHandling.Decimal reads JSON floating-point numbers
			// as decimal wherever the target type does not fix the numeric type. An amount such as
			// 0.1 is therefore held exactly, not as the nearest double.
			var result = JsonConvert.DeserializeObject<ApiResponse<List<YsRechargeRuleEntity>>>(resultJson, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore, FloatParseHandling = FloatParseHandling.Decimal });
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// Takes a YsMemberRechargeDIYReq, while MemberRecharge and ShoppingCardRecharge take a
		/// YsMemberRechargeReq. All three read the reply into the same YsMemberRecharge shape.
		/// </summary>
		public YsMemberRecharge MemberRechargeDIY(YsMemberRechargeDIYReq request)
		{
			string url = ClientGlobal.BaseAddress + "/posapi/Vip/MemberRechargeDIY";

			string json = JsonConvert.SerializeObject(request);

			string resultJson = HttpUtility.Post(url, json);

			var result = JsonConvert.DeserializeObject<ApiResponse<YsMemberRecharge>>(resultJson);
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// Posts the same request type to a different path than ShoppingCardRecharge. Apart from
		/// that path the two methods are identical, so the path alone selects what the server does
		/// with the request.
		/// </summary>
		public YsMemberRecharge MemberRecharge(YsMemberRechargeReq request)
		{
			string url = ClientGlobal.BaseAddress + "/posapi/Vip/MemberRecharge";

			string json = JsonConvert.SerializeObject(request);

			string resultJson = HttpUtility.Post(url, json);

			var result = JsonConvert.DeserializeObject<ApiResponse<YsMemberRecharge>>(resultJson);
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		public YsMemberRecharge ShoppingCardRecharge(YsMemberRechargeReq request)
		{
			string url = ClientGlobal.BaseAddress + "/posapi/Vip/ShoppingCardRecharge";

			string json = JsonConvert.SerializeObject(request);

			string resultJson = HttpUtility.Post(url, json);

			var result = JsonConvert.DeserializeObject<ApiResponse<YsMemberRecharge>>(resultJson);
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// Signs loginKey then clsID, the same order the query uses. Keys are signed as literal
		/// text, so the capital letters in clsID must be the same in both strings.
		/// </summary>
		public YSMemberGrade GetYSVipClsData(string loginKey, string clsID)
		{
			string url = ClientGlobal.BaseAddress;
			string sign = SignHelper.Sign($"{""}loginKey={loginKey}&clsID={clsID}");
			string resultJson = HttpUtility.Get($"{url}/posapi/Vip/GetYSVipClsData?loginKey={loginKey}&clsID={clsID}&sign={sign}");

			var result = JsonConvert.DeserializeObject<ApiResponse<YSMemberGrade>>(resultJson, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore, FloatParseHandling = FloatParseHandling.Decimal });
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// Signs and sends only loginKey. Data is the whole YsCardPropertiesResult, returned
		/// without any field being inspected here.
		/// </summary>
		public YsCardPropertiesResult GetCardProperties(string loginKey)
		{
			string url = ClientGlobal.BaseAddress;
			string sign = SignHelper.Sign($"{""}loginKey={loginKey}");
			string resultJson = HttpUtility.Get($"{url}/posapi/Vip/GetCardProperties?loginKey={loginKey}&sign={sign}");

			// Because nulls are ignored, a property that the server sends as JSON null keeps
			// whatever value the YsCardPropertiesResult type gives it on construction.
			var result = JsonConvert.DeserializeObject<ApiResponse<YsCardPropertiesResult>>(resultJson, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore, FloatParseHandling = FloatParseHandling.Decimal });
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// Signs branchId before vipId. For branchId B01 and vipId V9 the signed text is
		/// branchId=B01&amp;vipId=V9, and the query begins ?branchId=B01&amp;vipId=V9&amp;sign=.
		/// </summary>
		public List<ItemRecommendEntity> SelectVipItemRecommend(string branchId, string vipId)
		{
			string url = ClientGlobal.BaseAddress;
			string sign = SignHelper.Sign($"{""}branchId={branchId}&vipId={vipId}");
			string resultJson = HttpUtility.Get($"{url}/posapi/Vip/SelectVipItemRecommend?branchId={branchId}&vipId={vipId}&sign={sign}");

			var result = JsonConvert.DeserializeObject<ApiResponse<List<ItemRecommendEntity>>>(resultJson, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore, FloatParseHandling = FloatParseHandling.Decimal });
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// Same single-key signing as GetCardProperties: loginKey is the only value signed and
		/// sent. The reply is read into YsCardExVoByCardId.
		/// </summary>
		public YsCardExVoByCardId GetCardExVoByCardId(string loginKey)
		{
			string url = ClientGlobal.BaseAddress;
			string sign = SignHelper.Sign($"{""}loginKey={loginKey}");
			string resultJson = HttpUtility.Get($"{url}/posapi/Vip/GetCardExVoByCardId?loginKey={loginKey}&sign={sign}");

			var result = JsonConvert.DeserializeObject<ApiResponse<YsCardExVoByCardId>>(resultJson, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore, FloatParseHandling = FloatParseHandling.Decimal });
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// Data is declared object, so Json.NET returns whatever the JSON holds. That is a JObject
		/// or JArray for structured data, a boxed long, double, string or bool for a plain value,
		/// and null for JSON null. Callers must cast or inspect the result themselves. Because POST
		/// replies use default settings, a fractional number arrives here as double, not decimal.
		/// </summary>
		public object MemberPay(YSMemberPayRequst request)
		{
			string url = ClientGlobal.BaseAddress + "/posapi/Vip/MemberPay";

			string json = JsonConvert.SerializeObject(request);

			string resultJson = HttpUtility.Post(url, json);

			var result = JsonConvert.DeserializeObject<ApiResponse<object>>(resultJson);
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// Like MemberPay, returns untyped Data; only the request type and the path differ.
		/// </summary>
		public object MemberNewRePay(YSMemberNewRePayRequst request)
		{
			string url = ClientGlobal.BaseAddress + "/posapi/Vip/MemberNewRePay";

			string json = JsonConvert.SerializeObject(request);

			string resultJson = HttpUtility.Post(url, json);

			var result = JsonConvert.DeserializeObject<ApiResponse<object>>(resultJson);
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// The reply nests two envelopes. The outer ApiResponse is checked here against code 10,
		/// but the inner PosApiResponse&lt;object&gt; is handed back without inspection. A call
		/// that passes the outer check can therefore still carry a failure in the inner response,
		/// and reading it is left to the caller.
		/// </summary>
		public PosApiResponse<object> MemberNewPayment(YSMemberNewPaymentRequst request)
		{
			string url = ClientGlobal.BaseAddress + "/posapi/Vip/MemberNewPayment";

			string json = JsonConvert.SerializeObject(request);

			string resultJson = HttpUtility.Post(url, json);

			var result = JsonConvert.DeserializeObject<ApiResponse<PosApiResponse<object>>>(resultJson);
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// Same two-level reply as MemberNewPayment; only the outer Code is checked before the
		/// inner response is returned.
		/// </summary>
		public PosApiResponse<object> QueryNewRePayOrder(YSQueryNewRePayOrderRequst request)
		{
			string url = ClientGlobal.BaseAddress + "/posapi/Vip/QueryNewRePayOrder";

			string json = JsonConvert.SerializeObject(request);

			string resultJson = HttpUtility.Post(url, json);

			var result = JsonConvert.DeserializeObject<ApiResponse<PosApiResponse<object>>>(resultJson);
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// Returns untyped Data in the same way as MemberPay, so the caller decides how to read it.
		/// </summary>
		public object IeRecharge(YSIeRechargeRequst request)
		{
			string url = ClientGlobal.BaseAddress + "/posapi/Vip/IeRecharge";

			string json = JsonConvert.SerializeObject(request);

			string resultJson = HttpUtility.Post(url, json);

			var result = JsonConvert.DeserializeObject<ApiResponse<object>>(resultJson);
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// With the default settings used for POST replies, a JSON null Data comes back as a null
		/// list. Callers can receive null as well as an empty list.
		/// </summary>
		public List<YSOrderPreReturnMoney> OrderPreReturnMoney(YSOrderPreReturnMoneyRequst request)
		{
			string url = ClientGlobal.BaseAddress + "/posapi/Vip/OrderPreReturnMoney";

			string json = JsonConvert.SerializeObject(request);

			string resultJson = HttpUtility.Post(url, json);

			var result = JsonConvert.DeserializeObject<ApiResponse<List<YSOrderPreReturnMoney>>>(resultJson);
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// Untyped result, as in MemberPay: a JSON object comes back as a JObject and a plain value
		/// as its boxed primitive.
		/// </summary>
		public object OrderReturnMoney(YSOrderReturnMoneyRequst request)
		{
			string url = ClientGlobal.BaseAddress + "/posapi/Vip/OrderReturnMoney";

			string json = JsonConvert.SerializeObject(request);

			string resultJson = HttpUtility.Post(url, json);

			var result = JsonConvert.DeserializeObject<ApiResponse<object>>(resultJson);
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// Shares its result type, YSConsumeCouponResult, with AfterConsumeCoupon but takes a
		/// different request type. The path decides which of the two calls the server handles.
		/// </summary>
		public YSConsumeCouponResult PreConsumeCoupon(YSPreConsumeCouponRequst request)
		{
			string url = ClientGlobal.BaseAddress + "/posapi/Vip/PreConsumeCoupon";

			string json = JsonConvert.SerializeObject(request);

			string resultJson = HttpUtility.Post(url, json);

			var result = JsonConvert.DeserializeObject<ApiResponse<YSConsumeCouponResult>>(resultJson);
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// Posts YSLockCouponRequst and reads the reply into YsCalcCouponDeductionMoney. Nothing in
		/// that object is checked beyond the envelope's Code.
		/// </summary>
		public YsCalcCouponDeductionMoney LockCoupon(YSLockCouponRequst request)
		{
			string url = ClientGlobal.BaseAddress + "/posapi/Vip/LockCoupon";

			string json = JsonConvert.SerializeObject(request);

			string resultJson = HttpUtility.Post(url, json);

			var result = JsonConvert.DeserializeObject<ApiResponse<YsCalcCouponDeductionMoney>>(resultJson);
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// Returns the server's list as it is. Any filtering of the coupons happens on the server,
		/// not in this method.
		/// </summary>
		public List<YsCanUseCoupon> ListCanUseCoupon(YSListCanUseCouponRequst request)
		{
			string url = ClientGlobal.BaseAddress + "/posapi/Vip/ListCanUseCoupon";

			string json = JsonConvert.SerializeObject(request);

			string resultJson = HttpUtility.Post(url, json);

			var result = JsonConvert.DeserializeObject<ApiResponse<List<YsCanUseCoupon>>>(resultJson);
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// The counterpart of PreConsumeCoupon, with the same result shape and its own request
		/// type, YSAfterConsumeCouponRequst.
		/// </summary>
		public YSConsumeCouponResult AfterConsumeCoupon(YSAfterConsumeCouponRequst request)
		{
			string url = ClientGlobal.BaseAddress + "/posapi/Vip/AfterConsumeCoupon";

			string json = JsonConvert.SerializeObject(request);

			string resultJson = HttpUtility.Post(url, json);

			var result = JsonConvert.DeserializeObject<ApiResponse<YSConsumeCouponResult>>(resultJson);
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// UploadOrder and UploadOrder2 post the same YSUploadOrderRequst and differ only in path.
		/// Both return the inner PosApiResponse unchecked, as MemberNewPayment does.
		/// </summary>
		public PosApiResponse<object> UploadOrder(YSUploadOrderRequst request)
		{
			string url = ClientGlobal.BaseAddress + "/posapi/Vip/UploadOrder";

			string json = JsonConvert.SerializeObject(request);

			string resultJson = HttpUtility.Post(url, json);

			var result = JsonConvert.DeserializeObject<ApiResponse<PosApiResponse<object>>>(resultJson);
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// Identical to UploadOrder except that the path ends in UploadOrder2. A change to one
		/// method's handling is not carried over to the other.
		/// </summary>
		public PosApiResponse<object> UploadOrder2(YSUploadOrderRequst request)
		{
			string url = ClientGlobal.BaseAddress + "/posapi/Vip/UploadOrder2";

			string json = JsonConvert.SerializeObject(request);

			string resultJson = HttpUtility.Post(url, json);

			var result = JsonConvert.DeserializeObject<ApiResponse<PosApiResponse<object>>>(resultJson);
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// UploadRefundOrder and UploadRefundOrder2 mirror the UploadOrder pair: the same
		/// YSUploadRefundOrderRequst, different paths, and the inner response returned without a
		/// check.
		/// </summary>
		public PosApiResponse<object> UploadRefundOrder(YSUploadRefundOrderRequst request)
		{
			string url = ClientGlobal.BaseAddress + "/posapi/Vip/UploadRefundOrder";

			string json = JsonConvert.SerializeObject(request);

			string resultJson = HttpUtility.Post(url, json);

			var result = JsonConvert.DeserializeObject<ApiResponse<PosApiResponse<object>>>(resultJson);
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// Second refund path; the body and the reply handling match UploadRefundOrder.
		/// </summary>
		public PosApiResponse<object> UploadRefundOrder2(YSUploadRefundOrderRequst request)
		{
			string url = ClientGlobal.BaseAddress + "/posapi/Vip/UploadRefundOrder2";

			string json = JsonConvert.SerializeObject(request);

			string resultJson = HttpUtility.Post(url, json);

			var result = JsonConvert.DeserializeObject<ApiResponse<PosApiResponse<object>>>(resultJson);
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// Five parameters are signed in the fixed order loginKey, ID, Name, BranchId, BranchName.
		/// The query below repeats that order exactly. Name and BranchName are escaped in the query
		/// and signed as raw text.
		/// </summary>
		public bool CheckYsLogion(string loginKey, string ID, string Name, string BranchId, string BranchName)
		{
			string url = ClientGlobal.BaseAddress;
			// For Name "A B" the signed text contains Name=A B, while the query carries
			// Name=A%20B. The signature therefore matches the decoded value, not the transmitted
			// one. The ?? "" guards are needed because Uri.EscapeDataString throws
			// ArgumentNullException on null. Interpolating a null puts nothing into the signed
			// text, so the two strings still agree.
			string sign = SignHelper.Sign($"{""}loginKey={loginKey}&ID={ID}&Name={Name}&BranchId={BranchId}&BranchName={BranchName}");
			string resultJson = HttpUtility.Get($"{url}/posapi/Vip/CheckYsLogion?loginKey={loginKey}&ID={ID}&Name={Uri.EscapeDataString(Name ?? "")}&BranchId={BranchId}&BranchName={Uri.EscapeDataString(BranchName ?? "")}&sign={sign}");

			// If the server sends Data as null, the Ignore setting skips it and the result stays
			// false. A false return can therefore mean a negative answer or a missing one.
			var result = JsonConvert.DeserializeObject<ApiResponse<bool>>(resultJson, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore, FloatParseHandling = FloatParseHandling.Decimal });
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// Uses the same values as CheckYsLogion minus loginKey, signed in the order ID, Name,
		/// BranchId, BranchName. Here the values enter the query exactly as signed, with no
		/// escaping step. The returned string is Data as the server sent it.
		/// </summary>
		public string YsLogion(string ID, string Name, string BranchId, string BranchName)
		{
			string url = ClientGlobal.BaseAddress;
			string sign = SignHelper.Sign($"{""}ID={ID}&Name={Name}&BranchId={BranchId}&BranchName={BranchName}");
			string resultJson = HttpUtility.Get($"{url}/posapi/Vip/YsLogion?ID={ID}&Name={Name}&BranchId={BranchId}&BranchName={BranchName}&sign={sign}");

			var result = JsonConvert.DeserializeObject<ApiResponse<string>>(resultJson, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore, FloatParseHandling = FloatParseHandling.Decimal });
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}

		/// <summary>
		/// One of several list fetches keyed only by an int flowId. The others are
		/// GetVipPhotoEntityList, GetVipClsEntityList and the five further down, from
		/// GetVipBaseIntegralEntityList to GetVipReferComSettingEntityList. The int is formatted by
		/// interpolation in both strings, so flowId 0 yields flowId=0 in the signed text and in the
		/// query. Each of these methods returns the SyncListResponse from Data without reading into
		/// it.
		/// </summary>
		public SyncListResponse<VipEntity> GetVipEntityList(int flowId)
		{
			string url = ClientGlobal.BaseAddress;
			string sign = SignHelper.Sign($"{""}flowId={flowId}");
			string resultJson = HttpUtility.Get($"{url}/posapi/Vip/GetVipEntityList?flowId={flowId}&sign={sign}");

			var result = JsonConvert.DeserializeObject<ApiResponse<SyncListResponse<VipEntity>>>(resultJson, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore, FloatParseHandling = FloatParseHandling.Decimal });
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// Same flowId-only signing as GetVipEntityList, with VipPhotoEntity as the item type of
		/// the list.
		/// </summary>
		public SyncListResponse<VipPhotoEntity> GetVipPhotoEntityList(int flowId)
		{
			string url = ClientGlobal.BaseAddress;
			string sign = SignHelper.Sign($"{""}flowId={flowId}");
			string resultJson = HttpUtility.Get($"{url}/posapi/Vip/GetVipPhotoEntityList?flowId={flowId}&sign={sign}");

			var result = JsonConvert.DeserializeObject<ApiResponse<SyncListResponse<VipPhotoEntity>>>(resultJson, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore, FloatParseHandling = FloatParseHandling.Decimal });
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// Same flowId-only pattern, with VipClsEntity items. This is the same item type that
		/// GetVipCls returns from its POST call.
		/// </summary>
		public SyncListResponse<VipClsEntity> GetVipClsEntityList(int flowId)
		{
			string url = ClientGlobal.BaseAddress;
			string sign = SignHelper.Sign($"{""}flowId={flowId}");
			string resultJson = HttpUtility.Get($"{url}/posapi/Vip/GetVipClsEntityList?flowId={flowId}&sign={sign}");

			var result = JsonConvert.DeserializeObject<ApiResponse<SyncListResponse<VipClsEntity>>>(resultJson, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore, FloatParseHandling = FloatParseHandling.Decimal });
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// Adds branchId after flowId. For flowId 5 and branchId B01 the signed text is
		/// flowId=5&amp;branchId=B01, and the query repeats it in that order.
		/// </summary>
		public SyncListResponse<RechargeSchemeManageEntity> GetRechargeSchemeManageEntity(int flowId, string branchId)
		{
			string url = ClientGlobal.BaseAddress;
			string sign = SignHelper.Sign($"{""}flowId={flowId}&branchId={branchId}");
			string resultJson = HttpUtility.Get($"{url}/posapi/Vip/GetRechargeSchemeManageEntity?flowId={flowId}&branchId={branchId}&sign={sign}");

			var result = JsonConvert.DeserializeObject<ApiResponse<SyncListResponse<RechargeSchemeManageEntity>>>(resultJson, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore, FloatParseHandling = FloatParseHandling.Decimal });
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// Posts the whole list as one JSON array and returns the list the server sends back in
		/// Data. An empty list is serialized as [] and is still posted; a null list is serialized
		/// as null.
		/// </summary>
		public List<VipCashFlowEntity> InsertVipCashFlowEntity(List<VipCashFlowEntity> request)
		{
			string url = ClientGlobal.BaseAddress + "/posapi/Vip/InsertVipCashFlowEntity";

			string json = JsonConvert.SerializeObject(request);

			string resultJson = HttpUtility.Post(url, json);

			var result = JsonConvert.DeserializeObject<ApiResponse<List<VipCashFlowEntity>>>(resultJson);
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// Signs four keys in the order itemId, barcode, vipId, promotionId. The query must keep
		/// the same order for the sign to cover exactly what it carries.
		/// </summary>
		public GetVipDayMonthRetailNumResponse GetVipDayMonthRetailNum(string itemId, string barcode, string vipId, string promotionId)
		{
			string url = ClientGlobal.BaseAddress;
			string sign = SignHelper.Sign($"{""}itemId={itemId}&barcode={barcode}&vipId={vipId}&promotionId={promotionId}");
			string resultJson = HttpUtility.Get($"{url}/posapi/Vip/GetVipDayMonthRetailNum?itemId={itemId}&barcode={barcode}&vipId={vipId}&promotionId={promotionId}&sign={sign}");

			var result = JsonConvert.DeserializeObject<ApiResponse<GetVipDayMonthRetailNumResponse>>(resultJson, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore, FloatParseHandling = FloatParseHandling.Decimal });
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// Signs vipId, promotionId and branchId in that order. As in CheckYsLogion, a null Data
		/// under the Ignore setting comes back as false.
		/// </summary>
		public bool GetVipDayMonthRetailTimes(string vipId, string promotionId, string branchId)
		{
			string url = ClientGlobal.BaseAddress;
			string sign = SignHelper.Sign($"{""}vipId={vipId}&promotionId={promotionId}&branchId={branchId}");
			string resultJson = HttpUtility.Get($"{url}/posapi/Vip/GetVipDayMonthRetailTimes?vipId={vipId}&promotionId={promotionId}&branchId={branchId}&sign={sign}");

			var result = JsonConvert.DeserializeObject<ApiResponse<bool>>(resultJson, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore, FloatParseHandling = FloatParseHandling.Decimal });
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// Data is read into a DataTable, which Json.NET's DataTable converter fills from a JSON
		/// array of row objects, one column per property name. The dates are the caller's strings,
		/// so their format reaches the signature and the server unchanged.
		/// </summary>
		public DataTable GetVipChangeFlow(string vipId, string beginDate, string endDate, string branchId, string operId)
		{
			string url = ClientGlobal.BaseAddress;
			string sign = SignHelper.Sign($"{""}vipId={vipId}&beginDate={beginDate}&endDate={endDate}&branchId={branchId}&operId={operId}");
			string resultJson = HttpUtility.Get($"{url}/posapi/Vip/GetVipChangeFlow?vipId={vipId}&beginDate={beginDate}&endDate={endDate}&branchId={branchId}&operId={operId}&sign={sign}");

			var result = JsonConvert.DeserializeObject<ApiResponse<DataTable>>(resultJson, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore, FloatParseHandling = FloatParseHandling.Decimal });
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// Signs and sends the single value key, then returns the string Data. Under the Ignore
		/// setting that string can be null.
		/// </summary>
		public string GetVipPrintService(string key)
		{
			string url = ClientGlobal.BaseAddress;
			string sign = SignHelper.Sign($"{""}key={key}");
			string resultJson = HttpUtility.Get($"{url}/posapi/Vip/GetVipPrintService?key={key}&sign={sign}");

			var result = JsonConvert.DeserializeObject<ApiResponse<string>>(resultJson, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore, FloatParseHandling = FloatParseHandling.Decimal });
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// loginKey is optional and, when left out, is still sent as an empty value after vipId.
		/// The result is one VipMEntity, or null if the server returns no Data.
		/// </summary>
		public VipMEntity GetVipBaseInfo(string vipId, string loginKey = "")
		{
			string url = ClientGlobal.BaseAddress;
			string sign = SignHelper.Sign($"{""}vipId={vipId}&loginKey={loginKey}");
			string resultJson = HttpUtility.Get($"{url}/posapi/Vip/GetVipBaseInfo?vipId={vipId}&loginKey={loginKey}&sign={sign}");

			var result = JsonConvert.DeserializeObject<ApiResponse<VipMEntity>>(resultJson, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore, FloatParseHandling = FloatParseHandling.Decimal });
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// Looks up by the single value mobile and returns a RetailCustomerEntity, not a
		/// VipMEntity.
		/// </summary>
		public RetailCustomerEntity GetCusInfoByMobile(string mobile)
		{
			string url = ClientGlobal.BaseAddress;
			string sign = SignHelper.Sign($"{""}mobile={mobile}");
			string resultJson = HttpUtility.Get($"{url}/posapi/Vip/GetCusInfoByMobile?mobile={mobile}&sign={sign}");

			var result = JsonConvert.DeserializeObject<ApiResponse<RetailCustomerEntity>>(resultJson, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore, FloatParseHandling = FloatParseHandling.Decimal });
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// Signs only vipId, unlike GetVipBaseInfo, which also signs loginKey. The reply uses the
		/// same VipMEntity shape.
		/// </summary>
		public VipMEntity GetVipInfoById(string vipId)
		{
			string url = ClientGlobal.BaseAddress;
			string sign = SignHelper.Sign($"{""}vipId={vipId}");
			string resultJson = HttpUtility.Get($"{url}/posapi/Vip/GetVipInfoById?vipId={vipId}&sign={sign}");

			var result = JsonConvert.DeserializeObject<ApiResponse<VipMEntity>>(resultJson, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore, FloatParseHandling = FloatParseHandling.Decimal });
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// The argument goes out under the key vipId, followed by loginKey. Data is a list, so more
		/// than one VipMEntity can come back for one input.
		/// </summary>
		public List<VipMEntity> GetVipInfoByMobile(string vipId, string loginKey = "")
		{
			string url = ClientGlobal.BaseAddress;
			string sign = SignHelper.Sign($"{""}vipId={vipId}&loginKey={loginKey}");
			string resultJson = HttpUtility.Get($"{url}/posapi/Vip/GetVipInfoByMobile?vipId={vipId}&loginKey={loginKey}&sign={sign}");

			var result = JsonConvert.DeserializeObject<ApiResponse<List<VipMEntity>>>(resultJson, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore, FloatParseHandling = FloatParseHandling.Decimal });
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// Returns Data as an int. With the default settings used for POST replies, the int is
		/// taken as sent and is not interpreted here.
		/// </summary>
		public int ChangeVipCard(ChangeVipCardRequest request)
		{
			string url = ClientGlobal.BaseAddress + "/posapi/Vip/ChangeVipCard";

			string json = JsonConvert.SerializeObject(request);

			string resultJson = HttpUtility.Post(url, json);

			var result = JsonConvert.DeserializeObject<ApiResponse<int>>(resultJson);
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// MakeLost and DeLost take separate request types but share the same bool reply handling.
		/// Under the default settings, a JSON null Data is a conversion error raised by Json.NET,
		/// not a false result.
		/// </summary>
		public bool MakeLost(MakeLostRequest request)
		{
			string url = ClientGlobal.BaseAddress + "/posapi/Vip/MakeLost";

			string json = JsonConvert.SerializeObject(request);

			string resultJson = HttpUtility.Post(url, json);

			var result = JsonConvert.DeserializeObject<ApiResponse<bool>>(resultJson);
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// Counterpart of MakeLost; only the request type and the path differ.
		/// </summary>
		public bool DeLost(DeLostRequest request)
		{
			string url = ClientGlobal.BaseAddress + "/posapi/Vip/DeLost";

			string json = JsonConvert.SerializeObject(request);

			string resultJson = HttpUtility.Post(url, json);

			var result = JsonConvert.DeserializeObject<ApiResponse<bool>>(resultJson);
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// Returns the server's bool. The envelope's Code, not this value, decides whether an
		/// exception is raised.
		/// </summary>
		public bool OpenVipCard(OpenVipCardRequest request)
		{
			string url = ClientGlobal.BaseAddress + "/posapi/Vip/OpenVipCard";

			string json = JsonConvert.SerializeObject(request);

			string resultJson = HttpUtility.Post(url, json);

			var result = JsonConvert.DeserializeObject<ApiResponse<bool>>(resultJson);
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// Signs vipId alone and returns a VipOpenCardGift object, which is null if the server
		/// sends no Data.
		/// </summary>
		public VipOpenCardGift GetVipOpenCardGift(string vipId)
		{
			string url = ClientGlobal.BaseAddress;
			string sign = SignHelper.Sign($"{""}vipId={vipId}");
			string resultJson = HttpUtility.Get($"{url}/posapi/Vip/GetVipOpenCardGift?vipId={vipId}&sign={sign}");

			var result = JsonConvert.DeserializeObject<ApiResponse<VipOpenCardGift>>(resultJson, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore, FloatParseHandling = FloatParseHandling.Decimal });
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// Keyed by vipClsId rather than vipId; the signed text is vipClsId= followed by the given
		/// value.
		/// </summary>
		public VipClsShowGift GetShowSuperVipGift(string vipClsId)
		{
			string url = ClientGlobal.BaseAddress;
			string sign = SignHelper.Sign($"{""}vipClsId={vipClsId}");
			string resultJson = HttpUtility.Get($"{url}/posapi/Vip/GetShowSuperVipGift?vipClsId={vipClsId}&sign={sign}");

			var result = JsonConvert.DeserializeObject<ApiResponse<VipClsShowGift>>(resultJson, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore, FloatParseHandling = FloatParseHandling.Decimal });
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// Unlike OpenVipCard, which returns a bool, this returns the VipMEntity the server sends
		/// back.
		/// </summary>
		public VipMEntity OpenNoneMatterCard(OpenNoneMatterCardRequest request)
		{
			string url = ClientGlobal.BaseAddress + "/posapi/Vip/OpenNoneMatterCard";

			string json = JsonConvert.SerializeObject(request);

			string resultJson = HttpUtility.Post(url, json);

			var result = JsonConvert.DeserializeObject<ApiResponse<VipMEntity>>(resultJson);
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// Posts BuySuperVipRequest and returns the server's bool after the Code check.
		/// </summary>
		public bool BuySuperVip(BuySuperVipRequest request)
		{
			string url = ClientGlobal.BaseAddress + "/posapi/Vip/BuySuperVip";

			string json = JsonConvert.SerializeObject(request);

			string resultJson = HttpUtility.Post(url, json);

			var result = JsonConvert.DeserializeObject<ApiResponse<bool>>(resultJson);
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// Same POST and bool handling as OpenVipCard, with a ReturnCardRequest body.
		/// </summary>
		public bool ReturnCard(ReturnCardRequest request)
		{
			string url = ClientGlobal.BaseAddress + "/posapi/Vip/ReturnCard";

			string json = JsonConvert.SerializeObject(request);

			string resultJson = HttpUtility.Post(url, json);

			var result = JsonConvert.DeserializeObject<ApiResponse<bool>>(resultJson);
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// Reads a single VipPhotoEntity for vipId. GetVipPhotoEntityList fetches the same type in
		/// bulk by flowId.
		/// </summary>
		public VipPhotoEntity GetVipPhotoInfo(string vipId)
		{
			string url = ClientGlobal.BaseAddress;
			string sign = SignHelper.Sign($"{""}vipId={vipId}");
			string resultJson = HttpUtility.Get($"{url}/posapi/Vip/GetVipPhotoInfo?vipId={vipId}&sign={sign}");

			var result = JsonConvert.DeserializeObject<ApiResponse<VipPhotoEntity>>(resultJson, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore, FloatParseHandling = FloatParseHandling.Decimal });
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// Posts UpdateVipPhotoInfoRequest; the bool result is Data after the Code check.
		/// </summary>
		public bool UpdateVipPhotoInfo(UpdateVipPhotoInfoRequest request)
		{
			string url = ClientGlobal.BaseAddress + "/posapi/Vip/UpdateVipPhotoInfo";

			string json = JsonConvert.SerializeObject(request);

			string resultJson = HttpUtility.Post(url, json);

			var result = JsonConvert.DeserializeObject<ApiResponse<bool>>(resultJson);
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// Signs in the order beginDate, endDate, operId, vipId. GetVipChangeFlow uses a different
		/// order for similar keys, so the order cannot be copied from one method to the other.
		/// </summary>
		public List<VipCashFlowEntity> GetVipCashFlow(string beginDate, string endDate, string operId, string vipId)
		{
			string url = ClientGlobal.BaseAddress;
			string sign = SignHelper.Sign($"{""}beginDate={beginDate}&endDate={endDate}&operId={operId}&vipId={vipId}");
			string resultJson = HttpUtility.Get($"{url}/posapi/Vip/GetVipCashFlow?beginDate={beginDate}&endDate={endDate}&operId={operId}&vipId={vipId}&sign={sign}");

			var result = JsonConvert.DeserializeObject<ApiResponse<List<VipCashFlowEntity>>>(resultJson, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore, FloatParseHandling = FloatParseHandling.Decimal });
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// The key begindate is lower case here, while endDate is mixed case. Keys are signed and
		/// sent literally, so the case must match in both strings.
		/// </summary>
		public List<RetailEntityS> GetVipConsumeDetailEntity(string vipId, string begindate, string endDate, string branchId, string operId)
		{
			string url = ClientGlobal.BaseAddress;
			string sign = SignHelper.Sign($"{""}vipId={vipId}&begindate={begindate}&endDate={endDate}&branchId={branchId}&operId={operId}");
			string resultJson = HttpUtility.Get($"{url}/posapi/Vip/GetVipConsumeDetailEntity?vipId={vipId}&begindate={begindate}&endDate={endDate}&branchId={branchId}&operId={operId}&sign={sign}");

			var result = JsonConvert.DeserializeObject<ApiResponse<List<RetailEntityS>>>(resultJson, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore, FloatParseHandling = FloatParseHandling.Decimal });
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// Posts ChangeVipPwdRequest as it is. Nothing in the body is transformed before it is
		/// serialized.
		/// </summary>
		public bool ChangeVipPwd(ChangeVipPwdRequest request)
		{
			string url = ClientGlobal.BaseAddress + "/posapi/Vip/ChangeVipPwd";

			string json = JsonConvert.SerializeObject(request);

			string resultJson = HttpUtility.Post(url, json);

			var result = JsonConvert.DeserializeObject<ApiResponse<bool>>(resultJson);
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// integral is a double formatted by interpolation with the current culture. 12.5 appears
		/// as 12.5 under a culture that uses a dot and as 12,5 under one that uses a comma. The
		/// signed text and the query use the same formatting, so they always agree with each other.
		/// </summary>
		public DataTable GetVipIntegralChange(string vipId, string branchId, string vipClsId, double integral, string loginKey = "")
		{
			string url = ClientGlobal.BaseAddress;
			string sign = SignHelper.Sign($"{""}vipId={vipId}&branchId={branchId}&vipClsId={vipClsId}&integral={integral}&loginKey={loginKey}");
			string resultJson = HttpUtility.Get($"{url}/posapi/Vip/GetVipIntegralChange?vipId={vipId}&branchId={branchId}&vipClsId={vipClsId}&integral={integral}&loginKey={loginKey}&sign={sign}");

			var result = JsonConvert.DeserializeObject<ApiResponse<DataTable>>(resultJson, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore, FloatParseHandling = FloatParseHandling.Decimal });
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// Signs seven keys in the order vipId, branchId, vipClsId, integral, strWhere,
		/// itemBrandId, itemClsId. integral is formatted by culture, as in GetVipIntegralChange.
		/// </summary>
		public DataTable GetGiftByIntegralExchange(string vipId, string branchId, string vipClsId, double integral, string strWhere, string itemBrandId, string itemClsId)
		{
			string url = ClientGlobal.BaseAddress;
			string sign = SignHelper.Sign($"{""}vipId={vipId}&branchId={branchId}&vipClsId={vipClsId}&integral={integral}&strWhere={strWhere}&itemBrandId={itemBrandId}&itemClsId={itemClsId}");
			string resultJson = HttpUtility.Get($"{url}/posapi/Vip/GetGiftByIntegralExchange?vipId={vipId}&branchId={branchId}&vipClsId={vipClsId}&integral={integral}&strWhere={strWhere}&itemBrandId={itemBrandId}&itemClsId={itemClsId}&sign={sign}");

			var result = JsonConvert.DeserializeObject<ApiResponse<DataTable>>(resultJson, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore, FloatParseHandling = FloatParseHandling.Decimal });
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// Same seven keys as GetGiftByIntegralExchange. The last three default to empty, and even
		/// then they are still sent and signed as bare keys.
		/// </summary>
		public DataTable GetIntrgralResetRuleItem(string vipId, string branchId, string vipClsId, double integral, string strWhere = "", string itemBrandId = "", string itemClsId = "")
		{
			string url = ClientGlobal.BaseAddress;
			string sign = SignHelper.Sign($"{""}vipId={vipId}&branchId={branchId}&vipClsId={vipClsId}&integral={integral}&strWhere={strWhere}&itemBrandId={itemBrandId}&itemClsId={itemClsId}");
			string resultJson = HttpUtility.Get($"{url}/posapi/Vip/GetIntrgralResetRuleItem?vipId={vipId}&branchId={branchId}&vipClsId={vipClsId}&integral={integral}&strWhere={strWhere}&itemBrandId={itemBrandId}&itemClsId={itemClsId}&sign={sign}");

			var result = JsonConvert.DeserializeObject<ApiResponse<DataTable>>(resultJson, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore, FloatParseHandling = FloatParseHandling.Decimal });
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// The JSON number is converted to the double return type. FloatParseHandling.Decimal does
		/// not change that type here, and a null Data under Ignore returns 0.
		/// </summary>
		public double GetCurrentIntegral(string vipId)
		{
			string url = ClientGlobal.BaseAddress;
			string sign = SignHelper.Sign($"{""}vipId={vipId}");
			string resultJson = HttpUtility.Get($"{url}/posapi/Vip/GetCurrentIntegral?vipId={vipId}&sign={sign}");

			var result = JsonConvert.DeserializeObject<ApiResponse<double>>(resultJson, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore, FloatParseHandling = FloatParseHandling.Decimal });
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// Signs vipClsId then branchId and returns the server's bool as it is.
		/// </summary>
		public bool CheckVipClsBranchGrant(string vipClsId, string branchId)
		{
			string url = ClientGlobal.BaseAddress;
			string sign = SignHelper.Sign($"{""}vipClsId={vipClsId}&branchId={branchId}");
			string resultJson = HttpUtility.Get($"{url}/posapi/Vip/CheckVipClsBranchGrant?vipClsId={vipClsId}&branchId={branchId}&sign={sign}");

			var result = JsonConvert.DeserializeObject<ApiResponse<bool>>(resultJson, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore, FloatParseHandling = FloatParseHandling.Decimal });
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// IntegralExchange and IntegralReset post their own request types and share the same bool
		/// reply handling.
		/// </summary>
		public bool IntegralExchange(IntegralExchangeRequest request)
		{
			string url = ClientGlobal.BaseAddress + "/posapi/Vip/IntegralExchange";

			string json = JsonConvert.SerializeObject(request);

			string resultJson = HttpUtility.Post(url, json);

			var result = JsonConvert.DeserializeObject<ApiResponse<bool>>(resultJson);
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// Counterpart of IntegralExchange, with IntegralResetRequest as the body.
		/// </summary>
		public bool IntegralReset(IntegralResetRequest request)
		{
			string url = ClientGlobal.BaseAddress + "/posapi/Vip/IntegralReset";

			string json = JsonConvert.SerializeObject(request);

			string resultJson = HttpUtility.Post(url, json);

			var result = JsonConvert.DeserializeObject<ApiResponse<bool>>(resultJson);
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// Same list round trip as InsertVipCashFlowEntity: the whole list is posted as one JSON
		/// array, and Data is returned as the server's list.
		/// </summary>
		public List<VipRechargeEntity> InsertVipRechargeEntity(List<VipRechargeEntity> request)
		{
			string url = ClientGlobal.BaseAddress + "/posapi/Vip/InsertVipRechargeEntity";

			string json = JsonConvert.SerializeObject(request);

			string resultJson = HttpUtility.Post(url, json);

			var result = JsonConvert.DeserializeObject<ApiResponse<List<VipRechargeEntity>>>(resultJson);
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// Posts ReturnSmallChangeByVipIdRequest and returns the server's bool.
		/// </summary>
		public bool ReturnSmallChangeByVipId(ReturnSmallChangeByVipIdRequest request)
		{
			string url = ClientGlobal.BaseAddress + "/posapi/Vip/ReturnSmallChangeByVipId";

			string json = JsonConvert.SerializeObject(request);

			string resultJson = HttpUtility.Post(url, json);

			var result = JsonConvert.DeserializeObject<ApiResponse<bool>>(resultJson);
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// Posts a whole VipMEntity as input for a bool answer. Every serialized property of the
		/// entity goes into the body, including those that are null.
		/// </summary>
		public bool GetVipIsPlusMember_Ys(VipMEntity request)
		{
			string url = ClientGlobal.BaseAddress + "/posapi/Vip/GetVipIsPlusMember_Ys";

			string json = JsonConvert.SerializeObject(request);

			string resultJson = HttpUtility.Post(url, json);

			var result = JsonConvert.DeserializeObject<ApiResponse<bool>>(resultJson);
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// Returns Data as an int, like ChangeVipCard, after the Code check.
		/// </summary>
		public int VipResetPW(VipResetPWRequest request)
		{
			string url = ClientGlobal.BaseAddress + "/posapi/Vip/VipResetPW";

			string json = JsonConvert.SerializeObject(request);

			string resultJson = HttpUtility.Post(url, json);

			var result = JsonConvert.DeserializeObject<ApiResponse<int>>(resultJson);
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// Posts the whole VipMEntity. Properties left null on the entity are serialized as JSON
		/// null, not left out.
		/// </summary>
		public int VipUpdateInfo(VipMEntity request)
		{
			string url = ClientGlobal.BaseAddress + "/posapi/Vip/VipUpdateInfo";

			string json = JsonConvert.SerializeObject(request);

			string resultJson = HttpUtility.Post(url, json);

			var result = JsonConvert.DeserializeObject<ApiResponse<int>>(resultJson);
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// GetVipByInputStr and GetVipCard_Ys both post a VipMEntity and return a list of
		/// VipMEntity. They differ only in path.
		/// </summary>
		public List<VipMEntity> GetVipByInputStr(VipMEntity request)
		{
			string url = ClientGlobal.BaseAddress + "/posapi/Vip/GetVipByInputStr";

			string json = JsonConvert.SerializeObject(request);

			string resultJson = HttpUtility.Post(url, json);

			var result = JsonConvert.DeserializeObject<ApiResponse<List<VipMEntity>>>(resultJson);
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// Same body and reply types as GetVipByInputStr, sent to the GetVipCard_Ys path.
		/// </summary>
		public List<VipMEntity> GetVipCard_Ys(VipMEntity request)
		{
			string url = ClientGlobal.BaseAddress + "/posapi/Vip/GetVipCard_Ys";

			string json = JsonConvert.SerializeObject(request);

			string resultJson = HttpUtility.Post(url, json);

			var result = JsonConvert.DeserializeObject<ApiResponse<List<VipMEntity>>>(resultJson);
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// Signs flag then str, in that order, and returns a single VipMEntity.
		/// </summary>
		public VipMEntity GetVipByIdOrOpenid(string flag, string str)
		{
			string url = ClientGlobal.BaseAddress;
			string sign = SignHelper.Sign($"{""}flag={flag}&str={str}");
			string resultJson = HttpUtility.Get($"{url}/posapi/Vip/GetVipByIdOrOpenid?flag={flag}&str={str}&sign={sign}");

			var result = JsonConvert.DeserializeObject<ApiResponse<VipMEntity>>(resultJson, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore, FloatParseHandling = FloatParseHandling.Decimal });
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// Posts YSMemberByOpenidReqVoRequst and reads the reply into YSErpMemberVoResult.
		/// </summary>
		public YSErpMemberVoResult QueryMemberByOpenid(YSMemberByOpenidReqVoRequst request)
		{
			string url = ClientGlobal.BaseAddress + "/posapi/Vip/QueryMemberByOpenid";

			string json = JsonConvert.SerializeObject(request);

			string resultJson = HttpUtility.Post(url, json);

			var result = JsonConvert.DeserializeObject<ApiResponse<YSErpMemberVoResult>>(resultJson);
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// Signs only key. The reply is read into a DataTable from a JSON array of row objects.
		/// </summary>
		public DataTable GetVipOldByInputStr(string key)
		{
			string url = ClientGlobal.BaseAddress;
			string sign = SignHelper.Sign($"{""}key={key}");
			string resultJson = HttpUtility.Get($"{url}/posapi/Vip/GetVipOldByInputStr?key={key}&sign={sign}");

			var result = JsonConvert.DeserializeObject<ApiResponse<DataTable>>(resultJson, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore, FloatParseHandling = FloatParseHandling.Decimal });
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// Same single-key signing as GetVipOldByInputStr, but returns the string Data instead of a
		/// table.
		/// </summary>
		public string CutoverVipInfo(string key)
		{
			string url = ClientGlobal.BaseAddress;
			string sign = SignHelper.Sign($"{""}key={key}");
			string resultJson = HttpUtility.Get($"{url}/posapi/Vip/CutoverVipInfo?key={key}&sign={sign}");

			var result = JsonConvert.DeserializeObject<ApiResponse<string>>(resultJson, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore, FloatParseHandling = FloatParseHandling.Decimal });
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// Signs vipId alone. A null Data under the Ignore setting comes back as false.
		/// </summary>
		public bool IsFirstDeposit(string vipId)
		{
			string url = ClientGlobal.BaseAddress;
			string sign = SignHelper.Sign($"{""}vipId={vipId}");
			string resultJson = HttpUtility.Get($"{url}/posapi/Vip/IsFirstDeposit?vipId={vipId}&sign={sign}");

			var result = JsonConvert.DeserializeObject<ApiResponse<bool>>(resultJson, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore, FloatParseHandling = FloatParseHandling.Decimal });
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// Posts a single VipCashFlowEntity, where InsertVipCashFlowEntity posts a list. The reply
		/// is a bool rather than the echoed entities.
		/// </summary>
		public bool InsertVipCashFlowAndUpdateBalance(VipCashFlowEntity request)
		{
			string url = ClientGlobal.BaseAddress + "/posapi/Vip/InsertVipCashFlowAndUpdateBalance";

			string json = JsonConvert.SerializeObject(request);

			string resultJson = HttpUtility.Post(url, json);

			var result = JsonConvert.DeserializeObject<ApiResponse<bool>>(resultJson);
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// Signs vipId, mobile and loginKey in that order. loginKey is optional and is sent empty
		/// when left out.
		/// </summary>
		public bool IsExistMobile(string vipId, string mobile, string loginKey = "")
		{
			string url = ClientGlobal.BaseAddress;
			string sign = SignHelper.Sign($"{""}vipId={vipId}&mobile={mobile}&loginKey={loginKey}");
			string resultJson = HttpUtility.Get($"{url}/posapi/Vip/IsExistMobile?vipId={vipId}&mobile={mobile}&loginKey={loginKey}&sign={sign}");

			var result = JsonConvert.DeserializeObject<ApiResponse<bool>>(resultJson, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore, FloatParseHandling = FloatParseHandling.Decimal });
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// Signs vipClsCardFlag then loginKey and returns the string Data.
		/// </summary>
		public string GetVipClsCardFlagName(string vipClsCardFlag, string loginKey = "")
		{
			string url = ClientGlobal.BaseAddress;
			string sign = SignHelper.Sign($"{""}vipClsCardFlag={vipClsCardFlag}&loginKey={loginKey}");
			string resultJson = HttpUtility.Get($"{url}/posapi/Vip/GetVipClsCardFlagName?vipClsCardFlag={vipClsCardFlag}&loginKey={loginKey}&sign={sign}");

			var result = JsonConvert.DeserializeObject<ApiResponse<string>>(resultJson, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore, FloatParseHandling = FloatParseHandling.Decimal });
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// Posts GiftUseByIdRequest and returns the string Data. Only the envelope's Code decides
		/// whether the call counts as failed.
		/// </summary>
		public string GiftUseById(GiftUseByIdRequest request)
		{
			string url = ClientGlobal.BaseAddress + "/posapi/Vip/GiftUseById";

			string json = JsonConvert.SerializeObject(request);

			string resultJson = HttpUtility.Post(url, json);

			var result = JsonConvert.DeserializeObject<ApiResponse<string>>(resultJson);
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// Signs vipId then operId and returns the server's bool.
		/// </summary>
		public bool IsCredit(string vipId, string operId)
		{
			string url = ClientGlobal.BaseAddress;
			string sign = SignHelper.Sign($"{""}vipId={vipId}&operId={operId}");
			string resultJson = HttpUtility.Get($"{url}/posapi/Vip/IsCredit?vipId={vipId}&operId={operId}&sign={sign}");

			var result = JsonConvert.DeserializeObject<ApiResponse<bool>>(resultJson, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore, FloatParseHandling = FloatParseHandling.Decimal });
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// A DataSet is read from a JSON object whose property names become table names and whose
		/// array values become the tables' rows. The where text is signed and sent exactly as the
		/// caller gives it.
		/// </summary>
		public DataSet GetVipList(string where)
		{
			string url = ClientGlobal.BaseAddress;
			string sign = SignHelper.Sign($"{""}where={where}");
			string resultJson = HttpUtility.Get($"{url}/posapi/Vip/GetVipList?where={where}&sign={sign}");

			var result = JsonConvert.DeserializeObject<ApiResponse<DataSet>>(resultJson, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore, FloatParseHandling = FloatParseHandling.Decimal });
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// Signs startCardNo, endCardNo, cardTypeId and loginKey in that order. The reply is read
		/// into a DataSet in the same way as GetVipList.
		/// </summary>
		public DataSet GetVipList_YS(string startCardNo, string endCardNo, string cardTypeId, string loginKey = "")
		{
			string url = ClientGlobal.BaseAddress;
			string sign = SignHelper.Sign($"{""}startCardNo={startCardNo}&endCardNo={endCardNo}&cardTypeId={cardTypeId}&loginKey={loginKey}");
			string resultJson = HttpUtility.Get($"{url}/posapi/Vip/GetVipList_YS?startCardNo={startCardNo}&endCardNo={endCardNo}&cardTypeId={cardTypeId}&loginKey={loginKey}&sign={sign}");

			var result = JsonConvert.DeserializeObject<ApiResponse<DataSet>>(resultJson, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore, FloatParseHandling = FloatParseHandling.Decimal });
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// Signs cardType then loginKey; the result is a DataSet.
		/// </summary>
		public DataSet GetCardType_YS(string cardType, string loginKey = "")
		{
			string url = ClientGlobal.BaseAddress;
			string sign = SignHelper.Sign($"{""}cardType={cardType}&loginKey={loginKey}");
			string resultJson = HttpUtility.Get($"{url}/posapi/Vip/GetCardType_YS?cardType={cardType}&loginKey={loginKey}&sign={sign}");

			var result = JsonConvert.DeserializeObject<ApiResponse<DataSet>>(resultJson, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore, FloatParseHandling = FloatParseHandling.Decimal });
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// Posts one YsBatchCard describing the batch and returns a single bool for the whole
		/// batch.
		/// </summary>
		public bool BatchOpenCard(YsBatchCard request)
		{
			string url = ClientGlobal.BaseAddress + "/posapi/Vip/BatchOpenCard";

			string json = JsonConvert.SerializeObject(request);

			string resultJson = HttpUtility.Post(url, json);

			var result = JsonConvert.DeserializeObject<ApiResponse<bool>>(resultJson);
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// Same flowId-only list fetch as GetVipEntityList, with VipBaseIntegralEntity items.
		/// </summary>
		public SyncListResponse<VipBaseIntegralEntity> GetVipBaseIntegralEntityList(int flowId)
		{
			string url = ClientGlobal.BaseAddress;
			string sign = SignHelper.Sign($"{""}flowId={flowId}");
			string resultJson = HttpUtility.Get($"{url}/posapi/Vip/GetVipBaseIntegralEntityList?flowId={flowId}&sign={sign}");

			var result = JsonConvert.DeserializeObject<ApiResponse<SyncListResponse<VipBaseIntegralEntity>>>(resultJson, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore, FloatParseHandling = FloatParseHandling.Decimal });
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// flowId-only list fetch with VipClsBranchGrantEntity items.
		/// </summary>
		public SyncListResponse<VipClsBranchGrantEntity> GetVipClsBranchGrantEntityList(int flowId)
		{
			string url = ClientGlobal.BaseAddress;
			string sign = SignHelper.Sign($"{""}flowId={flowId}");
			string resultJson = HttpUtility.Get($"{url}/posapi/Vip/GetVipClsBranchGrantEntityList?flowId={flowId}&sign={sign}");

			var result = JsonConvert.DeserializeObject<ApiResponse<SyncListResponse<VipClsBranchGrantEntity>>>(resultJson, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore, FloatParseHandling = FloatParseHandling.Decimal });
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// flowId-only list fetch with VipCreditBranchGrantEntity items.
		/// </summary>
		public SyncListResponse<VipCreditBranchGrantEntity> GetVipCreditBranchGrantEntityList(int flowId)
		{
			string url = ClientGlobal.BaseAddress;
			string sign = SignHelper.Sign($"{""}flowId={flowId}");
			string resultJson = HttpUtility.Get($"{url}/posapi/Vip/GetVipCreditBranchGrantEntityList?flowId={flowId}&sign={sign}");

			var result = JsonConvert.DeserializeObject<ApiResponse<SyncListResponse<VipCreditBranchGrantEntity>>>(resultJson, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore, FloatParseHandling = FloatParseHandling.Decimal });
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// flowId-only list fetch with VipMultipleIntegralEntity items.
		/// </summary>
		public SyncListResponse<VipMultipleIntegralEntity> GetVipMultipleIntegralEntityList(int flowId)
		{
			string url = ClientGlobal.BaseAddress;
			string sign = SignHelper.Sign($"{""}flowId={flowId}");
			string resultJson = HttpUtility.Get($"{url}/posapi/Vip/GetVipMultipleIntegralEntityList?flowId={flowId}&sign={sign}");

			var result = JsonConvert.DeserializeObject<ApiResponse<SyncListResponse<VipMultipleIntegralEntity>>>(resultJson, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore, FloatParseHandling = FloatParseHandling.Decimal });
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// The last of the flowId-only list fetches, with VipReferComSettingEntity items.
		/// </summary>
		public SyncListResponse<VipReferComSettingEntity> GetVipReferComSettingEntityList(int flowId)
		{
			string url = ClientGlobal.BaseAddress;
			string sign = SignHelper.Sign($"{""}flowId={flowId}");
			string resultJson = HttpUtility.Get($"{url}/posapi/Vip/GetVipReferComSettingEntityList?flowId={flowId}&sign={sign}");

			var result = JsonConvert.DeserializeObject<ApiResponse<SyncListResponse<VipReferComSettingEntity>>>(resultJson, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore, FloatParseHandling = FloatParseHandling.Decimal });
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// Data is read from a flat JSON object into a string-to-string dictionary. A null Data
		/// leaves the result null rather than an empty dictionary.
		/// </summary>
		public Dictionary<string, string> VipProInfoById(string vipId)
		{
			string url = ClientGlobal.BaseAddress;
			string sign = SignHelper.Sign($"{""}vipId={vipId}");
			string resultJson = HttpUtility.Get($"{url}/posapi/Vip/VipProInfoById?vipId={vipId}&sign={sign}");

			var result = JsonConvert.DeserializeObject<ApiResponse<Dictionary<string, string>>>(resultJson, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore, FloatParseHandling = FloatParseHandling.Decimal });
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// The key is VipId with a capital V here, as in GetVipLimitAmt. Other methods use vipId,
		/// and the case must match in the signed text and the query.
		/// </summary>
		public List<VipConsumeItemEntity> GetVipConsumeItem(string VipId)
		{
			string url = ClientGlobal.BaseAddress;
			string sign = SignHelper.Sign($"{""}VipId={VipId}");
			string resultJson = HttpUtility.Get($"{url}/posapi/Vip/GetVipConsumeItem?VipId={VipId}&sign={sign}");

			var result = JsonConvert.DeserializeObject<ApiResponse<List<VipConsumeItemEntity>>>(resultJson, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore, FloatParseHandling = FloatParseHandling.Decimal });
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// Posts UpdateVipBalanceByICRequest and returns the server's bool.
		/// </summary>
		public bool UpdateVipBalanceByIC(UpdateVipBalanceByICRequest request)
		{
			string url = ClientGlobal.BaseAddress + "/posapi/Vip/UpdateVipBalanceByIC";

			string json = JsonConvert.SerializeObject(request);

			string resultJson = HttpUtility.Post(url, json);

			var result = JsonConvert.DeserializeObject<ApiResponse<bool>>(resultJson);
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// Posts a VipSettleEntity as the body and returns the server's bool.
		/// </summary>
		public bool VipSettleExec(VipSettleEntity request)
		{
			string url = ClientGlobal.BaseAddress + "/posapi/Vip/VipSettleExec";

			string json = JsonConvert.SerializeObject(request);

			string resultJson = HttpUtility.Post(url, json);

			var result = JsonConvert.DeserializeObject<ApiResponse<bool>>(resultJson);
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// Signs str alone and reads the reply into GetVipRetailIndentByStrResponse.
		/// </summary>
		public GetVipRetailIndentByStrResponse GetVipRetailIndentByStr(string str)
		{
			string url = ClientGlobal.BaseAddress;
			string sign = SignHelper.Sign($"{""}str={str}");
			string resultJson = HttpUtility.Get($"{url}/posapi/Vip/GetVipRetailIndentByStr?str={str}&sign={sign}");

			var result = JsonConvert.DeserializeObject<ApiResponse<GetVipRetailIndentByStrResponse>>(resultJson, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore, FloatParseHandling = FloatParseHandling.Decimal });
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// Posts WSRegionVipInfoRequest and returns the string Data.
		/// </summary>
		public string WSRegionVipInfo(WSRegionVipInfoRequest request)
		{
			string url = ClientGlobal.BaseAddress + "/posapi/Vip/WSRegionVipInfo";

			string json = JsonConvert.SerializeObject(request);

			string resultJson = HttpUtility.Post(url, json);

			var result = JsonConvert.DeserializeObject<ApiResponse<string>>(resultJson);
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// Signs loginKey alone and returns YsIntegralRuleVoResult.
		/// </summary>
		public YsIntegralRuleVoResult GetYsIntegralRuleVoResult(string loginKey)
		{
			string url = ClientGlobal.BaseAddress;
			string sign = SignHelper.Sign($"{""}loginKey={loginKey}");
			string resultJson = HttpUtility.Get($"{url}/posapi/Vip/GetYsIntegralRuleVoResult?loginKey={loginKey}&sign={sign}");

			var result = JsonConvert.DeserializeObject<ApiResponse<YsIntegralRuleVoResult>>(resultJson, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore, FloatParseHandling = FloatParseHandling.Decimal });
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// Takes the same IntegralToBanlanceRequest as BatchIntegralToBanlance, but returns a
		/// string instead of a DataTable.
		/// </summary>
		public string TransferYsIntegralRule(IntegralToBanlanceRequest request)
		{
			string url = ClientGlobal.BaseAddress + "/posapi/Vip/TransferYsIntegralRule";

			string json = JsonConvert.SerializeObject(request);

			string resultJson = HttpUtility.Post(url, json);

			var result = JsonConvert.DeserializeObject<ApiResponse<string>>(resultJson);
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// Signs vipId, integral and days in that order. integral is formatted by culture, while
		/// days is passed as the caller's string.
		/// </summary>
		public DataTable GetIntegralToBanlanceVipList(string vipId, double integral, string days)
		{
			string url = ClientGlobal.BaseAddress;
			string sign = SignHelper.Sign($"{""}vipId={vipId}&integral={integral}&days={days}");
			string resultJson = HttpUtility.Get($"{url}/posapi/Vip/GetIntegralToBanlanceVipList?vipId={vipId}&integral={integral}&days={days}&sign={sign}");

			var result = JsonConvert.DeserializeObject<ApiResponse<DataTable>>(resultJson, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore, FloatParseHandling = FloatParseHandling.Decimal });
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// Posts IntegralToBanlanceRequest. Because this is a POST reply, it is read with default
		/// settings into a DataTable from a JSON array of row objects.
		/// </summary>
		public DataTable BatchIntegralToBanlance(IntegralToBanlanceRequest request)
		{
			string url = ClientGlobal.BaseAddress + "/posapi/Vip/BatchIntegralToBanlance";

			string json = JsonConvert.SerializeObject(request);

			string resultJson = HttpUtility.Post(url, json);

			var result = JsonConvert.DeserializeObject<ApiResponse<DataTable>>(resultJson);
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// Posts IntegralIncreaseOrDecreaseRequest and returns the string Data.
		/// </summary>
		public string IntegralIncreaseOrDecrease(IntegralIncreaseOrDecreaseRequest request)
		{
			string url = ClientGlobal.BaseAddress + "/posapi/Vip/IntegralIncreaseOrDecrease";

			string json = JsonConvert.SerializeObject(request);

			string resultJson = HttpUtility.Post(url, json);

			var result = JsonConvert.DeserializeObject<ApiResponse<string>>(resultJson);
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// Posts YSCountByRuleIdAndUserIdRequest and returns a bool, not a count.
		/// </summary>
		public bool CountByRuleIdAndUserId(YSCountByRuleIdAndUserIdRequest request)
		{
			string url = ClientGlobal.BaseAddress + "/posapi/Vip/CountByRuleIdAndUserId";

			string json = JsonConvert.SerializeObject(request);

			string resultJson = HttpUtility.Post(url, json);

			var result = JsonConvert.DeserializeObject<ApiResponse<bool>>(resultJson);
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// Returns a double read from Data. Under the Ignore setting a null Data leaves 0.
		/// </summary>
		public double GetVipLimitAmt(string VipId)
		{
			string url = ClientGlobal.BaseAddress;
			string sign = SignHelper.Sign($"{""}VipId={VipId}");
			string resultJson = HttpUtility.Get($"{url}/posapi/Vip/GetVipLimitAmt?VipId={VipId}&sign={sign}");

			var result = JsonConvert.DeserializeObject<ApiResponse<double>>(resultJson, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore, FloatParseHandling = FloatParseHandling.Decimal });
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// Posts QueryCardsRequest and returns a list of QueryCardsResponsel, which can be null
		/// when Data is null.
		/// </summary>
		public List<QueryCardsResponsel> QueryCards(QueryCardsRequest request)
		{
			string url = ClientGlobal.BaseAddress + "/posapi/Vip/QueryCards";

			string json = JsonConvert.SerializeObject(request);

			string resultJson = HttpUtility.Post(url, json);

			var result = JsonConvert.DeserializeObject<ApiResponse<List<QueryCardsResponsel>>>(resultJson);
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// There are no parameters, so Sign receives no key-value text, and sign is the only value
		/// in the query.
		/// </summary>
		public string GetRandomSn()
		{
			string url = ClientGlobal.BaseAddress;
			string sign = SignHelper.Sign($"{""}");
			string resultJson = HttpUtility.Get($"{url}/posapi/Vip/GetRandomSn?&sign={sign}");

			var result = JsonConvert.DeserializeObject<ApiResponse<string>>(resultJson, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore, FloatParseHandling = FloatParseHandling.Decimal });
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
		/// <summary>
		/// Posts UpdateCardSnRequest and returns the server's bool after the Code check.
		/// </summary>
		public bool UpdateCardSn(UpdateCardSnRequest request)
		{
			string url = ClientGlobal.BaseAddress + "/posapi/Vip/UpdateCardSn";

			string json = JsonConvert.SerializeObject(request);

			string resultJson = HttpUtility.Post(url, json);

			var result = JsonConvert.DeserializeObject<ApiResponse<bool>>(resultJson);
			if (result.Code != 10)
				throw new Exception(result.Message);

			return result.Data;
		}
	}
}
