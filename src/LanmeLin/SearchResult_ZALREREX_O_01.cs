using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Newtonsoft.Json;

namespace LanmeLin
{
    /// <summary>
    /// This is the outer reply envelope. response_data itself holds a JSON document as a string,
    /// which is why every parse method deserializes twice.
    /// </summary>
    public class ResponseData
    {
        /// <summary>
        /// Newtonsoft only assigns members present in the JSON. A reply without response_data keeps
        /// this empty string, and an explicit null in the JSON replaces it with null.
        /// </summary>
        public string response_data = string.Empty;
    }


    #region 國內期貨帳務查詢-即時未平倉單複式查詢(ZALREREX_O_01)
    /// <summary>
    /// ZALREREX_O_01的查詢結果
    /// </summary>
    public class SearchResult_ZALREREX_O_01
    {
        /// <summary>
        /// result and message carry the reply's own status text. They stay empty when the reply
        /// omits them, so an empty value does not by itself mean success.
        /// </summary>
        public string result = string.Empty;
        public string message = string.Empty;
        /// <summary>
        /// 複式應付追繳總額
        /// </summary>
        public string munetcsum = string.Empty;
        /// <summary>
        /// 複式應付金額
        /// </summary>
        public string munetsum = string.Empty;
        /// <summary>
        /// The four lists default to empty so that a reply without a section still gives an
        /// iterable list. An explicit JSON null would override this default with null.
        /// </summary>
        public List<Sipo> sipoList = new List<Sipo>();
        public List<Sipous> sipousList = new List<Sipous>();
        public List<Supo> supoList = new List<Supo>();
        public List<Supous> supousList = new List<Supous>();
    }

    public class Sipo
    {
        /// <summary>
        /// 商品代號
        /// </summary>
        public string sym = string.Empty;
        /// <summary>
        /// 下單日期
        /// </summary>
        public string orddate = string.Empty;
        /// <summary>
        /// 委託書碼
        /// </summary>
        public string ordno = string.Empty;
        /// <summary>
        /// 流水號
        /// </summary>
        public string dno = string.Empty;
        /// <summary>
        /// 商品原型態代號
        /// </summary>
        public string ftrid = string.Empty;
        /// <summary>
        /// 合約月份
        /// </summary>
        public string ftrmth = string.Empty;
        /// <summary>
        /// 履約價
        /// </summary>
        public string ftrprc = string.Empty;
        /// <summary>
        /// Call/Put
        /// </summary>
        public string callput = string.Empty;
        /// <summary>
        /// Buy/Sell
        /// </summary>
        public string bs = string.Empty;
        /// <summary>
        /// 餘額
        /// </summary>
        public string qty = string.Empty;
        /// <summary>
        /// 價格
        /// </summary>
        public string price = string.Empty;
        /// <summary>
        /// 墊帳金額(每口)
        /// </summary>
        public string munetc = string.Empty;
        /// <summary>
        /// 總墊帳金額
        /// </summary>
        public string munet = string.Empty;
        /// <summary>
        /// 原墊帳金額(每口)
        /// </summary>
        public string omunetc = string.Empty;
        /// <summary>
        /// 市值(台幣)
        /// </summary>
        public string mu_i020val = string.Empty;
        /// <summary>
        /// 沖銷後市值
        /// </summary>
        public string mu_setval = string.Empty;
        /// <summary>
        /// 交易所
        /// </summary>
        public string excode = string.Empty;
        /// <summary>
        /// 幣別
        /// </summary>
        public string cur = string.Empty;
    }

