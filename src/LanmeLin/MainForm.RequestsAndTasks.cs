/*
 * Builds and sends trading, recovery, commodity-list and account-query requests from the form's
 * inputs, and handles the API's connect and account-list callbacks. Each request handler reads
 * text boxes and combo boxes, keeps only the text before a '(' in combo items, calls an
 * IBFS_APILinker function with api_handle, and writes every call, return value and exception to
 * LogQueue. Connect, logon and account queries run off the UI thread, and their results or
 * callbacks are passed back through Invoke before any control is touched. Account callbacks
 * collect entries in GetAccountList until an index of -1 arrives, which turns the collected list
 * into the account menu.
 */
using IBFS_API;
using Microsoft.VisualBasic;
using Newtonsoft.Json;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
namespace LanmeLin
{
  public partial class MainForm : Form
  {
    #region 下單請求
    /// <summary>
    /// Cancels one order using the UDD and order ID text boxes, which stay empty strings when
    /// blank. A return value of 0 is treated as invalid input and shown in an error box. Any other
    /// value is only logged. Exceptions from the API call are both shown and logged, so a failed
    /// cancel never reaches the caller.
    /// </summary>
    private void btnCancelOrder_Click(object sender, EventArgs e)
    {
      var udd = "";
      var order_id = "";
      if (!string.IsNullOrEmpty(txtUDD.Text))
        udd = txtUDD.Text;
      if (!string.IsNullOrEmpty(txtOrderID.Text))
        order_id = txtOrderID.Text;

      try
      {
        LogQueue.Enqueue("[IBFS API][Func] CancelOrder Udd:" + udd + ", OrderID:" + order_id);
        var result = IBFS_APILinker.CancelOrder2(api_handle, udd, order_id);
        if (result == 0)
        {
          MessageBox.Show("輸入無效參數, 下單返回值為0!", "Cancel Order", MessageBoxButtons.OK, MessageBoxIcon.Error);
          LogQueue.Enqueue($"[IBFS API][Func] CancelOrder Error, 輸入無效參數, 下單返回值為0 (Invalid input parameter)");
        }
        else
        {
          LogQueue.Enqueue($"[IBFS API][Func] CancelOrder Return:{result}");
        }
      }
      catch (Exception exc)
      {
        MessageBox.Show("[IBFS API][Func] CancelOrder Exception:" + exc.Message);
        LogQueue.Enqueue("[IBFS API][Func] CancelOrder Exception:" + exc.Message);
      }
    }

    /// <summary>
    /// Cancels every open order of the selected account that the order grid shows. Two passes are
    /// used: the first folds grid rows into one entry per order ID, and the second sends a cancel
    /// for each entry whose leaves quantity is not 0. Every cancel carries the fixed UDD
    /// "AutoCancelAll", not the UDD text box.
    /// </summary>
    private void btnCancelAllOrder_Click(object sender, EventArgs e)
    {
      var accountNo = "";
      if (cbOrderAccount.SelectedItem != null)
        accountNo = cbOrderAccount.SelectedItem.ToString().Split('(')[0];

      // Both maps are keyed by order ID, so an order that appears on several rows is cancelled at
      // most once. dicOrder holds the UDD and ID to send, and dicLeavesQty holds the smallest
      // leaves quantity seen for that ID.
      Dictionary<string, List<string>> dicOrder = new Dictionary<string, List<string>>();
      Dictionary<string, int> dicLeavesQty = new Dictionary<string, int>();
      DataGridViewRowCollection collection = OrderDataGridView.Rows;
      // Rows are read by column position, which OrderEnum fixes: reordering its members changes
      // which values are read here.
      foreach (DataGridViewRow dataGridViewRow in collection)
      {
        var accountNoLog = dataGridViewRow.Cells[(int)OrderEnum.Account].Value.ToString();
        var udd = "AutoCancelAll";
        var order_id = dataGridViewRow.Cells[(int)OrderEnum.OrderID].Value.ToString();
        var leave_qty = dataGridViewRow.Cells[(int)OrderEnum.LeavesQty].Value.ToString();
        var order_state = dataGridViewRow.Cells[(int)OrderEnum.OrderStatus].Value.ToString();

        // The parse result is kept because it decides below whether a row may add or lower a
        // quantity. A failed parse leaves qty at 0.
        var isNumericQty = int.TryParse(leave_qty, out var qty);
        if (accountNo != accountNoLog)
          continue;

        // Rows with this order ID are never cancelled.
        if (order_id == "00000")
          continue;

        if (dicOrder.ContainsKey(order_id))
        {
          // A later Canceled or Expired row for the same ID sets the quantity to 0, so the second
          // pass skips that order. The smaller-value rule below cannot raise it again.
          if (order_state == "Canceled" || order_state == "Expired")
          {
            dicLeavesQty[order_id] = 0;
          }
          else if (order_state == "Replaced"
            || order_state == "New"
            || order_state == "PartiallyFilled"
            || order_state == "Filled"
            || order_state == "PendingNew")
          {
            if (isNumericQty)
            {
              if (dicLeavesQty[order_id] > qty)
                dicLeavesQty[order_id] = qty;
            }
          }
        }
        else
        {
          // The first row seen for an ID sets its starting quantity whatever its state. A row with
          // a non-numeric quantity adds nothing, so a later row for that ID is then treated as the
          // first one.
          if (isNumericQty)
          {
            var ls = new List<string> { udd, order_id };
            dicOrder.Add(order_id, ls);
            dicLeavesQty.Add(order_id, qty);
          }
        }
      }

      // The flag turns true as soon as one cancel is attempted, even if that call returns 0 or
      // throws. So the "nothing to cancel" log appears only when no order qualified.
      var cancelAll = false;
      foreach (var item in dicLeavesQty)
      {
        // A leaves quantity of 0 means the order is already done or was marked cancelled or
        // expired in the first pass.
        if (item.Value == 0) continue;

        if (dicOrder.ContainsKey(item.Key))
        {
          var dicList = dicOrder[item.Key];
          cancelAll = true;
          // Each cancel has its own try block, so a failing order shows its error and the loop
          // goes on with the remaining orders.
          try
          {
            var udd = dicList[0];
            var order_id = dicList[1];

            LogQueue.Enqueue("[IBFS API][Func] CancelOrder Udd:" + udd + ", OrderID:" + order_id);
            var result = IBFS_APILinker.CancelOrder2(api_handle, udd, order_id);
            if (result == 0)
            {
              MessageBox.Show("輸入無效參數, 下單返回值為0!", "Cancel Order", MessageBoxButtons.OK, MessageBoxIcon.Error);
              LogQueue.Enqueue($"[IBFS API][Func] CancelOrder Error, 輸入無效參數, 下單返回值為0 (Invalid input parameter)");
            }
            else
            {
              LogQueue.Enqueue($"[IBFS API][Func] CancelOrder Return:{result}");
            }
          }
          catch (Exception exc)
          {
            MessageBox.Show("[IBFS API][Func] CancelOrder Exception:" + exc.Message);
            LogQueue.Enqueue("[IBFS API][Func] CancelOrder Exception:" + exc.Message);
          }
        }
      }

      if (!cancelAll)
      {
        LogQueue.Enqueue("[IBFSAPI Tester] 全部刪單(CancelAllOrder)提示: 當前沒有需要刪的單。");
      }
    }

