/*
 * Twenty-six members, numbered 0 to 25 with no gaps, carry Chinese Description labels for market
 * type, company code, account and currency, followed by balance, profit and loss, margin and
 * exchange-rate figures. Any integer from 0 to 25 cast to this type lands on a named member.
 */
using System.ComponentModel;

namespace LanmeLin
{
    public enum SearchResult_ZALREREX_O_03_DataEnum
    {
        [Description("市場別")]
        mtype = 0,
        [Description("公司碼")]
        company = 1,
        [Description("帳號")]
        account = 2,
        [Description("幣別")]
        currency = 3,
        [Description("可委託額")]
        dbalne = 4,
        [Description("風險係數")]
        dwarn = 5,
        [Description("追繳金額")]
        dadamt = 6,
        [Description("本日餘額")]
        dbalnc = 7,
        [Description("本日權益數")]
        dbaln = 8,
        [Description("昨日餘額")]
        dlbaln = 9,
        [Description("權利金額")]
        dpmamt = 10,
        [Description("平倉損益")]
        dtplamt = 11,
        [Description("帳戶出入金")]
        dimamt = 12,
        [Description("非日盤浮動損益")]
        dtunpl = 13,
        [Description("日盤浮動損益")]
        djunpl = 14,
        [Description("(今日異動)")]
        ddunpl = 15,
        [Description("手續交稅")]
        dmfeeb = 16,
        [Description("期權市值")]
        dapamt = 17,
        [Description("帳戶清算值")]
        dvpamt = 18,
        [Description("委託保金")]
        doimmrg = 19,
        [Description("部位保金")]
        dtimmrg = 20,
        [Description("維持保金")]
        dtmmmrg = 21,
        [Description("日盤追加保金(定盤)")]
        jpymargin1 = 22,
        /// <summary>
        /// outmoney sits at 23 between the two day-session margin-call members, so jpymargin1 and
        /// jpymargin2 are 22 and 24 rather than adjacent.
        /// </summary>
        [Description("可網路出金金額")]
        outmoney = 23,
        [Description("日盤追加保金(動盤)")]
        jpymargin2 = 24,
        [Description("匯率")]
        derate = 25
    }
}
