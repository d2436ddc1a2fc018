/*
 * Twenty members, 0 to 19, carry Chinese labels for one position line. They cover exchange, order
 * number, trade date, side, product type, code and month, strike, call or put, open quantity,
 * previous settlement and market price, settled result, initial and maintenance margin,
 * salesperson, currency, original trade price, trade method and a newer-style product code.
 */
using System.ComponentModel;

namespace LanmeLin
{
    public enum portfolioEnum
    {
        [Description("交易所")]
        excode = 0,
        [Description("委託單號")]
        ordno = 1,
        [Description("成交日期")]
        mat_date = 2,
        [Description("買賣別")]
        bs = 3,
        [Description("商品類別")]
        ftr_type = 4,
        [Description("商品代號")]
        ftr_id = 5,
        [Description("商品年月")]
        ftr_mth = 6,
        [Description("履約價")]
        strike_price = 7,
        [Description("買賣權")]
        cp = 8,
        [Description("未平倉量")]
        qtqty = 9,
        [Description("前次結算價")]
        trdpre = 10,
        [Description("市價")]
        mktpre = 11,
        [Description("未平倉損益(結算)")]
        prtlos = 12,
        [Description("原始保證金")]
        iamt = 13,
        [Description("維持保證金")]
        mamt = 14,
        [Description("營業員代號")]
        saleno = 15,
        [Description("幣別")]
        cur = 16,
        [Description("原始成交價")]
        mat_price = 17,
        [Description("交易方式")]
        leg = 18,
        /// <summary>
        /// ftr_code is a separate newer-style product code kept alongside ftr_id. It sits last at
        /// 19 here and at 20 in portfoliosumEnum.
        /// </summary>
        [Description("新式商品代碼")]
        ftr_code = 19
    }
}
