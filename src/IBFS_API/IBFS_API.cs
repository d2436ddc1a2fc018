/*
 * Declares the managed side of a native futures-order library. IBFS_APILinker holds the DllImport
 * entry points and the Cdecl callback delegate types. Plain result structs carry what those
 * callbacks deliver. OrderData turns an OrderResponse into all-string fields for display. The
 * enums carry Description labels for order-report and account-query columns. An order report
 * reaches managed code either as positional callback arguments or as one '|'-separated key=value
 * string that PraseOrderResponse turns into the same OrderResponse. GetDescriptionText reads the
 * enum labels, and Program.Main starts the WinForms window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;

namespace IBFS_API
{
    /// <summary>
    /// 連線結果
    /// </summary>
    public struct ConnectResponse
    {
        /// <summary>
        /// Get-only properties make each instance immutable once built. A default(ConnectResponse)
        /// has IsSuccess false and a null Message, so code that may receive an unfilled value
        /// should expect a null Message.
        /// </summary>
        public ConnectResponse(bool isSuccess, String message)
        {
            IsSuccess = isSuccess;
            Message = message;
        }

        /// <summary>
        /// 是否成功
        /// </summary>
        public bool IsSuccess { get; }

        /// <summary>
        /// 回覆訊息
        /// </summary>
        public String Message { get; }
    }

    /// <summary>
    /// 帳號查詢結果
    /// </summary>
    public struct GetAccountResponse
    {
        /// <summary>
        /// Takes the index, account kind, account number and message in the same order as
        /// CbOnGetAccountResponse delivers them after its handle, so a callback can forward its
        /// arguments one-for-one.
        /// </summary>
        public GetAccountResponse(int index, String accountKind, String accountNo, String message)
        {
            Index = index;
            AccountKind = accountKind;
            AccountNo = accountNo;
            Message = message;
        }

        /// <summary>
        /// 索引值
        /// </summary>
        public int Index { get; }

        /// <summary>
        /// 帳號類別
        /// </summary>
        public String AccountKind { get; }
        
        /// <summary>
        /// 帳號
        /// </summary>
        public String AccountNo { get; }

        /// <summary>
        /// 查詢結果訊息
        /// </summary>
        public String Message { get; }
    }

    /// <summary>
    /// 登入結果
    /// </summary>
    public struct LogonResponse
    {
        /// <summary>
        /// CbOnLogOnResponse delivers accountKind and accountNo as separate arguments, but this
        /// struct keeps a single AccountList string. Whoever builds it decides how the callback's
        /// values are joined into that list.
        /// </summary>
        public LogonResponse(bool isSucceded, String message, String accountList)
        {
            IsSucceded = isSucceded;
            Message = message;
            AccountList = accountList;
        }

        /// <summary>
        /// 登入帳號清單(以逗號分隔)
        /// </summary>
        public String AccountList { get; }

        /// <summary>
        /// 是否成功
        /// </summary>
        public bool IsSucceded { get; }
        
        /// <summary>
        /// 回覆訊息
        /// </summary>
        public String Message { get; }
    }
    
    /// <summary>
    /// 帳號查詢回應
    /// </summary>
    public struct AccountQueryResponse
    {
        /// <summary>
        /// SearchKind stays a plain int, as the native callback delivers it, so comparing it with
        /// AccountQueryKind needs a cast. Because the IBF_O_0n and ZALREREX_O_0n members share the
        /// numbers 1 to 5, this int alone cannot tell them apart.
        /// </summary>
        public AccountQueryResponse(int search_kind , bool is_succeded, string reply_string )
        {
            SearchKind = search_kind;
            IsSucceed = is_succeded;
            ReplyString = reply_string;
        }

        /// <summary>
        /// 搜尋類別 
        /// </summary>
        public int SearchKind { get; }

        /// <summary>
        /// 是否查詢成功
        /// </summary>
        public bool IsSucceed { get; }

        /// <summary>
        /// 回覆訊息
        /// </summary>
        public string ReplyString { get; }
    }

    /// <summary>
    /// 下單結果
    /// </summary>
    public struct OrderResponse
    {
        /// <summary>
        /// Argument order mirrors CbOnOrderResponse, so a callback's parameters can be forwarded in
        /// the same sequence; the order's state, which the callback lacks, comes last.
        /// </summary>
        public OrderResponse(int handle, long nid, String responseKind, String actionForm, String udd, String market,
            String exchangeName, String orderID, String reportSequence, String subAcno, String symbol,
            String maturityMonthYear,
            String side, double price, int qty, String orderType, String timeInForce, String tradingSession,
            String positionEffect, String time, String errCode, String errMsg, double stopPrice, String execID,
            int leavesQty, String messageTime, String billDate, String execDup, String orderChannel, String sourceCode,
            String account, String orderStatus)
        {
            // CbOnOrderResponse delivers reportSequence as an int, while this constructor takes it
            // as a String. A forwarding callback therefore has to convert it, whereas
            // PraseOrderResponse passes the raw text through unchanged.
            NID = nid;
            ResponseKind = responseKind;
            ActionForm = actionForm;
            UDD = udd;
            Market = market;
            ExchangeName = exchangeName;
            OrderID = orderID;
            ReportSequence = reportSequence;
            SubAcno = subAcno;
            Symbol = symbol;
            MaturityMonthYear = maturityMonthYear;
            Side = side;
            // Price and StopPrice stay double, and OrderQty and LeavesQty stay int. OrderData
            // later turns all four into text.
            Price = price;
            OrderQty = qty;
            OrderType = orderType;
            TimeInForce = timeInForce;
            TradingSession = tradingSession;
            // The newer report carries PositionEffect in the slot that DayTrade had.
            DayTrade = String.Empty;
            PositionEffect = positionEffect;
            Time = time;
            ErrCode = errCode;
            ErrMsg = errMsg;
            StopPrice = stopPrice;
            ExecID = execID;
            LeavesQty = leavesQty;
            MessageTime = messageTime;
            BillDate = billDate;
            ExecDup = execDup;
            OrderChannel = orderChannel;
            SourceCode = sourceCode;
            Account = account;
            // OrderStatus is the one value with no CbOnOrderResponse counterpart.
            // PraseOrderResponse reads it from the OrderStatus key, and a missing key leaves it as
            // an empty string.
            OrderStatus = orderStatus;
        }

        /// <summary>
        /// A long, matching the nid argument of CbOnOrderResponse. When built by
        /// PraseOrderResponse, it is 0 if the NID text is absent or is not an integer.
        /// </summary>
        public long NID { get; }

        public String ResponseKind { get; }

        public String ActionForm { get; }

        public String UDD { get; }

        public String Market { get; }

        public String ExchangeName { get; }

        public String OrderID { get; }

        public String ReportSequence { get; }

        public String SubAcno { get; }

        public String Symbol { get; }

        public String MaturityMonthYear { get; }

        public String Side { get; }

        public double Price { get; }

        /// <summary>
        /// Filled from the constructor's qty parameter, so the property name differs from the
        /// argument name.
        /// </summary>
        public int OrderQty { get; }

        public String OrderType { get; }

        public String TimeInForce { get; }

        public String TradingSession { get; }

        /// <summary>
        /// Kept so that OrderData and OrderEnum still have a DayTrade column. It reads empty for
        /// every value built by this constructor.
        /// </summary>
        public String DayTrade { get; }

        public String Time { get; }

        public String ErrCode { get; }

        public String ErrMsg { get; }

        public String PositionEffect { get; }

        public double StopPrice { get; }

        public String ExecID { get; }

        public int LeavesQty { get; }

        public String MessageTime { get; }

        public String BillDate { get; }

        public String ExecDup { get; }

        public String OrderChannel { get; }

        public String SourceCode { get; }

        public String Account { get; }

        /// <summary>
        /// New, PendingNew, PartiallyFilled, Filled, Replaced, Canceled or Expired
        /// </summary>
        public String OrderStatus { get; }
    }

    /// <summary>
    /// 設定交易所結果
    /// </summary>
    public struct SetExchangeResponse
    {
        public SetExchangeResponse(bool isSucceded, String exchange , String message)
        {
            IsSucceded = isSucceded;
            ReplyString = message;
            Exchange = exchange;
        }

        /// <summary>
        /// 是否傳送設定交易所請求成功
        /// </summary>
        public bool IsSucceded { get; }

        /// <summary>
        /// 回覆訊息
        /// </summary>
        public String ReplyString { get; }

        /// <summary>
        /// 交易所代碼
        /// </summary>
        public String Exchange { get; }
    }

    /// <summary>
    /// All-string copy of one OrderResponse, with one field per OrderEnum member of the same name.
    /// Fields start as String.Empty, so a field with no value never holds null. The constructor
    /// then overwrites the fields from the response.
    /// </summary>
    public class OrderData
    {
        public String Handle = String.Empty;
        public String NID = String.Empty;
        public String ResponseKind = String.Empty;
        public String ActionForm = String.Empty;
        public String UDD = String.Empty;
        public String Market = String.Empty;
        public String ExchangeName = String.Empty;
        public String OrderID = String.Empty;
        public String ReportSequence = String.Empty;
        public String SubAcno = String.Empty;
        public String Symbol = String.Empty;
        public String MaturityMonthYear = String.Empty;
        public String Side = String.Empty;
        public String Price = String.Empty;
        public String OrderQty = String.Empty;
        public String OrderType = String.Empty;
        public String TimeInForce = String.Empty;
        public String TradingSession = String.Empty;
        public String DayTrade = String.Empty;
        public String Time = String.Empty;
        public String ErrCode = String.Empty;
        public String ErrMsg = String.Empty;
        public String PositionEffect = String.Empty;
        public String StopPrice = String.Empty;
        public String ExecID = String.Empty;
        public String LeavesQty = String.Empty;
        public String MessageTime = String.Empty;
        public String BillDate = String.Empty;
        public String ExecDup = String.Empty;
        public String OrderChannel = String.Empty;
        public String SourceCode = String.Empty;
        public String Account = String.Empty;
        public String OrderStatus = String.Empty;
        
        public OrderData(OrderResponse response)
        {
            // NID, Price, OrderQty, StopPrice and LeavesQty are formatted with ToString(), which
            // uses the current culture. For example, a Price of 18250.5 reads "18250.5" under
            // en-US but "18250,5" under de-DE, and a price of 100 gives "100" with no decimals.
            NID = response.NID.ToString();
            ResponseKind = response.ResponseKind;
            ActionForm = response.ActionForm;
            UDD = response.UDD;
            Market = response.Market;
            ExchangeName = response.ExchangeName;
            OrderID = response.OrderID;
            ReportSequence = response.ReportSequence;
            SubAcno = response.SubAcno;
            Symbol = response.Symbol;
            MaturityMonthYear = response.MaturityMonthYear;
            Side = response.Side;
            Price = response.Price.ToString();
            OrderQty = response.OrderQty.ToString();
            OrderType = response.OrderType;
            TimeInForce = response.TimeInForce;
            TradingSession = response.TradingSession;
            // Copies the struct's DayTrade, which the OrderResponse constructor always sets to
            // empty, so this field is empty too.
            DayTrade = response.DayTrade;
            Time = response.Time;
            ErrCode = response.ErrCode;
            ErrMsg = response.ErrMsg;
            PositionEffect = response.PositionEffect;
            StopPrice = response.StopPrice.ToString();
            ExecID = response.ExecID;
            LeavesQty = response.LeavesQty.ToString();
            MessageTime = response.MessageTime;
            BillDate = response.BillDate;
            ExecDup = response.ExecDup;
            OrderChannel = response.OrderChannel;
            SourceCode = response.SourceCode;
            Account = response.Account;
            OrderStatus = response.OrderStatus;
        }
    }

    /// <summary>
    /// 期交所下單委託書欄位列舉值
    /// </summary>
    enum OrderEnum
    {
        /// <summary>
        /// Labels for order report fields. Member order fixes the numbers from 0 upward, so
        /// inserting a member renumbers every member after it. Each member is named exactly as its
        /// OrderData field, which is how the grid matches the two. btnCancelAllOrder_Click reads
        /// OrderID, OrderStatus, LeavesQty and Account by their numbers.
        /// </summary>
        [Description("回報種類")]
        ResponseKind,
        /// <summary>
        /// Under the positional numbering, OrderID is 1 and OrderStatus is 2, so moving either
        /// member changes the numbers that code reading them by position relies on.
        /// </summary>
        [Description("交易所端單號")]
        OrderID,
        [Description("委託狀態")]
        OrderStatus,
        [Description("網路單號")]
        NID,
        [Description("交易所代號")]
        ExchangeName,
        [Description("市場別")]
        Market,
        [Description("商品代號")]
        Symbol,
        [Description("到期年月")]
        MaturityMonthYear,
        [Description("買賣")]
        Side,
        [Description("委託價格")]
        Price,
        [Description("停損價格")]
        StopPrice,
        [Description("委託張數")]
        OrderQty,
        /// <summary>
        /// LeavesQty is 12, counting from ResponseKind = 0 through OrderQty = 11.
        /// </summary>
        [Description("剩餘張數")]
        LeavesQty,
        [Description("委託方式")]
        OrderType,
        [Description("委託條件")]
        TimeInForce,
        [Description("交易時段")]
        TradingSession,
        [Description("倉別")]
        PositionEffect,
        /// <summary>
        /// DayTrade is 17. Every OrderData built from an OrderResponse holds an empty string here.
        /// </summary>
        [Description("當沖")]
        DayTrade,
        [Description("自訂欄位")]
        UDD,
        [Description("回報序號")]
        ReportSequence,
        [Description("子帳號資訊")]
        SubAcno,
        [Description("時間")]
        Time,
        [Description("訊息時間")]
        MessageTime,
        [Description("帳務日期")]
        BillDate,
        [Description("成交序號")]
        ExecID,
        [Description("重複成交")]
        ExecDup,
        [Description("下單管道")]
        OrderChannel,
        [Description("來源別")]
        SourceCode,
        [Description("委託失敗類別")]
        ActionForm,
        [Description("錯誤號")]
        ErrCode,
        [Description("錯誤訊息")]
        ErrMsg,
        [Description("連線代號")]
        Handle,
        /// <summary>
        /// Account is the last member and has the number 32, so the enum has 33 members. Appending
        /// a new label after Account keeps every existing number.
        /// </summary>
        [Description("帳號")]
        Account
    }

    /// <summary>
    /// 帳務資料IBF_O_02列舉值
    /// </summary>
    public enum SearchResult_IBF_O_02_DataEnum
    {
       
            /// <summary>
            /// Members count up from cur = 0 to omunetc = 34 in declaration order.
            /// GetDescriptionText returns the label, while ToString returns the lowercase member
            /// name, so one value yields both.
            /// </summary>
            [Description("幣別")]
            cur,
            [Description("前日餘額")]
            ctdab,
            [Description("手續費")]
            fee,
            [Description("營業稅")]
            tax,
            [Description("期交稅")]
            ctax,
            [Description("存提")]
            dwamt,
            [Description("本日期貨平倉損益淨額")]
            osprtlos, 
            [Description("未沖銷期貨浮動損益")]
            prtlos,
            [Description("權益數(本日餘額)")]
            equity,
            [Description("未沖銷買方選擇權市值")]
            bpremium,
            [Description("未沖銷賣方選擇權市值")]
            spremium,
            [Description("委託保證金及委託權利金")]
            ordpremium,
            [Description("權利金收入與支出")]
            iopremium,
            [Description("原始保證金")]
            iamt,
            [Description("維持保證金")]
            mamt,
            [Description("可用餘額")]
            excess,
            [Description("下單可用保證金 ")]
            ordexcess,
            [Description("超額/追繳保證金")]
            callamt,
            [Description("風險指標")]
            prisk,
            [Description("可動用(出金)保證金")]
            avlamt,
            [Description("權益總值")]
            setamt,
            [Description("浮動餘額")]
            damt,
            [Description("變動權利金")]
            dpremium,
            [Description("專戶浮動")]
            acctamt,
            [Description("有價證券抵繳總額")]
            gdamt,
            [Description("有價證券已抵繳總額")]
            gdamt_use,
            [Description("有價證券可用餘額")]
            ogdamt,
            [Description("選擇權平倉總損益")]
            muneto, 
            [Description("選擇權平倉淨損益")]
            mrneto_net,
            [Description("期+選淨損益")]
            mrnetall_net,
            [Description("期+選未平倉損益")]
            munetall_net,
            [Description("到期履約損益")]
            mvnetcp,
            [Description("加收保證金指標")]
            amtplus_per,
            [Description("依「加收保證金指標」所加收之保證金")]
            amtplus,
            [Description("未沖銷選擇權浮動損益")]
            omunetc
    }
    //期貨部位(IBF_O_03)
    public enum SearchResult_IBF_O_03_DataEnum
    {
       
            /// <summary>
            /// Has 26 members, numbered from mtype = 0 to derate = 25. jpymargin1 is 22 and
            /// jpymargin2 is 24, because outmoney sits between them.
            /// </summary>
            [Description("市場別")]
            mtype,
            [Description("公司碼")]
            company,
            [Description("帳號")]
            account,
            [Description("幣別")]
            currency,
            [Description("可委託額")]
            dbalne,
            [Description("風險係數")]
            dwarn,
            [Description("追繳金額")]
            dadamt,
            [Description("本日餘額")]
            dbalnc,
            [Description("本日權益數")]
            dbaln,
            [Description("昨日餘額")]
            dlbaln,
            [Description("權利金額")]
            dpmamt,
            [Description("平倉損益")]
            dtplamt,
            [Description("帳戶出入金")]
            dimamt,
            [Description("非日盤浮動損益")]
            dtunpl,
            [Description("日盤浮動損益")]
            djunpl,
            [Description("(今日異動)")]
            ddunpl,
            [Description("手續交稅")]
            dmfeeb,
            [Description("期權市值")]
            dapamt,
            [Description("帳戶清算值")]
            dvpamt,
            [Description("委託保金")]
            doimmrg,
            [Description("部位保金")]
            dtimmrg,
            [Description("維持保金")]
            dtmmmrg,
            [Description("日盤追加保金(定盤)")]
            jpymargin1,
            [Description("可網路出金金額")]
            outmoney,
            [Description("日盤追加保金(動盤)")]
            jpymargin2,
            [Description("匯率")]
            derate
    }
    /// <summary>
    /// 期交所成交回報(IBF_O_04)欄位列舉值
    /// </summary>
    public enum SearchResult_IBF_O_04_DataEnum
    {
        /// <summary>
        /// Has 29 members, from mtype = 0 to Operator = 28. The three-part groups trdpre1-3,
        /// mktpre1-3 and trdprc1-3 hold 15-17, 18-20 and 24-26.
        /// </summary>
        [Description("市場別")]
         mtype,
        [Description("公司碼")]
         company, 	
        [Description("帳號")]
         account, 	
        [Description("交易所")]
         exh, 	
        [Description("幣別")]
         currency, 	
        [Description("網路單號")]
         seqno, 	
        [Description("委託單號")]
         ordno, 	
        [Description("成交日期")]
         trddt, 	
        [Description("買賣別")]
         ps, 	
        [Description("商品類別")]
         comtype, 	
        [Description("商品代號")]
         comno, 	
        [Description("商品年月")]
         comym, 	
        [Description("履約價")]
         stkprc, 	
        [Description("CALL/PUT")]
         callput, 	
        [Description("未平倉量")]
         otqty, 	
        [Description("前次結算價1")]
         trdpre1, 	
        [Description("前次結算價2")]
         trdpre2, 	
        [Description("前次結算價3")]
         trdpre3, 	
        [Description("市價1")]
         mktpre1, 	
        [Description("市價2")]
         mktpre2, 	
        [Description("市價3")]
         mktpre3, 	
        [Description("未平倉損益")]
         prtlos, 	
        [Description("原始保證金")]
         iamt, 	
        [Description("維持保證金")]
         mamt, 	
        [Description("原始成交價1")]
         trdprc1, 	
        [Description("原始成交價2")]
         trdprc2, 	
        [Description("原始成交價3")]
         trdprc3, 	
        [Description("營業員代碼")]
         aeno, 	
        /// <summary>
        /// Unlike the other members, Operator begins with a capital letter, and ToString returns it
        /// with that case.
        /// </summary>
        [Description("上手別")]
         Operator
    }
    /// <summary>
    /// 期交所平倉明細查詢（IBF_O_05）委託書欄位 ( 具部位歸戶查價功能 )
    /// </summary>
    public enum SipoEnum
    {
        /// <summary>
        /// Has 18 members, from sym = 0 to cur = 17. Compared with SipousEnum, it adds orddat,
        /// ordno and dno right after sym, which shifts every later member up by three.
        /// </summary>
        [Description("本筆商品簡碼")]
        sym,
        [Description("成交日期")]
        orddat,
        [Description("委託書編號")]
        ordno,
        [Description("委託書序號")]
        dno,
        [Description("商品代碼")]
        ftrid,
        [Description("商品年月")]
        ftrmth,
        [Description("履約價")]
        ftrprc,
        [Description("買賣權")]
        callput,
        [Description("買賣別")]
        bs,
        [Description("口數")]
        qty,
        [Description("成交價")]
        price,
        [Description("未平倉損益(償還法)")]
        munetc,
        [Description("未平倉損益(日結法)")]
        munet,
        [Description("選擇權浮動損益")]
        omunetc,
        [Description("市價")]
        mu_i020val,
        [Description("結算價")]
        mu_setval,
        [Description("交易所代號")]
        excode,
        [Description("幣別")]
        cur,
       
    }


    /// <summary>
    /// 期交所平倉明細查詢（IBF_O_05）委託書欄位 ( 單式部位(未歸戶)功能 )
    /// </summary>
    public enum SipousEnum
    {
        /// <summary>
        /// Has 15 members, from sym = 0 to cur = 14. Names shared with SipoEnum carry different
        /// numbers here; for example, ftrid is 1 here but 4 in SipoEnum, so a number from one enum
        /// does not map to the same name in the other. The label for price also differs from
        /// SipoEnum's.
        /// </summary>
        [Description("本筆商品簡碼")]
        sym,
        [Description("商品代碼")]
        ftrid,
        [Description("商品年月")]
        ftrmth,
        [Description("履約價")]
        ftrprc,
        [Description("買賣權")]
        callput,
        [Description("買賣別")]
        bs,
        [Description("口數")]
        qty,
        [Description("成交均價")]
        price,
        [Description("未平倉損益(償還法)")]
        munetc,
        [Description("未平倉損益(日結法)")]
        munet,
        [Description("選擇權浮動損益")]
        omunetc,
        [Description("市價")]
        mu_i020val,
        [Description("結算價")]
        mu_setval,
        [Description("交易所代號")]
        excode,
        [Description("幣別")]
        cur,

    }
 
     

    /// <summary>
    /// Holds the process entry point. [STAThread] on Main puts the UI thread in a single-threaded
    /// apartment, which WinForms needs for COM-based features such as the clipboard and common
    /// dialogs.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// 應用程式的主要進入點。
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Both setup calls must run before any window or control is created;
            // SetCompatibleTextRenderingDefault throws InvalidOperationException once one exists.
            // EnableVisualStyles makes controls draw with the operating system's theme.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Run blocks until MainForm closes, so Main returns only after the window is gone.
            Application.Run(new LanmeLin.MainForm());
        }
    }

    /// <summary>
    /// 帳號搜尋類別代碼
    /// </summary>
    public enum AccountQueryKind
    {
        /// <summary>
        /// 期貨委託查詢
        /// </summary>
        IBF_O_01 = 1,
        /// <summary>
        /// 期貨帳務查詢
        /// </summary>
        IBF_O_02 = 2,
        /// <summary>
        /// 期貨部位查詢
        /// </summary>
        IBF_O_03 = 3,
        /// <summary>
        /// 期貨成交回報查詢
        /// </summary>
        IBF_O_04 = 4,
        /// <summary>
        /// 期交所平倉明細查詢
        /// </summary>
        IBF_O_05 = 5,
        /// <summary>
        /// 預設查詢
        /// </summary>
        Default = 0,
        /// <summary>
        /// ZALREREX_O_01 to ZALREREX_O_05 reuse the values 1 to 5, so each equals the IBF_O_0n with
        /// the same digit, and an equality test cannot tell them apart. A switch with both as case
        /// labels does not compile, and ToString or GetDescriptionText on such a value may return
        /// either name.
        /// </summary>
        ZALREREX_O_01 = 1,
        ZALREREX_O_02 = 2,
        ZALREREX_O_03 = 3,
        ZALREREX_O_04 = 4,
        ZALREREX_O_05 = 5,

    }

    /// <summary>
    /// IBFS API Linker Class
    /// </summary>
    public static class IBFS_APILinker
    {
 
        // For DLL Call back purpose
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void CbOnConnectResponse(int handle, bool isSuccess, string message);

        /// <summary>
        /// Every delegate uses Cdecl, matching the DllImport declarations below. A delegate
        /// instance handed to native code must stay referenced, for example from a field, for as
        /// long as the library may call it. One held only by a local can be garbage-collected, and
        /// a later callback would then fail. string parameters are marshaled as ANSI text by
        /// default.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void CbOnGetAccountResponse(int handle, int index, string AccountKind, string AccountNo, string messgae);

        /// <summary>
        /// By default, bool parameters and return values here are marshaled as a 4-byte Win32 BOOL,
        /// so any nonzero native value reads as true.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void CbOnLogOnResponse(int handle, bool isSucceded, string accountKind, string accountNo, string message);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void CbOnSetExchangeResponse(int handle, bool isSucceded, string exchange, string messgae);

        /// <summary>
        /// Positional form of an order report, with 31 arguments. reportSequence arrives as an int,
        /// and there is no order-status argument; the OrderResponse constructor takes its status as
        /// an extra final String.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void CbOnOrderResponse(int handle, long nid, String responseKind, String actionForm,
            String udd, String market, String exchangeName, String orderID, int reportSequence, String subAcno,
            String symbol, String maturityMonthYear, String side, double price, int qty, String orderType,
            String timeInForce, String tradingSession, String positionEffect, String time, String errCode, String errMsg,
            double stopPrice, String execID, int leavesQty, String messageTime, String billDate, String execDup,
            String orderChannel, String sourceCode, String account);

        /// <summary>
        /// Here account comes last, after the message, while the AccountQuery function takes
        /// account before its value arguments.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void CbOnAccountQueryResponse(int Handel, int SearchKind, bool IsSucceed, string message, string account);

        /// <summary>
        /// Passed to the library as the last argument of SetCallbackFuncs. It reports a success
        /// flag, an int count and a message along with the handle.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void CbOnRecoverFinishedResponse(int handle, bool isSuccess, int count, string message);

        /// <summary>
        /// Takes no handle, unlike the connection callbacks. It is supplied on each
        /// GetFutureCommodityList call rather than through SetCallbackFuncs, so it must stay
        /// referenced until the list has been delivered.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void CbOnGetFutureCommodityResponse(int index, string exchange, string market, string symbol,
            string maturityMonthYear, string name, string eDate, string message);

        /// <summary>
        /// Like the domestic commodity callback, but with four more string columns before the
        /// message. It is supplied per call to GetOverSeaFutureCommodityList.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void CbOnGetOverSeaFutureCommodityResponse(int index, string exchange, string market, string symbol,
            string maturityMonthYear, string name, string eDate, string iNPOINT, string iNFLUCT, string iNDENO,
            string pPRICE, string message);

        /// <summary>
        /// Receives key/value pairs for OperationCommand, which takes this delegate on each call.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void CbOnDataResponse(int handle, string key, string value);

        /// <summary>
        /// Delivers a whole order report as one string, which PraseOrderResponse turns into an
        /// OrderResponse. It is registered on its own through SetCallbackFuncs2.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void CbOnOrderResponse2(int handle, string keyValueParts);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void CbOnDisconnectedResponse(int handle);

        /// <summary>
        /// Returns an int. Every other entry point here, except SetLogFile, takes an int handle as
        /// its first argument.
        /// </summary>
        [DllImport("IBFS_API.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int CreateOrderAPI(String objectname);

        [DllImport("IBFS_API.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern bool SetLogFile(String logFilePathAndName);

        /// <summary>
        /// All strings, including password and caPassword, are converted to ANSI copies, so
        /// characters outside the system code page do not pass through unchanged.
        /// </summary>
        [DllImport("IBFS_API.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern bool Connect(int handle, String id, String password, String caFileName, String caPassword, int site);

        [DllImport("IBFS_API.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern bool Logon(int handle, String logonAccountKind, String logonAccountNo);

        [DllImport("IBFS_API.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern bool SetExchange(int handle, String Exchange);

        [DllImport("IBFS_API.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern bool IsAlive(int handle);

        [DllImport("IBFS_API.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void Disconnect(int handle);

        /// <summary>
        /// Returns a long, unlike the bool results of Connect and Logon. It takes DayTrade as its
        /// last argument, whereas NewOrder2 takes PositionEffect instead.
        /// </summary>
        [DllImport("IBFS_API.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern long NewOrder(int handle, String Market, String SubAcno, String udd, String Symbol,
            String MaturityMonthYear,
            String Side, double Price, int OrderQty, string OrderType, String TimeInForce, String TradingSession,
            String DayTrade);

        /// <summary>
        /// This form restates the order's market, symbol, side and price along with its OrderID.
        /// CancelOrder2 needs only udd and OrderID.
        /// </summary>
        [DllImport("IBFS_API.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern long CancelOrder(int handle, String Market, String SubAcno, String udd, String Symbol,
            String MaturityMonthYear, String Side, double Price, String OrderID);

        [DllImport("IBFS_API.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern long ReduceQtyOrder(int handle, String Market, String SubAcno, String udd, String Symbol,
            String MaturityMonthYear, String Side, int OrderQty, String OrderType, String TimeInForce,
            String TradingSession, String OrderID);

        [DllImport("IBFS_API.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern long ChangePriceOrder(int handle, String Market, String SubAcno, String udd,
            String Symbol, String MaturityMonthYear, String Side, double Price, String OrderType,
            String TimeInForce, String TradingSession, String OrderID);


        /// <summary>
        /// C# optional parameters also apply to extern methods, so a call that omits value1 to
        /// value3 passes empty strings rather than null. SearchKind is an int, so AccountQueryKind
        /// values must be cast.
        /// </summary>
        [DllImport("IBFS_API.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern bool AccountQuery(int Handle, int SearchKind, String account, String value1 = "",
            String value2 = "", String value3 = "");

        /// <summary>
        /// The seven delegates are matched to the native parameters by position only, so their
        /// order here must equal the library's. Each passed instance must stay referenced while the
        /// handle can still raise callbacks.
        /// </summary>
        [DllImport("IBFS_API.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetCallbackFuncs(int handle, CbOnConnectResponse cbOnConnectResponse,
            CbOnGetAccountResponse cbOnGetAccountResponse, CbOnLogOnResponse cbOnLogOnResponse,
            CbOnOrderResponse cbOnOrderResponse, CbOnAccountQueryResponse cbOnAccountQueryResponse,
            CbOnDisconnectedResponse cbOnDisconnectedResponse, CbOnRecoverFinishedResponse cbOnRecoverFinishedResponse);

        /// <summary>
        /// Registers the string-form order callback. It is independent of SetCallbackFuncs, which
        /// registers the positional CbOnOrderResponse.
        /// </summary>
        [DllImport("IBFS_API.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetCallbackFuncs2(int handle, CbOnOrderResponse2 cbOnOrderResponse2);

        /// <summary>
        /// Compared with NewOrder, this adds Exchange, Account, PositionEffect, StopPrice and
        /// BillDate, and drops SubAcno and DayTrade.
        /// </summary>
        [DllImport("IBFS_API.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern long NewOrder2(int handle, String Exchange, String Market, String Account, String udd,
            String Symbol, String MaturityMonthYear, String Side, double Price, int OrderQty, String OrderType,
            String TimeInForce, String TradingSession, String PositionEffect, double StopPrice, String BillDate);

        [DllImport("IBFS_API.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern long CancelOrder2(int handle, String udd, String OrderID);

        /// <summary>
        /// Identifies the order by OrderID alone, so it needs no market, symbol or side, unlike
        /// ReduceQtyOrder.
        /// </summary>
        [DllImport("IBFS_API.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern long ReduceQtyOrder2(int handle, String udd, int OrderQty, String OrderID, String OrderType,
            String TimeInForce);

        /// <summary>
        /// Like ReduceQtyOrder2, this takes only the order's ID plus the new price, order type,
        /// time in force and stop price.
        /// </summary>
        [DllImport("IBFS_API.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern long ChangePriceOrder2(int handle, String udd, double Price, String OrderID,
            String OrderType, String TimeInForce, double StopPrice);

        /// <summary>
        /// BeginTime is passed as text. RecoverType, RecoverMarket and RecoverSession are raw ints
        /// with no enum defined here.
        /// </summary>
        [DllImport("IBFS_API.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern bool Recover(int handle, String BeginTime, int RecoverType, int RecoverMarket,
            int RecoverSession);

        [DllImport("IBFS_API.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern bool GetFutureCommodityList(int handle,
            CbOnGetFutureCommodityResponse cbOnGetFutureCommodityResponse, bool isReload);

        /// <summary>
        /// Takes an Exchange string before its per-call callback, which the domestic commodity-list
        /// call does not.
        /// </summary>
        [DllImport("IBFS_API.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern bool GetOverSeaFutureCommodityList(int handle, String Exchange,
            CbOnGetOverSeaFutureCommodityResponse cbOnGetOverSeaFutureCommodityResponse, bool isReload);

        /// <summary>
        /// Reads the payload of CbOnOrderResponse2: fields are separated by '|', and each is split
        /// at its first '=' into the OrderResponse property name and its value, so a value may hold
        /// ':', ',' or '='. Unknown keys are passed over; a missing key gives an empty string or 0.
        /// </summary>
        public static OrderResponse PraseOrderResponse(int handle, string keyValueParts)
        {
            // The dictionary uses the default case-sensitive comparer, so "nid" does not match
            // "NID". A repeated key overwrites the earlier one, so the last occurrence wins. A
            // null keyValueParts throws NullReferenceException at Split.
            Dictionary<string, string> fields = new Dictionary<string, string>();
            foreach (string part in keyValueParts.Split('|'))
            {
                int at = part.IndexOf('=');
                // The test at > 0 skips parts with no '=' (-1) or a leading '=' (0), including
                // empty parts from "||" or a trailing '|'. For example,
                // "NID=123|Price=18250.5|ErrMsg=a=b" yields NID "123", Price "18250.5" and ErrMsg
                // "a=b".
                if (at > 0)
                    fields[part.Substring(0, at)] = part.Substring(at + 1);
            }
            Func<string, string> text = key => fields.TryGetValue(key, out string value) ? value : String.Empty;
            // On failure, each TryParse leaves its target at 0, which covers missing keys,
            // non-numeric text and out-of-range values. Parsing uses the invariant culture, so
            // "18250.5" parses the same on every machine. Float allows an exponent but not
            // thousands separators, so "18,250.5" gives 0. Integer rejects "12.0", which also
            // gives 0.
            long.TryParse(text("NID"), NumberStyles.Integer, CultureInfo.InvariantCulture, out long nid);
            double.TryParse(text("Price"), NumberStyles.Float, CultureInfo.InvariantCulture, out double price);
            int.TryParse(text("OrderQty"), NumberStyles.Integer, CultureInfo.InvariantCulture, out int qty);
            double.TryParse(text("StopPrice"), NumberStyles.Float, CultureInfo.InvariantCulture, out double stopPrice);
            int.TryParse(text("LeavesQty"), NumberStyles.Integer, CultureInfo.InvariantCulture, out int leavesQty);
            return new OrderResponse(handle, nid, text("ResponseKind"), text("ActionForm"), text("UDD"), text("Market"),
                text("ExchangeName"), text("OrderID"), text("ReportSequence"), text("SubAcno"), text("Symbol"),
                text("MaturityMonthYear"), text("Side"), price, qty, text("OrderType"), text("TimeInForce"),
                text("TradingSession"), text("PositionEffect"), text("Time"), text("ErrCode"), text("ErrMsg"), stopPrice,
                text("ExecID"), leavesQty, text("MessageTime"), text("BillDate"), text("ExecDup"), text("OrderChannel"),
                text("SourceCode"), text("Account"), text("OrderStatus"));
        }

        /// <summary>
        /// Sends a command string, and any key/value results arrive through the CbOnDataResponse
        /// passed on the same call.
        /// </summary>
        [DllImport("IBFS_API.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern bool OperationCommand(int handle, String command, CbOnDataResponse cbOnDataResponse);

    }


    /// <summary>
    /// 字串Enum值
    /// </summary>
    public static class MyExtensions
    {
        // 取得列舉物件的Description描述
        public static string GetDescriptionText<T>(this T source)
        {
            // The lookup relies on ToString returning a declared member name. An undefined value,
            // such as one cast from 99, gives "99", so GetField returns null and the chain throws
            // NullReferenceException. A null source throws as well. When two members share a
            // number, as in AccountQueryKind, either name may be returned.
            DescriptionAttribute[] attributes = (DescriptionAttribute[])source.GetType().GetField(source.ToString())
                .GetCustomAttributes(typeof(DescriptionAttribute), false); //this will get all the decription defined with the Enum
            // Uses the first Description attribute. A member without one falls back to its own
            // name, so the result is never null for a declared member.
            if (attributes.Length > 0)
                return attributes[0].Description;
            else
                return source.ToString();
        }

        /// <summary>
        /// 數值正規化
        /// </summary>
        public static decimal Normalize(this decimal value)
        {
            // Dividing by one written with many trailing zeros removes trailing zeros from the
            // result's scale without changing its value. For example, 1.2300m becomes 1.23, so
            // ToString prints "1.23", and 0.000m becomes 0.
            return value / 1.000000000000000000000000000000000m;
        }

       
    }
}
