/*
 * Forty-one members, 0 to 40, label a two-leg combination position. The combined symbol and side
 * come first, then leg one at 2–16 and leg two at 17–31 in the same field order. Last come
 * exchange and currency, combined price and results, tflag for whether the position can be closed,
 * and suteqty for the combination quantity.
 */
using System.ComponentModel;

namespace LanmeLin
{
    public enum SupoEnum
    {
        [Description("本筆商品簡碼")]
        symx = 0,
        [Description("複式買賣別")]
        bsx = 1,
        [Description("第一支腳交易所商品簡碼")]
        sym1 = 2,
        [Description("第一支腳成交日期")]
        orddate1 = 3,
        [Description("第一支腳委託書編號")]
        ordno1 = 4,
        [Description("第一支腳委託書序號")]
        dno1 = 5,
        [Description("第一支腳商品代碼")]
        ftrid1 = 6,
        [Description("第一支腳商品年月")]
        ftrmth1 = 7,
        [Description("第一支腳履約價")]
        ftrprc1 = 8,
        [Description("第一支腳買賣權")]
        callput1 = 9,
        [Description("第一支腳買賣別")]
        bs1 = 10,
        [Description("第一支腳口數")]
        qty1 = 11,
        [Description("第一支腳成交價")]
        price1 = 12,
        [Description("第一支腳即時價")]
        mu_i020val1 = 13,
        [Description("第一支腳未平倉損益(償還法)")]
        munetc1 = 14,
        [Description("第一支腳未平倉損益(日結法)")]
        munet1 = 15,
        [Description("第一支腳選擇權浮動損益")]
        omunetc1 = 16,
        /// <summary>
        /// Leg two repeats leg one's fifteen fields in order, offset by 15. sym1 is 2 and sym2 is
        /// 17; omunetc1 is 16 and omunetc2 is 31. A field added to one leg only breaks that offset.
        /// </summary>
        [Description("第二支腳交易所商品簡碼")]
        sym2 = 17,
        [Description("第二支腳成交日期")]
        orddate2 = 18,
        [Description("第二支腳委託書編號")]
        ordno2 = 19,
        [Description("第二支腳委託書序號")]
        dno2 = 20,
        [Description("第二支腳商品代碼")]
        ftrid2 = 21,
        [Description("第二支腳商品年月()")]
        ftrmth2 = 22,
        [Description("第二支腳履約價")]
        ftrprc2 = 23,
        [Description("第二支腳買賣權")]
        callput2 = 24,
        [Description("第二支腳買賣別")]
        bs2 = 25,
        [Description("第二支腳口數")]
        qty2 = 26,
        [Description("第二支腳成交價")]
        price2 = 27,
        [Description("第二支腳即時價")]
        mu_i020val2 = 28,
        [Description("第二支腳未平倉損益(償還法)")]
        munetc2 = 29,
        [Description("第二支腳未平倉損益(日結法)")]
        munet2 = 30,
        [Description("第二支腳選擇權浮動損益")]
        omunetc2 = 31,
        [Description("交易所代號")]
        excode = 32,
        [Description("幣別")]
        cur = 33,
        [Description("成交均價")]
        price = 34,
        /// <summary>
        /// mprice is the combined real-time price. SupousEnum names its matching member mu_i020val,
        /// at 29 instead of 35.
        /// </summary>
        [Description("即時價")]
        mprice = 35,
        [Description("未平倉損益(償還法)")]
        munetc = 36,
        [Description("未平倉損益(日結法)")]
        munet = 37,
        [Description("腳選擇權浮動損益")]
        omunetc = 38,
        [Description("可否平倉")]
        tflag = 39,
        [Description("複式單口數")]
        suteqty = 40
    }
}
