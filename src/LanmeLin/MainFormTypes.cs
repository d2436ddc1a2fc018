/*
 * Declares the delegate signatures used to pass order replies, log lines, coloured text, connect
 * and logon results, query replies and grid refreshes, plus three field-only holders that carry
 * the connect, logon and account-query inputs.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using IBFS_API;

namespace LanmeLin
{
    delegate void Invoke_WriteOrder(OrderResponse reply);
    delegate void Invoke_WriteLog(string log);
    delegate void ReText_View(string str, Color color);
    /// <summary>
    /// The generic T lets one signature serve whatever column or search value a query grid uses.
    /// </summary>
    delegate void AccountingQueryFlashDataGridViewColumn<T>(DataGridView gridView, T column);
    /// <summary>
    /// needClear and inverse arrive as flags beside the column dictionary, which maps a string to
    /// an int and string pair.
    /// </summary>
    delegate void AccountingQueryFlashDataGridViewRow<T>(DataGridView gridView, T search,
        Dictionary<string, KeyValuePair<int, string>> column, bool needClear, bool inverse);
    delegate void Invoke_ConnectTask(bool isSuccess);
    delegate void Invoke_ConnectResponse(ConnectResponse response);
    delegate void Invoke_GetAccountRepsonse(GetAccountResponse response);
    delegate void Invoke_Disconnected();
    delegate void Invoke_LogonResponse(LogonResponse response);
    delegate void Invoke_RequestResponse(AccountQueryResponse response);

    /// <summary>
    /// 連線參數, handed to ConnectTask
    /// </summary>
    class ConnectTaskParameter
    {
        /// <summary>
        /// Handle of the API instance the task works on.
        /// </summary>
        public int api_handle;
        public string txtID;
        public string txtPassword;
        public string txtCaFilePathAndName;
        public string txtCaPassword;
        /// <summary>
        /// Held as an int rather than a bool, so any value the caller picks is passed on as it is.
        /// </summary>
        public int IsTestSite;
    }

    /// <summary>
    /// 登入參數, handed to LogonTask
    /// </summary>
    class LogonTaskParameter
    {
        public int api_handle;
        public string AccountKind;
        /// <summary>
        /// Can hold several numbers joined by commas, as the logon log line
        /// "AccountNo:9400012,9400013" in JobTests shows.
        /// </summary>
        public string AccountNo;
    }

    /// <summary>
    /// 帳務查詢參數, handed to AccountingQueryThread. A parameter that the query does not take stays
    /// an empty string, so AccountQuery still receives text.
    /// </summary>
    class AccountQueryExecute
    {
        public AccountQueryKind Kind;
        public string Account;
        /// <summary>
        /// The three column names hold labels, kept apart from the values below.
        /// </summary>
        public string Parameter1ColumnName;
        public string Parameter2ColumnName;
        public string Parameter3ColumnName;
        /// <summary>
        /// Starts as an empty string rather than null.
        /// </summary>
        public string Parameter1 = "";
        public string Parameter2 = "";
        public string Parameter3 = "";
    }
}