    public class Sipous
    {
        /// <summary>
        /// 商品代號
        /// </summary>
        public string sym = string.Empty;
        /// <summary>
        /// 商品原型態代號
        /// </summary>
        public string ftrid = string.Empty;
        /// <summary>
        /// 合約月份
        /// </summary>
        public string ftrmth = string.Empty;
        /// <summary>
        /// 履約價
        /// </summary>
        public string ftrprc = string.Empty;
        /// <summary>
        /// Call/Put
        /// </summary>
        public string callput = string.Empty;
        /// <summary>
        /// Buy/Sell
        /// </summary>
        public string bs = string.Empty;
        /// <summary>
        /// 餘額
        /// </summary>
        public string qty = string.Empty;
        /// <summary>
        /// 價格
        /// </summary>
        public string price = string.Empty;
        /// <summary>
        /// 墊帳金額(每口)
        /// </summary>
        public string munetc = string.Empty;
        /// <summary>
        /// 總墊帳金額
        /// </summary>
        public string munet = string.Empty;
        /// <summary>
        /// 原墊帳金額(每口)
        /// </summary>
        public string omunetc = string.Empty;
        /// <summary>
        /// 市值(台幣)
        /// </summary>
        public string mu_i020val = string.Empty;
        /// <summary>
        /// 沖銷後市值
        /// </summary>
        public string mu_setval = string.Empty;
        /// <summary>
        /// 交易所
        /// </summary>
        public string excode = string.Empty;
        /// <summary>
        /// 幣別
        /// </summary>
        public string cur = string.Empty;
    }

    public class Supo
    {
        /// <summary>
        /// 複式商品代號
        /// </summary>
        public string symx = string.Empty;
        /// <summary>
        /// 複式買賣別
        /// </summary>
        public string bsx = string.Empty;

        #region 第一腳
        /// <summary>
        /// 第一腳商品代號
        /// </summary>
        public string sym1 = string.Empty;
        /// <summary>
        /// 第一腳下單日期
        /// </summary>
        public string orddate1 = string.Empty;
        /// <summary>
        /// 第一腳委託書號
        /// </summary>
        public string ordno1 = string.Empty;
        /// <summary>
        /// 第一腳流水號
        /// </summary>
        public string dno1 = string.Empty;
        /// <summary>
        /// 第一腳商品原型態代號
        /// </summary>
        public string ftrid1 = string.Empty;
        /// <summary>
        /// 第一腳合約月份
        /// </summary>
        public string ftrmth1 = string.Empty;
        /// <summary>
        /// 第一腳履約價
        /// </summary>
        public string ftrprc1 = string.Empty;
        /// <summary>
        /// 第一腳Call/Put
        /// </summary>
        public string callput1 = string.Empty;
        /// <summary>
        /// 第一腳Buy/Sell
        /// </summary>
        public string bs1 = string.Empty;
        /// <summary>
        /// 第一腳餘額
        /// </summary>
        public string qty1 = string.Empty;
        /// <summary>
        /// 第一腳價格
        /// </summary>
        public string price1 = string.Empty;
        /// <summary>
        /// 第一腳市值(台幣)
        /// </summary>
        public string mu_i020val1 = string.Empty;
        /// <summary>
        /// 第一腳墊帳金額(每口)
        /// </summary>
        public string munetc1 = string.Empty;
        /// <summary>
        /// 第一腳總墊帳金額
        /// </summary>
        public string munet1 = string.Empty;
        /// <summary>
        /// 第一腳原墊帳金額(每口)
        /// </summary>
        public string omunetc1 = string.Empty;
        #endregion

        #region 第二腳
        /// <summary>
        /// 第二腳商品代號
        /// </summary>
        public string sym2 = string.Empty;
        /// <summary>
        /// 第二腳下單日期
        /// </summary>
        public string orddate2 = string.Empty;
        /// <summary>
        /// 第二腳委託書號
        /// </summary>
        public string ordno2 = string.Empty;
        /// <summary>
        /// 第二腳流水號
        /// </summary>
        public string dno2 = string.Empty;
        /// <summary>
        /// 第二腳商品原型態代號
        /// </summary>
        public string ftrid2 = string.Empty;
        /// <summary>
        /// 第二腳合約月份
        /// </summary>
        public string ftrmth2 = string.Empty;
        /// <summary>
        /// 第二腳履約價
        /// </summary>
        public string ftrprc2 = string.Empty;
        /// <summary>
        /// 第二腳Call/Put
        /// </summary>
        public string callput2 = string.Empty;
        /// <summary>
        /// 第二腳Buy/Sell
        /// </summary>
        public string bs2 = string.Empty;
        /// <summary>
        /// 第二腳餘額
        /// </summary>
        public string qty2 = string.Empty;
        /// <summary>
        /// 第二腳價格
        /// </summary>
        public string price2 = string.Empty;
        /// <summary>
        /// 第二腳市值(台幣)
        /// </summary>
        public string mu_i020val2 = string.Empty;
        /// <summary>
        /// 第二腳墊帳金額(每口)
        /// </summary>
        public string munetc2 = string.Empty;
        /// <summary>
        /// 第二腳總墊帳金額
        /// </summary>
        public string munet2 = string.Empty;
        /// <summary>
        /// 第二腳原墊帳金額(每口)
        /// </summary>
        public string omunetc2 = string.Empty;
        #endregion

