/*
 * Runs the POS client's start-up checks and loading steps. It makes sure the service address and
 * the branch, storage and POS ids are set, checks the network, and upgrades the SQL and SQLite
 * databases. It loads branch and printer settings into static User and BufferList fields, sets up
 * the weighing scale, switches Windows auto-start, and checks the machine's MAC address against
 * the database. Many steps read their input from BufferList system settings. CheckWcfConfig fills
 * User.posBranchId and User.posStorageId, which LoadPosInfo uses to load branches, so
 * CheckWcfConfig must run first; it and CheckMac can end the process when the user declines.
 */
using PriroVex;
using CybeLix;
using PelmeRa_BLL;
using PelmeRa_DAO;
using PelmeRa_Model;
using TellaRel.App_Code;
using TellaRel.Pick;
using TellaRel.Setting;
using PelmeRa_Upgrade;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace TellaRel.UpgradeService
{
    public class AppStartUtil
    {

        /// <summary>
        /// 手写+放大镜 官方提供解决后台错误的方法
        /// </summary>
        /// <returns></returns>
        [DllImport("Hand//InkDiv.dll", EntryPoint = "DllRegisterServer")]
        public static extern int DllRegisterServer_A();

        /// <summary>
        /// Each of these seven entry points is the standard COM self-registration export of a
        /// library under the Hand folder, and each returns an HRESULT; the library is loaded only
        /// when its method is first called.
        /// </summary>
        [DllImport("Hand//inkobj.dll", EntryPoint = "DllRegisterServer")]
        public static extern int DllRegisterServer_B();

        [DllImport("Hand//mshwchs.dll", EntryPoint = "DllRegisterServer")]
        public static extern int DllRegisterServer_C();

        [DllImport("Hand//mshwchs7.dll", EntryPoint = "DllRegisterServer")]
        public static extern int DllRegisterServer_D();

        [DllImport("Hand//PIPanel.dll", EntryPoint = "DllRegisterServer")]
        public static extern int DllRegisterServer_E();


        [DllImport("Hand//tpcps.dll", EntryPoint = "DllRegisterServer")]
        public static extern int DllRegisterServer_F();


        [DllImport("Hand//etfHandProj1.ocx", EntryPoint = "DllRegisterServer")]
        public static extern int DllRegisterServer_G();


        /// <summary>
        /// 检查Wcf配置
        /// </summary>
        public void CheckWcfConfig()
        {
            if (string.IsNullOrEmpty(_SysSetting.WcfAddress))
            {
                // Only an explicit No ends the process here; OK, Cancel or closing the dialog lets
                // start-up continue.
                if (DialogResult.No == new FrmWcfSettings().ShowDialog())
                {
                    Environment.Exit(0);
                }
            }
            ClientGlobal.BaseAddress = ConfigUtil.GetApiBaseAddress();
           
            // All three ids must be non-empty; if any is missing, the same settings dialog is
            // shown again.
            string sysSettingById = BufferList.GetSysSettingById("Retail_POSBanchId").Value;
            string storageId = BufferList.GetSysSettingById("Retail_POSStorageId").Value;
            string posId = BufferList.GetSysSettingById("Retail_PosId").Value;
            if (string.IsNullOrEmpty(sysSettingById) || string.IsNullOrEmpty(storageId) || string.IsNullOrEmpty(posId))
            {
                if (DialogResult.No == new FrmWcfSettings().ShowDialog())
                {
                    Environment.Exit(0);
                }
            }



            // The settings are fetched again instead of reusing the locals above, which hold the
            // values from before the dialog may have run.
            User.posBranchId = BufferList.GetSysSettingById("Retail_POSBanchId").Value;
            User.posStorageId = BufferList.GetSysSettingById("Retail_POSStorageId").Value;
            User.posId = BufferList.GetSysSettingById("Retail_PosId").Value;
            Share.Log("dsfadsfasdfasd   "+ posId,false);
            Share.Log("校验WCF、门店、出货仓、POS机号完成", false);
        }

        /// <summary>
        /// 检查网络连接
        /// </summary>
        public void checkoutInternet()
        {
            // The availability result is stored in a static flag on the pick menu form, where
            // other code can read it.
            FrmPickMenuNew.InternetStatic = NetworkSpy.IsWcfServiceAvaliable;
            Share.Log("校验网络完成", false);
        }

        /// <summary>
        /// 升级SQL
        /// </summary>
        public void CheckSqlUpgrade(BackgroundWorker backgroundWorker)
        {
            // The SQL upgrade runs first and can report progress through the worker; the SQLite
            // update follows it.
            UpgradeUtil.UpgradeSql(backgroundWorker);
            UpgradeUtil.UpdateSqlite();
            Share.Log("升级SQL完成", true);
        }


        /// <summary>
        /// 获取解压目标路径
        /// </summary>
        private string GetExtractTargetDir(string zipFilePath)
        {
            // A missing file is only logged, not thrown, so a path is still built from the given
            // name.
            if (!File.Exists(zipFilePath))
            {
                var ex = new FileNotFoundException(string.Format("[升级工具]压缩文件未找到:{0}", zipFilePath));
                LogRecorder.AddExceptionRec("UpgradeService", "GetExtractTargetDir", "", "获取[升级工具]解压目标路径出现异常", ex);
            }
            FileInfo targetZipFileInfo = new FileInfo(zipFilePath);

            string zipName = targetZipFileInfo.Name;
            string zipDir = Path.GetDirectoryName(zipFilePath);

            // The folder name is the zip file name plus a second-resolution timestamp, for example
            // ZipTemp_a.zip_20240101120000 next to the zip.
            string extractTargetDir = "ZipTemp_" + zipName + "_" + DateTime.Now.ToString("yyyyMMddHHmmss");
            if (zipDir == null)
            {
                zipDir = "";
            }
            return Path.Combine(zipDir, extractTargetDir);
        }



        /// <summary>
        /// 加载Pos信息/初始化电子秤
        /// </summary>
        public void LoadPosInfo()
        {
            // Depends on User.posBranchId and User.posStorageId, so CheckWcfConfig has to have run
            // first.
            Branch delivery = new BranchBLL().Load(User.posBranchId);
            User.posBranchName = delivery.Name;
            User.deliveryBranchId = delivery.DeliveryBranchId;
            User.posStorageName = new BranchBLL().Load(User.posStorageId).Name;
            User.pickType = BufferList.GetSysSettingById("Branch_Pick_Type").Value;
            User.StoneWeightDiff = new BranchBLL().Load(User.posStorageId).StoneWeightDiff;
            // With command printing on ("1"), the command print type decides; otherwise the retail
            // printer setting does. In both cases printing is on unless the setting is "无".
            if (BufferList.GetSysSettingById("Retail_IsUsingCmdPrint").Value == "1")
            {
                BufferList.isPosPrint = BufferList.GetSysSettingById("Retail_CmdPrint_Type").Value != "无";
            }
            else
            {
                BufferList.isPosPrint = BufferList.GetSysSettingById("retailPrinter").Value != "无";
            }
            

        }

        /// <summary>
        ///  升级Pos版本
        /// </summary>
        public void UpLoadPosVersion()
        {
            // The configured version is read before the upload so it can be compared with the
            // build version afterwards.
            string PosVersion = ConfigUtil.GetAppSettingValue("PosVersion");
            string PosId = BufferList.GetSysSettingById("Retail_PosId").Value;
            string PosBranchId = BufferList.GetSysSettingById("Retail_POSBanchId").Value;
            UploadPosVersionRequest request = new UploadPosVersionRequest();
            request.BranchId = PosBranchId;
            request.CurrentVersion = new AppVersion().CurrentVersion;
            request.PosId = PosId;
            new UtilClient().UploadPosVersion(request);
            // The uploaded version is this build's version, which the local config records too.
            // The config is only rewritten when it differs.
            if (PosVersion != new AppVersion().CurrentVersion)
            {
                ConfigUtil.AddAppSetting("PosVersion", new AppVersion().CurrentVersion);
            }
        }

        /// <summary>
        ///   加载BufferList
        /// </summary>
        public void LoadlocalhostResources()
        {
            _SysSetting.CheckTime();
            LoadPosInfo();
            BufferList.LoadCanShowCls();
            BufferList.LoadCanRetailCls();
            
            // The version is uploaded only when the pick menu reports a connection; the local
            // steps above run either way.
            if (FrmPickMenuNew.isInternet)
            {
                UpLoadPosVersion();
               
            }
            Share.Log("加载本地资源完成", true);
                
        }

        public void loadData()
        {
            try
            {
                // The six serial parameters go to ScaleInit in this fixed order: baud rate, data
                // length, port, stop length, parity, kg-to-g.
                string baudRate = BufferList.GetSysSettingById("Pos_Scale_BaudRate").Value;
                string dataLength = BufferList.GetSysSettingById("Pos_Scale_DataLength").Value;
                string portName = BufferList.GetSysSettingById("Retail_weighScale_Port").Value;
                string stopLength = BufferList.GetSysSettingById("Pos_Scale_StopLength").Value;
                string oddEven = BufferList.GetSysSettingById("Pos_Scale_OddEven").Value;
                string KGtoG = BufferList.GetSysSettingById("Pos_Scale_KGtoG").Value;
                string[] stockParam = new string[] { baudRate, dataLength, portName, stopLength, oddEven, KGtoG };
                string weighScaleType = BufferList.GetSysSettingById("Retail_WeighScale_Type").Value;
                string isPrintReceipt = BufferList.GetSysSettingById("Print_Cut").Value;
                // A type of "0" or an empty type means no scale, so no initialisation happens.
                if (weighScaleType != "0" && !string.IsNullOrEmpty(weighScaleType))
                {
                    CalculateWeightScale.weightCalculateFactory.ScaleInit(weighScaleType, stockParam);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 注册系统信息
        /// </summary>
        /// <param name="regName"></param>
        /// <param name="startUpPath"></param>
        public void RegPOSSystem(string regName, string startUpPath)
        {
            try
            {
                // "0" adds the start-up entry and any other non-empty value removes it; an empty
                // value leaves the registry untouched, and any exception is ignored.
                var value = BufferList.GetSysSettingById("System_PosAutoStart").Value;
                if (!string.IsNullOrEmpty(value))
                {
                    bool isAddReg = (value == "0") ? true : false;
                    RegCompStartRun(regName, startUpPath, isAddReg);
                }
            }
            catch (Exception)
            {
            }

        }

        private void RegCompStartRun(string regName, string startUpPath, bool isAddReg)
        {
            // CreateSubKey opens the Run key or creates it. It sits outside the try, so a failure
            // here reaches the caller's catch rather than the message box.
            RegistryKey PremissionTestKey = Registry.LocalMachine;
            RegistryKey runKey = PremissionTestKey.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run");
            try
            {
                if (isAddReg)
                {
                    // The value is written only when it is absent or differs from startUpPath in a
                    // case-sensitive comparison, so repeated start-ups do not rewrite it.
                    if (runKey.GetValue(regName) == null || string.Compare(runKey.GetValue(regName).ToString(), startUpPath) != 0)
                    {
                        runKey.SetValue(regName, startUpPath);//增加指定的键与值    
                    }
                }
                else
                {
                    if (runKey.GetValue(regName) != null)
                    {
                        // Passing false means a value that is already gone causes no exception.
                        runKey.DeleteValue(regName, false); //删除指定的键与值    
                    }
                }
                PremissionTestKey.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 检查字体
        /// </summary>
        /// <returns></returns>
        public bool CheckFont()
        {
            // Always reports the font as present.
            return true;
        }

        /// <summary>
        /// 检查MAC地址
        /// </summary>
        public void CheckMac()
        {

            SysSetting entity = BufferList.GetSysSettingById("_LocalityMac");
            string macAddr = _SysSetting.GetMacAddressStr;
            bool isExist;
            // On first run, or when the stored value is empty, the current MAC is saved and the
            // check ends.
            if (entity == null || string.IsNullOrEmpty(entity.Value))
            {
                SysSetting macSetting = new SysSetting()
                {
                    Id = "_LocalityMac",
                    Name = "本地MAC地址",
                    Value = macAddr,
                    ModifiableFlag = "",
                    Description = ""
                };
                new SysSettingBLL().AddSysSetting(macSetting);
                return;
            }
            if (string.IsNullOrEmpty(macAddr))
            {
                MessageHelper.ShowInfo("获取不到本机的mac地址，请校验网卡是否正常", null);
                return;
            }
            // The stored MAC is accepted if it matches any adapter's address after trimming, not
            // only the address read above.
            List<string> list = _SysSetting.GetMacAddressList();
            isExist = false;
            foreach (var item in list)
            {
                if (entity.Value.Trim() == item.Trim())
                {
                    isExist = true;
                }
            }
            if (!isExist)
            {
                // Declining exits. Accepting resets the stored data and restarts the application.
                if (DialogResult.Yes != MessageHelper.ShowYesNo("拷贝的数据库与本机不匹配，需要重新配置，是否继续？"))
                {
                    Environment.Exit(0);
                    return;
                }
                new SysSettingBLL().ResetSqlDataInfo();
                ConfigUtil.ReStartApp();
            }
        }

        /// <summary>
        /// 加载手写
        /// </summary>
        public void LoadHand()
        {
            // Registration runs only when the handwriting class's CLSID key is absent. The seven
            // libraries are then registered in order, and their return codes are not checked.
            if (Microsoft.Win32.Registry.ClassesRoot.OpenSubKey("ETFHandProj1.ETFHand\\Clsid", true) == null)
            {
                int d = DllRegisterServer_A();
                int c = DllRegisterServer_B();
                int a = DllRegisterServer_C();
                int b = DllRegisterServer_D();
                b = DllRegisterServer_E();
                b = DllRegisterServer_F();
                b = DllRegisterServer_G();
            }
        }



    }



}