    /// <summary>
    /// Sends a quantity-reduction request for the order in the order ID box. An empty or unparsable
    /// quantity box sends 0. The time-in-force combo's value is passed in the trading-session
    /// position of ReduceQtyOrder2. Only a 0 return is reported; other return values are not logged
    /// here.
    /// </summary>
    private void btnReduceQtyOrder_Click(object sender, EventArgs e)
    {
      var udd = "";
      var qty = 0;
      var order_id = "";
      var order_type = "";
      var trading_session = "";

      if (!string.IsNullOrEmpty(txtUDD.Text))
        udd = txtUDD.Text;
      if (txtOrderQty.TextLength != 0)
        int.TryParse(txtOrderQty.Text, out qty);
      if (!string.IsNullOrEmpty(txtOrderID.Text))
        order_id = txtOrderID.Text;
      if (cbOrderType.SelectedItem != null)
        order_type = cbOrderType.SelectedItem.ToString().Split('(')[0];
      if (cbTimeInForce.SelectedItem != null)
        trading_session = cbTimeInForce.SelectedItem.ToString().Split('(')[0];
      try
      {
        LogQueue.Enqueue($"[IBFS API][Func] ReduceQtyOrder Udd:{udd}, Qty:{qty}, OrderID:{order_id}, OrderType:{order_type}, TradingSession:{trading_session}");
        var result = IBFS_APILinker.ReduceQtyOrder2(api_handle, udd, qty, order_id, order_type, trading_session);
        if (result == 0)
        {
          MessageBox.Show("輸入無效參數, 下單返回值為0!", "ReduceQtyOrder", MessageBoxButtons.OK, MessageBoxIcon.Error);
          LogQueue.Enqueue($"[IBFS API][Func] ReduceQtyOrder Error, 輸入無效參數, 下單返回值為0 (Invalid input parameter)");
        }
      }
      catch (Exception exc)
      {
        MessageBox.Show("[IBFS API][Func] ReduceQtyOrder Exception:" + exc.Message);
        LogQueue.Enqueue("[IBFS API][Func] ReduceQtyOrder Exception:" + exc.Message);
      }
    }