        /// <summary>
        /// 交易所
        /// </summary>
        public string excode = string.Empty;
        /// <summary>
        /// 幣別
        /// </summary>
        public string cur = string.Empty;
        /// <summary>
        /// 價格
        /// </summary>
        public string price = string.Empty;
        /// <summary>
        /// 市值(台幣)
        /// </summary>
        public string mprice = string.Empty;
        /// <summary>
        /// 墊帳金額(每口)
        /// </summary>
        public string munetc = string.Empty;
        /// <summary>
        /// 總墊帳金額
        /// </summary>
        public string munet = string.Empty;
        /// <summary>
        /// 原墊帳金額(每口)
        /// </summary>
        public string omunetc = string.Empty;
        /// <summary>
        /// 是否可單腳沖銷
        /// </summary>
        public string tflag = string.Empty;
        /// <summary>
        /// 複式總部位
        /// </summary>
        public string suteqty = string.Empty;
    }

    public class Supous
    {
        /// <summary>
        /// 複式商品代號
        /// </summary>
        public string symx = string.Empty;
        /// <summary>
        /// 複式買賣別
        /// </summary>
        public string bsx = string.Empty;

        #region 第一腳
        /// <summary>
        /// 第一腳商品代號
        /// </summary>
        public string sym1 = string.Empty;
        /// <summary>
        /// 第一腳商品原型態代號
        /// </summary>
        public string ftrid1 = string.Empty;
        /// <summary>
        /// 第一腳合約月份
        /// </summary>
        public string ftrmth1 = string.Empty;
        /// <summary>
        /// 第一腳履約價
        /// </summary>
        public string ftrprc1 = string.Empty;
        /// <summary>
        /// 第一腳Call/Put
        /// </summary>
        public string callput1 = string.Empty;
        /// <summary>
        /// 第一腳Buy/Sell
        /// </summary>
        public string bs1 = string.Empty;
        /// <summary>
        /// 第一腳餘額
        /// </summary>
        public string qty1 = string.Empty;
        /// <summary>
        /// 第一腳價格
        /// </summary>
        public string price1 = string.Empty;
        /// <summary>
        /// 第一腳市值(台幣)
        /// </summary>
        public string mu_i020val1 = string.Empty;
        /// <summary>
        /// 第一腳墊帳金額(每口)
        /// </summary>
        public string munetc1 = string.Empty;
        /// <summary>
        /// 第一腳總墊帳金額
        /// </summary>
        public string munet1 = string.Empty;
        /// <summary>
        /// 第一腳原墊帳金額(每口)
        /// </summary>
        public string omunetc1 = string.Empty;
        #endregion

        #region 第二腳
        /// <summary>
        /// 第二腳商品代號
        /// </summary>
        public string sym2 = string.Empty;
        /// <summary>
        /// 第二腳商品原型態代號
        /// </summary>
        public string ftrid2 = string.Empty;
        /// <summary>
        /// 第二腳合約月份
        /// </summary>
        public string ftrmth2 = string.Empty;
        /// <summary>
        /// 第二腳履約價
        /// </summary>
        public string ftrprc2 = string.Empty;
        /// <summary>
        /// 第二腳Call/Put
        /// </summary>
        public string callput2 = string.Empty;
        /// <summary>
        /// 第二腳Buy/Sell
        /// </summary>
        public string bs2 = string.Empty;
        /// <summary>
        /// 第二腳餘額
        /// </summary>
        public string qty2 = string.Empty;
        /// <summary>
        /// 第二腳價格
        /// </summary>
        public string price2 = string.Empty;
        /// <summary>
        /// 第二腳市值(台幣)
        /// </summary>
        public string mu_i020val2 = string.Empty;
        /// <summary>
        /// 第二腳墊帳金額(每口)
        /// </summary>
        public string munetc2 = string.Empty;
        /// <summary>
        /// 第二腳總墊帳金額
        /// </summary>
        public string munet2 = string.Empty;
        /// <summary>
        /// 第二腳原墊帳金額(每口)
        /// </summary>
        public string omunetc2 = string.Empty;
        #endregion

