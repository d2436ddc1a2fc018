/*
 * Eighteen members, 0 to 17, carry Chinese labels for one open position: symbol, trade date, order
 * number and sequence, contract, side, quantity, trade price, unrealised results under two
 * methods, option floating result, market and settlement price, exchange and currency.
 */
using System.ComponentModel;

namespace LanmeLin
{
    public enum SipoEnum
    {
        [Description("本筆商品簡碼")]
        sym = 0,
        [Description("成交日期")]
        orddate = 1,
        [Description("委託書編號")]
        ordno = 2,
        [Description("委託書序號")]
        dno = 3,
        [Description("商品代碼")]
        ftrid = 4,
        [Description("商品年月")]
        ftrmth = 5,
        [Description("履約價")]
        ftrprc = 6,
        [Description("買賣權")]
        callput = 7,
        [Description("買賣別")]
        bs = 8,
        [Description("口數")]
        qty = 9,
        [Description("成交價")]
        price = 10,
        /// <summary>
        /// munetc and munet label the same unrealised result computed under the two methods named
        /// in their labels, and sit at 11 and 12.
        /// </summary>
        [Description("未平倉損益(償還法)")]
        munetc = 11,
        [Description("未平倉損益(日結法)")]
        munet = 12,
        [Description("選擇權浮動損益")]
        omunetc = 13,
        [Description("市價")]
        mu_i020val = 14,
        [Description("結算價")]
        mu_setval = 15,
        [Description("交易所代號")]
        excode = 16,
        [Description("幣別")]
        cur = 17
    }
}
