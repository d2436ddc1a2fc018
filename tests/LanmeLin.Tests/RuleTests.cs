/*
 * Checks the rules that the form's jobs rest on, mostly by calling the helpers directly. Where a
 * rule is only visible through the form, it feeds the form's handlers through FormDriver and reads
 * the grid, log and message boxes.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using IBFS_API;
using Newtonsoft.Json;
using Xunit;

namespace LanmeLin.Tests
{
    /// <summary>The rules that the jobs rest on: formatting, parsing, cancel-all's choice, logon's checks.</summary>
    public class RuleTests
    {
        [Theory]
        [InlineData("1234567.5000", "1,234,567.5")]
        [InlineData("100", "100")]
        [InlineData("abc", "abc")]
        public void ThousandsPoint_GroupsTrimsTrailingZerosAndLeavesTextThatIsNoNumber(string raw, string shown)
        {
            // For example, "1234567.5000" is grouped to "1,234,567.5" with its trailing zeros
            // dropped, "100" is left as it is, and text that is not a number is returned
            // unchanged.
            var attribute = new ThousandsPointAlterStringAttribute(
                ThousandsPointAlterStringAttribute.DecimalPlacesKind.RemoveAllInvalidZeros);
            Assert.Equal(shown, attribute.GetAlterString(raw));
        }

        [Fact]
        public void DescriptionText_FallsBackToTheMemberName()
        {
            Assert.Equal("帳號", OrderEnum.Account.GetDescriptionText());
            // A member with no description text gives its own name.
            Assert.Equal("Default", AccountQueryKind.Default.GetDescriptionText());
        }

        [Fact]
        public void OrderReport_MissingKeysStayEmptyAndValuesMayHoldColonsAndCommas()
        {
            // The report is a list of key=value pairs split on "|". Colons and commas inside a
            // value survive, an unknown key is ignored, and a missing number stays 0.
            var report = IBFS_APILinker.PraseOrderResponse(7,
                "OrderID=00009|Time=09:15:30.123|ErrMsg=價格錯誤,請重試: tick|Unknown=1|LeavesQty=3|Price=17500.5");
            Assert.Equal("00009", report.OrderID);
            Assert.Equal("09:15:30.123", report.Time);
            Assert.Equal("價格錯誤,請重試: tick", report.ErrMsg);
            Assert.Equal(3, report.LeavesQty);
            Assert.Equal(17500.5, report.Price);
            Assert.Equal(0, report.OrderQty);
            var row = new OrderData(report);
            // String fields missing from the report become "" in OrderData.
            Assert.Equal("", row.Account);
            Assert.Equal("", row.OrderStatus);
        }

        [Fact]
        public void QueryReply_IsReadFromTheJsonInsideResponseDataAndANonZeroResultShowsRed()
        {
            var inner = "{\"result\":\"7\",\"message\":\"無資料\",\"list\":[{\"cur\":\"NTD\",\"equity\":\"1234\"}]}";
            // The query JSON is itself a string inside response_data, so it is parsed a second
            // time.
            var envelope = JsonConvert.SerializeObject(new { response_data = inner });
            Assert.Equal("NTD", AccountQueryFactory.prase_ZALREREX_O_02(envelope).list[0].cur);
            FormDriver.Run(ui =>
            {
                // Result code 7 turns the text red, but the list is still put into the grid with
                // grouping.
                ui.Call("OnAccountQueryResponse", 1, 2, true, envelope, "9400012");
                var result = ui.Get<Label>("AccountQueryResult");
                Assert.StartsWith("查詢結果: 代號7/ 無資料.", result.Text);
                Assert.Equal(Color.Red, result.ForeColor);
                Assert.Equal("1,234", ui.Get<DataGridView>("DataGridView_418").Rows[0].Cells["equity"].Value);
            });
        }

        [Fact]
        public void CancelAll_LeavesCanceledExpiredEmptyOtherAccountAndZeroOrders()
        {
            FormDriver.Run(ui =>
            {
                var account = ui.Get<ComboBox>("cbOrderAccount");
                // The account is put into the combo directly, with no logon.
                account.Items.Add("9400012");
                account.SelectedIndex = 0;
                // Of these reports only 00001 and 00006 are cancelled. 00002 and 00003 each have a
                // Canceled or Expired report, whatever its position; 00004 has no quantity left;
                // 00005 belongs to another account; 00000 is skipped as well.
                foreach (var report in new[]
                {
                    "OrderID=00001|OrderStatus=New|LeavesQty=2|Account=9400012",
                    "OrderID=00002|OrderStatus=New|LeavesQty=2|Account=9400012",
                    "OrderID=00002|OrderStatus=Canceled|LeavesQty=0|Account=9400012",
                    "OrderID=00003|OrderStatus=Expired|LeavesQty=0|Account=9400012",
                    "OrderID=00003|OrderStatus=New|LeavesQty=4|Account=9400012",
                    "OrderID=00004|OrderStatus=Replaced|LeavesQty=0|Account=9400012",
                    "OrderID=00005|OrderStatus=New|LeavesQty=3|Account=9400013",
                    "OrderID=00000|OrderStatus=New|LeavesQty=1|Account=9400012",
                    "OrderID=00006|OrderStatus=New|LeavesQty=5|Account=9400012",
                    "OrderID=00006|OrderStatus=PartiallyFilled|LeavesQty=2|Account=9400012",
                })
                    ui.Call("InvokeWriteOrder", IBFS_APILinker.PraseOrderResponse(1, report));

                ui.Click("btnCancelAllOrder");
                // Without a connection both cancels are logged as errors, but both are still
                // tried.
                ui.WaitForLog("CancelOrder Error", 2);
                Assert.Equal(2, FormDriver.Occurrences(ui.Log, "Udd:AutoCancelAll"));
                Assert.Contains("Udd:AutoCancelAll, OrderID:00001", ui.Log);
                Assert.Contains("Udd:AutoCancelAll, OrderID:00006", ui.Log);
            });
        }

        [Fact]
        public void Logon_RefusesNoAccountAndTwoMarketsAndShowsTheApisRefusal()
        {
            FormDriver.Run(ui =>
            {
                ui.Connect();
                ui.Click("btnLogon");
                ui.WaitForLog("Logon錯誤 登入帳號為空");
                // One F and one OF account are in different markets, so logon is refused before
                // "Logon Start" is logged.
                ui.AccountItem("9400012").Checked = true;
                ui.AccountItem("9400088").Checked = true;
                ui.Click("btnLogon");
                ui.WaitForLog("Logon錯誤 登入帳號必須是同一市場");
                Assert.Contains("登入帳號必須是同一市場", ui.Boxes);
                Assert.DoesNotContain("Logon Start", ui.Log);

                ui.AccountItem("9400012").Checked = false;
                ui.AccountItem("9400088").Checked = false;
                // An account added by hand passes the form's own checks; the API's refusal is then
                // shown as the second box.
                ui.AddAccountByHand("F,9400099");
                ui.Click("btnLogon");
                ui.WaitFor(() => ui.Boxes.Count == 2);
                Assert.Equal("帳號9400099不屬於此連線或類別F", ui.Boxes[1]);
            });
        }

        [Fact]
        public void Connect_ShowsTheFailureAndSavesNothing()
        {
            // "kept" must survive, since a failed connect saves nothing.
            Properties.Settings.Default.UserID = "kept";
            FormDriver.Run(ui =>
            {
                ui.Type("txtID", "A123456789");
                // An empty password makes the connect fail with a single refusal box.
                ui.Type("txtPassword", "");
                ui.Click("btnConnect");
                ui.WaitForLog("Connect Complete, Retrun:False");
                Assert.Equal(new[] { "登入ID或密碼為空" }, ui.Boxes);
                Assert.Equal("kept", Properties.Settings.Default.UserID);
            });
        }
    }
}