        /// <summary>
        /// 交易所
        /// </summary>
        public string excode = string.Empty;
        /// <summary>
        /// 幣別
        /// </summary>
        public string cur = string.Empty;
        /// <summary>
        /// 價格
        /// </summary>
        public string price = string.Empty;
        /// <summary>
        /// 市值(台幣)
        /// </summary>
        public string mu_i020val = string.Empty;
        /// <summary>
        /// 墊帳金額(每口)
        /// </summary>
        public string munetc = string.Empty;
        /// <summary>
        /// 總墊帳金額
        /// </summary>
        public string munet = string.Empty;
        /// <summary>
        /// 原墊帳金額(每口)
        /// </summary>
        public string omunetc = string.Empty;
        /// <summary>
        /// 是否可單腳沖銷
        /// </summary>
        public string tflag = string.Empty;
        /// <summary>
        /// 複式總部位
        /// </summary>
        public string suteqty = string.Empty;
    }
    #endregion

    #region 國內期貨帳務查詢-即時權益及保證金查詢(ZALREREX_O_02)
    /// <summary>
    /// ZALREREX_O_02的查詢結果
    /// </summary>
    public class SearchResult_ZALREREX_O_02
    {
        public string result = string.Empty;
        public string message = string.Empty;
        public List<SearchResult_ZALREREX_O_02_Data> list = new List<SearchResult_ZALREREX_O_02_Data>();
    }

