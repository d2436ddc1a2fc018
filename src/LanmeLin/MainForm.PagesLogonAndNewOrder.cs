/*
 * Builds the main form's tool tips, account-query pages, result grids, account picker, and the
 * connect, logon, disconnect, alive-check and new-order buttons for a trading API reached through
 * IBFS_APILinker and the shared api_handle. Enum types define each grid's column layout.
 * GetDescriptionAndValue turns an enum into a dictionary from member name to (position,
 * description). FlashDataGridViewColumn builds a grid's columns from that dictionary, and
 * FlashDataGridViewRow later fills rows by matching an object's public field names against the
 * same dictionary. Connect and logon read the form on the UI thread and hand a parameter object to
 * a background thread, while disconnect, alive check and new orders call the API directly in the
 * click handler. Messages go to the shared LogQueue, and grid and text updates arriving from other
 * threads are routed back to the UI thread with Invoke.
 */
using IBFS_API;
using LanmeLin;
using Microsoft.VisualBasic;
using Newtonsoft.Json;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;

namespace LanmeLin
{
    public partial class MainForm : Form
    {
        #region SetToolTips
        /// <summary>
        /// Gives each listed button or label its own ToolTip instance, because title, icon and
        /// colours are set per ToolTip and the controls need different titles. All of them use the
        /// info icon with blue text on grey, and a \n inside a tip text starts a new line in the
        /// shown tip.
        /// </summary>
        private void SetToolTips()
        {
            #region 左側panel
            ToolTip _btnLogon_ToolTip = new ToolTip();
            _btnLogon_ToolTip.SetToolTip(btnLogon, "目前僅供單帳號登入下單。");
            _btnLogon_ToolTip.ToolTipIcon 
                = ToolTipIcon.Info;
            _btnLogon_ToolTip.ForeColor = Color.Blue;
            _btnLogon_ToolTip.BackColor = Color.Gray;
            _btnLogon_ToolTip.ToolTipTitle = "登入";

            ToolTip _btnContinuousNewOrder_ToolTip = new ToolTip();
            _btnContinuousNewOrder_ToolTip.SetToolTip(btnContinuousNewOrder, "測試程式實做功能，非IBFS API函式。");
            _btnContinuousNewOrder_ToolTip.ToolTipIcon 
                = ToolTipIcon.Info;
            _btnContinuousNewOrder_ToolTip.ForeColor = Color.Blue;
            _btnContinuousNewOrder_ToolTip.BackColor = Color.Gray;
            _btnContinuousNewOrder_ToolTip.ToolTipTitle = "連續新單";

            ToolTip _btnCancelAllOrder_ToolTip = new ToolTip();
            _btnCancelAllOrder_ToolTip.SetToolTip(btnCancelAllOrder, "測試程式實做功能，非IBFS API函式。\n刪除該帳號底下所有委託");
            _btnCancelAllOrder_ToolTip.ToolTipIcon 
                = ToolTipIcon.Info;
            _btnCancelAllOrder_ToolTip.ForeColor = Color.Blue;
            _btnCancelAllOrder_ToolTip.BackColor = Color.Gray;
            _btnCancelAllOrder_ToolTip.ToolTipTitle = "全部刪單";

            ToolTip _btnReduceQtyOrder_ToolTip = new ToolTip();
            _btnReduceQtyOrder_ToolTip.SetToolTip(btnReduceQtyOrder, "國內期貨：回報量為減少數量，此時價格顯示為0。\n國外期貨：回報量為修改後數量。");
            _btnReduceQtyOrder_ToolTip.ToolTipIcon 
                = ToolTipIcon.Info;
            _btnReduceQtyOrder_ToolTip.ForeColor = Color.Blue;
            _btnReduceQtyOrder_ToolTip.BackColor = Color.Gray;
            _btnReduceQtyOrder_ToolTip.ToolTipTitle = "減量回報差異";

            ToolTip _labelTimeInForce_ToolTip = new ToolTip();
            _labelTimeInForce_ToolTip.SetToolTip(labelTimeInForce, "僅限國內期選使用，外期下單一律空字串。");
            _labelTimeInForce_ToolTip.ToolTipIcon 
                = ToolTipIcon.Info;
            _labelTimeInForce_ToolTip.ForeColor = Color.Blue;
            _labelTimeInForce_ToolTip.BackColor = Color.Gray;
            _labelTimeInForce_ToolTip.ToolTipTitle = "使用提示";

            ToolTip _labelStopPrice_ToolTip = new ToolTip();
            _labelStopPrice_ToolTip.SetToolTip(labelStopPrice, "委託方式為市價停損、限價停損時使用。");
            _labelStopPrice_ToolTip.ToolTipIcon 
                = ToolTipIcon.Info;
            _labelStopPrice_ToolTip.ForeColor = Color.Blue;
            _labelStopPrice_ToolTip.BackColor = Color.Gray;
            _labelStopPrice_ToolTip.ToolTipTitle = "使用提示";

            ToolTip _labelPrice_ToolTip = new ToolTip();
            _labelPrice_ToolTip.SetToolTip(labelPrice, "國外期貨：為分子分母請轉換小數點填入。");
            _labelPrice_ToolTip.ToolTipIcon 
                = ToolTipIcon.Info;
            _labelPrice_ToolTip.ForeColor = Color.Blue;
            _labelPrice_ToolTip.BackColor = Color.Gray;
            _labelPrice_ToolTip.ToolTipTitle = "使用提示";

            // The three order-type hints are joined into one tip text, one line per order type.
            ToolTip _labelOrderType_ToolTip = new ToolTip();
            _labelOrderType_ToolTip.SetToolTip(labelOrderType, 
                "市價：價格、停損價格設置為0。\n" +
                "市價停損：價格設置為0，需填停損價格。\n" +
                "限價停損：需填價格、停損價格。");
            _labelOrderType_ToolTip.ToolTipIcon 
                = ToolTipIcon.Info;
            _labelOrderType_ToolTip.ForeColor = Color.Blue;
            _labelOrderType_ToolTip.BackColor = Color.Gray;
            _labelOrderType_ToolTip.ToolTipTitle = "使用提示";

            ToolTip _labelOrderID_ToolTip = new ToolTip();
            _labelOrderID_ToolTip.SetToolTip(labelOrderID, "交易所端單號。");
            _labelOrderID_ToolTip.ToolTipIcon 
                = ToolTipIcon.Info;
            _labelOrderID_ToolTip.ForeColor = Color.Blue;
            _labelOrderID_ToolTip.BackColor = Color.Gray;
            _labelOrderID_ToolTip.ToolTipTitle = "提示資訊";

            // btnNewOrder_Click passes txtUDD.Text to NewOrder2 exactly as typed, so the length
            // named in this hint is only shown to the user.
            ToolTip _labelUDD_ToolTip = new ToolTip();
            _labelUDD_ToolTip.SetToolTip(labelUDD, 
                "(選填)可自由填入最多40Byte字串，並於回報時帶回，供用戶運用。\n" +
                "PS:成交回報為原新單填入值");
            _labelUDD_ToolTip.ToolTipIcon 
                = ToolTipIcon.Info;
            _labelUDD_ToolTip.ForeColor = Color.Blue;
            _labelUDD_ToolTip.BackColor = Color.Gray;
            _labelUDD_ToolTip.ToolTipTitle = "提示資訊";

            ToolTip _labelMaturityMonthYear_ToolTip = new ToolTip();
            _labelMaturityMonthYear_ToolTip.SetToolTip(labelMaturityMonthYear, "僅供國外期貨委託使用，國內期貨合併至商品代號。");
            _labelMaturityMonthYear_ToolTip.ToolTipIcon 
                = ToolTipIcon.Info;
            _labelMaturityMonthYear_ToolTip.ForeColor = Color.Blue;
            _labelMaturityMonthYear_ToolTip.BackColor = Color.Gray;
            _labelMaturityMonthYear_ToolTip.ToolTipTitle = "提示資訊";
            #endregion
        }
        #endregion