    /// <summary>
    /// Sends a price change for the order in the order ID box, along with the order type, time in
    /// force and stop price. Price and stop price stay 0.0 when their boxes are empty or fail to
    /// parse. As in the reduce handler, the time-in-force combo fills the trading-session argument.
    /// </summary>
    private void btnChangePriceOrder_Click(object sender, EventArgs e)
    {
      var udd = "";
      var price = 0.0;
      var order_id = "";
      var order_type = "";
      var trading_session = "";
      var stop_price = 0.0;

      if (!string.IsNullOrEmpty(txtUDD.Text))
        udd = txtUDD.Text;
      if (txtPrice.TextLength != 0)
        double.TryParse(txtPrice.Text, out price);
      if (!string.IsNullOrEmpty(txtOrderID.Text))
        order_id = txtOrderID.Text;
      if (cbOrderType.SelectedItem != null)
        order_type = cbOrderType.SelectedItem.ToString().Split('(')[0];
      if (cbTimeInForce.SelectedItem != null)
        trading_session = cbTimeInForce.SelectedItem.ToString().Split('(')[0];
      if (txtStopPrice.TextLength != 0)
        double.TryParse(txtStopPrice.Text, out stop_price);
      try
      {
        LogQueue.Enqueue($"[IBFS API][Func] ChangePriceOrder Udd:{udd}, Price:{price}, OrderID:{order_id}, OrderType:{order_type} TimeInForce:{trading_session}, StopPrice:{stop_price}");
        var result = IBFS_APILinker.ChangePriceOrder2(api_handle, udd, price, order_id, order_type, trading_session, stop_price);
        if (result == 0)
        {
          MessageBox.Show("輸入無效參數, 下單返回值為0!", "ChangePriceOrder", MessageBoxButtons.OK, MessageBoxIcon.Error);
          LogQueue.Enqueue($"[IBFS API][Func] ChangePriceOrder2 Error, 輸入無效參數, 下單返回值為0 (Invalid input parameter)");
        }
      }
      catch (Exception exc)
      {
        MessageBox.Show("[IBFS API][Func] ChangePriceOrder2 Exception:" + exc.Message);
        LogQueue.Enqueue("[IBFS API][Func] ChangePriceOrder2 Exception:" + exc.Message);
      }
    }
    #endregion

    #region 資訊請求
    /// <summary>
    /// Asks the API to replay past orders from the given start time. The begin-time text is passed
    /// exactly as typed. Each numeric option comes from the digits before '(' in its combo:
    /// "2(xyz)" gives 2, and an item with no numeric prefix or no selection gives 0.
    /// </summary>
    private void btnRecover_Click(object sender, EventArgs e)
    {
      var start_time = string.Empty;
      var recover_type = 0;
      var recover_market = 0;
      var recover_session = 0;

      if (!string.IsNullOrEmpty(txtRecoverBeginTime.Text))
        start_time = txtRecoverBeginTime.Text;
      if (cbRecoverType.SelectedItem != null)
        int.TryParse(cbRecoverType.SelectedItem.ToString().Split('(')[0], out recover_type);
      if (cbRecoverMarket.SelectedItem != null)
        int.TryParse(cbRecoverMarket.SelectedItem.ToString().Split('(')[0], out recover_market);
      if (cbRecoverSession.SelectedItem != null)
        int.TryParse(cbRecoverSession.SelectedItem.ToString().Split('(')[0], out recover_session);

      // The queued order responses are dropped here before the grid is cleared for the replayed
      // orders.
      while (!OrderQueue.IsEmpty)
      {
        OrderResponse response;
        OrderQueue.TryDequeue(out response);
      }
      // Clearing on the UI thread before Recover is called means no old rows are left to mix with
      // the replayed orders.
      OrderDataGridView.Rows.Clear();

      try
      {
        LogQueue.Enqueue($"[IBFS API][Func] Recover BeginTime:{start_time}, RecoverType:{recover_type}, RecoverMarket:{recover_market}, RecoverSession:{recover_session}");
        var result = IBFS_APILinker.Recover(api_handle, start_time, recover_type, recover_market, recover_session);
        LogQueue.Enqueue($"[IBFS API][Func] Recover Return:{result}");
      }
      catch (Exception exc)
      {
        MessageBox.Show("[IBFS API][Func] Recover Exception:" + exc.Message);
        LogQueue.Enqueue("[IBFS API][Func] Recover Exception:" + exc.Message);
      }
    }

    /// <summary>
    /// Requests the domestic futures commodity list. Results are delivered to the
    /// cbOnGetFutureCommodityResponse delegate, not through the return value, which is only logged.
    /// The reload checkbox is passed straight to the API.
    /// </summary>
    private void btnGetCommodityF_Click(object sender, EventArgs e)
    {
      var isReload = checkBoxGetCommodityReload.Checked;
      try
      {
        LogQueue.Enqueue($"[IBFS API][Func] GetFutureCommodityList IsReolad:{isReload}");
        var result = IBFS_APILinker.GetFutureCommodityList(api_handle, cbOnGetFutureCommodityResponse, isReload);
        LogQueue.Enqueue($"[IBFS API][Func] GetFutureCommodityList Return:{result}");
      }
      catch (Exception exc)
      {
        MessageBox.Show("[IBFS API][Func] Recover Exception:" + exc.Message);
        LogQueue.Enqueue("[IBFS API][Func] Recover Exception:" + exc.Message);
      }
    }

