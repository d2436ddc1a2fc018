/*
 * Twenty-one members, 0 to 20, label a per-product summary. It has the product fields of
 * portfolioEnum without order-level fields, at different numbers (excode 0 in both, cur 16 there
 * and 19 here), plus paired buy and sell lot counts.
 */
using System.ComponentModel;

namespace LanmeLin
{
    public enum portfoliosumEnum
    {
        [Description("交易所")]
        excode = 0,
        [Description("商品類別")]
        ftr_type = 1,
        [Description("商品代號")]
        ftr_id = 2,
        [Description("商品年月")]
        ftr_mth = 3,
        [Description("履約價")]
        strike_price = 4,
        [Description("買賣權")]
        cp = 5,
        /// <summary>
        /// trdpre here is labelled yesterday's closing price at 6, whereas portfolioEnum labels it
        /// previous settlement price at 10.
        /// </summary>
        [Description("昨日收盤價")]
        trdpre = 6,
        [Description("目前市價")]
        mktpre = 7,
        [Description("浮動損益/權利金市值")]
        prtlos = 8,
        /// <summary>
        /// Lot counts run in buy/sell pairs from 9 to 18: net, carried, traded, ordered and
        /// adjusted. Each buy member is odd and the sell member after it is even, for example bopen
        /// 11 and sopen 12.
        /// </summary>
        [Description("淨部位(買)口數")]
        bnet = 9,
        [Description("淨部位(賣)口數")]
        snet = 10,
        [Description("留倉買口數")]
        bopen = 11,
        [Description("留倉賣口數")]
        sopen = 12,
        [Description("成交買口數")]
        btrade = 13,
        [Description("成交賣口數")]
        strade = 14,
        [Description("委託買口數")]
        border = 15,
        [Description("委託賣口數")]
        sorder = 16,
        [Description("調整買口數")]
        badjust = 17,
        [Description("調整賣口數")]
        sadjust = 18,
        [Description("幣別")]
        cur = 19,
        [Description("新式商品代碼")]
        ftr_code = 20
    }
}