        #region 分頁功能

        #region 參數彈性 取值填值
        /// <summary>
        /// Lays out up to three parameter pickers for one AccountQuery. Each label shows the
        /// parameter name followed by a full-width colon. Each combo box is refilled from its list,
        /// and it is shown and enabled only when the matching ParameterNEnable flag is set. A
        /// hidden combo is still refilled, so its items always follow the last query chosen. The
        /// page title is set last from AccountQueryTitle.
        /// </summary>
        private void AccountQueryParameterSet(AccountQuery query)
        {
            Parameter1Label.Text = $"{query.Parameter1}：";
            // Clearing first keeps the items of the previously chosen query from piling up in the
            // list.
            Parameter1ComboBox.Items.Clear();
            Parameter1ComboBox.Items.AddRange(query.Parameter1List.ToArray());
            Parameter1ComboBox.Visible = query.Parameter1Enable;
            Parameter1ComboBox.Enabled = query.Parameter1Enable;
            // Preselecting the first entry means SelectedItem has a value when it is read later;
            // an empty list leaves SelectedIndex at -1 and SelectedItem null.
            if (Parameter1ComboBox.Items.Count > 0)
                Parameter1ComboBox.SelectedIndex = 0;

            Parameter2Label.Text = $"{query.Parameter2}：";
            Parameter2ComboBox.Items.Clear();
            Parameter2ComboBox.Items.AddRange(query.Parameter2List.ToArray());
            Parameter2ComboBox.Visible = query.Parameter2Enable;
            Parameter2ComboBox.Enabled = query.Parameter2Enable;
            if (Parameter2ComboBox.Items.Count > 0)
                Parameter2ComboBox.SelectedIndex = 0;

            Parameter3Label.Text = $"{query.Parameter3}：";
            Parameter3ComboBox.Items.Clear();
            Parameter3ComboBox.Items.AddRange(query.Parameter3List.ToArray());
            Parameter3ComboBox.Visible = query.Parameter3Enable;
            Parameter3ComboBox.Enabled = query.Parameter3Enable;
            if (Parameter3ComboBox.Items.Count > 0)
                Parameter3ComboBox.SelectedIndex = 0;
            AccountQueryTitle.Text = query.AccountQueryTitle;
        }
        #endregion

        #region 查詢狀態更新
        /// <summary>
        /// Writes a query outcome into AccountQueryResult as one status line, followed by the local
        /// time as HH:mm:ss, and colours it. For example, str "done" at 14:05:09 shows "查詢結果:
        /// done." with "(更新時間:14:05:09)" on the next line. From another thread the method re-enters
        /// itself through Invoke, which waits until the UI thread has run it.
        /// </summary>
        private void ReText_AccountQueryLog(string str, Color color)
        {
            // The form is asked: under Mono a control whose handle is not made yet, as on a hidden page,
            // answers false on every thread.
            if (InvokeRequired)
            {
                ReText_View reText = new ReText_View(ReText_AccountQueryLog);
                Invoke(reText, new object[] { str, color });
            }
            else
            {
                AccountQueryResult.Text = $"查詢結果: {str}.\n(更新時間:{DateTime.Now.ToString("HH:mm:ss")})";
                AccountQueryResult.ForeColor = color;
            }
        }
        #endregion

        #region 提示框更新

        /// <summary>
        /// Sets TextBox_417_munetcsum to the given text in the given colour, showing null as an
        /// empty box. Cross-thread calls re-enter through Invoke and block until the box is
        /// updated.
        /// </summary>
        private void ReText_TextBox_417_munetcsum(string str, Color color)
        {
            // The form is asked, as in ReText_AccountQueryLog.
            if (InvokeRequired)
            {
                ReText_View reText = new ReText_View(ReText_TextBox_417_munetcsum);
                Invoke(reText, new object[] { str, color });
            }
            else
            {
                TextBox_417_munetcsum.Text = str ?? "";
                TextBox_417_munetcsum.ForeColor = color;
            }
        }