    /// <summary>
    /// Same flow as the domestic list, with an exchange code taken from the text before '(' in the
    /// exchange combo, or "" when nothing is selected.
    /// </summary>
    private void btnGetCommodityOF_Click(object sender, EventArgs e)
    {
      var isReload = checkBoxGetCommodityReload.Checked;
      var exchange = string.Empty;
      if (cbGetCommodityExchange.SelectedItem != null)
        exchange = cbGetCommodityExchange.SelectedItem.ToString().Split('(')[0];
      try
      {
        LogQueue.Enqueue($"[IBFS API][Func] GetOverSeaFutureCommodityList Exchange:{exchange}, IsReolad:{isReload}");
        var result = IBFS_APILinker.GetOverSeaFutureCommodityList(api_handle, exchange, cbOnGetOverSeaFutureCommodityResponse, isReload);
        LogQueue.Enqueue($"[IBFS API][Func] GetOverSeaFutureCommodityList Return:{result}");
      }
      catch (Exception exc)
      {
        MessageBox.Show("[IBFS API][Func] Recover Exception:" + exc.Message);
        LogQueue.Enqueue("[IBFS API][Func] Recover Exception:" + exc.Message);
      }
    }
    #endregion

    #region 帳務功能類請求
    /// <summary>
    /// Builds an account query from the selected tab and parameter combos and runs it on a
    /// background thread, so the API call does not block the form.
    /// </summary>
    private void btnAccountQueryButton_Click(object sender, EventArgs e)
    {
      // The button is disabled here so the same query cannot be started again while this one is
      // running.
      AccountQueryButton.Enabled = false;
      AccountQueryExecute executeData = new AccountQueryExecute();
      // The tab index is offset by one to pick the query kind, so the tab order must match the
      // enum's numeric values. For example, the third tab (index 2) gives kind value 3.
      var accountQueryKindIndex = TabControlAccountQuery.SelectedIndex + 1;
      executeData.Kind = (AccountQueryKind)accountQueryKindIndex;
      if (AccountQueryAccountComboBox.SelectedItem == null)
      {
        executeData.Account = "";
      }
      else
      {
        executeData.Account = AccountQueryAccountComboBox.SelectedItem.ToString();
      }
      // Each label is cut at the full-width colon '：', so a label "X：" gives the column name "X",
      // which is used only in the log line.
      executeData.Parameter1ColumnName = Parameter1Label.Text.Split('：')[0];
      executeData.Parameter2ColumnName = Parameter2Label.Text.Split('：')[0];
      executeData.Parameter3ColumnName = Parameter3Label.Text.Split('：')[0];
      // A parameter is set only when an item of its combo is chosen. Otherwise it keeps its default
      // value in AccountQueryExecute.
      if (Parameter1ComboBox.SelectedItem != null)
        executeData.Parameter1 = Parameter1ComboBox.SelectedItem.ToString().Split('(')[0];
      if (Parameter2ComboBox.SelectedItem != null)
        executeData.Parameter2 = Parameter2ComboBox.SelectedItem.ToString().Split('(')[0];
      if (Parameter3ComboBox.SelectedItem != null)
        executeData.Parameter3 = Parameter3ComboBox.SelectedItem.ToString().Split('(')[0];

      Thread thread = new Thread(AccountingQueryThread);
      thread.Priority = ThreadPriority.Normal;
      // As a background thread it does not keep the process alive when the form closes.
      thread.IsBackground = true;
      thread.Start(executeData);
    }
    #endregion
    #region log區
    private void btnLogClear_Click(object sender, EventArgs e)
    {
      LogRichTextBox.Text = "";
    }
    /// <summary>
    /// Lets the user pick a .pfx certificate, starting in the application's base directory.
    /// Cancelling the dialog leaves the path box unchanged.
    /// </summary>
    private void btnInputCaFilePathAndName_Click(object sender, EventArgs e)
    {
      OpenFileDialog dialog = new OpenFileDialog();
      dialog.Title = "匯入憑證檔案";
      StringBuilder sb = new StringBuilder();
      sb.Append("CertificateFiles(*.pfx)|*.pfx");
      dialog.Filter = sb.ToString();
      dialog.InitialDirectory = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
      DialogResult result = dialog.ShowDialog();
      if (result == DialogResult.OK)
      {
        txtCaFilePathAndName.Text = dialog.FileName;
      }
    }
    #endregion
    #region UI邏輯

