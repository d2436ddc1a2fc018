/*
 * A test window for an order API reached through IBFS_APILinker. On Load it fills the parameter
 * combo boxes from fixed label arrays and hides the tab headers. It then sets the API log file,
 * creates an API handle and registers callback delegates against it, and finally copies saved
 * credentials into the text boxes. Order responses and log text reach the UI through two
 * concurrent queues, each drained by its own background thread. That thread hands every item to
 * the UI thread with Invoke, so items are shown one at a time in queue order.
 */
using IBFS_API;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Newtonsoft.Json;

namespace LanmeLin
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Hand-off point for order responses: WriteOrderFuncation dequeues and shows each
        /// OrderResponse, and the concurrent queue lets enqueuing and draining happen on different
        /// threads without an explicit lock.
        /// </summary>
        private ConcurrentQueue<OrderResponse> OrderQueue = new ConcurrentQueue<OrderResponse>();
        private Thread WriteOrderThread;

        /// <summary>
        /// Text lines for the log box. Load queues its welcome and API-call lines here and
        /// WirteLogFuncation drains them. Lines queued before the drain thread starts simply wait
        /// in the queue.
        /// </summary>
        private ConcurrentQueue<string> LogQueue = new ConcurrentQueue<string>();
        private Thread WirteLogThread;

        /// <summary>
        /// Written into the startup log as the tester's own version, kept apart from the API
        /// component's version.
        /// </summary>
        private string TesterVesion = "22.11.02.2038";

        /// <summary>
        /// Evaluated once, when the form is constructed. A session that runs past midnight keeps
        /// the file name of its starting day. The relative .\ path resolves against the process
        /// working directory. Passed to SetLogFile in Load.
        /// </summary>
        private string LogFilePathAndName = $@".\IBFS_API-{DateTime.Now.ToString("yyyyMMdd")}.log";

        /// <summary>
        /// Handle returned by CreateOrderAPI. It keeps its initial 0 if that call throws, and the
        /// registration calls later in Load then receive 0.
        /// </summary>
        private int api_handle = 0;
        private int DataGridViewColumnWidth = 80;

        private bool ButtonParameterHint = true;
        private bool IsSupportMultiAccount = false;

        private ConcurrentDictionary<int, string> GetAccountList = new ConcurrentDictionary<int, string>();

        /// <summary>
        /// Each entry is a value followed by its description in parentheses. Load selects index 0,
        /// so the box starts on 1(測試).
        /// </summary>
        private string[] arIsTestSite = new string[]{
            "1(測試)",
            "0(正式)",
            "2(正式帳查)",
            "3(測試帳查)",
            "-1(開發環境)",
            "..."
        };

        /// <summary>
        /// Index 0 is an empty string, so after Load the exchange box starts with no exchange
        /// shown.
        /// </summary>
        private string[] arExchange = new string[]{
            "",
            "TAIFEX",
            "TWSE",
            "SMX",
            "CME",
            "CMX",
            "CBT",
            "HKF",
            "NYM",
            "REX",
            "..."
        };

        /// <summary>
        /// As with arExchange, index 0 is empty, so no market is preselected after Load.
        /// </summary>
        private string[] arMarket = new string[]{
            "",
            "TFUT(內期)",
            "TOPT(內選)",
            "OFUT(外期)",
            "..."
        };

        private string[] arSide = new string[]{
            "B(買)",
            "S(賣)",
            "..."
        };

        private string[] arOrderType = new string[]{
            "L(限價)",
            "M(市價)",
            "P(範圍市價,僅內期選)",
            "S(停損市價,僅外期)",
            "SL(停損限價,僅外期)",
            "..."
        };

        private string[] arTimeInForce = new string[]{
            "R(當日有效)",
            "I(部分成交後取消)",
            "F(全部成交或取消)",
            "..."
        };

        /// <summary>
        /// The values 1 and 2 each appear twice, with labels marking one pair for domestic futures
        /// and options and the other for overseas futures. The digit alone does not tell which
        /// entry was picked.
        /// </summary>
        private string[] arTradingSession = new string[]{
            "0(自動)",
            "1(正常盤,僅內期選)",
            "2(盤後盤,僅內期選)",
            "1(當日盤,僅外期)",
            "2(次日盤(ETS盤),僅外期)",
            "..."
        };

        /// <summary>
        /// By their labels, A, R, O and C are for domestic futures and options only, and N and Y
        /// are for overseas only.
        /// </summary>
        private string[] arPositionEffect = new string[]{
            "A(自動,僅內期選)",
            "R(當沖,僅內期選)",
            "O(新倉,僅內期選)",
            "C(平倉,僅內期選)",
            "N(非當沖,僅外期選)",
            "Y(當沖,僅外期選)",
            "..."
        };

        private string[] arRecoverType = new string[]{
            "2(全部)",
            "0(Confirm)",
            "1(Fill)",
            "..."
        };

        private string[] arRecoverMarket = new string[]{
            "4(全部)",
            "0(國內期貨)",
            "1(國內選擇權)",
            "5(國外期貨)",
            "6(國外選擇權)",
            "..."
        };

        private string[] arRecoverSession = new string[]{
            "2(全部)",
            "0(Normal)",
            "1(OffHour)",
            "3(PrevOffHour)",
            "..."
        };

        /// <summary>
        /// Same exchanges as arExchange, but index 0 is the 全部 entry rather than an empty string,
        /// so the default selection covers every exchange.
        /// </summary>
        private string[] arCommodityExchange = new string[]{
            "(全部)",
            "TAIFEX",
            "TWSE",
            "SMX",
            "CME",
            "CMX",
            "CBT",
            "HKF",
            "NYM",
            "REX",
            "..."
        };

        private TabControl TabControlMaster;
        private TabPage PlaceOrderPage;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem 下單頁面ToolStripMenuItem;
        private ToolStripMenuItem 帳務查詢ToolStripMenuItem;
        private ToolStripMenuItem 日誌ToolStripMenuItem;
        private Panel panel1;
        private GroupBox groupBox2;
        private GroupBox groupBox1;
        private GroupBox groupBox4;
        private ToolStripMenuItem 展開ToolStripMenuItem;
        private ToolStripMenuItem 收起ToolStripMenuItem;
        private ToolStripMenuItem 國內417期貨ToolStripMenuItem;
        private ToolStripMenuItem 國內418期貨ToolStripMenuItem;
        private ToolStripMenuItem 國內419期貨ToolStripMenuItem;
        private ToolStripMenuItem 國外期貨ToolStripMenuItem;
        private ComboBox cbExchange;
        private Label labelExchange;
        private TextBox txtCaPassword;
        private Label labelUseTestSite;
        private Label labelCaPassword;
        private Label labelPassword;
        private Label labelID;
        private TextBox txtID;
        private TextBox txtPassword;
        private GroupBox gbStatus;
        private Button btnDisconnect;
        private Button btnLogon;
        private TextBox txtUDD;
        private Label labelUDD;
        private Button btnCancelOrder;
        private Label labelOrderID;
        private TextBox txtOrderID;
        private ComboBox cbPositionEffect;
        private ComboBox cbTradingSession;
        private ComboBox cbTimeInForce;
        private ComboBox cbOrderType;
        private Label labelPositionEffect;
        private Label labelTradingSession;
        private Label labelTimeInForce;
        private Label labelOrderType;
        private Label labelPrice;
        private Label labelOrderQty;
        private ComboBox cbSide;
        private Label labelSide;
        private Label labelMaturityMonthYear;
        private Label labelSymbol;
        private Button btnSendOrder;
        private ComboBox cbMarket;
        private Label labelMarket;
        private TextBox txtMaturityMonthYear;
        private TextBox txtSymbol;
        private TextBox txtPrice;
        private TextBox txtOrderQty;
        private Panel panel2;
        private TabControl TabControlLogger;
        private TabPage tabPage3;
        private GroupBox groupBox5;
        private Panel panel3;
        private GroupBox groupBox3;
        private Button btnLogClear;
        private TabPage AccountQueryPage;
        private GroupBox groupBox6;
        private Panel panel7;
        private Panel panel6;
        private Panel panel5;
        private Panel panel4;
        private ComboBox Parameter1ComboBox;
        private Label Parameter1Label;
        private ComboBox Parameter3ComboBox;
        private Label Parameter3Label;
        private ComboBox Parameter2ComboBox;
        private Label Parameter2Label;
        private Button AccountQueryButton;
        private Label AccountQueryTitle;
        private Label AccountQueryResult;
        private GroupBox groupBox7;
        private TabControl TabControlAccountQuery;
        private TabPage AccountQueryPage1;
        private TabPage AccountQueryPage2;
        private TabPage AccountQueryPage5;
        private TabPage AccountQueryPage3;
        private GroupBox groupBox8;
        private TextBox TextBox_417_munetsum;
        private TextBox TextBox_417_munetcsum;
        private Label label18;
        private Label label20;
        private TabControl TabControl_417;
        private TabPage AccountQueryPage_01_Sipo;
        private DataGridView DataGridView_417_Sipo;
        private Label label22;
        private TabPage AccountQueryPage_01_Sipous;
        private DataGridView DataGridView_417_Sipous;
        private Label label23;
        private TabPage AccountQueryPage_01_Supo;
        private DataGridView DataGridView_417_Supo;
        private Label label24;
        private TabPage AccountQueryPage_01_Supous;
        private DataGridView DataGridView_417_Supous;
        private Label label25;
        private TabControl TabControl_418;
        private TabPage AccountQueryPage_02;
        private DataGridView DataGridView_418;
        private Label label31;
        private TabControl TabControl_419;
        private TabPage AccountQueryPage_05_Portfolio;
        private DataGridView DataGridView_419_Portfolio;
        private Label label38;
        private TabPage AccountQueryPage_05_Portfoliosum;
        private DataGridView DataGridView_419_Portfoliosum;
        private Label label39;
        private TabControl TabControl_Foreign;
        private TabPage AccountQueryPage_03;
        private DataGridView DataGridView_Foriegn_03;
        private Label label40;
        private TabPage AccountQueryPage4;
        private TabControl tabControl1;
        private TabPage tabPage10;
        private DataGridView DataGridView_Foriegn_04;
        private Label label36;
        private ToolStripMenuItem 國外期貨未平倉ToolStripMenuItem;
        private GroupBox groupBox9;
        private GroupBox groupBox11;
        private GroupBox groupBox10;
        private DataGridView OrderDataGridView;
        private RichTextBox LogRichTextBox;
        private Button btnChangePriceOrder;
        private Label labelCaFilePathAndName;
        private TextBox txtCaFilePathAndName;
        private GroupBox groupBox12;
        private Button btnConnect;
        private GroupBox groupBox13;
        private Button btnIsAlive;
        private GroupBox groupBox15;
        private Button btnReduceQtyOrder;
        private Button btnInputCaFilePathAndName;
        private Label labelStopPrice;
        private TextBox txtStopPrice;
        private Label label3;
        private Label label2;
        private Label label1;
        private NumericUpDown numContinuousTime;
        private Button btnContinuousNewOrder;
        private Button btnCancelAllOrder;
        private GroupBox groupBox17;
        private GroupBox groupBox16;
        private Label labelContinuousTime;
        private Label labelGetCommodityExchange;
        private Button btnGetCommodityOF;
        private Button btnGetCommodityF;
        private GroupBox groupBox14;
        private Button btnRecover;
        private TextBox txtRecoverBeginTime;
        private Label labelRecoverBeginTime;
        private Panel panel8;
        private GroupBox groupBox23;
        private GroupBox groupBox22;
        private ComboBox cbRecoverType;
        private Label labelRecoverMarket;
        private Label labelRecoverType;
        private ComboBox cbRecoverSession;
        private ComboBox cbRecoverMarket;
        private Label labelRecoverSession;
        private TextBox txtBillDate;
        private Label labelBillDate;
        private CheckBox checkBoxGetCommodityReload;
        private Label labelGetCommodityReload;
        private Panel panel9;
        private Label label4;
        private ComboBox AccountQueryAccountComboBox;
        private MenuStrip menuStrip3;
        private ToolStripMenuItem ToolStripMenuItemSelectAccounts;
        private ToolStripMenuItem toolStripMenuItem2;
        private ToolStripMenuItem toolStripMenuItem3;
        private ToolStripMenuItem toolStripMenuItem4;
        private ToolStripMenuItem 無ToolStripMenuItem;
        private ComboBox cbOrderAccount;
        private Label labelOrderAccount;
        private Panel panel10;
        private Panel panel11;
        private ComboBox cbGetCommodityExchange;
        private ComboBox cbIsTestSite;

        // The handle is made here, before Load: Mono records the creating thread only once the handle
        // exists, and until then the writer threads that Load starts would see InvokeRequired false.
        public MainForm() { InitializeComponent(); CreateHandle(); }

        /// <summary>
        /// The delegate objects are held in fields for the form's lifetime. This keeps the
        /// instances handed to SetCallbackFuncs and SetCallbackFuncs2 referenced for as long as the
        /// API may call back through them.
        /// </summary>
        IBFS_APILinker.CbOnConnectResponse cbOnConnectResponse = null;
        IBFS_APILinker.CbOnGetAccountResponse cbOnGetAccountResponse = null;
        IBFS_APILinker.CbOnLogOnResponse cbOnLogOnResponse = null;
        IBFS_APILinker.CbOnOrderResponse cbOnOrderResponse = null;
        IBFS_APILinker.CbOnAccountQueryResponse cbOnAccountQueryResponse = null;
        IBFS_APILinker.CbOnDisconnectedResponse cbOnDisconnectedResponse = null;
        IBFS_APILinker.CbOnRecoverFinishedResponse cbOnRecoverFinishedResponse = null;
        IBFS_APILinker.CbOnGetFutureCommodityResponse cbOnGetFutureCommodityResponse = null;
        IBFS_APILinker.CbOnGetOverSeaFutureCommodityResponse cbOnGetOverSeaFutureCommodityResponse = null;
        IBFS_APILinker.CbOnDataResponse cbOnDataResponse = null;
        IBFS_APILinker.CbOnOrderResponse2 cbOnOrderResponse2 = null;

        /// <summary>
        /// Column maps keyed by string, each holding an int and string pair.
        /// initializeDataGridViewColumn is called in Load before any response is written.
        /// OrderColumn is the map InvokeWriteOrder passes along with OrderDataGridView.
        /// </summary>
        private Dictionary<string, KeyValuePair<int, string>> SipoColumn = new Dictionary<string, KeyValuePair<int, string>>();
        private Dictionary<string, KeyValuePair<int, string>> SipousColumn = new Dictionary<string, KeyValuePair<int, string>>();
        private Dictionary<string, KeyValuePair<int, string>> SupoColumn = new Dictionary<string, KeyValuePair<int, string>>();
        private Dictionary<string, KeyValuePair<int, string>> SupousColumn = new Dictionary<string, KeyValuePair<int, string>>();
        private Dictionary<string, KeyValuePair<int, string>> SearchResult_ZALREREX_O_02_DataColumn = new Dictionary<string, KeyValuePair<int, string>>();
        private Dictionary<string, KeyValuePair<int, string>> SearchResult_ZALREREX_O_03_DataColumn = new Dictionary<string, KeyValuePair<int, string>>();
        private Dictionary<string, KeyValuePair<int, string>> SearchResult_ZALREREX_O_04_DataColumn = new Dictionary<string, KeyValuePair<int, string>>();
        private Dictionary<string, KeyValuePair<int, string>> portfolioColumn = new Dictionary<string, KeyValuePair<int, string>>();
        private Dictionary<string, KeyValuePair<int, string>> portfoliosumColumn = new Dictionary<string, KeyValuePair<int, string>>();
        private Dictionary<string, KeyValuePair<int, string>> OrderColumn = new Dictionary<string, KeyValuePair<int, string>>();

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The order of steps matters. The writer threads start first so queued lines begin to
        /// drain. Combo boxes are filled before SelectedIndex is set. The API handle is created
        /// before callbacks are registered against it.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            // Queued before the log thread exists; they appear once it starts.
            LogQueue.Enqueue("[IBFSAPI Tester] 歡迎使用 國票下單API測試程式");
            LogQueue.Enqueue("[IBFSAPI Tester] 接觸特定按鈕時，使用參數的文字將變色");
            LogQueue.Enqueue("[IBFSAPI Tester] 測試程式版本:" + TesterVesion + "(非API元件版本)");
            LogQueue.Enqueue("[IBFSAPI Tester] 使用測試程式前，請詳細閱讀使用說明書特例，謝謝~");

            // Both drain loops never exit on their own. Marking them as background threads lets
            // the process end when the form closes.
            WirteLogThread = new Thread(WirteLogFuncation);
            WirteLogThread.IsBackground = true;
            WirteLogThread.Start();

            WriteOrderThread = new Thread(WriteOrderFuncation);
            WriteOrderThread.IsBackground = true;
            WriteOrderThread.Start();

            TabControlHeaderInvisible();

            cbExchange.Items.AddRange(this.arExchange);
            cbMarket.Items.AddRange(this.arMarket);
            cbSide.Items.AddRange(this.arSide);
            cbOrderType.Items.AddRange(this.arOrderType);
            cbTimeInForce.Items.AddRange(this.arTimeInForce);
            cbTradingSession.Items.AddRange(this.arTradingSession);
            cbPositionEffect.Items.AddRange(this.arPositionEffect);
            cbRecoverType.Items.AddRange(this.arRecoverType);
            cbRecoverMarket.Items.AddRange(this.arRecoverMarket);
            cbRecoverSession.Items.AddRange(this.arRecoverSession);
            cbGetCommodityExchange.Items.AddRange(this.arCommodityExchange);
            cbIsTestSite.Items.AddRange(this.arIsTestSite);

            // Setting SelectedIndex to 0 on an empty ComboBox throws ArgumentOutOfRangeException,
            // so these lines must follow the AddRange calls above.
            cbMarket.SelectedIndex = 0;
            cbSide.SelectedIndex = 0;
            cbOrderType.SelectedIndex = 0;
            cbTimeInForce.SelectedIndex = 0;
            cbTradingSession.SelectedIndex = 0;
            cbPositionEffect.SelectedIndex = 0;
            cbRecoverType.SelectedIndex = 0;
            cbRecoverMarket.SelectedIndex = 0;
            cbRecoverSession.SelectedIndex = 0;
            cbGetCommodityExchange.SelectedIndex = 0;
            cbExchange.SelectedIndex = 0;
            cbIsTestSite.SelectedIndex = 0;

            ToolStripMenuItemSelectAccounts.DropDown.Closing += new ToolStripDropDownClosingEventHandler(DropDown_Closing);

            // Builds the column maps before any queued response can reach a grid.
            initializeDataGridViewColumn();

            #region 初始化IBFSAPI物件
            try
            {
                // Runs before CreateOrderAPI, so the log path is set ahead of handle creation. A
                // failure is shown in a dialog and logged, and Load carries on.
                bool ret = IBFS_APILinker.SetLogFile(LogFilePathAndName);
                LogQueue.Enqueue($"[IBFS API][Func] SetLogFile Path:{LogFilePathAndName}, Return:{ret}");
            }
            catch (Exception ex)
            {
                MessageBox.Show("[IBFS API][Func] SetLogFile Error:" + ex.Message);
                LogQueue.Enqueue("[IBFS API][Func] SetLogFile Error:" + ex.Message);
            }

            // cbOnOrderResponse is never assigned and stays null. The commodity and data delegates
            // are built here but are not passed to either registration call in Load.
            cbOnConnectResponse = new IBFS_APILinker.CbOnConnectResponse(OnConnectResponse);
            cbOnGetAccountResponse = new IBFS_APILinker.CbOnGetAccountResponse(OnGetAccountResponse);
            cbOnLogOnResponse = new IBFS_APILinker.CbOnLogOnResponse(OnLogonResponse);
            cbOnAccountQueryResponse = new IBFS_APILinker.CbOnAccountQueryResponse(OnAccountQueryResponse);
            cbOnDisconnectedResponse = new IBFS_APILinker.CbOnDisconnectedResponse(OnDisconnectedResponse);
            cbOnRecoverFinishedResponse = new IBFS_APILinker.CbOnRecoverFinishedResponse(OnRecoverFinishedResponse);
            cbOnGetFutureCommodityResponse = new IBFS_APILinker.CbOnGetFutureCommodityResponse(OnGetFutureCommodityResponse);
            cbOnGetOverSeaFutureCommodityResponse = new IBFS_APILinker.CbOnGetOverSeaFutureCommodityResponse(OnGetOverSeaFutureCommodityResponse);
            cbOnDataResponse = new IBFS_APILinker.CbOnDataResponse(OnDataResponse);
            cbOnOrderResponse2 = new IBFS_APILinker.CbOnOrderResponse2(OnOrderResponse2);
            // GC.KeepAlive only guarantees reachability up to this point in the method.
            // Afterwards, the fields are what keep the delegates alive.
            GC.KeepAlive(cbOnConnectResponse);
            GC.KeepAlive(cbOnGetAccountResponse);
            GC.KeepAlive(cbOnLogOnResponse);
            GC.KeepAlive(cbOnOrderResponse);
            GC.KeepAlive(cbOnAccountQueryResponse);
            GC.KeepAlive(cbOnDisconnectedResponse);
            GC.KeepAlive(cbOnRecoverFinishedResponse);
            GC.KeepAlive(cbOnGetFutureCommodityResponse);
            GC.KeepAlive(cbOnGetOverSeaFutureCommodityResponse);
            GC.KeepAlive(cbOnDataResponse);
            GC.KeepAlive(cbOnOrderResponse2);

            try
            {
                // The returned int is stored in api_handle and used by the registration calls
                // below. Any failure is reported, and Load continues.
                this.api_handle = IBFS_APILinker.CreateOrderAPI("LanmeLin");
                LogQueue.Enqueue($"[IBFS API][Func] CreateOrderAPI api_handle:{this.api_handle}");
            }
            catch (Exception ex)
            {
                MessageBox.Show("[IBFS API][Func] CreateOrderAPI Error:" + ex.Message);
                LogQueue.Enqueue("[IBFS API][Func] CreateOrderAPI Error:" + ex.Message);
            }

            try
            {
                // The fourth slot, the plain order callback, is passed as null. Order responses
                // are registered instead through OrderResponse2 on the next line.
                IBFS_APILinker.SetCallbackFuncs(this.api_handle, cbOnConnectResponse, cbOnGetAccountResponse, cbOnLogOnResponse, null, cbOnAccountQueryResponse, cbOnDisconnectedResponse, cbOnRecoverFinishedResponse);
                IBFS_APILinker.SetCallbackFuncs2(this.api_handle, cbOnOrderResponse2);
                LogQueue.Enqueue($"[IBFS API][Func] SetCallbackFuncs");
            }
            catch (Exception ex)
            {
                MessageBox.Show("[IBFS API][Func] SetCallbackFuncs Error:" + ex.Message);
                LogQueue.Enqueue("[IBFS API][Func] SetCallbackFuncs Error:" + ex.Message);
            }
            #endregion

            SetToolTips();

            #region 初始化參數
            // Saved user ID, password, certificate path and certificate password are copied into
            // their text boxes. Nothing is sent to the API at this point.
            txtID.Text = LanmeLin.Properties.Settings.Default.UserID;
            txtPassword.Text = LanmeLin.Properties.Settings.Default.UserPassword;
            txtCaFilePathAndName.Text = LanmeLin.Properties.Settings.Default.CertFile;
            txtCaPassword.Text = LanmeLin.Properties.Settings.Default.CertPassword;
            #endregion
        }

        /// <summary>
        /// With an ItemSize of width 0 and height 1 and a Fixed SizeMode, each tab header shrinks
        /// to a single pixel. The headers are effectively hidden while the pages stay usable.
        /// Docking with Fill lets each of the three tab controls take its container's whole area.
        /// </summary>
        private void TabControlHeaderInvisible()
        {
            TabControlMaster.ItemSize = new Size(0, 1);
            TabControlMaster.SizeMode = TabSizeMode.Fixed;
            TabControlMaster.Dock = DockStyle.Fill;

            TabControlLogger.ItemSize = new Size(0, 1);
            TabControlLogger.SizeMode = TabSizeMode.Fixed;
            TabControlLogger.Dock = DockStyle.Fill;

            TabControlAccountQuery.ItemSize = new Size(0, 1);
            TabControlAccountQuery.SizeMode = TabSizeMode.Fixed;
            TabControlAccountQuery.Dock = DockStyle.Fill;
        }

        #region Thread
        /// <summary>
        /// Polling drain: TryDequeue returns false on an empty queue, and the 10 ms sleep keeps the
        /// loop from spinning. A response therefore waits at most about that long before it is
        /// handled. Invoke blocks until the UI thread has run the delegate, so responses are
        /// written one at a time in queue order.
        /// </summary>
        private void WriteOrderFuncation()
        {
            while (true)
            {
                OrderResponse reply;
                if (OrderQueue.TryDequeue(out reply))
                {
                    try
                    {
                        if (this.InvokeRequired)
                        {
                            Invoke_WriteOrder del = new Invoke_WriteOrder(InvokeWriteOrder);
                            this.Invoke(del, new object[] { reply });
                        }
                        else
                        {
                            InvokeWriteOrder(reply);
                        }
                    }
                    catch (Exception ex)
                    {
                        // An exception from one item is shown and the loop moves on to the next
                        // dequeue, so one failing response does not stop the thread.
                        MessageBox.Show(ex.Message);
                    }
                }
                else
                {
                    Thread.Sleep(10);
                }
            }
        }

        /// <summary>
        /// Wraps the single response in an OrderData and passes it as a one-element array to
        /// FlashDataGridViewRow, together with OrderColumn to map its fields onto
        /// OrderDataGridView's columns.
        /// </summary>
        private void InvokeWriteOrder(OrderResponse reply)
        {
            try
            {
                List<OrderData> ret = new List<OrderData>();
                ret.Add(new OrderData(reply));

                this.FlashDataGridViewRow(OrderDataGridView, ret.ToArray(), OrderColumn, false, true);
                // Every response overwrites this box, so it holds the order ID from the most
                // recently written response.
                txtOrderID.Text = reply.OrderID;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Same pattern as WriteOrderFuncation, but it sleeps 1000 ms when the queue is empty. A
        /// new line can take up to about a second to appear. Once lines are queued, they drain back
        /// to back with no sleep between them.
        /// </summary>
        private void WirteLogFuncation()
        {
            while (true)
            {
                string log;
                if (LogQueue.TryDequeue(out log))
                {
                    try
                    {
                        if (this.InvokeRequired)
                        {
                            Invoke_WriteLog del = new Invoke_WriteLog(InvokeWriteLog);
                            this.Invoke(del, new object[] { log });
                        }
                        else
                        {
                            InvokeWriteLog(log);
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
                else
                {
                    Thread.Sleep(1000);
                }
            }
        }
        /// <summary>
        /// The timestamp is taken when the line is drawn, not when it was queued, and it has no
        /// year. A line reads as MM-dd HH:mm:ss&gt;text. Moving SelectionStart to TextLength and
        /// then calling ScrollToCaret keeps the newest line in view.
        /// </summary>
        private void InvokeWriteLog(string log)
        {
            LogRichTextBox.AppendText(DateTime.Now.ToString("MM-dd HH:mm:ss") + ">" + log + "\n");
            LogRichTextBox.SelectionStart = LogRichTextBox.TextLength;
            LogRichTextBox.ScrollToCaret();
        }
        #endregion
    }
}