        /// <summary>
        /// Works like ReText_TextBox_417_munetcsum, but for TextBox_417_munetsum, with the same
        /// null handling and Invoke path.
        /// </summary>
        private void ReText_TextBox_417_munetsum(string str, Color color)
        {
            // The form is asked, as in ReText_AccountQueryLog.
            if (InvokeRequired)
            {
                ReText_View reText = new ReText_View(ReText_TextBox_417_munetsum);
                Invoke(reText, new object[] { str, color });
            }
            else
            {
                TextBox_417_munetsum.Text = str ?? "";
                TextBox_417_munetsum.ForeColor = color;
            }
        }
        #endregion

        #region initialize DataGridView columns
        /// <summary>
        /// Prepares the result grids in two passes. First, each column dictionary is rebuilt from
        /// its enum; then each grid's columns are built from its dictionary. The order matters
        /// because FlashDataGridViewColumn reads the dictionaries. The same dictionary objects are
        /// later passed to FlashDataGridViewRow, so a grid's column order and its row filling stay
        /// in step.
        /// </summary>
        private void initializeDataGridViewColumn() 
        {
            // 表头样式初始化
            DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
            headerStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            headerStyle.BackColor = SystemColors.Control;
            headerStyle.Font = new Font("微軟正黑體", 8.25F, 
                FontStyle.Regular
                );
            headerStyle.ForeColor = SystemColors.WindowText;
            headerStyle.SelectionBackColor = SystemColors.Highlight;
            headerStyle.SelectionForeColor = SystemColors.HighlightText;
            // WrapMode True lets long header text wrap onto several lines instead of being cut at
            // the column width.
            headerStyle.WrapMode = DataGridViewTriState.True;
            // Only OrderDataGridView is given this header style here; the query grids are not
            // touched by it.
            OrderDataGridView.ColumnHeadersDefaultCellStyle = headerStyle;

            //  getIBFSEnumField
            GetDescriptionAndValue<SipoEnum>(SipoColumn);
            GetDescriptionAndValue<SipousEnum>(SipousColumn);
            GetDescriptionAndValue<SupoEnum>(SupoColumn);
            GetDescriptionAndValue<SupousEnum>(SupousColumn);
            // The O_02 dictionary feeds DataGridView_418, and O_03 and O_04 feed the two foreign
            // grids, as paired in the calls below.
            GetDescriptionAndValue<SearchResult_ZALREREX_O_02_DataEnum>(SearchResult_ZALREREX_O_02_DataColumn);
            GetDescriptionAndValue<SearchResult_ZALREREX_O_03_DataEnum>(SearchResult_ZALREREX_O_03_DataColumn);
            GetDescriptionAndValue<SearchResult_ZALREREX_O_04_DataEnum>(SearchResult_ZALREREX_O_04_DataColumn);
            GetDescriptionAndValue<portfolioEnum>(portfolioColumn);
            GetDescriptionAndValue<portfoliosumEnum>(portfoliosumColumn);

            //order
            GetDescriptionAndValue<OrderEnum>(OrderColumn);


            // Each grid is rebuilt from its dictionary; an empty dictionary would give the grid no
            // columns at all.
            FlashDataGridViewColumn(DataGridView_417_Sipo, SipoColumn);
            FlashDataGridViewColumn(DataGridView_417_Sipous, SipousColumn);
            FlashDataGridViewColumn(DataGridView_417_Supo, SupoColumn);
            FlashDataGridViewColumn(DataGridView_417_Supous, SupousColumn);
            FlashDataGridViewColumn(DataGridView_418, SearchResult_ZALREREX_O_02_DataColumn);
            FlashDataGridViewColumn(DataGridView_419_Portfolio, portfolioColumn);
            FlashDataGridViewColumn(DataGridView_419_Portfoliosum, portfoliosumColumn);
            FlashDataGridViewColumn(DataGridView_Foriegn_03, SearchResult_ZALREREX_O_03_DataColumn);
            FlashDataGridViewColumn(DataGridView_Foriegn_04, SearchResult_ZALREREX_O_04_DataColumn);

            FlashDataGridViewColumn(OrderDataGridView, OrderColumn);
        }
        #endregion

        #region GetDescriptionAndValue
        // 取得 Enum Field 中文描述
        private void GetDescriptionAndValue<T>(Dictionary<string, KeyValuePair<int, string>> column)
            where T : Enum
        {
            // Rebuilds the dictionary in place, so every grid method holding the same reference
            // sees the new content. Clearing first keeps a second call from failing on keys that
            // were already added.
            column.Clear();
            foreach (object item in Enum.GetValues(typeof(T)))
            {
                // Each entry maps the member name, which is matched against the public field names
                // of the row objects, to the pair (integer value, text from GetDescriptionText).
                // The integer becomes the grid column index: a member Qty = 3 with text d gives
                // the entry "Qty" → (3, d).
                string key = item.ToString();
                // This unboxing cast succeeds only for enums whose underlying type is int; for any
                // other underlying type it throws InvalidCastException.
                int value = (int)item;
                string description = item.GetDescriptionText();
                // Negative members are left out, so they never get a grid column.
                if (value >= 0)
                {
                    column.Add(key, new KeyValuePair<int, string>(value, description));
                }
            }
        }
        #endregion