    /// <summary>
    /// Undoes the hover highlighting by resetting every hint label to the default text colour. It
    /// runs only while ButtonParameterHint is on, matching btn_MouseMove.
    /// </summary>
    void btn_MouseLeave(object sender, EventArgs e)
    {
      if (ButtonParameterHint)
      {
        labelID.ForeColor = SystemColors.ControlText;
        labelPassword.ForeColor = SystemColors.ControlText;
        labelCaFilePathAndName.ForeColor = SystemColors.ControlText;
        labelCaPassword.ForeColor = SystemColors.ControlText;
        labelUseTestSite.ForeColor = SystemColors.ControlText;
        ToolStripMenuItemSelectAccounts.ForeColor = SystemColors.ControlText;
        labelRecoverBeginTime.ForeColor = SystemColors.ControlText;
        labelRecoverType.ForeColor = SystemColors.ControlText;
        labelRecoverMarket.ForeColor = SystemColors.ControlText;
        labelRecoverSession.ForeColor = SystemColors.ControlText;
        labelGetCommodityReload.ForeColor = SystemColors.ControlText;
        labelGetCommodityExchange.ForeColor = SystemColors.ControlText;
        labelExchange.ForeColor = SystemColors.ControlText;
        labelMarket.ForeColor = SystemColors.ControlText;
        labelSymbol.ForeColor = SystemColors.ControlText;
        labelMaturityMonthYear.ForeColor = SystemColors.ControlText;
        labelOrderType.ForeColor = SystemColors.ControlText;
        labelTimeInForce.ForeColor = SystemColors.ControlText;
        labelTradingSession.ForeColor = SystemColors.ControlText;
        labelPositionEffect.ForeColor = SystemColors.ControlText;
        labelSide.ForeColor = SystemColors.ControlText;
        labelPrice.ForeColor = SystemColors.ControlText;
        labelOrderQty.ForeColor = SystemColors.ControlText;
        labelUDD.ForeColor = SystemColors.ControlText;
        labelStopPrice.ForeColor = SystemColors.ControlText;
        labelOrderID.ForeColor = SystemColors.ControlText;
        labelBillDate.ForeColor = SystemColors.ControlText;
        labelContinuousTime.ForeColor = SystemColors.ControlText;
        labelOrderAccount.ForeColor = SystemColors.ControlText;
      }
    }
    /// <summary>
    /// While ButtonParameterHint is on, colours blue the labels of the inputs that the hovered
    /// button's request reads. The button is identified by its display text, so changing a button's
    /// text without changing the matching branch stops its hint. The sender is cast to Button, so
    /// this handler must only be attached to buttons.
    /// </summary>
    void btn_MouseMove(object sender, MouseEventArgs e)
    {
      if (ButtonParameterHint)
      {
        Button button = (Button)sender;
        Color fontHighLightColor = Color.Blue;
        // Colours are only set here and cleared in btn_MouseLeave, so labels stay blue until the
        // pointer leaves the button.
        if (button.Text == "連線")
        {
          labelID.ForeColor = fontHighLightColor;
          labelPassword.ForeColor = fontHighLightColor;
          labelCaFilePathAndName.ForeColor = fontHighLightColor;
          labelCaPassword.ForeColor = fontHighLightColor;
          labelUseTestSite.ForeColor = fontHighLightColor;
        }
        else if (button.Text == "登入")
        {
          ToolStripMenuItemSelectAccounts.ForeColor = fontHighLightColor;
        }
        else if (button.Text == "回補")
        {
          labelRecoverBeginTime.ForeColor = fontHighLightColor;
          labelRecoverType.ForeColor = fontHighLightColor;
          labelRecoverMarket.ForeColor = fontHighLightColor;
          labelRecoverSession.ForeColor = fontHighLightColor;
        }
        else if (button.Text == "國內期貨商品檔")
        {
          labelGetCommodityReload.ForeColor = fontHighLightColor;
        }
        else if (button.Text == "國外期貨商品檔")
        {
          labelGetCommodityReload.ForeColor = fontHighLightColor;
          labelGetCommodityExchange.ForeColor = fontHighLightColor;
        }
        else if (button.Text == "新單")
        {
          labelExchange.ForeColor = fontHighLightColor;
          labelMarket.ForeColor = fontHighLightColor;
          labelSymbol.ForeColor = fontHighLightColor;
          labelMaturityMonthYear.ForeColor = fontHighLightColor;
          labelOrderType.ForeColor = fontHighLightColor;
          labelTimeInForce.ForeColor = fontHighLightColor;
          labelTradingSession.ForeColor = fontHighLightColor;
          labelPositionEffect.ForeColor = fontHighLightColor;
          labelSide.ForeColor = fontHighLightColor;
          labelPrice.ForeColor = fontHighLightColor;
          labelOrderQty.ForeColor = fontHighLightColor;
          labelUDD.ForeColor = fontHighLightColor;
          labelStopPrice.ForeColor = fontHighLightColor;
          labelBillDate.ForeColor = fontHighLightColor;
          labelOrderAccount.ForeColor = fontHighLightColor;
        }
        else if (button.Text == "減量")
        {
          labelOrderType.ForeColor = fontHighLightColor;
          labelTimeInForce.ForeColor = fontHighLightColor;
          labelUDD.ForeColor = fontHighLightColor;
          labelOrderID.ForeColor = fontHighLightColor;
          labelOrderQty.ForeColor = fontHighLightColor;
        }
        else if (button.Text == "改價")
        {
          labelOrderType.ForeColor = fontHighLightColor;
          labelTimeInForce.ForeColor = fontHighLightColor;
          labelUDD.ForeColor = fontHighLightColor;
          labelOrderID.ForeColor = fontHighLightColor;
          labelPrice.ForeColor = fontHighLightColor;
          labelStopPrice.ForeColor = fontHighLightColor;
        }
        else if (button.Text == "刪單")
        {
          labelUDD.ForeColor = fontHighLightColor;
          labelOrderID.ForeColor = fontHighLightColor;
        }
        else if (button.Text == "連續新單")
        {
          labelExchange.ForeColor = fontHighLightColor;
          labelMarket.ForeColor = fontHighLightColor;
          labelSymbol.ForeColor = fontHighLightColor;
          labelMaturityMonthYear.ForeColor = fontHighLightColor;
          labelOrderType.ForeColor = fontHighLightColor;
          labelTimeInForce.ForeColor = fontHighLightColor;
          labelTradingSession.ForeColor = fontHighLightColor;
          labelPositionEffect.ForeColor = fontHighLightColor;
          labelSide.ForeColor = fontHighLightColor;
          labelPrice.ForeColor = fontHighLightColor;
          labelOrderQty.ForeColor = fontHighLightColor;
          labelUDD.ForeColor = fontHighLightColor;
          labelStopPrice.ForeColor = fontHighLightColor;
          labelBillDate.ForeColor = fontHighLightColor;
          labelContinuousTime.ForeColor = fontHighLightColor;
          labelOrderAccount.ForeColor = fontHighLightColor;
        }
        else if (button.Text == "全部刪單")
        {
          labelOrderAccount.ForeColor = fontHighLightColor;
        }
      }
    }

