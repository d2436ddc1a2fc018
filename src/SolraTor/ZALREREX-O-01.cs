/*
 * Defines the JSON-mapped classes for the ZALREREX_O_01 result, and the ResponseData envelope that
 * AccountQueryFactory unwraps before parsing any of the five result types. Json.NET fills each
 * public field whose name matches a JSON key and ignores unmatched keys, so a renamed field simply
 * stops being filled. Every field is a string that starts empty and every list starts empty, so
 * keys missing from the response leave "" or an empty list instead of null. None of these fields
 * carry a formatting attribute, so their values stay exactly as received.
 */
using System.Collections.Generic;

namespace SolraTor
{
    /// <summary>
    /// Outer wrapper of every response: response_data holds the actual result as JSON text, which
    /// is parsed in a second step.
    /// </summary>
    public class ResponseData
    {
        public string response_data = string.Empty;
    }
    /// <summary>
    /// Holds four lists that can all appear in one response, plus two further strings kept beside
    /// the lists.
    /// </summary>
    public class SearchResult_ZALREREX_O_01
    {
        /// <summary>
        /// result and message are read as text, so any code in result is compared as a string, not
        /// as a number.
        /// </summary>
        public string result = string.Empty;
        public string message = string.Empty;        
        /// <summary>
        /// Sipo, Sipous, Supo and Supous items arrive in separate arrays. Each list is independent,
        /// and nothing here links an entry in one list to an entry in another.
        /// </summary>
        public List<Sipo> sipoList = new List<Sipo>();
        public List<Sipous> sipousList = new List<Sipous>();
        public List<Supo> supoList = new List<Supo>();
        public List<Supous> supousList = new List<Supous>();
        /// <summary>
        /// munetcsum and munetsum sit at the top level rather than inside any list item, so each is
        /// read once per response.
        /// </summary>
        public string munetcsum = string.Empty;
        public string munetsum = string.Empty;
    }






