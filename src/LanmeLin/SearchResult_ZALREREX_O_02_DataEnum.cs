/*
 * Thirty-five members, numbered explicitly and without gaps from 0 (cur) to 34 (omunetc), each
 * carry a Description attribute from System.ComponentModel holding a Chinese label for an account
 * balance figure: currency, fees and taxes, deposits and withdrawals, profit and loss, equity,
 * option market values, margins, risk indicator and pledged securities. Every number is written
 * out, so reordering the lines keeps each value. Changing a number does shift what an integer cast
 * to this type resolves to.
 */
using System.ComponentModel;

namespace LanmeLin
{
    public enum SearchResult_ZALREREX_O_02_DataEnum
    {
        [Description("幣別")]
        cur = 0,
        [Description("前日餘額")]
        ctdab = 1,
        [Description("手續費")]
        fee = 2,
        [Description("營業稅")]
        tax = 3,
        [Description("期交稅")]
        ctax = 4,
        [Description("存提")]
        dwamt = 5,
        [Description("本日期貨平倉損益淨額")]
        osprtlos = 6,
        [Description("未沖銷期貨浮動損益")]
        prtlos = 7,
        [Description("權益數(本日餘額)")]
        equity = 8,
        [Description("未沖銷買方選擇權市值")]
        bpremium = 9,
        [Description("未沖銷賣方選擇權市值")]
        spremium = 10,
        [Description("委託保證金及委託權利金")]
        ordpremium = 11,
        [Description("權利金收入與支出")]
        iopremium = 12,
        [Description("原始保證金")]
        iamt = 13,
        [Description("維持保證金")]
        mamt = 14,
        [Description("可用餘額")]
        excess = 15,
        [Description("下單可用保證金 ")]
        ordexcess = 16,
        [Description("超額/追繳保證金")]
        callamt = 17,
        [Description("風險指標")]
        prisk = 18,
        [Description("可動用(出金)保證金")]
        avlamt = 19,
        [Description("權益總值")]
        setamt = 20,
        [Description("浮動餘額")]
        damt = 21,
        [Description("變動權利金")]
        dpremium = 22,
        [Description("專戶浮動")]
        acctamt = 23,
        [Description("有價證券抵繳總額")]
        gdamt = 24,
        [Description("有價證券已抵繳總額")]
        gdamt_use = 25,
        [Description("有價證券可用餘額")]
        ogdamt = 26,
        [Description("選擇權平倉總損益")]
        muneto = 27,
        [Description("選擇權平倉淨損益")]
        mrneto_net = 28,
        [Description("期+選淨損益")]
        mrnetall_net = 29,
        [Description("期+選未平倉損益")]
        munetall_net = 30,
        [Description("到期履約損益")]
        mvnetcp = 31,
        [Description("加收保證金指標")]
        amtplus_per = 32,
        /// <summary>
        /// By its label this amount is the extra margin charged according to the amtplus_per
        /// indicator just above, so the two members go together.
        /// </summary>
        [Description("依「加收保證金指標」所加收之保證金")]
        amtplus = 33,
        [Description("未沖銷選擇權浮動損益")]
        omunetc = 34,
    }
}
