/*
 * Handles the callbacks from the IBFS API for the main form. Each handler first writes a line to
 * LogQueue. Any work that touches controls is moved onto the form's thread with Invoke whenever
 * InvokeRequired is true. A successful logon sends a batch of GetInfo commands and then refills
 * the account combo boxes. An account query reply is parsed by its SearchKind into result grids
 * before the form thread re-enables the query button. An order report is parsed into an
 * OrderResponse and placed on OrderQueue.
 */
using IBFS_API;
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Newtonsoft.Json;

namespace LanmeLin
{
    public partial class MainForm : Form
    {
        #region OnGetFutureCommodityResponse

        /// <summary>
        /// The index decides what is logged. An index of 0 or more is a commodity row, and all of
        /// its fields are logged. An index of -1 logs only the message. Any index below -1, for
        /// example -2, logs the message and also opens a message box. That box is shown straight
        /// from the calling thread, not through the Invoke path the other handlers use.
        /// </summary>
        private void OnGetFutureCommodityResponse(int index, string exchange, string market, string symbol, string maturityMonthYear, string name, string eDate, string message)
        {
            if (index >= 0)
            {
                LogQueue.Enqueue(string.Format("[RENVENIX API][Callback] OnGetFutureCommodityResponse index:{0}, Exchange:{1}, Market:{2}, Symbol:{3}, MaturityMonthYear:{4}, Name:{5}, EDate:{6}", index, exchange, market, symbol, maturityMonthYear, name, eDate));
            }
            else if (index == -1)
            {
                LogQueue.Enqueue(string.Format("[RENVENIX API][Callback] OnGetFutureCommodityResponse index:{0}, message:{1}", index, message));
            }
            else
            {
                LogQueue.Enqueue(string.Format("[RENVENIX API][Callback] OnGetFutureCommodityResponse index:{0}, message:{1}", index, message));
                MessageBox.Show(string.Format("[RENVENIX API][Callback] OnGetFutureCommodityResponse index:{0}, message:{1}", index, message));
            }
        }
        #endregion OnGetFutureCommodityResponse

        #region OnGetOverSeaFutureCommodityResponse

        /// <summary>
        /// Uses the same three-way split on index as OnGetFutureCommodityResponse. The only
        /// difference is that a successful row also logs the four pricing fields INPOINT, INFLUCT,
        /// INDENO and PPRICE at placeholders 7 to 10.
        /// </summary>
        private void OnGetOverSeaFutureCommodityResponse(int index, string exchange, string market, string symbol, string maturityMonthYear, string name, string eDate, string iNPOINT, string iNFLUCT, string iNDENO, string pPRICE, string message)
        {
            if (index >= 0)
            {
                LogQueue.Enqueue(string.Format("[RENVENIX API][Callback] OnGetOverSeaFutureCommodityResponse index:{0}, Exchange:{1}, Market:{2}, Symbol:{3}, MaturityMonthYear:{4}, Name:{5}, EDate:{6}, INPOINT:{7}, INFLUCT:{8}, INDENO:{9}, PPRICE:{10}", index, exchange, market, symbol, maturityMonthYear, name, eDate, iNPOINT, iNFLUCT, iNDENO, pPRICE));
            }
            else if (index == -1)
            {
                LogQueue.Enqueue(string.Format("[RENVENIX API][Callback] OnGetOverSeaFutureCommodityResponse index:{0}, message:{1}", index, message));
            }
            else
            {
                LogQueue.Enqueue(string.Format("[RENVENIX API][Callback] OnGetOverSeaFutureCommodityResponse index:{0}, message:{1}", index, message));
                MessageBox.Show(string.Format("[RENVENIX API][Callback] OnGetOverSeaFutureCommodityResponse index:{0}, message:{1}", index, message));
            }
        }
        #endregion OnGetOverSeaFutureCommodityResponse

        #region OnDataResponse

