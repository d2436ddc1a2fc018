/*
 * The fifteen members, 0 to 14, are SipoEnum without orddate, ordno and dno, so each later member
 * is three lower. For example, qty is 9 there and 6 here. Here price is labelled an average trade
 * price rather than a trade price.
 */
using System.ComponentModel;

namespace LanmeLin
{
    public enum SipousEnum
    {
        [Description("本筆商品簡碼")]
        sym = 0,
        [Description("商品代碼")]
        ftrid = 1,
        [Description("商品年月")]
        ftrmth = 2,
        [Description("履約價")]
        ftrprc = 3,
        [Description("買賣權")]
        callput = 4,
        [Description("買賣別")]
        bs = 5,
        [Description("口數")]
        qty = 6,
        [Description("成交均價")]
        price = 7,
        [Description("未平倉損益(償還法)")]
        munetc = 8,
        [Description("未平倉損益(日結法)")]
        munet = 9,
        [Description("選擇權浮動損益")]
        omunetc = 10,
        [Description("市價")]
        mu_i020val = 11,
        [Description("結算價")]
        mu_setval = 12,
        [Description("交易所代號")]
        excode = 13,
        [Description("幣別")]
        cur = 14,
    }
}
