/*
 * Maps the ZALREREX_O_03 result: result, message and a list of rows. In each row the first four
 * fields are plain text. Every later field carries ThousandsPointAlterString, which marks it for
 * display with group separators and trailing decimal zeros trimmed, while the stored text stays
 * unchanged.
 */
using System.Collections.Generic;

namespace SolraTor
{
    /// <summary>
    /// Produced by prase_ZALREREX_O_03 from the inner JSON of the envelope.
    /// </summary>
    public class SearchResult_ZALREREX_O_03
    {
        public string result = string.Empty;
        public string message = string.Empty;
        /// <summary>
        /// Starts empty, so a missing key leaves zero rows rather than null.
        /// </summary>
        public List<SearchResult_ZALREREX_O_03_Data> list = new List<SearchResult_ZALREREX_O_03_Data>();
    }

    /// <summary>
    /// Json.NET fills these fields by matching names, so they must stay spelled like the JSON keys.
    /// </summary>
    public class SearchResult_ZALREREX_O_03_Data
    {
        /// <summary>
        /// mtype, company, account and currency are not marked for formatting, even when their text
        /// looks numeric.
        /// </summary>
        public string mtype = string.Empty;
        public string company = string.Empty;
        public string account = string.Empty;
        public string currency = string.Empty;
        /// <summary>
        /// With RemoveAllInvalidZeros the 0 argument is unused, so "25000.0000" becomes
        /// "25,000.00000000" under N8 and ends as "25,000" in an en-US culture.
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros, 0)] public string dbalne = string.Empty;
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros, 0)] public string dwarn = string.Empty;
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros, 0)] public string dadamt = string.Empty;
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros, 0)] public string dbalnc = string.Empty;
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros, 0)] public string dbaln = string.Empty;
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros, 0)] public string dlbaln = string.Empty;
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros, 0)] public string dpmamt = string.Empty;
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros, 0)] public string dtplamt = string.Empty;
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros, 0)] public string dimamt = string.Empty;
        /// <summary>
        /// Values with a leading sign parse normally, so "-3200" ends as "-3,200".
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros, 0)] public string dtunpl = string.Empty;
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros, 0)] public string djunpl = string.Empty;
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros, 0)] public string ddunpl = string.Empty;
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros, 0)] public string dmfeeb = string.Empty;
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros, 0)] public string dapamt = string.Empty;
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros, 0)] public string dvpamt = string.Empty;
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros, 0)] public string doimmrg = string.Empty;
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros, 0)] public string dtimmrg = string.Empty;
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros, 0)] public string dtmmmrg = string.Empty;
        /// <summary>
        /// jpymargin1, outmoney and jpymargin2 are marked the same way as the d-prefixed fields
        /// above.
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros, 0)] public string jpymargin1 = string.Empty;
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros, 0)] public string outmoney = string.Empty;
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros, 0)] public string jpymargin2 = string.Empty;
        /// <summary>
        /// derate is marked too, and eight decimals are the limit, so "0.123456789" would end as
        /// "0.12345679".
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros, 0)] public string derate = string.Empty;
    }
}
