/*
 * Maps the ZALREREX_O_05 result, which carries cnt and two lists: portfolioList of portfolio rows
 * and portfoliosumList of portfoliosum rows. In portfolio, strike_price, trdpre, mktpre, prtlos,
 * iamt, mamt and mat_price carry ThousandsPointAlterString, which marks them for grouped display
 * with trailing zeros trimmed. In portfoliosum only the first four of those are marked.
 */
using System.Collections.Generic;

namespace SolraTor
{
    public class SearchResult_ZALREREX_O_05
    {
        /*
         '@result│回應代碼 0:成功, -1:失敗, -2:自訂錯誤, -3:受 Timeout 時間及連線失敗等不明原因導致無回應
	        '@message│回應碼訊息
	        '@cnt│未平倉明細筆數
	        '@portfolioList│未平倉明細清單
	        '@portfoliosumList│未平彙總明細清單
         */
         
        public string result = string.Empty;
        /// <summary>
        /// result just above and message are stored as text; nothing here converts result to a
        /// number.
        /// </summary>
        public string message = string.Empty;
        /// <summary>
        /// cnt is kept as text, and nothing here checks it against portfolioList.Count.
        /// </summary>
        public string cnt = string.Empty;
        /// <summary>
        /// Both lists start empty, so a response that carries only one of them leaves the other
        /// with zero rows.
        /// </summary>
        public List<portfolio> portfolioList = new List<portfolio>();
        public List<portfoliosum> portfoliosumList = new List<portfoliosum>();
    }

    public class portfolio
    {
        /*
         '@excode│交易所代號,
	        '@ordno│委託序號,
	        '@mat_date│到期日,
	        '@bs│買賣別,
	        '@ftr_type│契約別,
	        '@ftr_id│契約代號,
	        '@ftr_mth│契約月份,
	        '@strike_price│選擇權履約價,
	        '@cp│選擇權買賣權,
	        '@qtqty│持倉口數,
	        '@trdpre│成交價格,
	        '@mktpre│行情價格,
	        '@prtlos│浮動損益,
	        '@iamt│原始保證金,
	        '@mamt│維持保證金,
	        '@saleno│營業員代號,
	        '@cur│幣別,
	        '@mat_price│選擇權到期屬性,
	        '@leg│最近月或最遠月,
	        '@ftr_code│契約代碼
         */
        public string excode = string.Empty;
        /// <summary>
        /// Json.NET does not depend on field order; only the names must match the JSON keys.
        /// </summary>
        public string ordno = string.Empty;
        public string mat_date = string.Empty;
        public string bs = string.Empty;
        public string ftr_type = string.Empty;
        public string ftr_id = string.Empty;
        public string ftr_mth = string.Empty;
        /// <summary>
        /// strike_price is formatted like the money fields, so "17200.0" ends as "17,200" in an
        /// en-US culture.
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros, 0)] public string strike_price = string.Empty;
        public string cp = string.Empty;
        /// <summary>
        /// qtqty has no attribute and keeps its raw text.
        /// </summary>
        public string qtqty = string.Empty;
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros, 0)] public string trdpre = string.Empty;
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros, 0)] public string mktpre = string.Empty;
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros, 0)] public string prtlos = string.Empty;
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros, 0)] public string iamt = string.Empty;
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros, 0)] public string mamt = string.Empty;
        public string saleno = string.Empty;
        public string cur = string.Empty;
        /// <summary>
        /// mat_price also carries the attribute; if its text is not a number, the formatter returns
        /// it unchanged.
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros, 0)] public string mat_price = string.Empty;
        public string leg = string.Empty;
        public string ftr_code = string.Empty;
    }

    /// <summary>
    /// portfoliosum drops ordno, mat_date, bs, qtqty, iamt, mamt, saleno, mat_price and leg from
    /// the portfolio layout, and adds five pairs of fields prefixed b and s.
    /// </summary>
    public class portfoliosum
    {
        /*
	    '@excode│交易所代號,
	    '@ftr_type│契約別,
	    '@ftr_id│契約代號,
	    '@ftr_mth│契約月份,
	    '@strike_price│選擇權履約價,
	    '@cp│選擇權買賣權,        
	    '@trdpre│成交價格,
	    '@mktpre│行情價格,
	    '@prtlos│浮動損益,
	    '@bnet│買方淨部位,
	    '@snet│賣方淨部位,
	    '@bopen│買方新倉,
	    '@sopen│賣方新倉,
	    '@btrade│買方沖銷,
	    '@strade│賣方沖銷,
	    '@border│買方下單,
	    '@sorder│賣方下單,
	    '@badjust│買方調整,
	    '@sadjust│賣方調整,
	    '@cur│幣別,
	    '@ftr_code│契約代碼        
         */
        public string excode = string.Empty;
        public string ftr_type = string.Empty;
        public string ftr_id = string.Empty;
        public string ftr_mth = string.Empty;
        /// <summary>
        /// Only strike_price, trdpre, mktpre and prtlos are marked here; the five b/s pairs below
        /// stay raw text.
        /// </summary>
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros, 0)] public string strike_price = string.Empty;
        public string cp = string.Empty;
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros, 0)] public string trdpre = string.Empty;
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros, 0)] public string mktpre = string.Empty;
        [ThousandsPointAlterString(ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros, 0)] public string prtlos = string.Empty;
        /// <summary>
        /// bnet through sadjust are plain strings, so any arithmetic on them must parse the text
        /// first.
        /// </summary>
        public string bnet = string.Empty;
        public string snet = string.Empty;
        public string bopen = string.Empty;
        public string sopen = string.Empty;
        public string btrade = string.Empty;
        public string strade = string.Empty;
        public string border = string.Empty;
        public string sorder = string.Empty;
        public string badjust = string.Empty;
        public string sadjust = string.Empty;
        public string cur = string.Empty;
        public string ftr_code = string.Empty;
    }


}
