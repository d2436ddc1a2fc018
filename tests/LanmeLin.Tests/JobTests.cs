using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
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
            Properties.Settings.Default.UserID = "A123456789";
            Properties.Settings.Default.UserPassword = "secret";
            Properties.Settings.Default.CertFile = "cert.pfx";
            Properties.Settings.Default.CertPassword = "certpass";
            FormDriver.Run(ui =>
            {
                Assert.Contains("歡迎使用", ui.Log);
                Assert.Contains("SetLogFile Path:", ui.Log);
                Assert.Matches(@"CreateOrderAPI api_handle:[1-9]\d*", ui.Log);
                Assert.Contains("[IBFS API][Func] SetCallbackFuncs", ui.Log);
                foreach (var name in new[] { "cbExchange", "cbMarket", "cbSide", "cbOrderType", "cbTimeInForce",
                    "cbTradingSession", "cbPositionEffect", "cbRecoverType", "cbRecoverMarket", "cbRecoverSession",
                    "cbGetCommodityExchange", "cbIsTestSite" })
                {
                    var combo = ui.Get<ComboBox>(name);
                    Assert.Equal("...", combo.Items[combo.Items.Count - 1]);
                    Assert.Equal(0, combo.SelectedIndex);
                }
                Assert.Equal(33, ui.Orders.Columns.Count);
                Assert.Equal("Account", ui.Orders.Columns[32].Name);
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
            Properties.Settings.Default.UserID = "";
            FormDriver.Run(ui =>
            {
                ui.Get<ComboBox>("cbIsTestSite").SelectedIndex = 1;
                ui.Connect("B987654321");
                Assert.Contains("連線成功!", ui.Log);
                Assert.Contains("Connect Complete, Retrun:True", ui.Log);
                Assert.Equal("B987654321", Properties.Settings.Default.UserID);
                Assert.Equal("certpass", Properties.Settings.Default.CertPassword);
                var items = ui.Get<ToolStripMenuItem>("ToolStripMenuItemSelectAccounts").DropDownItems
                    .Cast<ToolStripItem>().Select(item => item.Text).ToArray();
                Assert.Equal(new[] { "F(內期),9400012,王小明", "F(內期),9400013,王小明", "OF(外期),9400088,王小明", "..." }, items);
            });
        }

        [Fact]
        public void ImportCertificate_FillsTheCertPathFromTheFileDialog()
        {
            var file = Path.Combine(Path.GetTempPath(), "lanmelin-test.pfx");
            File.WriteAllText(file, "");
            FormDriver.Run(ui =>
            {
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
                menu.ShowDropDown();
                ui.Answers.Enqueue("F,9400099");
                ui.AccountItem("...").Checked = true;
                menu.DropDown.Close(ToolStripDropDownCloseReason.ItemClicked);
                ui.WaitFor(() => menu.DropDownItems.Count == 5);
                Assert.Equal("F,9400099", menu.DropDownItems[3].Text);
                Assert.True(((ToolStripMenuItem)menu.DropDownItems[3]).Checked);
                Assert.Equal("...", menu.DropDownItems[4].Text);
            });
        }
    }
}