    /// <summary>
    /// Lets the user add a value to a combo box by picking its "..." item. The typed text is
    /// inserted just before "..." and selected.
    /// </summary>
    private void AddItem_SelectedIndexChanged(object sender, EventArgs e)
    {
      var control = sender as ComboBox;
      if (control != null)
      {
        if (control.SelectedItem != null && control.SelectedItem.ToString() == "...")
        {
          // InputBox returns an empty string when cancelled. Both that and the untouched "default"
          // text are ignored, which leaves "..." selected.
          string values = Interaction.InputBox("請依照" + control.Name + "選單欄位\n填入欲新增項目\n附註:括號'('後面內容將不使用", "新增項目", "default", -1, -1);
          if (!string.IsNullOrEmpty(values) && values != "default")
          {
            // "..." is removed and added again so it stays the last item after the new value.
            control.Items.Remove("...");
            control.Items.Add(values);
            control.Items.Add("...");
            // Selecting the new value raises this event again, but the check above stops it
            // because the value is not "...".
            control.SelectedItem = values;
          }
        }
      }
    }

    private void Parameter1ComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
      // The shared handler lets a "..." choice add its value.
      AddItem_SelectedIndexChanged(sender, e);
    }

    #endregion

    #region API基本類請求 Function
    /// <summary>
    /// Disconnects from the API only when a handle was obtained, i.e. api_handle is nonzero. A
    /// disconnect exception is only logged, so closing is never blocked. The log and order writer
    /// threads are aborted afterwards.
    /// </summary>
    private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
    {
      if (api_handle != 0)
        try
        {
          LogQueue.Enqueue("[IBFS API][Func] Disconnect Start");
          IBFS_APILinker.Disconnect(api_handle);
        }
        catch (Exception exc)
        {
          LogQueue.Enqueue("[IBFS API][Func] Disconnect Exception:" + exc.Message);
        }
      WirteLogThread.Abort();
      WriteOrderThread.Abort();
    }

    /// <summary>
    /// Worker-thread body for connecting. It takes a ConnectTaskParameter and calls the blocking
    /// Connect. If Connect throws, isSuccess stays false. The result is then passed to
    /// InvokeConnectTask on the UI thread, and Invoke waits until that runs.
    /// </summary>
    private void ConnectTask(object obj)
    {
      bool isSuccess = false;
      try
      {
        LogQueue.Enqueue("[IBFS API][Func] Connect Start");
        ConnectTaskParameter p = (ConnectTaskParameter)obj;
        isSuccess = IBFS_APILinker.Connect(p.api_handle, p.txtID, p.txtPassword, p.txtCaFilePathAndName, p.txtCaPassword, p.IsTestSite);
        LogQueue.Enqueue($"[IBFS API][Func] Connect Complete, Retrun:{isSuccess}");
      }
      catch (Exception exc)
      {
        LogQueue.Enqueue("[IBFS API][Func] Connect Exception:" + exc.Message);
      }

      if (InvokeRequired)
      {
        Invoke_ConnectTask d = new Invoke_ConnectTask(InvokeConnectTask);
        this.Invoke(d, new object[] { isSuccess });
      }
      else
      {
        InvokeConnectTask(isSuccess);
      }
    }