    /*
                ##單式

                'sym│商品名稱,
                'orddate│下單日期,
                'ordno│委託序號,
                'dno│帳號編號,
                'ftrid│合約類別,
                'ftrmth│商品月份,
                'ftrprc│履約價,
                'callput│買賣權,
                'bs│買賣別,
                'qty│委託口數,
                'price│委託價格,
                'munetc│合約震盪權益總值,
                'munet│合約震盪權益總額,
                'omunetc│選擇權交易損益,
                'mu_i020val│履保品認列金額,
                'mu_setval│到期履約部位所帶來的保證金影響,
                'excode│交易所代號,
                'cur│幣別


                'symx//商品名稱,
                'bsx//買賣別,
                'sym1//近月商品名稱,
                'orddate1//近月下單日期,
                'ordno1//近月委託序號,
                'dno1//近月帳號編號,
                'ftrid1//近月合約類別,
                'ftrmth1//近月商品月份,
                'ftrprc1//近月履約價,
                'callput1//近月買賣權,
                'bs1//近月買賣別,
                'qty1//近月委託口數,
                'price1//近月委託價格,
                'mu_i020val1//近月履保品認列金額,
                'munetc1//近月合約震盪權益總值,
                'munet1//近月合約震盪權益總額,
                'omunetc1//近月選擇權交易損益,
                'sym2//遠月商品名稱,
                'orddate2//遠月下單日期,
                'ordno2//遠月委託序號,
                'dno2//遠月帳號編號,
                'ftrid2//遠月合約類別,
                'ftrmth2//遠月商品月份,
                'ftrprc2//遠月履約價,
                'callput2//遠月買賣權,
                'bs2//遠月買賣別,
                'qty2//遠月委託口數,
                'price2//遠月委託價格,
                'mu_i020val2//遠月履保品認列金額,
                'munetc2//遠月合約震盪權益總值,
                'munet2//遠月合約震盪權益總額,
                'omunetc2//遠月選擇權交易損益
                'excode//交易所代號,
                'cur//幣別,
                'price//單式口數被沖抵後委託價格,
                'mprice//複式價差委託價格,
                'munetc//複式合約震盪權益總值,
                'munet//複式合約震盪權益總額,
                'omunetc//複式選擇權交易損益,
                'tflag//交易/結算標記: 0 = 交易型式複式單, 1 = 結算型式,
                'suteqty//可用複式沖銷口數

                'symx//商品名稱,
                'bsx//買賣別,
                'sym1//近月商品名稱,
                'ftrid1//近月合約類別,
                'ftrmth1//近月商品月份,
                'ftrprc1//近月履約價,
                'callput1//近月買賣權,
                'bs1//近月買賣別,
                'qty1//近月委託口數,
                'price1//近月委託價格,
                'mu_i020val1//近月履保品認列金額,
                'munetc1//近月合約震盪權益總值,
                'munet1//近月合約震盪權益總額,
                'omunetc1//近月選擇權交易損益,
                'sym2//遠月商品名稱,
                'ftrid2//遠月合約類別,
                'ftrmth2//遠月商品月份,
                'ftrprc2//遠月履約價,
                'callput2//遠月買賣權,
                'bs2//遠月買賣別,
                'qty2//遠月委託口數,
                'price2//遠月委託價格,
                'mu_i020val2//遠月履保品認列金額,
                'munetc2//遠月合約震盪權益總值,
                'munet2//遠月合約震盪權益總額,
                'omunetc2//遠月選擇權交易損益
                'excode//交易所代號,
                'cur//幣別,
                'price//單式口數被沖抵後委託價格,
                'mu_i020val//複式履保品認列金額,
                'munetc//複式合約震盪權益總值,
                'munet//複式合約震盪權益總額,
                'omunetc//複式選擇權交易損益,
                'tflag//交易/結算標記: 0 = 交易型式複式單, 1 = 結算型式,
                'suteqty//可用複式沖銷口數
     
     */
    public class Sipo
    {
        /// <summary>
        /// Sipo rows are flat records with no numbered fields. Sipous repeats this layout without
        /// orddate, ordno and dno.
        /// </summary>
        public string sym = string.Empty;
        public string orddate = string.Empty;
        public string ordno = string.Empty;
        public string dno = string.Empty;
        public string ftrid = string.Empty;
        public string ftrmth = string.Empty;
        public string ftrprc = string.Empty;
        public string callput = string.Empty;
        public string bs = string.Empty;
        public string qty = string.Empty;
        public string price = string.Empty;
        /// <summary>
        /// munetc, munet and omunetc reappear without a suffix in Supo and Supous, beside the
        /// per-leg copies ending in 1 and 2.
        /// </summary>
        public string munetc = string.Empty;
        public string munet = string.Empty;
        public string omunetc = string.Empty;
        public string mu_i020val = string.Empty;
        public string mu_setval = string.Empty;
        public string excode = string.Empty;
        public string cur = string.Empty;
    }
    /// <summary>
    /// Same fields as Sipo minus orddate, ordno and dno, in the same order, so code that reads both
    /// kinds can share every other field name.
    /// </summary>
    public class Sipous
    {
        public string sym = string.Empty;
        public string ftrid = string.Empty;
        public string ftrmth = string.Empty;
        public string ftrprc = string.Empty;
        public string callput = string.Empty;
        public string bs = string.Empty;
        public string qty = string.Empty;
        public string price = string.Empty;
        public string munetc = string.Empty;
        public string munet = string.Empty;
        public string omunetc = string.Empty;
        public string mu_i020val = string.Empty;
        public string mu_setval = string.Empty;
        public string excode = string.Empty;
        public string cur = string.Empty;
    }
    /// <summary>
    /// Supo rows pair two legs: the fields ending in 1 and those ending in 2 repeat the same set.
    /// The unsuffixed fields from excode on are stored once per row, not per leg.
    /// </summary>
    public class Supo
    {
        /// <summary>
        /// symx and bsx come before both leg groups and have no numbered counterpart.
        /// </summary>
        public string symx = string.Empty;
        public string bsx = string.Empty;
        public string sym1 = string.Empty;
        public string orddate1 = string.Empty;
        public string ordno1 = string.Empty;
        public string dno1 = string.Empty;
        public string ftrid1 = string.Empty;
        public string ftrmth1 = string.Empty;
        public string ftrprc1 = string.Empty;
        public string callput1 = string.Empty;
        public string bs1 = string.Empty;
        public string qty1 = string.Empty;
        public string price1 = string.Empty;
        public string mu_i020val1 = string.Empty;
        public string munetc1 = string.Empty;
        public string munet1 = string.Empty;
        public string omunetc1 = string.Empty;
        /// <summary>
        /// The second leg starts here; its fields mirror sym1 through omunetc1 one for one.
        /// </summary>
        public string sym2 = string.Empty;
        public string orddate2 = string.Empty;
        public string ordno2 = string.Empty;
        public string dno2 = string.Empty;
        public string ftrid2 = string.Empty;
        public string ftrmth2 = string.Empty;
        public string ftrprc2 = string.Empty;
        public string callput2 = string.Empty;
        public string bs2 = string.Empty;
        public string qty2 = string.Empty;
        public string price2 = string.Empty;
        public string mu_i020val2 = string.Empty;
        public string munetc2 = string.Empty;
        public string munet2 = string.Empty;
        public string omunetc2 = string.Empty;
        public string excode = string.Empty;
        public string cur = string.Empty;
        /// <summary>
        /// The unsuffixed price, munetc, munet and omunetc are separate from their leg copies, so
        /// the JSON must send each key on its own.
        /// </summary>
        public string price = string.Empty;
        /// <summary>
        /// mprice exists only in Supo; Supous has mu_i020val in this position instead.
        /// </summary>
        public string mprice = string.Empty;
        public string munetc = string.Empty;
        public string munet = string.Empty;
        public string omunetc = string.Empty;
        /// <summary>
        /// tflag and suteqty are plain strings, so their values are neither parsed nor checked
        /// here.
        /// </summary>
        public string tflag = string.Empty;
        public string suteqty = string.Empty;
    }
    /// <summary>
    /// Supous mirrors Supo without orddate, ordno and dno on either leg and without mprice.
    /// Otherwise the field names match, so shared handling can key on them.
    /// </summary>
    public class Supous
    {
        public string symx = string.Empty;
        public string bsx = string.Empty;
        public string sym1 = string.Empty;
        public string ftrid1 = string.Empty;
        public string ftrmth1 = string.Empty;
        public string ftrprc1 = string.Empty;
        public string callput1 = string.Empty;
        public string bs1 = string.Empty;
        public string qty1 = string.Empty;
        public string price1 = string.Empty;
        public string mu_i020val1 = string.Empty;
        public string munetc1 = string.Empty;
        public string munet1 = string.Empty;
        public string omunetc1 = string.Empty;
        public string sym2 = string.Empty;
        public string ftrid2 = string.Empty;
        public string ftrmth2 = string.Empty;
        public string ftrprc2 = string.Empty;
        public string callput2 = string.Empty;
        public string bs2 = string.Empty;
        public string qty2 = string.Empty;
        public string price2 = string.Empty;
        public string mu_i020val2 = string.Empty;
        public string munetc2 = string.Empty;
        public string munet2 = string.Empty;
        public string omunetc2 = string.Empty;
        public string excode = string.Empty;
        public string cur = string.Empty;
        public string price = string.Empty;
        /// <summary>
        /// An unsuffixed mu_i020val exists only in Supous; Supo has just the per-leg mu_i020val1
        /// and mu_i020val2.
        /// </summary>
        public string mu_i020val = string.Empty;
        public string munetc = string.Empty;
        public string munet = string.Empty;
        public string omunetc = string.Empty;
        public string tflag = string.Empty;
        public string suteqty = string.Empty;
    }

}