        #region 清空column再指定
        private void FlashDataGridViewColumn(
            DataGridView gridView,
            Dictionary<string, KeyValuePair<int, string>> column)
        {
            // Nothing happens when either the grid or the dictionary is null.
            if (gridView == null || column == null)
            {
                return;
            }
            // When called from a worker thread, the same method is re-run on the UI thread through
            // Invoke, because grid columns may only be changed on the thread that created the
            // control.
            // The form is asked, as in ReText_AccountQueryLog.
            if (InvokeRequired)
            {
                AccountingQueryFlashDataGridViewColumn<Dictionary<string, KeyValuePair<int, string>>>
                    flashColumn = new AccountingQueryFlashDataGridViewColumn<Dictionary<string, KeyValuePair<int, string>>>(FlashDataGridViewColumn);
                Invoke(flashColumn, new object[] { gridView, column });
            }
            else
            {
                // The slots are ordered by each entry's integer value, which acts as the column
                // index. For example, values 0, 1 and 2 fill a three-slot array in that order. A
                // slot that no entry fills stays a default pair with a null key and value, which
                // the loop below turns into a column with an empty name and header.
                var columns = new KeyValuePair<string, string>[column.Count];

                foreach (var item in column)
                {
                    // This check skips negative keys, matching the rule GetDescriptionAndValue
                    // applies when filling the dictionary.
                    if (item.Value.Key >= 0)
                    {
                        columns[item.Value.Key] = new KeyValuePair<string, string>(item.Key, item.Value.Value);
                    }
                }

                //columns
                gridView.Columns.Clear();
                // The old columns are cleared first. The new ones are then added together in one
                // AddRange call in array order, so column position i holds the member whose value
                // is i.
                List<DataGridViewColumn> columns_to_add = new List<DataGridViewColumn>();
                foreach (var column_desc in columns)
                {
                    var new_column = new DataGridViewTextBoxColumn();
                    // The column Name is the enum member name. FlashDataGridViewRow does not look
                    // columns up by this name; it places cells by the index stored in the
                    // dictionary.
                    new_column.Name = column_desc.Key ?? "";
                    new_column.HeaderText = column_desc.Value ?? "";
                    columns_to_add.Add(new_column);
                }
                gridView.Columns.AddRange(columns_to_add.ToArray());
                // Every column gets the single width held in DataGridViewColumnWidth, whatever the
                // length of its header.
                foreach (DataGridViewColumn col in gridView.Columns)
                {
                    //foreach 每個columns統一width
                    col.Width = DataGridViewColumnWidth;
                }
                
            }
        }
        #endregion

        #region 清空row再指定
        //GridView 、 每行row(單筆)、對應欄位
        private void FlashDataGridViewRow<T>(DataGridView gridView,  
            T[] search,
            Dictionary<string, KeyValuePair<int, string>> column,
            bool needClear = true,
            bool inverse = false)
        {
            // Returns quietly when the grid, the row array or the dictionary is null. An empty
            // array adds no rows, but it still clears the grid when needClear is true.
            if (gridView == null || search==null || column == null)
            {
                return;
            }
            // As with the column refresh, a call from a worker thread is passed to the UI thread
            // with all five arguments, so needClear and inverse are kept.
            // The form is asked, as in ReText_AccountQueryLog.
            if (InvokeRequired)
            {
                AccountingQueryFlashDataGridViewRow<T[]>
                    flashRow = new AccountingQueryFlashDataGridViewRow<T[]>(FlashDataGridViewRow<T>);
                Invoke(flashRow, new object[] { gridView, search, column, needClear, inverse });
            }
            else
            {
                // With needClear false, the new rows are added next to the rows already shown.
                if (needClear)
                    gridView.Rows.Clear();
                foreach (var item in search)
                {
                    // The row gets one cell per dictionary entry. A cell with no matching field
                    // stays null and shows as empty.
                    object[] args = new object[column.Count];
                    //get class 變數名稱
                    var type = item.GetType();
                    // Only public fields are read, because Type.GetFields is called without
                    // binding flags. Properties are ignored, so a row type must expose its shown
                    // data as fields.
                    foreach (var field_var in type.GetFields())
                    {
                        //GetValue: 傳回目前特定物件實例所表示之欄位的值。
                        object result = item.GetType().GetField(field_var.Name).GetValue(item);

                        #region WPF => DataGridView 不支援Converter: next to serialize / deseriaize or expend ways to do it
                        // A field marked with an AbstractAlterStringAttribute, or a type derived
                        // from it, has its value passed through each such attribute's
                        // GetAlterString in turn. The grid then shows the converted value in place
                        // of the raw one.
                        if (field_var.IsDefined(typeof(AbstractAlterStringAttribute), true))
                        {
                            foreach (AbstractAlterStringAttribute v in field_var.GetCustomAttributes(typeof(AbstractAlterStringAttribute), true))
                            {
                                result = v.GetAlterString(result);
                            }
                        }

                        #endregion

                        #region 填值到row中 fine row
                        // A field whose name has no dictionary entry is skipped. Otherwise its
                        // value goes to the stored index: a field Qty whose entry is (3, d) fills
                        // args[3].
                        if (column.TryGetValue(field_var.Name, out KeyValuePair<int, string> value))
                        {
                            //找到dictionary「欄位名稱」。column_name
                            //column_value裡面的 左側數字 value。
                            if (value.Key >= 0)
                            {
                                args[value.Key] = result;
                            }
                        }
                        #endregion

                    }
                    // With inverse set, each row is inserted at the top, so items A, B, C from one
                    // array end up shown as C, B, A. Otherwise rows are appended in array order.
                    if (inverse)
                    {
                        gridView.Rows.Insert(0, args);
                    }
                    else
                    {
                        gridView.Rows.Add(args);
                        // The grid scrolls after each append, so the last appended row stays in
                        // view.
                        gridView.FirstDisplayedScrollingRowIndex = gridView.Rows.Count - 1;
                    }
                }
            }
        }
        #endregion

        #region 帳務查詢子功能
        #region 下單頁面ToolStripMenuItem_Click
        private void 下單頁面ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TabControlMaster.SelectedTab = PlaceOrderPage;
        }
        #endregion