    /// <summary>
    /// Worker-thread body for logon with a LogonTaskParameter. The return value and any exception
    /// are only logged.
    /// </summary>
    private void LogonTask(object obj)
    {
      try
      {
        LogonTaskParameter p = (LogonTaskParameter)obj;
        LogQueue.Enqueue("[IBFS API][Func] Logon Start AccountKind:" + p.AccountKind + ", AccountNo:" + p.AccountNo);
        var result = IBFS_APILinker.Logon(p.api_handle, p.AccountKind, p.AccountNo);
        LogQueue.Enqueue($"[IBFS API][Func] Logon Complete, Retrun:{result}");
      }
      catch (Exception exc)
      {
        LogQueue.Enqueue("[IBFS API][Func] Logon Exception:" + exc.Message);
      }

    }
    /// <summary>
    /// Sends the chosen account query. Kinds 1, 3 and 4 send Parameter1, kind 2 sends no
    /// parameters, and kind 5 sends all three. A kind outside these five sends nothing. The return
    /// value of AccountQuery is not checked, and exceptions are only logged.
    /// </summary>
    private void AccountingQueryThread(object obj)
    {
      AccountQueryExecute execute = (AccountQueryExecute)obj;
      try
      {
        if (execute.Kind == AccountQueryKind.IBF_O_01)
        {
          LogQueue.Enqueue($"[IBFS API][Func] Request AccountingQueryKind:1, {execute.Parameter1ColumnName}:{execute.Parameter1}");
          // The kind passed here is the enum case being tested. Unused parameters are sent as empty
          // strings.
          IBFS_APILinker.AccountQuery(api_handle, (int)AccountQueryKind.IBF_O_01, execute.Account, execute.Parameter1, string.Empty, string.Empty);
        }
        if (execute.Kind == AccountQueryKind.IBF_O_02)
        {
          LogQueue.Enqueue("[IBFS API][Func] Request AccountingQueryKind:2");
          IBFS_APILinker.AccountQuery(api_handle, (int)AccountQueryKind.IBF_O_02, execute.Account, string.Empty, string.Empty, string.Empty);
        }
        if (execute.Kind == AccountQueryKind.IBF_O_03)
        {
          LogQueue.Enqueue($"[IBFS API][Func] Request AccountingQueryKind:3, {execute.Parameter1ColumnName}:{execute.Parameter1}");
          IBFS_APILinker.AccountQuery(api_handle, (int)AccountQueryKind.IBF_O_03, execute.Account, execute.Parameter1, string.Empty, string.Empty);
        }
        if (execute.Kind == AccountQueryKind.IBF_O_04)
        {
          LogQueue.Enqueue($"[IBFS API][Func] Request AccountingQueryKind:4, {execute.Parameter1ColumnName}:{execute.Parameter1}");
          IBFS_APILinker.AccountQuery(api_handle, (int)AccountQueryKind.IBF_O_04, execute.Account, execute.Parameter1, string.Empty, string.Empty);
        }
        if (execute.Kind == AccountQueryKind.IBF_O_05)
        {
          LogQueue.Enqueue($"[IBFS API][Func] Request AccountingQueryKind:5, {execute.Parameter1ColumnName}:{execute.Parameter1}, {execute.Parameter2ColumnName}:{execute.Parameter2}, {execute.Parameter3ColumnName}:{execute.Parameter3}");
          IBFS_APILinker.AccountQuery(api_handle, (int)AccountQueryKind.IBF_O_05, execute.Account, execute.Parameter1, execute.Parameter2, execute.Parameter3);
        }
      }
      catch (Exception exc)
      {
        LogQueue.Enqueue("[IBFS API][Func] Request 執行錯誤 exc:" + exc.Message);
      }
    }
    #endregion

    #region API基本類請求 Invoke
    /// <summary>
    /// Runs on the UI thread after a connect attempt. After a successful connect it empties the
    /// pending order queue, every result grid and both sum text boxes, so data from an earlier
    /// session does not mix with the new one. After a failed attempt nothing is cleared.
    /// </summary>
    void InvokeConnectTask(bool isSuccess)
    {
      if (isSuccess)
      {
        while (!OrderQueue.IsEmpty)
        {
          OrderResponse response;
          OrderQueue.TryDequeue(out response);
        }
        OrderDataGridView.Rows.Clear();
        DataGridView_417_Sipo.Rows.Clear();
        DataGridView_417_Sipous.Rows.Clear();
        DataGridView_417_Supo.Rows.Clear();
        DataGridView_417_Supous.Rows.Clear();
        DataGridView_418.Rows.Clear();
        DataGridView_Foriegn_03.Rows.Clear();
        DataGridView_Foriegn_04.Rows.Clear();
        DataGridView_419_Portfolio.Rows.Clear();
        TextBox_417_munetcsum.Text = "";
        TextBox_417_munetsum.Text = "";
      }
    }
    #endregion

    #region API基本類回覆 Callback
    /// <summary>
    /// 附註(官方註解) : This callback is dedicated to the IBF calling Connect(). It happens after the session has logged on or FAILED to logon.
    /// </summary>
    /// <param name="handle"></param>
    /// <param name="isSuccess"></param>
    /// <param name="message"></param>
    private void OnConnectResponse(int handle, bool isSuccess, string message)
    {
      // Callbacks may arrive on an API thread, so the response is wrapped and passed to
      // InvokeOnConnectResponse on the UI thread before any control is read.
      try
      {
        LogQueue.Enqueue($"[IBFS API][Callback] OnConnectResponse handle:{handle}, isSuccess:{isSuccess}, message:{message}");
        ConnectResponse response = new ConnectResponse(isSuccess, message);
        if (InvokeRequired)
        {
          Invoke_ConnectResponse d = new Invoke_ConnectResponse(InvokeOnConnectResponse);
          this.Invoke(d, new object[] { response });
        }
        else
        {
          InvokeOnConnectResponse(response);
        }
      }
      catch (Exception exc)
      {
        MessageBox.Show(exc.Message);
      }
    }