    public class SearchResult_ZALREREX_O_02_Data
    {
        /// <summary>
        /// 幣別
        /// </summary>
        public string cur = string.Empty;
        /// <summary>
        /// 現金存取金額
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros)]
        public string ctdab = string.Empty;
        /// <summary>
        /// 手續費
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros)]
        public string fee = string.Empty;
        /// <summary>
        /// 交易稅
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros)]
        public string tax = string.Empty;
        /// <summary>
        /// 海關稅
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros)]
        public string ctax = string.Empty;
        /// <summary>
        /// 銀行手續費
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros)]
        public string dwamt = string.Empty;
        /// <summary>
        /// Like the other annotated fields, this value is shown with group separators and without
        /// trailing zeros when it parses as a decimal.
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros)]
        public string osprtlos = string.Empty;
        /// <summary>
        /// 平倉損益
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros)]
        public string prtlos = string.Empty;
        /// <summary>
        /// 權益數
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros)]
        public string equity = string.Empty;
        /// <summary>
        /// 買方權利金收支
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros)]
        public string bpremium = string.Empty;
        /// <summary>
        /// 賣方權利金收支
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros)]
        public string spremium = string.Empty;
        /// <summary>
        /// 選擇權權利金收支
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros)]
        public string ordpremium = string.Empty;
        /// <summary>
        /// 選擇權買賣權利金合計
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros)]
        public string iopremium = string.Empty;
        /// <summary>
        /// 期貨期初保證金
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros)]
        public string iamt = string.Empty;
        /// <summary>
        /// 期貨原始保證金
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros)]
        public string mamt = string.Empty;
        /// <summary>
        /// 期貨超額保證金
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros)]
        public string excess = string.Empty;
        /// <summary>
        /// 未沖銷完畢之期貨超額保證金
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros)]
        public string ordexcess = string.Empty;
        /// <summary>
        /// 期貨追繳金額
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros)]
        public string callamt = string.Empty;
        /// <summary>
        /// prisk has no formatting attribute, so it is shown exactly as received.
        /// </summary>
        public string prisk = string.Empty;
        /// <summary>
        /// 期貨可動用超額保證金
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros)]
        public string avlamt = string.Empty;
        /// <summary>
        /// 期貨履約保證金
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros)]
        public string setamt = string.Empty;
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros)]
        public string damt = string.Empty;
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros)]
        public string dpremium = string.Empty;
        /// <summary>
        /// 帳戶總權(市)值
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros)]
        public string acctamt = string.Empty;
        /// <summary>
        /// 選擇權總市值
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros)]
        public string gdamt = string.Empty;
        /// <summary>
        /// 期權整戶
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros)]
        public string gdamt_use = string.Empty;
        /// <summary>
        /// 選擇權原始市值
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros)]
        public string ogdamt = string.Empty;
        /// <summary>
        /// 應付追繳金額
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros)]
        public string muneto = string.Empty;
        /// <summary>
        /// 應付保證金
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros)]
        public string mrneto_net = string.Empty;
        /// <summary>
        /// 整戶權利金綜合可沖銷保證金
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros)]
        public string mrnetall_net = string.Empty;
        /// <summary>
        /// 整戶之市值應付追繳金額
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros)]
        public string munetall_net = string.Empty;
        /// <summary>
        /// mvnetcp is formatted like the other amounts.
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros)]
        public string mvnetcp = string.Empty;
        /// <summary>
        /// 期貨價位加碼制之價位比例
        /// </summary>
        public string amtplus_per = string.Empty;
        /// <summary>
        /// 期貨於加碼區間內之總增減保證金
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros)]
        public string amtplus = string.Empty;
        /// <summary>
        /// 選擇權買方市值
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros)]
        public string omunetc = string.Empty;
    }
    #endregion

    #region 國外期貨帳務查詢-保證金查詢(ZALREREX_O_03)
    /// <summary>
    /// ZALREREX_O_03的查詢結果
    /// </summary>
    public class SearchResult_ZALREREX_O_03
    {
        public string result = string.Empty;
        public string message = string.Empty;
        public List<SearchResult_ZALREREX_O_03_Data> list = new List<SearchResult_ZALREREX_O_03_Data>();
    }

    public class SearchResult_ZALREREX_O_03_Data
    {
        /// <summary>
        /// 業務類別
        /// </summary>
        public string mtype = string.Empty;
        /// <summary>
        /// 交易所
        /// </summary>
        public string company = string.Empty;
        /// <summary>
        /// 帳號
        /// </summary>
        public string account = string.Empty;
        /// <summary>
        /// 幣別
        /// </summary>
        public string currency = string.Empty;
        /// <summary>
        /// 帳戶餘額
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros)]
        public string dbalne = string.Empty;
        /// <summary>
        /// dwarn goes through the same decimal formatting as the balances around it.
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros)]
        public string dwarn = string.Empty;
        /// <summary>
        /// 計入CTD金額
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros)]
        public string dadamt = string.Empty;
        /// <summary>
        /// 帳戶之淨值
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros)]
        public string dbalnc = string.Empty;
        /// <summary>
        /// 帳戶餘額
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros)]
        public string dbaln = string.Empty;
        /// <summary>
        /// 當日平倉損益
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros)]
        public string dlbaln = string.Empty;
        /// <summary>
        /// 盤中保證金
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros)]
        public string dpmamt = string.Empty;
        /// <summary>
        /// 帳戶期貨累積浮動損益
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros)]
        public string dtplamt = string.Empty;
        /// <summary>
        /// 初始保證金
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros)]
        public string dimamt = string.Empty;
        /// <summary>
        /// 買權已實現損益
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros)]
        public string dtunpl = string.Empty;
        /// <summary>
        /// 賣權已實現損益
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros)]
        public string djunpl = string.Empty;
        /// <summary>
        /// 期權損益總和
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros)]
        public string ddunpl = string.Empty;
        /// <summary>
        /// 自結手續費
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros)]
        public string dmfeeb = string.Empty;
        /// <summary>
        /// 維持保證金
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros)]
        public string dapamt = string.Empty;
        /// <summary>
        /// 帳戶未實現權利金
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros)]
        public string dvpamt = string.Empty;
        /// <summary>
        /// 期貨隔夜保證金
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros)]
        public string doimmrg = string.Empty;
        /// <summary>
        /// 期貨過渡日保證金
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros)]
        public string dtimmrg = string.Empty;
        /// <summary>
        /// 期貨日間保證金
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros)]
        public string dtmmmrg = string.Empty;
        /// <summary>
        /// These three fields are formatted as amounts, and the text stays unchanged when it is not
        /// numeric.
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros)]
        public string jpymargin1 = string.Empty;
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros)]
        public string outmoney = string.Empty;
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros)]
        public string jpymargin2 = string.Empty;
        /// <summary>
        /// 匯率
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros)]
        public string derate = string.Empty;
    }
    #endregion

    #region 國外期貨帳務查詢-未平倉查詢(ZALREREX_O_04)
    /// <summary>
    /// ZALREREX_O_04的查詢結果
    /// </summary>
    public class SearchResult_ZALREREX_O_04
    {
        public string result = string.Empty;
        public string message = string.Empty;
        public List<SearchResult_ZALREREX_O_04_Data> list = new List<SearchResult_ZALREREX_O_04_Data>();
    }

    public class SearchResult_ZALREREX_O_04_Data
    {
        /// <summary>
        /// 業務類別
        /// </summary>
        public string mtype = string.Empty;
        /// <summary>
        /// 交易所
        /// </summary>
        public string company = string.Empty;
        /// <summary>
        /// 帳號
        /// </summary>
        public string account = string.Empty;
        /// <summary>
        /// EXH
        /// </summary>
        public string exh = string.Empty;
        /// <summary>
        /// 幣別
        /// </summary>
        public string currency = string.Empty;
        /// <summary>
        /// 委託書號
        /// </summary>
        public string seqno = string.Empty;
        /// <summary>
        /// 原委託書號
        /// </summary>
        public string ordno = string.Empty;
        /// <summary>
        /// 成交日期
        /// </summary>
        public string trddt = string.Empty;
        /// <summary>
        /// 買賣別
        /// </summary>
        public string ps = string.Empty;
        /// <summary>
        /// 契貨種類
        /// </summary>
        public string comtype = string.Empty;
        /// <summary>
        /// 契貨代號
        /// </summary>
        public string comno = string.Empty;
        /// <summary>
        /// 契貨年月
        /// </summary>
        public string comym = string.Empty;
        /// <summary>
        /// 履約價
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros)]
        public string stkprc = string.Empty;
        /// <summary>
        /// 權利類別
        /// </summary>
        public string callput = string.Empty;
        /// <summary>
        /// 未實現數量
        /// </summary>
        public string otqty = string.Empty;
        /// <summary>
        /// 第一次報價
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros)]
        public string trdpre1 = string.Empty;
        /// <summary>
        /// 第二次報價
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros)]
        public string trdpre2 = string.Empty;
        /// <summary>
        /// 第三次報價
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros)]
        public string trdpre3 = string.Empty;
        /// <summary>
        /// 第一次參考價
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros)]
        public string mktpre1 = string.Empty;
        /// <summary>
        /// 第二次參考價
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros)]
        public string mktpre2 = string.Empty;
        /// <summary>
        /// 第三次參考價
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros)]
        public string mktpre3 = string.Empty;
        /// <summary>
        /// 未實現損益
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros)]
        public string prtlos = string.Empty;
        /// <summary>
        /// 保證金起始
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros)]
        public string iamt = string.Empty;
        /// <summary>
        /// 保證金維持
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros)]
        public string mamt = string.Empty;
        /// <summary>
        /// 第一次成交價
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros)]
        public string trdprc1 = string.Empty;
        /// <summary>
        /// 第二次成交價
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros)]
        public string trdprc2 = string.Empty;
        /// <summary>
        /// 第三次成交價
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros)]
        public string trdprc3 = string.Empty;
        /// <summary>
        /// 交易單位
        /// </summary>
        public string aeno = string.Empty;
        /// <summary>
        /// Newtonsoft matches JSON names to members without regard to case when no exact match
        /// exists. This capitalized field therefore still binds to a lowercase key.
        /// </summary>
        public string Operator = string.Empty;
    }
    #endregion

    #region 國內期貨帳務查詢-即時未平倉查詢(ZALREREX_O_05)
    /// <summary>
    /// ZALREREX_O_05的查詢結果
    /// </summary>
    public class SearchResult_ZALREREX_O_05
    {
        public string result = string.Empty;
        public string message = string.Empty;
        /// <summary>
        /// cnt is kept as text and is not compared with the list lengths here.
        /// </summary>
        public string cnt = string.Empty;
        public List<portfolio> portfolioList = new List<portfolio>();
        public List<portfoliosum> portfoliosumList = new List<portfoliosum>();
    }

    public class portfolio
    {
        /// <summary>
        /// 交易所
        /// </summary>
        public string excode = string.Empty;
        /// <summary>
        /// 委託書號
        /// </summary>
        public string ordno = string.Empty;
        /// <summary>
        /// 契約到期日
        /// </summary>
        public string mat_date = string.Empty;
        /// <summary>
        /// 買賣別
        /// </summary>
        public string bs = string.Empty;
        /// <summary>
        /// (期)F,(選)O
        /// </summary>
        public string ftr_type = string.Empty;
        /// <summary>
        /// 商品原型代號
        /// </summary>
        public string ftr_id = string.Empty;
        /// <summary>
        /// 合約月份
        /// </summary>
        public string ftr_mth = string.Empty;
        /// <summary>
        /// 履約價格
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros)]
        public string strike_price = string.Empty;
        /// <summary>
        /// Call / Put
        /// </summary>
        public string cp = string.Empty;
        /// <summary>
        /// 未平倉口數
        /// </summary>
        public string qtqty = string.Empty;
        /// <summary>
        /// 第一次報價
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros)]
        public string trdpre = string.Empty;
        /// <summary>
        /// 第一次參考價
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros)]
        public string mktpre = string.Empty;
        /// <summary>
        /// 未實現損益
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros)]
        public string prtlos = string.Empty;
        /// <summary>
        /// 初始保證金
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros)]
        public string iamt = string.Empty;
        /// <summary>
        /// 維持保證金
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros)]
        public string mamt = string.Empty;
        /// <summary>
        /// 營業人員代號
        /// </summary>
        public string saleno = string.Empty;

        /// <summary>
        /// 幣別
        /// </summary>
        public string cur = string.Empty;
        /// <summary>
        /// 結算價
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros)]
        public string mat_price = string.Empty;
        /// <summary>
        /// A 或B
        /// </summary>
        public string leg = string.Empty;
        /// <summary>
        /// 商品代號
        /// </summary>
        public string ftr_code = string.Empty;
    }

    public class portfoliosum
    {
        /// <summary>
        /// 交易所
        /// </summary>
        public string excode = string.Empty;
        /// <summary>
        /// (期)F (選)O
        /// </summary>
        public string ftr_type = string.Empty;
        /// <summary>
        /// 商品原型代號
        /// </summary>
        public string ftr_id = string.Empty;
        /// <summary>
        /// 合約月份
        /// </summary>
        public string ftr_mth = string.Empty;
        /// <summary>
        /// 履約價格
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros)]
        public string strike_price = string.Empty;
        /// <summary>
        /// Call / Put
        /// </summary>
        public string cp = string.Empty;
        /// <summary>
        /// 第一次報價
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros)]
        public string trdpre = string.Empty;
        /// <summary>
        /// 第一次參考價
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros)]
        public string mktpre = string.Empty;
        /// <summary>
        /// 未實現損益
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros)]
        public string prtlos = string.Empty;
        /// <summary>
        /// bnet and snet, like the other quantity fields in this class, carry no formatting
        /// attribute and are shown as received.
        /// </summary>
        public string bnet = string.Empty;
        public string snet = string.Empty;
        /// <summary>
        /// 買開倉數量
        /// </summary>
        public string bopen = string.Empty;
        /// <summary>
        /// 賣開倉數量
        /// </summary>
        public string sopen = string.Empty;
        /// <summary>
        /// 買沖銷數量
        /// </summary>
        public string btrade = string.Empty;
        /// <summary>
        /// 賣沖銷數量
        /// </summary>
        public string strade = string.Empty;
        /// <summary>
        /// 買掛單
        /// </summary>
        public string border = string.Empty;
        /// <summary>
        /// 賣掛單
        /// </summary>
        public string sorder = string.Empty;
        /// <summary>
        /// 買沖後部位
        /// </summary>
        public string badjust = string.Empty;
        /// <summary>
        /// 賣沖後部位
        /// </summary>
        public string sadjust = string.Empty;
        /// <summary>
        /// 幣別
        /// </summary>
        public string cur = string.Empty;
        /// <summary>
        /// 商品代號
        /// </summary>
        public string ftr_code = string.Empty;
    }
    #endregion
    /// <summary>
    /// 標示該類別屬性需去除尾數多餘的0
    /// </summary>
    public class ThousandsPointAlterStringAttribute : AbstractAlterStringAttribute
    {
        int _DecimalPlace = 0;
        DecimalPlacesKind _Kind = DecimalPlacesKind.RemoveAllInvalidZeros;

        /// <summary>
        /// decimalPlace is kept only for kinds other than RemoveAllInvalidZeros. For the existing
        /// kind it has no effect.
        /// </summary>
        public ThousandsPointAlterStringAttribute(DecimalPlacesKind kind, int decimalPlace = 0)
        {
            if (kind == DecimalPlacesKind.RemoveAllInvalidZeros)
            {
                _Kind = kind;
            }
            else
            {
                _Kind = kind;
                _DecimalPlace = decimalPlace;
            }

        }

        /// <summary>
        /// Formats a numeric string with the current culture's group separators and up to 8
        /// decimals, then drops trailing zeros. For example, "1234567.5000" becomes
        /// "1,234,567.50000000" and then "1,234,567.5", and "100" becomes "100.00000000" and then
        /// "100". The argument must not be null, because o.ToString() is called first.
        /// </summary>
        public override string GetAlterString(object o)
        {
            string result = o.ToString();
            decimal temp;
            // The parse uses the current culture, so the accepted input and the separators in the
            // output both follow the thread's culture settings. Text that does not parse, such as
            // an empty field, is returned unchanged.
            if (decimal.TryParse(o.ToString(), out temp))
            {
                StringBuilder sb = new StringBuilder();
                // _DecimalPlace is only set when the kind is not RemoveAllInvalidZeros. With the
                // single kind that is defined, it stays 0 and the N8 branch is always taken.
                if (_DecimalPlace != 0)
                {
                    sb.Append("{0:N");
                    sb.Append(_DecimalPlace.ToString());
                    sb.Append("}");
                }
                else
                {
                    // N8 rounds to 8 decimals, so a ninth digit is lost before trimming. For
                    // example, 0.123456789 becomes "0.12345679".
                    sb.Append("{0:N8}");
                }
                result = string.Format(sb.ToString(), temp);
                // The trims run in this order so that a whole number loses its whole zero fraction
                // and then its dangling separator, as in "0.00000000" to "0." to "0". Stripping
                // zeros only works on a formatted value that contains a decimal point, which N8
                // always produces; otherwise "100" would lose real digits.
                if (_Kind == DecimalPlacesKind.RemoveAllInvalidZeros)
                {
                    result = result.TrimEnd('0');
                    // This only strips the separator when the culture's decimal separator is '.'.
                    result = result.TrimEnd('.');
                }
                return result;
            }
            else
            {
                // This cast requires o to be a string whenever it does not parse. Any other type
                // would throw InvalidCastException here.
                return (string)o;
            }
        }

        /// <summary>
        /// Every annotated field in these result classes passes RemoveAllInvalidZeros, so adding a
        /// kind changes formatting only where a field opts into it.
        /// </summary>
        public enum DecimalPlacesKind
        {
            RemoveAllInvalidZeros,

        }
    }
    /// <summary>
    /// 屬性抽象類別
    /// </summary>
    [AttributeUsage(AttributeTargets.Field , Inherited = true)]
    public abstract class AbstractAlterStringAttribute : Attribute
    {
        /// <summary>
        /// 取得屬性所要屬性前加註的字
        /// </summary>
        public abstract string GetAlterString(object o);

    }
}