        #region 國內417ToolStripMenuItem_Click
        /// <summary>
        /// Each query menu item selects the account-query page, then its own sub-tab, then loads
        /// the matching AccountQuery from AccountQueryFactory and lays out that query's parameters.
        /// </summary>
        private void 國內417期貨ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TabControlMaster.SelectedTab = AccountQueryPage;
            TabControlAccountQuery.SelectedTab = AccountQueryPage1;
            AccountQueryFactory.AccountQueryDictionary.TryGetValue(AccountQueryKind.ZALREREX_O_01, out AccountQuery query);
            AccountQueryParameterSet(query);
        }
        #endregion

        #region 國內418ToolStripMenuItem_Click
        private void 國內418期貨ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TabControlMaster.SelectedTab = AccountQueryPage;
            TabControlAccountQuery.SelectedTab = AccountQueryPage2;
            AccountQueryFactory.AccountQueryDictionary.TryGetValue(AccountQueryKind.ZALREREX_O_02, out AccountQuery query);
            AccountQueryParameterSet(query);
        }
        #endregion

        #region 國內419ToolStripMenuItem_Click
        /// <summary>
        /// The 419 item pairs AccountQueryPage5 with ZALREREX_O_05; pages 3 and 4 belong to the two
        /// foreign-futures items below.
        /// </summary>
        private void 國內419期貨ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TabControlMaster.SelectedTab = AccountQueryPage;
            TabControlAccountQuery.SelectedTab = AccountQueryPage5;
            AccountQueryFactory.AccountQueryDictionary.TryGetValue(AccountQueryKind.ZALREREX_O_05, out AccountQuery query);
            AccountQueryParameterSet(query);
        }
        #endregion
        #region 國外期貨ToolStripMenuItem_Click
        private void 國外期貨ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TabControlMaster.SelectedTab = AccountQueryPage;
            TabControlAccountQuery.SelectedTab = AccountQueryPage3;
            AccountQueryFactory.AccountQueryDictionary.TryGetValue(AccountQueryKind.ZALREREX_O_03, out AccountQuery query);
            AccountQueryParameterSet(query);
        }
        #endregion
        #region 國外期貨未平倉ToolStripMenuItem_Click
        private void 國外期貨未平倉ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TabControlMaster.SelectedTab = AccountQueryPage;
            TabControlAccountQuery.SelectedTab = AccountQueryPage4;
            AccountQueryFactory.AccountQueryDictionary.TryGetValue(AccountQueryKind.ZALREREX_O_04, out AccountQuery query);
            AccountQueryParameterSet(query);
        }
        #endregion
        #region 展開收起ToolStripMenuItem_Click
        /// <summary>
        /// Only the visibility of panel2 changes, so its contents are kept while it is hidden and
        /// shown again.
        /// </summary>
        private void 展開ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            panel2.Visible = true;
        }

        private void 收起ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            panel2.Visible = false;
        }
        #endregion
        #endregion

        #endregion

        #region DropDown_Closing
        /// <summary>
        /// Runs as the account drop-down closes. If the "..." entry was checked, it is unchecked
        /// and an input box asks for a "LogonKind,LogonAccountNo" entry. An accepted entry is added
        /// as a checked item, and "..." is removed and added again so it stays last. The menu
        /// caption then shows whether any account is checked. A close caused by clicking an item is
        /// cancelled, so the list stays open while several accounts are ticked.
        /// </summary>
        private void DropDown_Closing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            if (sender is ToolStripDropDownMenu dropDownMenu)
            {
                bool add_account = false;
                string account_choice = "";
                foreach (ToolStripMenuItem item in dropDownMenu.Items)
                {
                    if (item.Checked && item.Text == "...")
                    {
                        item.Checked = false;
                        // InputBox returns an empty string when the user cancels, and the test
                        // below rejects it. The default text offered contains a comma and differs
                        // from the format hint, so accepting it unchanged adds that entry.
                        account_choice = Interaction.InputBox(
                        "請依照格式 \"LogonKind,LogonAccountNo\" 填入欲新增項目\n附註:括號'('後面內容將不使用",
                        "新增項目",
                        "F,9400012",
                        -1, -1
                        );
                        // The unchanged format hint is also rejected, so pressing OK without
                        // editing adds nothing, and so is an entry without the comma of the format.
                        if (!string.IsNullOrEmpty(account_choice) && account_choice != "LogonKind,LogonAccountNo" && account_choice.Contains(","))
                        {
                            add_account = true;
                        }
                    }
                }

                if (add_account)
                {
                    // RemoveByKey matches on the Name property. The add entry alone is named
                    // "..."; new account items get an empty Name, so this call never removes them.
                    ToolStripMenuItemSelectAccounts.DropDownItems.RemoveByKey("...");

                    ToolStripMenuItem newitem = new ToolStripMenuItem();
                    newitem.CheckOnClick = true;
                    newitem.Checked = true;
                    newitem.Name = "";
                    newitem.Size = new Size(180, 22);
                    newitem.Text = account_choice;
                    // The new account item is already checked, so it takes part in the next logon
                    // without another click.
                    ToolStripMenuItemSelectAccounts.DropDownItems.Add(newitem);

                    ToolStripMenuItem addAccount = new ToolStripMenuItem();
                    addAccount.CheckOnClick = true;
                    addAccount.Name = "...";
                    addAccount.Size = new Size(180, 22);
                    addAccount.Text = "...";
                    ToolStripMenuItemSelectAccounts.DropDownItems.Add(addAccount);
                }

                // The caption is reset first and changed only when a checked item is found. A
                // checked "..." entry was unchecked in the loop above, so it does not count here.
                ToolStripMenuItemSelectAccounts.Text = "選擇帳號";
                foreach (ToolStripMenuItem item in dropDownMenu.Items)
                {
                    if (item.Checked)
                    {
                        ToolStripMenuItemSelectAccounts.Text = "已選帳號";
                        break;
                    }
                }

            }
            // Only ItemClicked closes are cancelled, which keeps the list open for further picks.
            // Other close reasons, such as clicking outside the menu, still close it.
            if (e.CloseReason == ToolStripDropDownCloseReason.ItemClicked)
            {
                e.Cancel = true;
            }

        }
        #endregion

        #region 連線登入及登出

        #region Connect
        /// <summary>
        /// Checks the API handle, parses the test-site choice, copies the login fields into a
        /// ConnectTaskParameter, and runs ConnectTask on a background thread. The form stays
        /// responsive while connecting, and the background thread does not keep the process running
        /// when the form exits.
        /// </summary>
        private void btnConnect_Click(object sender, EventArgs e)
        {
            if (api_handle == 0)
            {
                LogQueue.Enqueue("[IBFSAPI Tester] RENVENIX API Handle is 0, you need to check dll file import!");
                return;
            }

            // IsTestSite stays 1 when the selected text is empty. Otherwise, the text before any
            // "(" must parse as an integer, so an item "0(...)" gives 0. A text that is not a
            // number aborts with a log line, and no thread starts.
            int IsTestSite = 1;
            if (cbIsTestSite.SelectedItem.ToString().Length != 0)
            {
                if (!int.TryParse(cbIsTestSite.SelectedItem.ToString().Split('(')[0], out IsTestSite))
                {
                    LogQueue.Enqueue("[IBFSAPI Tester] RENVENIX API IsTest Can't Prase Int!");
                    return;
                }
            }
            // The text boxes are read here on the UI thread, because ConnectTask runs on another
            // thread and receives only this object.
            ConnectTaskParameter taskParameter = new ConnectTaskParameter();
            taskParameter.api_handle = api_handle;
            taskParameter.txtID = txtID.Text;
            taskParameter.txtPassword = txtPassword.Text;
            taskParameter.txtCaFilePathAndName = txtCaFilePathAndName.Text;
            taskParameter.txtCaPassword = txtCaPassword.Text;
            taskParameter.IsTestSite = IsTestSite;

            Thread thread = new Thread(ConnectTask);
            thread.Priority = ThreadPriority.Normal;
            thread.IsBackground = true;
            thread.Start(taskParameter);
        }
        #endregion

        #region Logon
        /// <summary>
        /// Builds the logon arguments from the checked account items. Every checked item must have
        /// the same kind before its first comma, and their account numbers are joined into one
        /// comma-separated list. The logon itself runs in LogonTask on a background thread, just as
        /// connect does.
        /// </summary>
        private void btnLogon_Click(object sender, EventArgs e)
        {
            if (api_handle == 0)
            {
                LogQueue.Enqueue("[IBFSAPI Tester] RENVENIX API Handle is 0, you need to check dll file import!");
                return;
            }

            #region 帳號格式統一處理

            string AccountKind = "";
            string AccountNo = "";
            bool AccNoFirst = true;
            foreach (ToolStripMenuItem item in ToolStripMenuItemSelectAccounts.DropDownItems)
            {
                if (item.Checked)
                {
                    // The kind is the text before the first comma, cut at any "(". The first
                    // checked item sets the kind, and each later item must match it; otherwise a
                    // message box is shown and logon stops.
                    string kind = item.Text.Split(',')[0].Split('(')[0];

                    if (string.IsNullOrEmpty(AccountKind) || AccountKind == kind)
                    {
                        AccountKind = kind;
                    }
                    else
                    {
                        LogQueue.Enqueue("[IBFSAPI Tester] Logon錯誤 登入帳號必須是同一市場");
                        MessageBox.Show("登入帳號必須是同一市場");
                        return;
                    }

                    // The account numbers, each up to any "(", are joined with commas. For example,
                    // checked "F,9400012" and "F,9400013(備註)" give AccountKind "F" and AccountNo
                    // "9400012,9400013".
                    if (AccNoFirst)
                    {
                        // Index [1] needs a comma in the item text. Entries added through
                        // DropDown_Closing contain one, because that method accepts only input
                        // with a comma.
                        AccountNo += item.Text.Split(',')[1].Split('(')[0];
                        AccNoFirst = false;
                    }
                    else
                    {
                        AccountNo += ",";
                        AccountNo += item.Text.Split(',')[1].Split('(')[0];
                    }
                }
            }
            // With no account checked, the joined list is empty, so only a log line is written and
            // no logon thread starts.
            if(string.IsNullOrEmpty(AccountNo))
            {
                LogQueue.Enqueue("[IBFSAPI Tester] Logon錯誤 登入帳號為空");
                return;
            }

            #endregion

            LogonTaskParameter taskParameter = new LogonTaskParameter();
            taskParameter.api_handle = api_handle;
            taskParameter.AccountKind = AccountKind;
            taskParameter.AccountNo = AccountNo;

            Thread thread = new Thread(LogonTask);
            thread.Priority = ThreadPriority.Normal;
            thread.IsBackground = true;
            thread.Start(taskParameter);
        }
        #endregion

        #region Disconnect
        /// <summary>
        /// Calls Disconnect directly on the UI thread, so the form waits for the call to return. An
        /// exception is logged, not shown in a message box.
        /// </summary>
        private void btnDisconnect_Click(object sender, EventArgs e)
        {
            try
            {
                LogQueue.Enqueue("[RENVENIX API][Func] Disconnect Start");
                
                IBFS_APILinker.Disconnect(api_handle);

                LogQueue.Enqueue("[RENVENIX API][Func] Disconnect Complete");

            }
            catch (Exception ex)
            {
                LogQueue.Enqueue($"[RENVENIX API][Func] Disconnect Exception:{ex.Message}");
            }
        }
        #endregion

        #region IsAlive
        private void btnIsAlive_Click(object sender, EventArgs e)
        {
            try
            {
                // The alive result is only written to the log; nothing on the form changes.
                bool alive = IBFS_APILinker.IsAlive(api_handle);
                LogQueue.Enqueue($"[RENVENIX API][Func] IsAlive , Retrun:{alive}");
            }
            catch (Exception ex)
            {
                LogQueue.Enqueue($"[RENVENIX API][Func] IsAlive Exception:{ex.Message}");
            }
        }
        #endregion
        #endregion

        #region 委託下單
        #region NewOrder
        /// <summary>
        /// Reads the order fields, logs them, and sends one order through NewOrder2 on the UI
        /// thread. Combo box items are cut at the first "(", so an item "B(...)" sends "B". An
        /// unselected combo or an empty text box sends an empty string. An empty or unparsable
        /// number sends 0, because TryParse sets its out value to 0 on failure. A return of 0 is
        /// reported as invalid input in a message box and in the log; any other value is logged as
        /// the result.
        /// </summary>
        private void btnNewOrder_Click(object sender, EventArgs e)
        {
            #region 取得參數
            string market_temp = "";
            string account_temp = "";
            string UDD_temp = "";
            string symbol_temp = "";
            string MaturityMonthYear_temp = "";
            string positioneffect_temp = "";
            string side_temp = "";
            string ordertype_temp = "";
            string timeinforce_temp = "";
            string tradingsession_temp = "";
            string exchange_temp = "";
            string billdate_temp = "";
            double price_temp = 0;
            double stopPrice_temp = 0;
            int qty_temp = 0;
            
            if (cbExchange.SelectedItem != null) exchange_temp = cbExchange.SelectedItem.ToString().Split('(')[0];
            if (cbMarket.SelectedItem != null) market_temp = cbMarket.SelectedItem.ToString().Split('(')[0];
            // Text fields are passed as typed, without trimming, so any spaces reach NewOrder2.
            if (!string.IsNullOrEmpty(txtSymbol.Text)) symbol_temp = txtSymbol.Text;
            if (!string.IsNullOrEmpty(txtUDD.Text)) UDD_temp = txtUDD.Text;
            if (!string.IsNullOrEmpty(txtBillDate.Text)) billdate_temp = txtBillDate.Text;
            if (cbPositionEffect.SelectedItem != null) positioneffect_temp = cbPositionEffect.SelectedItem.ToString().Split('(')[0];
            if (!string.IsNullOrEmpty(txtMaturityMonthYear.Text)) MaturityMonthYear_temp = txtMaturityMonthYear.Text;
            if (cbSide.SelectedItem != null) side_temp = cbSide.SelectedItem.ToString().Split('(')[0];
            if (cbOrderType.SelectedItem != null) ordertype_temp = cbOrderType.SelectedItem.ToString().Split('(')[0];
            if (cbTimeInForce.SelectedItem != null) timeinforce_temp = cbTimeInForce.SelectedItem.ToString().Split('(')[0];
            if (cbTradingSession.SelectedItem != null) tradingsession_temp = cbTradingSession.SelectedItem.ToString().Split('(')[0];
            if (txtPrice.TextLength!=0) double.TryParse(txtPrice.Text, out price_temp);
            if (txtStopPrice.TextLength != 0) double.TryParse(txtStopPrice.Text, out stopPrice_temp);
            if (txtOrderQty.TextLength != 0) int.TryParse(txtOrderQty.Text, out qty_temp);
            if (cbOrderAccount.SelectedItem != null) account_temp = cbOrderAccount.SelectedItem.ToString().Split('(')[0];
            #endregion

            try
            {
                LogQueue.Enqueue($"[RENVENIX API][Func] NewOrder Exchange:{exchange_temp}, Market:{market_temp}, Account:{account_temp}, Udd:{UDD_temp}, " +
                    $"Symbol:{symbol_temp}, MaturityMonYear:{MaturityMonthYear_temp}, Price:{price_temp}, " +
                    $"Side:{side_temp}, Qty:{qty_temp}, OrderType:{ordertype_temp}, TimeInForce:{timeinforce_temp}, " +
                    $"TradingSession:{tradingsession_temp}, PositionEffect:{positioneffect_temp}, " +
                    $"StopPrice{stopPrice_temp}");

                var result = IBFS_APILinker.NewOrder2(
                    api_handle,                 // int api_handle
                    exchange_temp,              // string Exchange (SGX or TAIFEX)
                    market_temp,                // string Market (F或O)
                    account_temp,               // string Account
                    UDD_temp,                   // string UDD
                    symbol_temp,                // string Symbol (242FF1)
                    MaturityMonthYear_temp,     // string MaturityMonthYear
                    side_temp,                  // string Side
                    price_temp,                 // double Price
                    qty_temp,                   // int Quantity
                    ordertype_temp,             // string OrderType
                    timeinforce_temp,           // string TimeInForce
                    tradingsession_temp,        // string TradingSession
                    positioneffect_temp,        // string PositionEffect
                    stopPrice_temp,             // double StopPrice
                    billdate_temp               // string BillDate
                );
                if (result == 0)
                {
                    MessageBox.Show("輸入無效參數, 下單返回值為0!", "New Order", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    LogQueue.Enqueue("[RENVENIX API][Func] NewOrder Error, 輸入無效參數, 下單返回值為0 (Invalid input parameter)");
                    return;
                }
                else
                {
                    LogQueue.Enqueue($"[RENVENIX API][Func] NewOrder Return:{result}");
                }
            }
            catch (Exception ex)
            {
                // An exception from NewOrder2 is both shown in a message box and logged, and the
                // order is not retried.
                MessageBox.Show($"[RENVENIX API][Func] NewOrder Exception:{ex.Message}");
                LogQueue.Enqueue($"[RENVENIX API][Func] NewOrder Exception:{ex.Message}");
            }
        }

        /// <summary>
        /// Sends the same order repeatedly, as many times as numContinuousTime gives. The fields
        /// are read once before the loop, in the same way as in btnNewOrder_Click. The loop runs on
        /// the UI thread, so the form does not respond until it ends. It stops early on a return of
        /// 0, on a negative return, or on an exception.
        /// </summary>
        private void btnContinuousNewOrder_Click(object sender, EventArgs e)
        {
            #region 取得參數
            string market_temp = "";
            string account_temp = "";
            string UDD_temp = "";
            string symbol_temp = "";
            string MaturityMonthYear_temp = "";
            string positioneffect_temp = "";
            string side_temp = "";
            string ordertype_temp = "";
            string timeinforce_temp = "";
            string tradingsession_temp = "";
            string exchange_temp = "";
            string billdate_temp = "";
            double price_temp = 0;
            double stopPrice_temp = 0;
            int qty_temp = 0;

            if (cbExchange.SelectedItem != null) exchange_temp = cbExchange.SelectedItem.ToString().Split('(')[0];
            if (cbMarket.SelectedItem != null) market_temp = cbMarket.SelectedItem.ToString().Split('(')[0];
            if (!string.IsNullOrEmpty(txtSymbol.Text)) symbol_temp = txtSymbol.Text;
            if (!string.IsNullOrEmpty(txtUDD.Text)) UDD_temp = txtUDD.Text;
            if (!string.IsNullOrEmpty(txtBillDate.Text)) billdate_temp = txtBillDate.Text;
            if (cbPositionEffect.SelectedItem != null) positioneffect_temp = cbPositionEffect.SelectedItem.ToString().Split('(')[0];
            if (!string.IsNullOrEmpty(txtMaturityMonthYear.Text)) MaturityMonthYear_temp = txtMaturityMonthYear.Text;
            if (cbSide.SelectedItem != null) side_temp = cbSide.SelectedItem.ToString().Split('(')[0];
            if (cbOrderType.SelectedItem != null) ordertype_temp = cbOrderType.SelectedItem.ToString().Split('(')[0];
            if (cbTimeInForce.SelectedItem != null) timeinforce_temp = cbTimeInForce.SelectedItem.ToString().Split('(')[0];
            if (cbTradingSession.SelectedItem != null) tradingsession_temp = cbTradingSession.SelectedItem.ToString().Split('(')[0];
            if (txtPrice.TextLength != 0) double.TryParse(txtPrice.Text, out price_temp);
            if (txtStopPrice.TextLength != 0) double.TryParse(txtStopPrice.Text, out stopPrice_temp);
            if (txtOrderQty.TextLength != 0) int.TryParse(txtOrderQty.Text, out qty_temp);
            if (cbOrderAccount.SelectedItem != null) account_temp = cbOrderAccount.SelectedItem.ToString().Split('(')[0];

            int total = 0;
            //連續新增次數
            long NID = long.MaxValue;
            // NID starts at long.MaxValue so the first loop check passes before any order is sent.
            // A count of 0 or less is logged, and then the loop does not run, so no order goes
            // out.
            if (!int.TryParse(numContinuousTime.Value.ToString(), out total) || total <= 0)
            {
                LogQueue.Enqueue($"[IBFSAPI Tester] 請輸入正確的連續新單次數:{total}");
            }
            #endregion

            // Example: total 3 with returns 101, 102, 0 sends three orders, shows the error on the
            // third, and breaks. Returns 101, 102, 103 send three orders and end when total
            // reaches 0. A return of -1 on the first order ends the loop after one order.
            while (total>0 && NID > 0)
            {
                try
                {
                    LogQueue.Enqueue($"[RENVENIX API][Func] NewOrder Exchange:{exchange_temp}, Market:{market_temp}, Account:{account_temp}, Udd:{UDD_temp}, " +
                    $"Symbol:{symbol_temp}, MaturityMonYear:{MaturityMonthYear_temp}, Price:{price_temp}, " +
                    $"Side:{side_temp}, Qty:{qty_temp}, OrderType:{ordertype_temp}, TimeInForce:{timeinforce_temp}, " +
                    $"TradingSession:{tradingsession_temp}, PositionEffect:{positioneffect_temp}, " +
                    $"StopPrice{stopPrice_temp}");

                    NID = IBFS_APILinker.NewOrder2(
                        api_handle,                 // int api_handle
                        exchange_temp,              // string Exchange (SGX or TAIFEX)
                        market_temp,                // string Market (F或O)
                        account_temp,               // string Account
                        UDD_temp,                   // string UDD
                        symbol_temp,                // string Symbol (242FF1)
                        MaturityMonthYear_temp,     // string MaturityMonthYear
                        side_temp,                  // string Side
                        price_temp,                 // double Price
                        qty_temp,                   // int Quantity
                        ordertype_temp,             // string OrderType
                        timeinforce_temp,           // string TimeInForce
                        tradingsession_temp,        // string TradingSession
                        positioneffect_temp,        // string PositionEffect
                        stopPrice_temp,             // double StopPrice
                        billdate_temp               // string BillDate
                    );
                    // A 0 return shows the error and breaks before total is decremented.
                    if (NID == 0)
                    {
                        MessageBox.Show("輸入無效參數, 下單返回值為0!", "New Order", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        LogQueue.Enqueue("[RENVENIX API][Func] NewOrder Error, 輸入無效參數, 下單返回值為0 (Invalid input parameter)");
                        break;
                    }
                    else
                    {
                        LogQueue.Enqueue($"[RENVENIX API][Func] NewOrder Return:{NID}");
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show($"[RENVENIX API][Func] NewOrder Exception:{ex.Message}");
                    LogQueue.Enqueue($"[RENVENIX API][Func] NewOrder Exception:{ex.Message}");
                    // An exception ends the series. NID keeps its last value, so the interruption
                    // line below is not logged for this case.
                    break;
                }
                total--;
            }
            // This line is logged only when a 0 return ended the series; a negative return ends it
            // without a message.
            if (NID == 0)
            {
                LogQueue.Enqueue($"[IBFSAPI Tester] 連續新單中斷，偵測到新單參數錯誤(NID=0)");
            }
        }
        #endregion
        #endregion
    }
}
