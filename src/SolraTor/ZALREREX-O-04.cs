/*
 * Maps the ZALREREX_O_04 result: result, message and a list of rows of string fields. stkprc, the
 * trdpre, mktpre and trdprc groups, prtlos, iamt and mamt carry ThousandsPointAlterString. That
 * marks them for display with group separators and trailing zeros trimmed. The remaining fields,
 * otqty among them, are not marked.
 */
using System.Collections.Generic;

namespace SolraTor
{
    public class SearchResult_ZALREREX_O_04
    {
        public string result = string.Empty;
        public string message = string.Empty;
        /// <summary>
        /// Starts empty, so a missing list key gives zero rows.
        /// </summary>
        public List<SearchResult_ZALREREX_O_04_Data> list = new List<SearchResult_ZALREREX_O_04_Data>();
    }

    public class SearchResult_ZALREREX_O_04_Data
    {
        public string mtype = string.Empty;
        public string company = string.Empty;
        public string account = string.Empty;
        public string exh = string.Empty;
        public string currency = string.Empty;
        public string seqno = string.Empty;
        public string ordno = string.Empty;
        public string trddt = string.Empty;
        public string ps = string.Empty;
        public string comtype = string.Empty;
        public string comno = string.Empty;
        public string comym = string.Empty;
        /// <summary>
        /// stkprc is marked although callput next to it is not; "18500.00" trims to "18,500" in an
        /// en-US culture.
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros, 0)] public string stkprc = string.Empty;
        public string callput = string.Empty;
        /// <summary>
        /// otqty has no attribute, so its text gets no grouping even above 999.
        /// </summary>
        public string otqty = string.Empty;
        /// <summary>
        /// trdpre1 to trdpre3 and mktpre1 to mktpre3 are separate fields, not a list. One that is
        /// absent keeps its empty default, which the formatter returns unchanged.
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros, 0)] public string trdpre1 = string.Empty;
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros, 0)] public string trdpre2 = string.Empty;
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros, 0)] public string trdpre3 = string.Empty;
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros, 0)] public string mktpre1 = string.Empty;
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros, 0)] public string mktpre2 = string.Empty;
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros, 0)] public string mktpre3 = string.Empty;
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros, 0)] public string prtlos = string.Empty;
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros, 0)] public string iamt = string.Empty;
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros, 0)] public string mamt = string.Empty;
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros, 0)] public string trdprc1 = string.Empty;
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros, 0)] public string trdprc2 = string.Empty;
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros, 0)] public string trdprc3 = string.Empty;
        public string aeno = string.Empty;
        /// <summary>
        /// Operator is capitalized while the other fields are lower case. Json.NET falls back to a
        /// case-insensitive name match, so a key named operator still fills it.
        /// </summary>
        public string Operator = string.Empty;

    }
}
