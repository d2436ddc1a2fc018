/*
 * Twenty-nine members, numbered 0 to 28, carry Chinese Description labels for one open position:
 * account identity, exchange, order numbers, trade date, contract, quantity, prices, profit and
 * loss, margins and handling codes. mtype, company and account take 0 to 2 here, as in
 * SearchResult_ZALREREX_O_03_DataEnum. currency is 4 here but 3 there, because exh takes 3.
 */
using System.ComponentModel;

namespace LanmeLin
{
    public enum SearchResult_ZALREREX_O_04_DataEnum
    {
        [Description("市場別")]
        mtype = 0,
        [Description("公司碼")]
        company = 1,
        [Description("帳號")]
        account = 2,
        [Description("交易所")]
        exh = 3,
        [Description("幣別")]
        currency = 4,
        [Description("網路單號")]
        seqno = 5,
        [Description("委託單號")]
        ordno = 6,
        [Description("成交日期")]
        trddt = 7,
        [Description("買賣別")]
        ps = 8,
        [Description("商品類別")]
        comtype = 9,
        [Description("商品代號")]
        comno = 10,
        [Description("商品年月")]
        comym = 11,
        [Description("履約價")]
        stkprc = 12,
        [Description("CALL/PUT")]
        callput = 13,
        [Description("未平倉量")]
        otqty = 14,
        /// <summary>
        /// Previous settlement price, market price and original trade price each come as three
        /// members numbered 1 to 3, at 15–17, 18–20 and 24–26. The labels number them without
        /// saying how they differ.
        /// </summary>
        [Description("前次結算價1")]
        trdpre1 = 15,
        [Description("前次結算價2")]
        trdpre2 = 16,
        [Description("前次結算價3")]
        trdpre3 = 17,
        [Description("市價1")]
        mktpre1 = 18,
        [Description("市價2")]
        mktpre2 = 19,
        [Description("市價3")]
        mktpre3 = 20,
        [Description("未平倉損益")]
        prtlos = 21,
        [Description("原始保證金")]
        iamt = 22,
        [Description("維持保證金")]
        mamt = 23,
        [Description("原始成交價1")]
        trdprc1 = 24,
        [Description("原始成交價2")]
        trdprc2 = 25,
        [Description("原始成交價3")]
        trdprc3 = 26,
        [Description("營業員代碼")]
        aeno = 27,
        /// <summary>
        /// Capitalised, Operator is a legal identifier; the lowercase form is a C# keyword and
        /// would need an @ prefix.
        /// </summary>
        [Description("上手別")]
        Operator = 28
    }
}
