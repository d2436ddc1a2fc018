/*
 * Describes the five account queries the program offers and turns raw query responses into typed
 * results. On first use, the static constructor builds one AccountQuery per query kind, with a
 * title and up to three parameters. Each parameter has a label, an enabled flag and a list of
 * choices copied from the static string arrays at the end of the class. The constructor can use
 * those arrays although they are declared later, because C# runs all static field initializers
 * before the static constructor body. Each parse method reads the response in two steps: it first
 * reads a ResponseData envelope, then reads the envelope's response_data string as the result type
 * for that query.
 */
using IBFS_API;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace LanmeLin
{
    /// <summary>
    /// 帳務查詢項目
    /// </summary>
    public class AccountQuery
    {
        /// <summary>
        /// 帳務查詢相關參數結構
        /// </summary>
        public AccountQuery()
        {

        }

        /// <summary>
        /// 帳務查詢標題
        /// </summary>
        public string AccountQueryTitle;

        /// <summary>
        /// 帳務查詢的類型
        /// </summary>
        public AccountQueryKind Kind = AccountQueryKind.Default;

        /// <summary>
        /// 帳務查詢之參數1名稱
        /// </summary>
        public string Parameter1 = "無參數";

        /// <summary>
        /// 帳務查詢之參數2名稱
        /// </summary>
        public string Parameter2 = "無參數";

        /// <summary>
        /// 帳務查詢之參數3名稱
        /// </summary>
        public string Parameter3 = "無參數";

        /// <summary>
        /// 帳務查詢之參數值1列表
        /// </summary>
        public List<string> Parameter1List = new List<string>();

        /// <summary>
        /// 帳務查詢之參數值2列表
        /// </summary>
        public List<string> Parameter2List = new List<string>();

        /// <summary>
        /// 帳務查詢之參數值3列表
        /// </summary>
        public List<string> Parameter3List = new List<string>();

        /// <summary>
        /// 參數1是否啟用
        /// </summary>
        public bool Parameter1Enable = false;

        /// <summary>
        /// 參數2是否啟用
        /// </summary>
        public bool Parameter2Enable = false;

        /// <summary>
        /// 參數3是否啟用
        /// </summary>
        public bool Parameter3Enable = false;
    }

    /// <summary>
    /// 帳務查詢工廠
    /// </summary>
    internal static class AccountQueryFactory
    {
        /// <summary>
        /// 帳務查詢列表
        /// </summary>
        public static ConcurrentDictionary<AccountQueryKind, AccountQuery> AccountQueryDictionary { get; }

        /// <summary>
        /// 類別靜態建構子，用來做控制項的初始化
        /// </summary>
        static AccountQueryFactory()
        {
            // The getter-only property can be assigned only here, so the dictionary can never be
            // replaced and the five entries added below are its starting content.
            AccountQueryDictionary = new ConcurrentDictionary<AccountQueryKind, AccountQuery>();
            // Each new descriptor starts with Kind Default, every parameter labelled "無參數", all
            // three enabled flags false and empty lists. Each section below overrides only what
            // its query uses.
            AccountQuery ZALREREX_O_01 = new AccountQuery();
            AccountQuery ZALREREX_O_02 = new AccountQuery();
            AccountQuery ZALREREX_O_03 = new AccountQuery();
            AccountQuery ZALREREX_O_04 = new AccountQuery();
            AccountQuery ZALREREX_O_05 = new AccountQuery();

            #region 國內期貨帳務查詢-即時未平倉單複式查詢(ZALREREX_O_01)

            // Only parameter 1 is enabled for this query, so parameters 2 and 3 keep their default
            // label and empty lists.
            ZALREREX_O_01.Kind = AccountQueryKind.ZALREREX_O_01;
            ZALREREX_O_01.Parameter1 = "查詢類別";
            ZALREREX_O_01.Parameter1Enable = true;
            // AddRange copies the array's items into this descriptor's own list, so changing the
            // list later leaves the shared static array untouched.
            ZALREREX_O_01.Parameter1List.AddRange(AccountQuery1_Parameter1);
            ZALREREX_O_01.AccountQueryTitle = "國內期貨-即時未平倉單複式查詢";

            #endregion
            #region 國內期貨帳務查詢-即時權益及保證金查詢(ZALREREX_O_02)
            // No parameter is set for this query, so all three remain disabled.
            ZALREREX_O_02.Kind = AccountQueryKind.ZALREREX_O_02;
            ZALREREX_O_02.AccountQueryTitle = "國內期貨-即時權益及保證金查詢";
            #endregion

            #region 國外期貨帳務查詢-保證金查詢(ZALREREX_O_03)
            // Like ZALREREX_O_02, this query sets only its kind and title and takes no parameters.
            ZALREREX_O_03.Kind = AccountQueryKind.ZALREREX_O_03;
            ZALREREX_O_03.AccountQueryTitle = "國外期貨-保證金查詢";
            #endregion

            #region 國外期貨帳務查詢-未平倉查詢(ZALREREX_O_04)
            ZALREREX_O_04.Kind = AccountQueryKind.ZALREREX_O_04;
            ZALREREX_O_04.Parameter1 = "交易所";
            ZALREREX_O_04.Parameter1Enable = true;
            // The first choice in this list is a label meaning blank selects every exchange, not
            // an exchange code.
            ZALREREX_O_04.Parameter1List.AddRange(AccountQuery4_Parameter1);
            ZALREREX_O_04.AccountQueryTitle = "國外期貨-未平倉查詢";

            #endregion
            #region 國內期貨帳務查詢-即時未平倉查詢(ZALREREX_O_05)
            // This is the only query that enables all three parameters. Its second and third lists
            // also start with the blank-means-all label.
            ZALREREX_O_05.Kind = AccountQueryKind.ZALREREX_O_05;
            ZALREREX_O_05.Parameter1 = "查詢類別";
            ZALREREX_O_05.Parameter1Enable = true;
            ZALREREX_O_05.Parameter1List.AddRange(AccountQuery5_Parameter1);
            ZALREREX_O_05.Parameter2 = "類別";
            ZALREREX_O_05.Parameter2Enable = true;
            ZALREREX_O_05.Parameter2List.AddRange(AccountQuery5_Parameter2);
            ZALREREX_O_05.Parameter3 = "幣別";
            ZALREREX_O_05.Parameter3Enable = true;
            ZALREREX_O_05.Parameter3List.AddRange(AccountQuery5_Parameter3);
            ZALREREX_O_05.AccountQueryTitle = "國內期貨-即時未平倉查詢";
            #endregion

            // Each key matches the Kind set on its descriptor, so a lookup by kind returns a
            // descriptor whose Kind equals the key. The five keys are distinct and the dictionary
            // is new, so every TryAdd succeeds. Callers receive these same instances, so a change
            // made through one lookup is seen by every later lookup.
            AccountQueryDictionary.TryAdd(AccountQueryKind.ZALREREX_O_01, ZALREREX_O_01);
            AccountQueryDictionary.TryAdd(AccountQueryKind.ZALREREX_O_02, ZALREREX_O_02);
            AccountQueryDictionary.TryAdd(AccountQueryKind.ZALREREX_O_03, ZALREREX_O_03);
            AccountQueryDictionary.TryAdd(AccountQueryKind.ZALREREX_O_04, ZALREREX_O_04);
            AccountQueryDictionary.TryAdd(AccountQueryKind.ZALREREX_O_05, ZALREREX_O_05);
        }

        #region 查詢結果解析
        /// <summary>
        /// 解析IBF_O_01的查詢結果
        /// </summary>
        public static SearchResult_ZALREREX_O_01 prase_ZALREREX_O_01(string response)
        {
            // The whole response is an envelope whose response_data holds the real payload as JSON
            // text. A malformed response makes JsonConvert throw. A literal "null" makes it return
            // null, and the next line then throws on responseData.
            ResponseData responseData = JsonConvert.DeserializeObject<ResponseData>(response);
            // Fields missing from the payload keep their string.Empty initial values and lists
            // that are absent stay empty, because Json.NET fills an object built with its default
            // constructor. For example, a payload with only "result" gives empty message,
            // munetcsum and munetsum, and four empty lists.
            SearchResult_ZALREREX_O_01 searchResult = JsonConvert.DeserializeObject<SearchResult_ZALREREX_O_01>(responseData.response_data);
            return searchResult;
        }

        /// <summary>
        /// 解析IBF_O_02的查詢結果
        /// </summary>
        public static SearchResult_ZALREREX_O_02 prase_ZALREREX_O_02(string response)
        {
            // This follows the same two-step parse as ZALREREX_O_01. The envelope is read first,
            // then its response_data string.
            ResponseData responseData = JsonConvert.DeserializeObject<ResponseData>(response);
            SearchResult_ZALREREX_O_02 searchResult = JsonConvert.DeserializeObject<SearchResult_ZALREREX_O_02>(responseData.response_data);
            return searchResult;
        }

        /// <summary>
        /// 解析IBF_O_03的查詢結果
        /// </summary>
        public static SearchResult_ZALREREX_O_03 prase_ZALREREX_O_03(string response)
        {
            // The ThousandsPointAlterString attributes on the result fields play no part here.
            // Json.NET stores the raw strings, and formatting happens only if some caller later
            // calls GetAlterString on them.
            ResponseData responseData = JsonConvert.DeserializeObject<ResponseData>(response);
            SearchResult_ZALREREX_O_03 searchResult = JsonConvert.DeserializeObject<SearchResult_ZALREREX_O_03>(responseData.response_data);
            return searchResult;
        }

        /// <summary>
        /// 解析IBF_O_04的查詢結果
        /// </summary>
        public static SearchResult_ZALREREX_O_04 prase_ZALREREX_O_04(string response)
        {
            // The result's list holds one entry per item in the payload's "list" array. It is
            // empty when the payload has no such array.
            ResponseData responseData = JsonConvert.DeserializeObject<ResponseData>(response);
            SearchResult_ZALREREX_O_04 searchResult = JsonConvert.DeserializeObject<SearchResult_ZALREREX_O_04>(responseData.response_data);
            return searchResult;
        }

        /// <summary>
        /// 解析IBF_O_05的查詢結果
        /// </summary>
        public static SearchResult_ZALREREX_O_05 prase_ZALREREX_O_05(string response)
        {
            // The same envelope-then-payload order applies, so the raw response must wrap the
            // payload text in response_data. A bare payload yields an empty response_data, which
            // JsonConvert deserializes to null.
            ResponseData responseData = JsonConvert.DeserializeObject<ResponseData>(response);
            // Both portfolioList and portfoliosumList are filled from the payload. The cnt value
            // is kept as a string and is not checked against either list's length.
            SearchResult_ZALREREX_O_05 searchResult = JsonConvert.DeserializeObject<SearchResult_ZALREREX_O_05>(responseData.response_data);
            return searchResult;
        }
        #endregion

        #region 帳務查詢的查詢參數值內容
        #region 參數1內容
        /// <summary>
        /// AccountQuery1的參數(查詢類別)
        /// </summary>
        static string[] AccountQuery1_Parameter1 = new string[]
        {
            #region 參數(查詢類別)
            "0(全部)",
            "1(單式)",
            "2(複式)",
            "...",
            #endregion
        };
        /// <summary>
        /// AccountQuery4的參數(交易所)
        /// </summary>
        static string[] AccountQuery4_Parameter1 = new string[]
        {
            #region 參數(交易所)
            "(空白代表全部)",
            "TAIFEX",
            "TWSE",
            "SMX",
            "CME",
            "CMX",
            "CBT",
            "HKF",
            "NYM",
            "REX",
            "...",
            #endregion
        };
        /// <summary>
        /// AccountQuery5的參數(查詢類別)
        /// </summary>
        static string[] AccountQuery5_Parameter1 = new string[]
        {
            #region 參數(查詢類別)
            "0(明細)",
            "...",
            #endregion
        };
        #endregion
        #region 參數2內容
        /// <summary>
        /// AccountQuery5的參數(類別)
        /// </summary>
        static string[] AccountQuery5_Parameter2 = new string[]
        {
            #region 參數(類別)
            "(空白代表全部)",
            "0(單式)",
            "3(複式)",
            "...",
            #endregion
        };
        #endregion
        #region 參數3內容
        /// <summary>
        /// AccountQuery5的參數(幣別)
        /// </summary>
        static string[] AccountQuery5_Parameter3 = new string[]
        {
            #region 參數(幣別)
            "(空白代表全部)",
            "NTT(基幣)",
            "TWD(台幣)",
            "CNY(人民幣)",
            "UST(美金)",
            "...",
            #endregion
        };
        #endregion
        #endregion
    }
}
