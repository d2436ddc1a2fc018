/*
 * Thirty-five members, 0 to 34, label a two-leg combination position like SupoEnum, without each
 * leg's trade date, order number and sequence number. Because of that, leg fields are twelve apart
 * rather than fifteen, and shared members such as tflag are six lower: 33 here against 39 there.
 */
using System.ComponentModel;

namespace LanmeLin
{
    public enum SupousEnum
    {
        [Description("本筆商品簡碼")]
        symx = 0,
        [Description("複式買賣別")]
        bsx = 1,
        [Description("第一支腳交易所商品簡碼")]
        sym1 = 2,
        [Description("第一支腳商品代碼")]
        ftrid1 = 3,
        [Description("第一支腳商品年月")]
        ftrmth1 = 4,
        [Description("第一支腳履約價")]
        ftrprc1 = 5,
        [Description("第一支腳買賣權")]
        callput1 = 6,
        [Description("第一支腳買賣別")]
        bs1 = 7,
        [Description("第一支腳口數")]
        qty1 = 8,
        [Description("第一支腳成交均價")]
        price1 = 9,
        [Description("第一支腳即時價")]
        mu_i020val1 = 10,
        [Description("第一支腳未平倉損益(償還法)")]
        munetc1 = 11,
        [Description("第一支腳未平倉損益(日結法)")]
        munet1 = 12,
        [Description("第一支腳選擇權浮動損益")]
        omunetc1 = 13,
        /// <summary>
        /// Leg two mirrors leg one with an offset of 12. ftrid1 is 3 and ftrid2 is 15; omunetc1 is
        /// 13 and omunetc2 is 25.
        /// </summary>
        [Description("第二支腳交易所商品簡碼")]
        sym2 = 14,
        [Description("第二支腳商品代碼")]
        ftrid2 = 15,
        [Description("第二支腳商品年月")]
        ftrmth2 = 16,
        [Description("第二支腳履約價")]
        ftrprc2 = 17,
        [Description("第二支腳買賣權")]
        callput2 = 18,
        [Description("第二支腳買賣別")]
        bs2 = 19,
        [Description("第二支腳口數")]
        qty2 = 20,
        [Description("第二支腳成交價")]
        price2 = 21,
        [Description("第二支腳即時價")]
        mu_i020val2 = 22,
        [Description("第二支腳未平倉損益(償還法)")]
        munetc2 = 23,
        [Description("第二支腳未平倉損益(日結法)")]
        munet2 = 24,
        [Description("第二支腳選擇權浮動損益")]
        omunetc2 = 25,
        [Description("交易所代號")]
        excode = 26,
        [Description("幣別")]
        cur = 27,
        [Description("成交均價")]
        price = 28,
        /// <summary>
        /// Here the combined real-time price is named mu_i020val. A lookup by name in SupoEnum
        /// finds mprice there, not this member.
        /// </summary>
        [Description("即時價")]
        mu_i020val = 29,
        [Description("未平倉損益(償還法)")]
        munetc = 30,
        [Description("未平倉損益(日結法)")]
        munet = 31,
        [Description("選擇權浮動損益")]
        omunetc = 32,
        [Description("可否平倉")]
        tflag = 33,
        [Description("複式單口數")]
        suteqty = 34
    }
}
