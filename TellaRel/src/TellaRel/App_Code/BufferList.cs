/*
 * A process-wide static cache of system settings, tare presets, pick-screen filter choices and
 * login data. Settings are loaded lazily from SysSettingBLL on the first lookup into a dictionary
 * keyed by Id. The tare list is likewise loaded on first read. ResetBufferList drops both, so the
 * next read reloads them from the local database. The login steps call it after the database
 * upgrade and after each sync.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PelmeRa_BLL;
using PelmeRa_Model;

namespace TellaRel.App_Code
{
    /// <summary>
    /// 程序的缓存：系统设置、预置皮重、拣货界面的筛选选择和登录信息
    /// </summary>
    public static class BufferList
    {
        private static Dictionary<string, SysSetting> _settings;

        /// <summary>
        /// 列表每页显示的数量
        /// </summary>
        public static int ShowCount { get; set; }

        /// <summary>
        /// 取系统设置；没有这项设置时返回值为空的设置，从不返回 null
        /// </summary>
        public static SysSetting GetSysSettingById(string id)
        {
            if (_settings == null)
            {
                // GroupBy followed by First keeps the first row for each Id, so duplicate Ids in
                // the table do not make ToDictionary throw.
                _settings = new SysSettingBLL().GetList().GroupBy(s => s.Id).ToDictionary(g => g.Key, g => g.First());
            }
            SysSetting setting;
            // A missing id yields a new setting whose fields are all empty. It is not added to the
            // cache, so each lookup of that id builds a new object.
            return _settings.TryGetValue(id, out setting) ? setting : new SysSetting { Id = id, Name = "", Value = "", ModifiableFlag = "", Description = "" };
        }

        /// <summary>
        /// 设置值为空时返回默认值
        /// </summary>
        public static string GetSysSettingByIdDefault(string id, string dflt)
        {
            string value = GetSysSettingById(id).Value;
            // An empty or null Value falls back: "" returns dflt, while "0" is returned as is.
            return string.IsNullOrEmpty(value) ? dflt : value;
        }

        /// <summary>
        /// 写一项设置；saveToDb 为真时同时写入本地库
        /// </summary>
        public static void UpdateSessting(string id, string value, bool saveToDb, string name, string modifiableFlag, string description)
        {
            SysSetting setting = new SysSetting { Id = id, Value = value, Name = name, ModifiableFlag = modifiableFlag, Description = description };
            if (saveToDb)
            {
                new SysSettingBLL().AddSysSetting(setting);
            }
            // Makes sure _settings is loaded before the indexer write; without this call a null
            // dictionary would throw on the next line. With saveToDb false, the new value lives
            // only in memory and is lost at the next ResetBufferList.
            GetSysSettingById(id);
            _settings[id] = setting;
        }

        /// <summary>
        /// 清空缓存，下次读取时从本地库重新加载
        /// </summary>
        public static void ResetBufferList()
        {
            // The next GetSysSettingById or TareSettingList read reloads from the database.
            _settings = null;
            _tareSettingList = null;
        }

        /// <summary>
        /// 是否启用打印
        /// </summary>
        public static bool isPosPrint { get; set; }

        /// <summary>
        /// 小票的图片模板；没有时为 null
        /// </summary>
        public static POSTemplate PosTemplates { get; set; }

        /// <summary>
        /// 零售界面可显示的分类（本程序没有零售界面，不读取）
        /// </summary>
        public static void LoadCanShowCls()
        {
        }

        /// <summary>
        /// 零售界面可销售的分类（本程序没有零售界面，不读取）
        /// </summary>
        public static void LoadCanRetailCls()
        {
        }

        /// <summary>
        /// 拣货界面可选的预置皮重（设置 Pick_TareSettingSelect 所选）
        /// </summary>
        public static List<TareSetting> TareSettingList
        {
            get
            {
                if (_tareSettingList == null)
                {
                    // Loads lazily on first read. Calling LoadTareSettingList directly refreshes
                    // the list at once.
                    LoadTareSettingList();
                }
                return _tareSettingList;
            }
        }

        private static List<TareSetting> _tareSettingList;

        public static void LoadTareSettingList()
        {
            _tareSettingList = new TareSettingBLL().GetSettingDataList();
        }

        /// <summary>
        /// 拣货界面所选的商品类别；Id 为空表示不筛选
        /// </summary>
        public static ItemCls SelectCls { get; set; } = new ItemCls();

        /// <summary>
        /// 拣货界面所选的配送路线；ID 为空表示不筛选
        /// </summary>
        public static DeliveryWayItem SelectWay { get; set; } = new DeliveryWayItem();

        /// <summary>
        /// 拣货单类型
        /// </summary>
        public static PickType SelectPickType { get; set; } = PickType.Fresh;

        /// <summary>
        /// 屏幕大小
        /// </summary>
        public static Rectangle ScreenRange
        {
            // Read on every access and covers only the primary screen.
            get { return Screen.PrimaryScreen.Bounds; }
        }

        /// <summary>
        /// 多次分拣记录文件
        /// </summary>
        public static string MultiplePickingFile { get; set; }

        /// <summary>
        /// 登录后调用 /api/Delivery 接口的 Authorization 头
        /// </summary>
        public static string HttpAuthorization { get; set; }
    }
}