    /// <summary>
    /// On success, saves the entered user ID, password, certificate path and certificate password
    /// to the application settings, so they are saved only after a successful connect. On failure,
    /// shows the API's message instead.
    /// </summary>
    private void InvokeOnConnectResponse(ConnectResponse connectResponse)
    {
      try
      {
        if (connectResponse.IsSuccess)
        {
          LogQueue.Enqueue("[IBFSAPI Tester] 連線成功!");
          Properties.Settings.Default.UserID = txtID.Text;
          Properties.Settings.Default.UserPassword = txtPassword.Text;
          Properties.Settings.Default.CertFile = txtCaFilePathAndName.Text;
          Properties.Settings.Default.CertPassword = txtCaPassword.Text;
          Properties.Settings.Default.Save();
        }
        else
        {
          MessageBox.Show(connectResponse.Message);
        }
      }
      catch (Exception exc)
      {
        MessageBox.Show(exc.Message);
      }
    }

    /// <summary>
    /// 附註(官方註解) : This callback is dedicated to responding the user for account request. It happens if Connect was successful,
    /// during the initial Logon process, and after each call to Logon().
    /// </summary>
    /// <param name="handle"></param>
    /// <param name="index"></param>
    /// <param name="accountKind"></param>
    /// <param name="accountNo"></param>
    /// <param name="message"></param>
    private void OnGetAccountResponse(int handle, int index, string accountKind, string accountNo, string message)
    {
      // Marshals each account callback to the UI thread in the same way as OnConnectResponse.
      // Errors are shown in a message box.
      try
      {
        LogQueue.Enqueue($"[IBFS API][Callback] OnGetAccountResponse handle:{handle}, index:{index}, accountKind:{accountKind}, accountNo:{accountNo}, message:{message}");
        GetAccountResponse response = new GetAccountResponse(index, accountKind, accountNo, message);

        if (InvokeRequired)
        {
          Invoke_GetAccountRepsonse d = new Invoke_GetAccountRepsonse(InvokeOnGetAccountResponse);
          this.Invoke(d, new object[] { response });
        }
        else
        {
          InvokeOnGetAccountResponse(response);
        }
      }
      catch (Exception exc)
      {
        MessageBox.Show(exc.Message);
      }
    }

    /// <summary>
    /// An index of -1 ends a round of account callbacks. The menu is then rebuilt from everything
    /// collected in GetAccountList, with a "..." item added last. The list is cleared afterwards so
    /// the next round starts empty. Any other index adds one formatted account entry to
    /// GetAccountList.
    /// </summary>
    private void InvokeOnGetAccountResponse(GetAccountResponse response)
    {
      try
      {
        if (response.Index == -1)
        {
          ToolStripMenuItemSelectAccounts.DropDownItems.Clear();
          foreach (var account in GetAccountList)
          {
            var accountItem = new ToolStripMenuItem();
            accountItem.CheckOnClick = true;
            accountItem.Name = "";
            accountItem.Size = new Size(180, 22);
            accountItem.Text = account.Value;
            ToolStripMenuItemSelectAccounts.DropDownItems.Add(accountItem);
          }
          //多塞一個"..."
          var addAccount = new ToolStripMenuItem();
          addAccount.CheckOnClick = true;
          addAccount.Name = "...";
          addAccount.Size = new Size(180, 22);
          addAccount.Text = "...";
          ToolStripMenuItemSelectAccounts.DropDownItems.Add(addAccount);

          // Clearing after the menu is built means a new logon round does not show stale accounts.
          GetAccountList.Clear();
          ToolStripMenuItemSelectAccounts.Text = "選擇帳號";
          LogQueue.Enqueue("[IBFSAPI Tester] 已取得帳號，請選擇帳號!");
        }
        else
        {
          Dictionary<string, string> dics = new Dictionary<string, string>();
          // The message is read as comma-separated "Key:Value" pairs. A part without a colon is
          // skipped. Only the text between the first and second colon is kept, so "T:10:30" stores
          // "10". A repeated key makes Add throw, and that exception is shown by the catch below.
          string[] pairs = response.Message.Split(',');
          foreach (var item in pairs)
          {
            string[] kv = item.Split(':');
            if (kv.Length < 2) continue;
            string key = kv[0];
            string value = kv[1];
            dics.Add(key, value);
          }

          dics.TryGetValue("RiskType", out string RiskType);
          dics.TryGetValue("CustomerName", out string CustomerName);
          // A missing field becomes "" so the entry below never contains "null".
          RiskType = RiskType ?? "";
          CustomerName = CustomerName ?? "";

          string category = string.Empty; 
          // Kind "F" is tagged (內期), "OF" is tagged (外期), and any other kind gets no tag. For
          // example, kind "F", account "123" and name "X" produce "F(內期),123,X".
          if (response.AccountKind == "F")
          {
            category = "(內期)";
          }
          else if (response.AccountKind == "OF")
          {
            category = "(外期)";
          }

          //彙整
          GetAccountList.TryAdd(response.Index, response.AccountKind + category + "," + response.AccountNo + "," + CustomerName);
        }
      }
      catch (Exception exc)
      {
        MessageBox.Show(exc.Message);
      }
    }

    #endregion
  }
}
