/*
 * Drives MainForm through FormDriver: every Fact runs inside FormDriver.Run, acts on controls
 * looked up by name, and checks the log text, the message boxes shown, the grids and the saved
 * Settings. API replies arrive later than the clicks that cause them, so each check that depends
 * on one first waits with WaitFor or WaitForLog. Text that a prompt or file dialog should receive
 * is queued in Answers before the click that opens it. New report rows go to the top of the order
 * grid, so row 0 is always the newest report.
 */
using System;
using System.Drawing;
using System.IO;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace LanmeLin.Tests
{
    /// <summary>One short test for each job of the program, through MainForm and the stand-in API.</summary>
    public class JobTests
    {
        [Fact]
        public void Start_LogsTheApiSetupFillsCombosAndGridsAndRestoresSavedFields()
        {
            // Settings are written before Run because the form reads them back into its text boxes
            // when it starts.
            Properties.Settings.Default.UserID = "A123456789";
            Properties.Settings.Default.UserPassword = "secret";
            Properties.Settings.Default.CertFile = "cert.pfx";
            Properties.Settings.Default.CertPassword = "certpass";
            FormDriver.Run(ui =>
            {
                Assert.Contains("歡迎使用", ui.Log);
                Assert.Contains("SetLogFile Path:", ui.Log);
                // The pattern needs a first digit of 1 to 9, so a handle of 0 fails the check.
                Assert.Matches(@"CreateOrderAPI api_handle:[1-9]\d*", ui.Log);
                Assert.Contains("[IBFS API][Func] SetCallbackFuncs", ui.Log);
                // Every one of these combos must end with the "..." entry and start with index 0
                // selected.
                foreach (var name in new[] { "cbExchange", "cbMarket", "cbSide", "cbOrderType", "cbTimeInForce",
                    "cbTradingSession", "cbPositionEffect", "cbRecoverType", "cbRecoverMarket", "cbRecoverSession",
                    "cbGetCommodityExchange", "cbIsTestSite" })
                {
                    var combo = ui.Get<ComboBox>(name);
                    Assert.Equal("...", combo.Items[combo.Items.Count - 1]);
                    Assert.Equal(0, combo.SelectedIndex);
                }
                // With 33 columns the last index is 32, which must be the Account column.
                Assert.Equal(33, ui.Orders.Columns.Count);
                Assert.Equal("Account", ui.Orders.Columns[32].Name);
                // The column is found by its Name, "orddate", and only its header text is checked.
                Assert.Equal("成交日期", ui.Get<DataGridView>("DataGridView_417_Sipo").Columns["orddate"].HeaderText);
                Assert.Equal(20, ui.Get<DataGridView>("DataGridView_419_Portfolio").Columns.Count);
                Assert.Equal("A123456789", ui.Get<TextBox>("txtID").Text);
                Assert.Equal("secret", ui.Get<TextBox>("txtPassword").Text);
                Assert.Equal("cert.pfx", ui.Get<TextBox>("txtCaFilePathAndName").Text);
                Assert.Equal("certpass", ui.Get<TextBox>("txtCaPassword").Text);
            });
        }

        [Fact]
        public void Connect_LogsSuccessSavesTheFieldsAndFillsTheAccountMenu()
        {
            // UserID is cleared first, so the later assertion shows that connecting wrote the new
            // ID.
            Properties.Settings.Default.UserID = "";
            FormDriver.Run(ui =>
            {
                ui.Get<ComboBox>("cbIsTestSite").SelectedIndex = 1;
                ui.Connect("B987654321");
                Assert.Contains("連線成功!", ui.Log);
                Assert.Contains("Connect Complete, Retrun:True", ui.Log);
                Assert.Equal("B987654321", Properties.Settings.Default.UserID);
                Assert.Equal("certpass", Properties.Settings.Default.CertPassword);
                // The typed property gives back the plain text, while the raw value reached
                // through the indexer differs from it, for both passwords.
                Assert.NotEqual("certpass", Properties.Settings.Default["CertPassword"]);
                Assert.NotEqual("secret", Properties.Settings.Default["UserPassword"]);
                var items = ui.Get<ToolStripMenuItem>("ToolStripMenuItemSelectAccounts").DropDownItems
                    .Cast<ToolStripItem>().Select(item => item.Text).ToArray();
                // Each entry is kind, number and holder joined by commas, and "..." stays last.
                Assert.Equal(new[] { "F(內期),9400012,王小明", "F(內期),9400013,王小明", "OF(外期),9400088,王小明", "..." }, items);
            });
        }

        [Fact]
        public void ImportCertificate_FillsTheCertPathFromTheFileDialog()
        {
            // An empty file is written so that the path handed to the dialog exists on disk.
            var file = Path.Combine(Path.GetTempPath(), "lanmelin-test.pfx");
            File.WriteAllText(file, "");
            FormDriver.Run(ui =>
            {
                // The queued path is consumed as the answer when the button opens its file dialog.
                ui.Answers.Enqueue(file);
                ui.Click("btnInputCaFilePathAndName");
                Assert.Equal(file, ui.Get<TextBox>("txtCaFilePathAndName").Text);
            });
        }

        [Fact]
        public void AddAccountByHand_AsksForKindAndNumberAndAddsItBeforeTheLastEntry()
        {
            FormDriver.Run(ui =>
            {
                ui.Connect();
                var menu = ui.Get<ToolStripMenuItem>("ToolStripMenuItemSelectAccounts");
                // A bare number with no kind is not added, so the menu still has 4 entries and
                // logon finds nothing checked.
                ui.AddAccountByHand("9400077");
                ui.Click("btnLogon");
                ui.WaitForLog("Logon錯誤 登入帳號為空");
                Assert.Equal(4, menu.DropDownItems.Count);
                // "kind,number" is accepted: it goes in at index 3 ahead of "...", arrives
                // checked, and the count becomes 5.
                ui.AddAccountByHand("F,9400099");
                ui.WaitFor(() => menu.DropDownItems.Count == 5);
                Assert.Equal("F,9400099", menu.DropDownItems[3].Text);
                Assert.True(((ToolStripMenuItem)menu.DropDownItems[3]).Checked);
                Assert.Equal("...", menu.DropDownItems[4].Text);
            });
        }

        [Fact]
        public void Logon_SendsTheInfoCommandsAndFillsTheAccountCombos()
        {
            FormDriver.Run(ui =>
            {
                ui.Logon("9400012", "9400013");
                // The test waits on SpeedyVersion, then expects the list, CID and host replies to
                // be in the log already.
                ui.WaitForLog("OnDataResponse: SpeedyVersion");
                Assert.Contains("Logon Start AccountKind:F, AccountNo:9400012,9400013", ui.Log);
                Assert.Contains("OnDataResponse: LogonAccountList, 9400012,9400013", ui.Log);
                Assert.Contains("OnDataResponse: LogonCID, A123456789", ui.Log);
                Assert.Contains("OnDataResponse: SpeedyHost, localhost", ui.Log);
                // The order combo gets only the first account, while the query combo gets both;
                // each ends with "...".
                Assert.Equal(new object[] { "9400012", "..." }, ui.Get<ComboBox>("cbOrderAccount").Items.Cast<object>());
                Assert.Equal(new object[] { "9400012", "9400013", "..." },
                    ui.Get<ComboBox>("AccountQueryAccountComboBox").Items.Cast<object>());
            });
        }

        [Fact]
        public void IsAliveDisconnectAndClosing_AskAndDropTheConnection()
        {
            FormDriver.Run(ui =>
            {
                ui.Connect();
                ui.Click("btnIsAlive");
                ui.WaitForLog("IsAlive , Retrun:True");
                ui.Click("btnDisconnect");
                ui.WaitForLog("連線中斷!");
                // Disconnecting also shows the "Disconnected!" box.
                Assert.Contains("Disconnected!", ui.Boxes);
                ui.Click("btnIsAlive");
                ui.WaitForLog("IsAlive , Retrun:False");
                ui.Connect();
                // Closing the form while connected drops the connection a second time, so the box
                // appears twice in total.
                ui.Form.Close();
                Assert.Equal(2, ui.Boxes.Count(box => box == "Disconnected!"));
            });
        }

        /// <summary>
        /// Fills one order with index 1 in the exchange and market combos, a price of 17500, and
        /// the given symbol and quantity; callers log on first.
        /// </summary>
        static void EnterOrder(FormDriver ui, string symbol, int quantity)
        {
            ui.Get<ComboBox>("cbExchange").SelectedIndex = 1;
            ui.Get<ComboBox>("cbMarket").SelectedIndex = 1;
            ui.Type("txtSymbol", symbol);
            ui.Type("txtPrice", "17500");
            ui.Type("txtOrderQty", quantity.ToString());
        }

        [Fact]
        public void NewOrder_ShowsTheReportAsTheTopRowAndTakesItsOrderID()
        {
            FormDriver.Run(ui =>
            {
                ui.Logon("9400012");
                EnterOrder(ui, "TXFA7", 2);
                ui.Click("btnSendOrder");
                // The row and the return line come through separate paths, so both are awaited
                // before any cell is read.
                ui.WaitFor(() => ui.Orders.Rows.Count == 1);
                ui.WaitForLog("NewOrder Return:1");
                Assert.Equal("TXFA7", ui.Cell(0, "Symbol"));
                Assert.Equal("B", ui.Cell(0, "Side"));
                Assert.Equal("17500", ui.Cell(0, "Price"));
                Assert.Equal("2", ui.Cell(0, "OrderQty"));
                Assert.Equal("9400012", ui.Cell(0, "Account"));
                Assert.Equal("00001", ui.Cell(0, "OrderID"));
                Assert.Equal("New", ui.Cell(0, "OrderStatus"));
                // On a fresh order LeavesQty equals OrderQty, here 2.
                Assert.Equal("2", ui.Cell(0, "LeavesQty"));
                // The order ID box takes the ID from the report, and later reduce, change and
                // cancel clicks act on that order.
                Assert.Equal("00001", ui.Get<TextBox>("txtOrderID").Text);

                // With no symbol the send returns 0, so a message box appears and no row is added.
                ui.Type("txtSymbol", "");
                ui.Click("btnSendOrder");
                Assert.Contains("輸入無效參數, 下單返回值為0!", ui.Boxes);
                Assert.Single(ui.Orders.Rows.Cast<DataGridViewRow>());
            });
        }

        [Fact]
        public void ContinuousNewOrders_SendsTheOrderNTimesAndStopsAtTheFirstZero()
        {
            FormDriver.Run(ui =>
            {
                ui.Logon("9400012");
                EnterOrder(ui, "MXFA7", 1);
                ui.Get<NumericUpDown>("numContinuousTime").Value = 3;
                ui.Click("btnContinuousNewOrder");
                ui.WaitFor(() => ui.Orders.Rows.Count == 3);
                // Each report goes on top, so the IDs read in reverse: 00003, 00002, 00001.
                Assert.Equal(new[] { "00003", "00002", "00001" }, Enumerable.Range(0, 3).Select(i => ui.Cell(i, "OrderID")));

                // With quantity 0 the first send returns 0 and the loop stops. "NewOrder
                // Exchange:" then appears 4 times, the 3 earlier sends plus this one, and only one
                // box is shown.
                ui.Type("txtOrderQty", "0");
                ui.Click("btnContinuousNewOrder");
                ui.WaitForLog("連續新單中斷");
                Assert.Equal(4, FormDriver.Occurrences(ui.Log, "NewOrder Exchange:"));
                Assert.Single(ui.Boxes);
            });
        }

        [Fact]
        public void ReduceChangePriceAndCancel_ReportTheOrderInTheOrderIDBox()
        {
            FormDriver.Run(ui =>
            {
                ui.Logon("9400012");
                EnterOrder(ui, "TXFA7", 5);
                ui.Click("btnSendOrder");
                ui.WaitFor(() => ui.Orders.Rows.Count == 1);

                // Reducing 5 by 2 gives a report with OrderQty 2 (the amount removed), Price 0 and
                // LeavesQty 3, that is 5 − 2.
                ui.Type("txtOrderQty", "2");
                ui.Click("btnReduceQtyOrder");
                ui.WaitFor(() => ui.Orders.Rows.Count == 2);
                Assert.Equal(new[] { "Replaced", "2", "0", "3" },
                    new[] { "OrderStatus", "OrderQty", "Price", "LeavesQty" }.Select(c => ui.Cell(0, c)));

                // A price change keeps LeavesQty at 3 and reports the new price.
                ui.Type("txtPrice", "17600");
                ui.Click("btnChangePriceOrder");
                ui.WaitFor(() => ui.Orders.Rows.Count == 3);
                Assert.Equal(new[] { "Replaced", "17600", "3" },
                    new[] { "OrderStatus", "Price", "LeavesQty" }.Select(c => ui.Cell(0, c)));

                // The cancel targets 00001, the ID still in the order ID box, and leaves 0.
                ui.Click("btnCancelOrder");
                ui.WaitFor(() => ui.Orders.Rows.Count == 4);
                Assert.Equal(new[] { "Canceled", "00001", "0" },
                    new[] { "OrderStatus", "OrderID", "LeavesQty" }.Select(c => ui.Cell(0, c)));
                // No message box may appear during any of these steps.
                Assert.Empty(ui.Boxes);
            });
        }

        [Fact]
        public void CancelAll_CancelsTheAccountsOrdersWithLeavesAndSaysWhenNoneIsLeft()
        {
            FormDriver.Run(ui =>
            {
                ui.Logon("9400012");
                EnterOrder(ui, "TXFA7", 1);
                ui.Click("btnSendOrder");
                ui.Click("btnSendOrder");
                // The wait for "00002" makes sure the cancel click below acts on the second order.
                ui.WaitFor(() => ui.Orders.Rows.Count == 2 && ui.Get<TextBox>("txtOrderID").Text == "00002");
                ui.Click("btnCancelOrder");
                ui.WaitFor(() => ui.Orders.Rows.Count == 3);

                // Only 00001 still has quantity left, so cancel-all sends a single cancel and a
                // fourth row arrives.
                ui.Click("btnCancelAllOrder");
                ui.WaitFor(() => ui.Orders.Rows.Count == 4);
                ui.WaitForLog("CancelOrder Udd:AutoCancelAll, OrderID:00001");
                Assert.Equal("Canceled", ui.Cell(0, "OrderStatus"));

                // With nothing left, the second cancel-all only logs, and "Udd:AutoCancelAll"
                // still appears once.
                ui.Click("btnCancelAllOrder");
                ui.WaitForLog("當前沒有需要刪的單");
                Assert.Equal(1, FormDriver.Occurrences(ui.Log, "Udd:AutoCancelAll"));
            });
        }

        [Fact]
        public void Recover_ClearsTheGridAndRefillsItFromTheReplayedReports()
        {
            FormDriver.Run(ui =>
            {
                ui.Logon("9400012");
                EnterOrder(ui, "TXFA7", 1);
                ui.Click("btnSendOrder");
                ui.WaitFor(() => ui.Orders.Rows.Count == 1);
                ui.Click("btnCancelOrder");
                ui.WaitFor(() => ui.Orders.Rows.Count == 2);
                // A blank row is added to show that recovery clears the grid before it refills it.
                ui.Orders.Rows.Add();

                ui.Click("btnRecover");
                ui.WaitForLog("回補完成!");
                ui.WaitFor(() => ui.Orders.Rows.Count == 2);
                // count:2 matches the two reports sent earlier.
                Assert.Matches(@"OnRecoverFinishedResponse handle:\d+, isSuccess:True, count:2", ui.Log);
                // The replayed reports are placed on top in turn, so the later Canceled report is
                // row 0 and New is row 1.
                Assert.Equal("Canceled", ui.Cell(0, "OrderStatus"));
                Assert.Equal("New", ui.Cell(1, "OrderStatus"));
            });
        }

        [Fact]
        public void CommodityLists_LogEachRowAndTheOverseasOneKeepsToTheExchange()
        {
            FormDriver.Run(ui =>
            {
                // The checked reload box is reported in the log as IsReolad:True.
                ui.Get<CheckBox>("checkBoxGetCommodityReload").Checked = true;
                ui.Click("btnGetCommodityF");
                // index:-1 marks the end of the list, so the occurrence count minus 1 gives the 3
                // rows.
                ui.WaitForLog("OnGetFutureCommodityResponse index:-1");
                Assert.Contains("GetFutureCommodityList IsReolad:True", ui.Log);
                Assert.Equal(3, FormDriver.Occurrences(ui.Log, "OnGetFutureCommodityResponse index:") - 1);
                Assert.Contains("Exchange:TAIFEX, Market:TFUT, Symbol:TXFA7, MaturityMonthYear:202701, Name:臺股期貨", ui.Log);

                // The overseas list keeps only rows of the selected exchange: 2 CME rows, and ZC
                // does not appear.
                ui.Get<ComboBox>("cbGetCommodityExchange").SelectedItem = "CME";
                ui.Click("btnGetCommodityOF");
                ui.WaitForLog("OnGetOverSeaFutureCommodityResponse index:-1");
                Assert.Equal(2, FormDriver.Occurrences(ui.Log, "OnGetOverSeaFutureCommodityResponse index:") - 1);
                Assert.Contains("Exchange:CME, Market:OFUT, Symbol:NQ", ui.Log);
                Assert.DoesNotContain("Symbol:ZC", ui.Log);
            });
        }

        [Fact]
        public void AccountQueries_SetTheirPageAndFillTheirGridsWithGroupedNumbers()
        {
            FormDriver.Run(ui =>
            {
                var button = ui.Get<Button>("AccountQueryButton");
                var result = ui.Get<Label>("AccountQueryResult");
                ui.Click("btnIsAlive");
                // A query sent before logon ends in a red error result and a "尚未登入" box, and the
                // button is enabled again.
                ui.Get<ToolStripMenuItem>("國內418期貨ToolStripMenuItem").PerformClick();
                button.PerformClick();
                ui.WaitFor(() => button.Enabled);
                Assert.StartsWith("查詢結果: 錯誤失敗:尚未登入", result.Text);
                Assert.Equal(Color.Red, result.ForeColor);
                Assert.Contains("尚未登入", ui.Boxes);

                ui.Get<ToolStripMenuItem>("下單頁面ToolStripMenuItem").PerformClick();
                ui.Logon("9400012");
                // Each entry gives the menu item, page title, grid, column and expected first-row
                // value. Only the 417 value "246912.00" is shown without thousands grouping.
                var queries = new[]
                {
                    new[] { "國內417期貨ToolStripMenuItem", "國內期貨-即時未平倉單複式查詢", "DataGridView_417_Sipo", "munet", "246912.00" },
                    new[] { "國內418期貨ToolStripMenuItem", "國內期貨-即時權益及保證金查詢", "DataGridView_418", "equity", "5,123,456.78" },
                    new[] { "國外期貨ToolStripMenuItem", "國外期貨-保證金查詢", "DataGridView_Foriegn_03", "outmoney", "139,234.5" },
                    new[] { "國外期貨未平倉ToolStripMenuItem", "國外期貨-未平倉查詢", "DataGridView_Foriegn_04", "iamt", "15,000" },
                    new[] { "國內419期貨ToolStripMenuItem", "國內期貨-即時未平倉查詢", "DataGridView_419_Portfolio", "prtlos", "60,000" },
                };
                foreach (var query in queries)
                {
                    var item = ui.Get<ToolStripMenuItem>(query[0]);
                    if (item.Enabled) item.PerformClick();
                    else ui.Call(query[0] + "_Click", item, EventArgs.Empty); // 417 is hidden and disabled in the menu
                    Assert.Equal(query[1], ui.Get<Label>("AccountQueryTitle").Text);
                    button.PerformClick();
                    // The button stays disabled while a query is pending and is enabled again when
                    // the reply is handled.
                    Assert.False(button.Enabled);
                    ui.WaitFor(() => button.Enabled);
                    var grid = ui.Get<DataGridView>(query[2]);
                    // The grid's empty new-row placeholder is left out of the count.
                    Assert.Equal(2, grid.Rows.Cast<DataGridViewRow>().Count(row => !row.IsNewRow));
                    Assert.Equal(query[4], grid.Rows[0].Cells[query[3]].Value);
                    Assert.StartsWith("查詢結果: 代號0/ 查詢成功.", result.Text);
                    Assert.Equal(Color.Black, result.ForeColor);
                }
                // After the last query (419) the first parameter combo holds "0(明細)" and "...",
                // and the third label reads "幣別：".
                Assert.Equal(new object[] { "0(明細)", "..." }, ui.Get<ComboBox>("Parameter1ComboBox").Items.Cast<object>());
                Assert.Equal("幣別：", ui.Get<Label>("Parameter3Label").Text);
                ui.WaitForLog("Request AccountingQueryKind:5, 查詢類別:0, 類別:, 幣別:");
                // The 417 summary boxes keep the raw number text, without grouping.
                Assert.Equal("1234567.5000", ui.Get<TextBox>("TextBox_417_munetcsum").Text);
                Assert.Equal("-2500000.00", ui.Get<TextBox>("TextBox_417_munetsum").Text);
                // The only box is the one from the query sent before logon.
                Assert.Single(ui.Boxes);

                // With nothing selected, the first parameter is sent as an empty string, as the
                // log shows.
                ui.Get<ComboBox>("Parameter1ComboBox").SelectedIndex = -1;
                button.PerformClick();
                ui.WaitForLog("Request AccountingQueryKind:5, 查詢類別:, 類別:");
                ui.WaitFor(() => button.Enabled);
                // A reply body of "{" still enables the button again and adds a second box.
                button.Enabled = false;
                ui.Call("OnAccountQueryResponse", 1, 5, true, "{", "9400012");
                Assert.True(button.Enabled);
                Assert.Equal(2, ui.Boxes.Count);
            });
        }

        [Fact]
        public void PagesAndLog_SwitchShowHideClearAndStampEachLine()
        {
            FormDriver.Run(ui =>
            {
                var pages = ui.Get<TabControl>("TabControlMaster");
                ui.Get<ToolStripMenuItem>("國內418期貨ToolStripMenuItem").PerformClick();
                Assert.Same(ui.Get<TabPage>("AccountQueryPage"), pages.SelectedTab);
                ui.Get<ToolStripMenuItem>("下單頁面ToolStripMenuItem").PerformClick();
                Assert.Same(ui.Get<TabPage>("PlaceOrderPage"), pages.SelectedTab);

                var log = ui.Get<Panel>("panel2");
                ui.Get<ToolStripMenuItem>("收起ToolStripMenuItem").PerformClick();
                Assert.False(log.Visible);
                ui.Get<ToolStripMenuItem>("展開ToolStripMenuItem").PerformClick();
                Assert.True(log.Visible);

                // Every API line starts with a stamp of two-digit fields, "nn-nn nn:nn:nn>".
                Assert.All(ui.Log.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).Where(l => l.Contains("[IBFS")),
                    line => Assert.Matches(@"^\d\d-\d\d \d\d:\d\d:\d\d>\[IBFS", line));
                ui.Click("btnLogClear");
                Assert.Equal("", ui.Log);
            });
        }

        [Fact]
        public void AddComboEntry_AsksForAValueAndAddsItBeforeTheLastEntry()
        {
            FormDriver.Run(ui =>
            {
                var combo = ui.Get<ComboBox>("cbExchange");
                ui.Answers.Enqueue("SGX");
                // Choosing "..." prompts for a value, puts the queued "SGX" just ahead of "...",
                // and selects it.
                combo.SelectedItem = "...";
                Assert.Equal("SGX", combo.SelectedItem);
                Assert.Equal(new object[] { "SGX", "..." }, combo.Items.Cast<object>().Skip(combo.Items.Count - 2));
            });
        }

        [Fact]
        public void Hover_ColoursTheLabelsThatTheButtonReadsAndTheTooltipsAreSet()
        {
            FormDriver.Run(ui =>
            {
                var button = ui.Get<Button>("btnReduceQtyOrder");
                // OnMouseMove is protected, so it is called through reflection to simulate
                // hovering.
                typeof(Control).GetMethod("OnMouseMove", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(button, new object[] { new MouseEventArgs(MouseButtons.None, 0, 5, 5, 0) });
                // Hovering over the reduce button turns blue only the labels of the fields it
                // reads, quantity and order ID; the others keep ControlText.
                Assert.Equal(Color.Blue, ui.Get<Label>("labelOrderQty").ForeColor);
                Assert.Equal(Color.Blue, ui.Get<Label>("labelOrderID").ForeColor);
                Assert.Equal(SystemColors.ControlText, ui.Get<Label>("labelSymbol").ForeColor);
                typeof(Control).GetMethod("OnMouseLeave", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(button, new object[] { EventArgs.Empty });
                Assert.Equal(SystemColors.ControlText, ui.Get<Label>("labelOrderQty").ForeColor);

                var tip = ToolTipOf(button);
                Assert.Equal("減量回報差異", tip.ToolTipTitle);
                Assert.StartsWith("國內期貨：回報量為減少數量", tip.GetToolTip(button));
            });
        }

        /// <summary>The ToolTip that listens to the control's MouseEnter.</summary>
        static ToolTip ToolTipOf(Control control)
        {
            // Reads the control's non-public Events list, then the static key under which its
            // MouseEnter handlers are stored.
            var events = (EventHandlerList)typeof(System.ComponentModel.Component)
                .GetProperty("Events", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(control);
            var key = typeof(Control).GetField("MouseEnterEvent", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            // Single() throws unless exactly one ToolTip is among the handler targets.
            return events[key].GetInvocationList().Select(d => d.Target).OfType<ToolTip>().Single();
        }
    }
}