        /// <summary>
        /// Only logs the key and value pair, and the handle is ignored. The replies to the GetInfo
        /// commands sent at logon arrive as pairs like this if cbOnDataResponse routes them here.
        /// </summary>
        private void OnDataResponse(int handle, string key, string value)
        {
            LogQueue.Enqueue("[RENVENIX API][Callback] OnDataResponse: " + key + ", " + value);
        }
        #endregion OnDataResponse

        #region OnRecoverFinishedResponse

        /// <summary>
        /// Both log lines are written whatever isSuccess says, so a failed recovery still logs the
        /// completion line. The try only guards these two enqueue calls.
        /// </summary>
        private void OnRecoverFinishedResponse(int handle, bool isSuccess, int count, string message)
        {
            try
            {
                LogQueue.Enqueue(string.Format("[RENVENIX API][Callback] OnRecoverFinishedResponse handle:{0}, isSuccess:{1}, count:{2}, message:{3}", handle, isSuccess, count, message));

                LogQueue.Enqueue("[IBFSAPI Tester] 回補完成!");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        #endregion OnRecoverFinishedResponse

        #region OnDisconnectedResponse

        private void OnDisconnectedResponse(int handle)
        {
            try
            {
                LogQueue.Enqueue("[RENVENIX API][Callback] OnDisconnectedResponse");

                // The API can raise this callback off the UI thread. Invoke runs
                // InvokeDisconnected on the form's thread and waits for it to finish, so the
                // callback thread stays blocked until the user closes the modal dialog.
                if (this.InvokeRequired)
                {
                    Invoke_Disconnected invokeMethod = new Invoke_Disconnected(InvokeDisconnected);
                    this.Invoke(invokeMethod, null);
                }
                else
                {
                    InvokeDisconnected();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// The dialog comes first, so the log entry is only written after the user dismisses it.
        /// </summary>
        private void InvokeDisconnected()
        {
            MessageBox.Show("Disconnected!", "Connection Status", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            LogQueue.Enqueue("[IBFSAPI Tester] 連線中斷!");
        }
        #endregion OnDisconnectedResponse

        #region OnLogonResponse

        /// <summary>
        /// Logs the raw result and wraps it in a LogonResponse. On success it sends ten GetInfo
        /// queries from the callback thread, and only then hands the response to the UI thread.
        /// </summary>
        private void OnLogonResponse(int handle, bool isSucceded, string accountKind, string accountNo, string message)
        {
            try
            {
                LogQueue.Enqueue("[RENVENIX API][Callback] OnLogonResponse isSucceded:" + isSucceded + ", accountKind:" + accountKind + ", accountNo:" + accountNo + ", message:" + message);

                // Only isSucceded, message and accountNo are passed on; accountKind is only
                // written to the log.
                LogonResponse response = new LogonResponse(isSucceded, message, accountNo);

                #region 查詢基本功能相關資訊
                if (response.IsSucceded)
                {
                    // Each command asks for one setting, named after "GetInfo=". The replies come
                    // back through cbOnDataResponse and do not block this method.
                    IBFS_APILinker.OperationCommand(handle, "GetInfo=Version", cbOnDataResponse);
                    IBFS_APILinker.OperationCommand(handle, "GetInfo=InputLinkMode", cbOnDataResponse);
                    IBFS_APILinker.OperationCommand(handle, "GetInfo=SpeedyLinkMode", cbOnDataResponse);
                    IBFS_APILinker.OperationCommand(handle, "GetInfo=SpeedyHost", cbOnDataResponse);
                    IBFS_APILinker.OperationCommand(handle, "GetInfo=SpeedyPort", cbOnDataResponse);
                    IBFS_APILinker.OperationCommand(handle, "GetInfo=LogonAccountKind", cbOnDataResponse);
                    IBFS_APILinker.OperationCommand(handle, "GetInfo=LogonAccountList", cbOnDataResponse);
                    IBFS_APILinker.OperationCommand(handle, "GetInfo=LogonCID", cbOnDataResponse);
                    IBFS_APILinker.OperationCommand(handle, "GetInfo=SpeedyTradingDate", cbOnDataResponse);
                    IBFS_APILinker.OperationCommand(handle, "GetInfo=SpeedyVersion", cbOnDataResponse);
                }
                #endregion 查詢基本功能相關資訊

                // The LogonResponse travels as the single Invoke argument, matching the
                // InvokeLogonResponse signature.
                if (this.InvokeRequired)
                {
                    Invoke_LogonResponse invokeMethod = new Invoke_LogonResponse(InvokeLogonResponse);
                    this.Invoke(invokeMethod, new object[] { response });
                }
                else
                {
                    InvokeLogonResponse(response);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Runs on the UI thread. A successful logon clears both combo boxes first, so logging on
        /// again does not stack up duplicate accounts.
        /// </summary>
        private void InvokeLogonResponse(LogonResponse response)
        {
            try
            {
                if (response.IsSucceded)
                {
                    #region 清空下拉選單
                    AccountQueryAccountComboBox.Items.Clear();
                    cbOrderAccount.Items.Clear();
                    #endregion

                    // A list like "A1,A2" becomes ["A1","A2"]. An empty string still gives one
                    // empty entry. A null AccountList throws, and the catch shows the error.
                    string[] AccountList = response.AccountList.Split(',');
                    for (int i = 0; i < AccountList.Length; i++)
                    {
                        #region 帳號清單填入下拉選單
                        AccountQueryAccountComboBox.Items.Add(AccountList[i]);
                        // SelectedIndex is set back to 0 on every pass, so the first account is
                        // the one left selected.
                        AccountQueryAccountComboBox.SelectedIndex = 0;

                        // 當選擇多帳號索引從0開始,填入完所有帳號
                        if (this.IsSupportMultiAccount)
                        {
                            cbOrderAccount.Items.Add(AccountList[i]);
                            cbOrderAccount.SelectedIndex = 0;
                        }
                        else
                        {
                            // 當是單帳號,只先帶入帳號清單第一個位置元素
                            if (cbOrderAccount.Items.Count <= 0)
                            {
                                // Both boxes were cleared above, so this is true only on the first
                                // pass. With "A1,A2,A3" in single-account mode, cbOrderAccount
                                // gets only A1. In multi-account mode it gets all three.
                                cbOrderAccount.Items.Add(AccountList[i]);
                                cbOrderAccount.SelectedIndex = 0;
                            }
                        }
                        #endregion
                    }

                    #region 帳號清單最後一個位置增加新式的符號
                    // "..." is always the last item in both boxes, so the item at index Count-1 is
                    // never an account.
                    AccountQueryAccountComboBox.Items.Add("...");
                    cbOrderAccount.Items.Add("...");
                    #endregion
                    LogQueue.Enqueue("[IBFSAPI Tester] 登入成功!");

                }
                else
                {
                    // On failure the combo boxes keep whatever they held before, and only the
                    // server message is shown.
                    MessageBox.Show(response.Message, "Logon fail!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        #endregion OnLogonResponse

        #region OnAccountQueryResponse

        /// <summary>
        /// 查詢回應
        /// </summary>
        /// <param name="Handel">連線唯一值</param>
        /// <param name="SearchKind">查詢指令iD,與查詢指令代號一樣,如沒有帶則為0</param>
        /// <param name="isSucceded">成功true/失敗false</param>
        /// <param name="message">結果資料</param>
        /// <param name="account">輸入參數</param>
        private void OnAccountQueryResponse(int Handel, int SearchKind, bool isSucceded, string message, string account)
        {
            try
            {
                // This object holds the raw result and message. It, not the parsed data, is what
                // goes to InvokeAccountQuery.
                AccountQueryResponse response = new AccountQueryResponse(SearchKind, isSucceded, message);
                // Parsing and grid filling run here on the calling thread, before the switch to
                // the UI thread below. Any exception jumps to the catch, which logs it and ends
                // the query as failed.
                if (isSucceded)
                {
                    LogQueue.Enqueue(string.Format("[RENVENIX API][Callback] OnRequestResponse SearchKind:{0}, isSucceded:{1}, String:{2}", SearchKind, isSucceded, account));
                    // SearchKind chooses the parser and the grids: 1 fills the four futures grids
                    // and the two sum boxes, 2 fills DataGridView_418, 3 and 4 fill the foreign
                    // grids, and 5 fills the two portfolio grids. The values don't overlap, so at
                    // most one block runs. Any other SearchKind parses nothing but still reaches
                    // InvokeAccountQuery as a success.
                    if (SearchKind == 1)
                    {
                        SearchResult_ZALREREX_O_01 searchResult = AccountQueryFactory.prase_ZALREREX_O_01(message);
                        // A result code of "0" is written in black. Any other code, empty
                        // included, is written in red.
                        Color color = searchResult.result == "0" ? Color.Black : Color.Red;
                        ReText_AccountQueryLog("代號" + searchResult.result + "/ " + searchResult.message, color);
                        ReText_TextBox_417_munetcsum(searchResult.munetcsum, Color.Black);
                        ReText_TextBox_417_munetsum(searchResult.munetsum, Color.Black);

                        #region 國內期貨查詢
                        // Each parsed list is turned into an array and passed with its column set.
                        // A null list throws at this point, and the catch turns the whole query
                        // into a failure.
                        this.FlashDataGridViewRow(DataGridView_417_Sipo, searchResult.sipoList.ToArray(), SipoColumn, true, false);
                        this.FlashDataGridViewRow(DataGridView_417_Sipous, searchResult.sipousList.ToArray(), SipousColumn, true, false);
                        this.FlashDataGridViewRow(DataGridView_417_Supo, searchResult.supoList.ToArray(), SupoColumn, true, false);
                        this.FlashDataGridViewRow(DataGridView_417_Supous, searchResult.supousList.ToArray(), SupousColumn, true, false);
                        #endregion 國內期貨查詢
                    }

                    if (SearchKind == 2)
                    {
                        SearchResult_ZALREREX_O_02 searchResult = AccountQueryFactory.prase_ZALREREX_O_02(message);
                        Color color = searchResult.result == "0" ? Color.Black : Color.Red;
                        ReText_AccountQueryLog("代號" + searchResult.result + "/ " + searchResult.message, color);

                        #region 國內待成交委託查詢
                        this.FlashDataGridViewRow(DataGridView_418, searchResult.list.ToArray(), SearchResult_ZALREREX_O_02_DataColumn, true, false);
                        #endregion 國內待成交委託查詢
                    }

                    if (SearchKind == 3)
                    {
                        SearchResult_ZALREREX_O_03 searchResult = AccountQueryFactory.prase_ZALREREX_O_03(message);
                        Color color = searchResult.result == "0" ? Color.Black : Color.Red;
                        ReText_AccountQueryLog("代號" + searchResult.result + "/ " + searchResult.message, color);

                        #region 國外待成交委託查詢
                        this.FlashDataGridViewRow(DataGridView_Foriegn_03, searchResult.list.ToArray(), SearchResult_ZALREREX_O_03_DataColumn, true, false);
                        #endregion 國外待成交委託查詢
                    }
                    if (SearchKind == 4)
                    {
                        SearchResult_ZALREREX_O_04 searchResult = AccountQueryFactory.prase_ZALREREX_O_04(message);
                        Color color = searchResult.result == "0" ? Color.Black : Color.Red;
                        ReText_AccountQueryLog("代號" + searchResult.result + "/ " + searchResult.message, color);

                        #region 國外委託成交歷史查詢
                        this.FlashDataGridViewRow(DataGridView_Foriegn_04, searchResult.list.ToArray(), SearchResult_ZALREREX_O_04_DataColumn, true, false);
                        #endregion  國外委託成交歷史查詢
                    }

                    if (SearchKind == 5)
                    {
                        SearchResult_ZALREREX_O_05 searchResult = AccountQueryFactory.prase_ZALREREX_O_05(message);
                        Color color = searchResult.result == "0" ? Color.Black : Color.Red;
                        ReText_AccountQueryLog("代號" + searchResult.result + "/ " + searchResult.message, color);
                        #region 國內期權查詢
                        this.FlashDataGridViewRow(DataGridView_419_Portfolio, searchResult.portfolioList.ToArray(), portfolioColumn, true, false);
                        this.FlashDataGridViewRow(DataGridView_419_Portfoliosum, searchResult.portfoliosumList.ToArray(), portfoliosumColumn, true, false);
                        #endregion
                    }
                }
                else
                {
                    // Failed queries skip parsing, and the raw message is logged as ReplyString.
                    LogQueue.Enqueue(string.Format("[RENVENIX API][Callback] OnAccountQueryResponse SearchKind:{0}, isSucceded:{1}, ReplyString:{2}", SearchKind, isSucceded, message));
                    // In this branch isSucceded is always false, so the color is always red.
                    Color color = isSucceded ? Color.Black : Color.Red;
                    ReText_AccountQueryLog("錯誤失敗:" + message, color);
                }

                if (this.InvokeRequired)
                {
                    Invoke_RequestResponse invokeMethod = new Invoke_RequestResponse(InvokeAccountQuery);
                    this.Invoke(invokeMethod, new object[] { response });
                }
                else
                {
                    InvokeAccountQuery(response);
                }
            }
            catch (Exception ex)
            {
                LogQueue.Enqueue(string.Format("[RENVENIX API][Callback] OnAccountQueryResponse SearchKind:{0} PraseData Exception:{1}", SearchKind, ex.Message));
                // A failure response built from the exception replaces the original one.
                // InvokeAccountQuery then shows the error and still re-enables the button.
                this.Invoke(new Invoke_RequestResponse(InvokeAccountQuery), new object[] { new AccountQueryResponse(SearchKind, false, ex.Message) });
            }
        }
        /// <summary>
        /// Runs on the UI thread. A success needs nothing beyond re-enabling the button, because
        /// the grids and log were already filled by OnAccountQueryResponse.
        /// </summary>
        private void InvokeAccountQuery(AccountQueryResponse response)
        {
            try
            {
                // This is the only place in this file that re-enables the query button.
                AccountQueryButton.Enabled = true;

                if (response.IsSucceed)
                {

                }
                else
                {
                    MessageBox.Show(response.ReplyString, "RequestResponse fail!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        #endregion OnAccountQueryResponse

        #region  OnOrderResponse

        private void OnOrderResponse(int handle, long nid, string responseKind, string actionFrom, string udd, string market, string exchangeName, string orderID, int reportSequence, string subAcno, string symbol, string maturityMonthYear, string side, double price, int qty, string orderType, string timeInForce, string tradingSession, string positionEffect, string time, string errCode, string errMsg, double stopPrice, string execID, int leavesQty, string messageTime, string BillDate, string ExecDup, string orderChannel, string sourceCode, string account)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogQueue.Enqueue("[RENVENIX API][Callback] OnOrderResponse Exception:" + ex.Message);
            }
        }
        /// <summary>
        /// Logs the raw key/value string and parses it with PraseOrderResponse. The result is only
        /// enqueued on OrderQueue, and no control is touched, so no Invoke is needed. If parsing
        /// throws, the exception is logged and nothing is enqueued.
        /// </summary>
        private void OnOrderResponse2(int handle, string keyValueParts)
        {
            try
            {
                LogQueue.Enqueue("[RENVENIX API][Callback] OnOrderResponse keyValueParts:" + keyValueParts);

                OrderResponse response = IBFS_APILinker.PraseOrderResponse(handle, keyValueParts);
                OrderQueue.Enqueue(response);
            }
            catch (Exception ex)
            {
                LogQueue.Enqueue("[RENVENIX API][Callback] OnOrderResponse Exception:" + ex.Message);
            }
        }

        #endregion OnOrderResponse

        /// <summary>
        /// The components container is disposed only when disposing is true. base.Dispose runs in
        /// every case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
