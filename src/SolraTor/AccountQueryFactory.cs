/*
 * Builds a fixed table of five account query descriptions, one per kind, and turns server
 * responses into typed results. The static constructor fills the option lists and the dictionary
 * once, before any member is first used. Every lookup then gets the same AccountQuery instances,
 * so a change made to one is seen by every later caller. Each prase method first unwraps the outer
 * envelope and then parses the JSON text inside it into the result type for that kind.
 */
using IBFS_API;
using SolraTor;
using Newtonsoft.Json;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace SolraTor
{
    internal static class AccountQueryFactory
    {
        public static ConcurrentDictionary<AccountQueryKind, AccountQuery> AccountQueryDictionary { get; }
        /// <summary>
        /// AddRange copies these arrays into each query's ParameterNList, and the arrays themselves
        /// stay private.
        /// </summary>
        private readonly static string[] AccountQuery1_Parameter1 = new string[]{
            "0(全部)", "1(單式)",
            "2(複式)"
        };
        private readonly static string[] AccountQuery4_Parameter1 = new string[]{
            "(空白代表全部)", "TAIFEX", "TWSE", "SMX", "CME", "CMX", "CBT", "HKF","NYM","REX"
        };

        private readonly static string[] AccountQuery5_Parameter1 = new string[]{ "0(明細)", "1(彙總)" };
        private readonly static string[] AccountQuery5_Parameter2 = new string[]{ "(空白代表全部)", "1(單式)", "2(複式)" };
        private readonly static string[] AccountQuery5_Parameter3 = new string[]{ "(空白代表全部)", "NTT(基幣)", "TWD(台幣)", "CNY(人民幣)", "UST(美金)" };


        static AccountQueryFactory()
        {
            // The Kind set here must equal the key this query is given in TryAdd below, because
            // both name the same query.
            var account_query1 = new AccountQuery() { Kind = AccountQueryKind.ZALREREX_O_01, Parameter1 = "查詢類別", Parameter1Enable = true, AccountQueryTitle = "國內期貨-即時未平倉單複式查詢" };
            account_query1.Parameter1List.AddRange(AccountQuery1_Parameter1);

            // Queries 2 and 3 take no input, so all three Enable flags stay false and every label
            // keeps its placeholder.
            var account_query2 = new AccountQuery() { Kind = AccountQueryKind.ZALREREX_O_02, AccountQueryTitle = "國內期貨-即時權益及保證金查詢" };

            var account_query3 = new AccountQuery() { Kind = AccountQueryKind.ZALREREX_O_03, AccountQueryTitle = "國外期貨-保證金查詢" };

            var account_query4 = new AccountQuery() { Kind = AccountQueryKind.ZALREREX_O_04, Parameter1 = "交易所", Parameter1Enable = true, AccountQueryTitle = "國外期貨-未平倉查詢" };
            account_query4.Parameter1List.AddRange(AccountQuery4_Parameter1);

            var account_query5 = new AccountQuery() { Kind = AccountQueryKind.ZALREREX_O_05, Parameter1 = "查詢類別", Parameter1Enable = true, Parameter2 = "類別", Parameter2Enable = true, Parameter3 = "幣別", Parameter3Enable = true, AccountQueryTitle = "國內期貨-即時未平倉查詢" };
            account_query5.Parameter1List.AddRange(AccountQuery5_Parameter1);
            account_query5.Parameter2List.AddRange(AccountQuery5_Parameter2);
            account_query5.Parameter3List.AddRange(AccountQuery5_Parameter3);


            // The keys are all distinct, so each TryAdd succeeds; its returned bool is not
            // checked.
            AccountQueryDictionary = new ConcurrentDictionary<AccountQueryKind, AccountQuery>();
            AccountQueryDictionary.TryAdd(AccountQueryKind.ZALREREX_O_01, account_query1);
            AccountQueryDictionary.TryAdd(AccountQueryKind.ZALREREX_O_02, account_query2);
            AccountQueryDictionary.TryAdd(AccountQueryKind.ZALREREX_O_03, account_query3);
            AccountQueryDictionary.TryAdd(AccountQueryKind.ZALREREX_O_04, account_query4);
            AccountQueryDictionary.TryAdd(AccountQueryKind.ZALREREX_O_05, account_query5);
        }

        /// <summary>
        /// Expects an envelope whose response_data member holds JSON as a string, e.g.
        /// {"response_data":"{\"result\":\"0\"}"}. Keys that are absent at either level leave the
        /// fields at their initial values.
        /// </summary>
        public static SearchResult_ZALREREX_O_01 prase_ZALREREX_O_01(string response)
        {
            // The first pass reads only the envelope; the inner JSON stays as text until the
            // second DeserializeObject call.
            var all = JsonConvert.DeserializeObject<ResponseData>(response);
            return JsonConvert.DeserializeObject<SearchResult_ZALREREX_O_01>(all.response_data);
        }
        public static SearchResult_ZALREREX_O_02 prase_ZALREREX_O_02(string response)
        {
            var all = JsonConvert.DeserializeObject<ResponseData>(response);
            return JsonConvert.DeserializeObject<SearchResult_ZALREREX_O_02>(all.response_data);
        }
        public static SearchResult_ZALREREX_O_03 prase_ZALREREX_O_03(string response)
        {
            var all = JsonConvert.DeserializeObject<ResponseData>(response);
            return JsonConvert.DeserializeObject<SearchResult_ZALREREX_O_03>(all.response_data);
        }
        public static SearchResult_ZALREREX_O_04 prase_ZALREREX_O_04(string response)
        {
            var all = JsonConvert.DeserializeObject<ResponseData>(response);
            return JsonConvert.DeserializeObject<SearchResult_ZALREREX_O_04>(all.response_data);
        }
        public static SearchResult_ZALREREX_O_05 prase_ZALREREX_O_05(string response)
        {
            var all = JsonConvert.DeserializeObject<ResponseData>(response);
            return JsonConvert.DeserializeObject<SearchResult_ZALREREX_O_05>(all.response_data);
        }
    }
}
