/*
 * Checks whether this machine is licensed by reading three hardware codes (disk, CPU, network
 * adapter) and asking a web service about them. Validation calls GetCodeInfo to fill the static
 * code fields, then QueryInfo signs the codes with an MD5 hash, sends them in a GET request and
 * parses ResultCode out of the reply with GetDic. The static fields keep their values between
 * calls, and a code that could not be read stays as a single space once QueryInfo has substituted
 * it. A machine the server does not know yet starts ReadPCInfo.exe from the program folder and is
 * still reported as not validated.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Management;
using System.Net.NetworkInformation;

using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using TellaRel.Authorization;

namespace TellaRel
{
    public class AuthorityValidation
    {
        private static string urlupload = "https://oss.example/weixinjishufuWS/OSSService.asmx/UpLoadScale";
        private static string urlquery = "https://oss.example/weixinjishufuWS/OSSService.asmx/CheckScale";

        private static string key = "YOUR_SIGN_KEY";


        //M码
        private static string Mcode = "";

        //D码
        private static string Dcode = "";

        //c码
        private static string Ccode = "";

        private static string ErrMsg = "";

        private static string querysign = "";

        //验证cpu,网卡,硬盘
        public static bool   Validation(out string error)
        {
            
            error = "";
            // Must run before QueryInfo, which reads the Mcode, Dcode and Ccode fields this fills.
            GetCodeInfo();
            //查询
            int result = QueryInfo();
            string url;
            bool isSuccess;
            // QueryInfo adds 1 to the server's code, so server -1 becomes 0 (not registered), 0
            // becomes 1 (awaiting approval) and 1 becomes 2 (approved); its own -1 and 3 fall
            // through to the final else.
            if (result == 0)//没有安装过
            {
                url = GetCurDirectory();
                try
                {
                    Process process = new Process();
                    process.StartInfo.FileName = url + "\\ReadPCInfo.exe";
                    process.StartInfo.Arguments = "111";
                    process.StartInfo.Domain = url;

                    // This changes the working directory of the whole running program, not only of
                    // the started process.
                    Environment.CurrentDirectory = url;// 这里将当前路径设置为这个新启的应用程序的路径
                    process.Start();
                    // Starting the helper does not grant access, so this call still returns false.
                    isSuccess = false;
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                    error = ex.Message + url;
                    isSuccess = false;
                }
            }
            else if (result == 1) //该设备尚未审核
            {
                error = "该设备商务未审核";
                return false;
            }
            else if (result == 2) //已审核
            {
                return true;
            }
            else
            {
                error = "权限验证失败：未知原因：状态码：" + result.ToString();
                return false;
            }

            return isSuccess;
        }

        public static string GetCurDirectory()
        {
            //获取启动了应用程序的可执行文件的路径，不包括可执行文件的名称
            string codeBase = System.Reflection.Assembly.GetExecutingAssembly().CodeBase; //获取或设置程序集的位置

            codeBase = codeBase.Substring(8, codeBase.Length - 8);    // 8是file:/// 的长度
            string l_strDirectory = System.IO.Path.GetDirectoryName(codeBase);

            return l_strDirectory;
        }


        //生成启动参数
        private static void GetCodeInfo()
        {
            string ErrTotal = "";
            string Err = "";

            var loginfo = new GetLocalInfo();
            //获取硬盘
            var TheVale = loginfo.GetDiskID(out Err);
            // A code that cannot be read leaves its field unchanged, and the error text is only
            // collected in ErrTotal.
            if (string.IsNullOrEmpty(TheVale))
            {
                ErrTotal += string.Format("[读取D码错误:{0}]", Err);
            }
            else
            {
                Dcode = TheVale;
            }
            //获得CPU
            TheVale = loginfo.GetCpuID(out Err);
            if (string.IsNullOrEmpty(TheVale))
            {
                ErrTotal += string.Format("[读取C码错误:{0}]", Err);
            }
            else
            {
                Ccode = TheVale;
            }
            //获取网卡地址
            TheVale = loginfo.GetNetAdapterInfo(out Err);
            if (string.IsNullOrEmpty(TheVale))
            {
                ErrTotal += string.Format("[读取M码错误:{0}]", Err);
            }
            else
            {
                Mcode = TheVale;
            }
            Err = ErrTotal;
        }
      

        #region 查询设备信息

        /// <summary>
        /// Returns 3 without a request when two or more codes are missing, and -1 when the request
        /// or the reply parsing gives nothing usable.
        /// </summary>
        private static int QueryInfo()
        {
            int allNull = 0;
            if (string.IsNullOrEmpty(Mcode))
            {
                // A missing code is sent as a single space, so exactly one missing code is
                // tolerated.
                Mcode = " ";
                allNull += 1;
            }
            if (string.IsNullOrEmpty(Dcode))
            {
                Dcode = " ";
                allNull += 1;
            }
            if (string.IsNullOrEmpty(Ccode))
            {
                Ccode = " ";
                allNull += 1;
            }
            if ( allNull > 1 )
            {
                return 3;
            }
            //用网卡+硬盘+cpu
            var signStr = string.Format("{0}{1}{2}{3}", Mcode, Dcode, Ccode, key);
            signStr = GetMD5(signStr, "utf-8").ToLower();
            querysign = signStr;
            string url = string.Format("{0}?M_Code={1}&D_Code={2}&C_Code={3}&hashCode={4}", urlquery, Mcode, Dcode, Ccode, signStr);
            var htmlResult = WebWorker.CreateGetHttpResponse(url, 5000);

            if (string.IsNullOrEmpty(htmlResult))
            {
                return -1;
            }
            Dictionary<string, string> dic = GetDic(htmlResult);
            if (dic == null || !dic.ContainsKey("ResultCode"))
            {
                return -1;
            }
            if (string.IsNullOrEmpty(dic["ResultCode"]))
            {
                return -1;
            }
            // A ResultCode that is not an integer makes int.Parse throw out of this method.
            return int.Parse(dic["ResultCode"].Trim()) + 1;
        }

        /// <summary>
        /// MD5加密生成器
        /// </summary>
        /// <param name="encypStr"></param>
        /// <param name="charset"></param>
        /// <returns></returns>
        public static string GetMD5(string encypStr, string charset)
        {
            MD5CryptoServiceProvider m5 = new MD5CryptoServiceProvider();
            byte[] inputBye;
            try
            {
                inputBye = Encoding.GetEncoding(charset).GetBytes(encypStr);
            }
            catch (Exception ex)
            {
                // An unknown charset name falls back to GB2312 bytes instead of failing.
                inputBye = Encoding.GetEncoding("GB2312").GetBytes(encypStr);
                Console.WriteLine(ex);
            }
            // Gives 32 upper-case hex characters with the dashes from BitConverter removed.
            return BitConverter.ToString(m5.ComputeHash(inputBye)).Replace("-", "");
        }


        /// <summary>
        /// 去除键值对为key-value格式字符串解析后的双引号，返回Dictionary
        /// </summary>
        /// <param name="json">本地提取出的JSON字符串</param>
        /// <returns></returns>
        private static Dictionary<string, string> GetDic(string json)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();

            try
            {

                // Collects every quoted token without parsing JSON structure; the lazy match stops
                // at the next single or double quote.
                MatchCollection mc = Regex.Matches(json, @"[""'](.*?)[""']");

                List<string> new_mc = new List<string>();
                foreach (Match mc3 in mc)
                {
                    // Only double quotes are trimmed, so a token in single quotes keeps them.
                    new_mc.Add(mc3.Value.TrimStart('"').TrimEnd('"'));
                }
                for (int i = 0; i < new_mc.Count; i++)
                {

                    if (new_mc[i] == "ResultCode")
                    {
                        // The value is the token right after the key, e.g.
                        // {"ResultCode":"1","ResultMsg":"ok"} gives tokens ResultCode, 1,
                        // ResultMsg, ok, so ResultCode maps to "1"; a key in last position gets
                        // "".
                        dic.Add("ResultCode", i + 1 >= new_mc.Count ? "" : new_mc[i + 1]);
                        continue;
                    }
                    if (new_mc[i] == "ResultMsg")
                    {
                        dic.Add("ResultMsg", i + 1 >= new_mc.Count ? "" : new_mc[i + 1]);
                        continue;
                    }

                }
                return dic;
            }
            catch(Exception)
            {
                // If Add throws on a repeated key, the entries added before it are still returned.
                return dic;
            }
        }
        #endregion

        
    }
}
