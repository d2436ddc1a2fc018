/*
 * Maps the ZALREREX_O_02 result: result and message plus a list of rows, each row a flat set of
 * string fields. Most row fields carry ThousandsPointAlterString with RemoveAllInvalidZeros, which
 * marks them for display with group separators and trailing decimal zeros removed. The attribute
 * never changes the stored value, which stays the raw text from the JSON. cur, prisk and
 * amtplus_per carry no attribute.
 */
using System.Collections.Generic;

namespace SolraTor
{
    /// <summary>
    /// Same result, message and list shape as the O_03 and O_04 results, so callers can test result
    /// the same way for all three.
    /// </summary>
    public class SearchResult_ZALREREX_O_02
    {
        public string result = string.Empty;
        public string message = string.Empty;
        /// <summary>
        /// Starts empty, so a response without a list key yields zero rows, not null.
        /// </summary>
        public List<SearchResult_ZALREREX_O_02_Data> list = new List<SearchResult_ZALREREX_O_02_Data>();
    }
    /// <summary>
    /// One row per entry in list; the field names must match the JSON keys for Json.NET to fill
    /// them.
    /// </summary>
    public class SearchResult_ZALREREX_O_02_Data
    {

        

        /*
            'cur│幣別
            'ctdab│出金帳戶線上可用餘額
            'fee│手續費
            'tax│期交稅
            'ctax│定結稅
            'dwamt│原始保證金
            'osprtlos│結算差額
            'prtlos│即時浮動損益
            'equity│權益總值
            'bpremium│多方交易時點結算金額
            'spremium│空方交易時點結算金額
            'ordpremium│委託簿中浮動結算金額
            'iopremium│歷史委託回報浮動結算金額
            'iamt│期貨原始保證金
            'mamt│期貨維持保證金
            'excess│超額保證金
            'ordexcess│追繳保證金
            'callamt│追繳保證金
            'prisk│風險預估百分比
            'avlamt│可動用保證金
            'setamt│F.E.S
            'damt│期交所結算金
            'dpremium│結算金
            'acctamt│帳戶可用餘額
            'gdamt│可動用擔保品總值
            'gdamt_use│出金或交易業務可用擔保品總值
            'ogdamt│出金可用擔保品總值
            'muneto│選擇權多方市值
            'mrneto_net│可減免選擇權保證金總值_淨額
            'mrnetall_net│可減免選擇權保證金全部_淨額
            'munetall_net│選擇權多方市值全部_淨額
            'mvnetcp│可用換匯金額
            'amtplus_per│追繳保證金逼近度
            'amtplus│追繳保證金
            'omunetc│選擇權交易損益
         */

        public string cur = string.Empty;
         /// <summary>
         /// The second attribute argument, 0, is ignored for RemoveAllInvalidZeros, so these fields
         /// use N8 and are then trimmed. For example, "1500000.00" becomes "1,500,000" in an en-US
         /// culture.
         /// </summary>
         [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros, 0)]   public string ctdab = string.Empty;
        /// <summary>
        /// Values are rounded to eight decimals before trimming, so "12.123456789" becomes
        /// "12.12345679".
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros, 0)] public string fee = string.Empty;
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros, 0)] public string tax = string.Empty;
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros, 0)] public string ctax = string.Empty;
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros, 0)] public string dwamt = string.Empty;
        /// <summary>
        /// Negative values keep their sign: "-1234.50" formats as "-1,234.50000000" and is trimmed
        /// to "-1,234.5".
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros, 0)] public string osprtlos = string.Empty;
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros, 0)] public string prtlos = string.Empty;
        /// <summary>
        /// Empty or non-numeric text such as "-" fails decimal parsing, so the formatter returns it
        /// unchanged.
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros, 0)] public string equity = string.Empty;        
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros, 0)] public string bpremium = string.Empty;
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros, 0)] public string spremium = string.Empty;
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros, 0)] public string ordpremium = string.Empty;
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros, 0)] public string iopremium = string.Empty;
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros, 0)] public string iamt = string.Empty;
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros, 0)] public string mamt = string.Empty;
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros, 0)] public string excess = string.Empty;
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros, 0)] public string ordexcess = string.Empty;
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros, 0)] public string callamt = string.Empty;
        /// <summary>
        /// prisk has no attribute, so its text is not marked for grouping or zero trimming.
        /// </summary>
        public string prisk = string.Empty;
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros, 0)] public string avlamt = string.Empty;
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros, 0)] public string setamt = string.Empty;
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros, 0)] public string damt = string.Empty;
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros, 0)] public string dpremium = string.Empty;
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros, 0)] public string acctamt = string.Empty;
        /// <summary>
        /// gdamt, gdamt_use and ogdamt are separate fields, and each carries its own copy of the
        /// attribute.
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros, 0)] public string gdamt = string.Empty;
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros, 0)] public string gdamt_use = string.Empty;
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros, 0)] public string ogdamt = string.Empty;
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros, 0)] public string muneto = string.Empty;
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros, 0)] public string mrneto_net = string.Empty;
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros, 0)] public string mrnetall_net = string.Empty;
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros, 0)] public string munetall_net = string.Empty;
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros, 0)] public string mvnetcp = string.Empty;
        /// <summary>
        /// amtplus_per is left unmarked, like prisk, while amtplus just below is marked.
        /// </summary>
        public string amtplus_per = string.Empty;
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros, 0)] public string amtplus = string.Empty;
        /// <summary>
        /// omunetc also appears in the O_01 item classes, but only this one carries the formatting
        /// attribute.
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros, 0)] public string omunetc = string.Empty;

    }
}
