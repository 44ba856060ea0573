using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace PubWShopFunc.Tests
{
    /// <summary>
    /// The order delivery dialog under Xvfb against the mall stand-in, driven by its own keys.
    /// </summary>
    public class FrmWOrderExpressTests
    {
        /// <summary>
        /// The same shop id goes both to each order request and to the WShopRequest the dialog is
        /// built with.
        /// </summary>
        private const string Shop = "1001";

        [Fact]
        [Obsolete("Drives FrmWOrderExpress, which the library marks obsolete.")]
        public void ConfirmSavesTheChosenCourierAndTrackingNumber()
        {
            var saved = RunDialog(Order("W1004"), form =>
            {
                Press(form, Keys.F2);
                // The asserts below tie index 1 of this courier list to company 12 and its name.
                Field<ComboBox>(form, "cboBoxDeliveryType1").SelectedIndex = 1;
                Press(form, Keys.F5);
                Field<TextBox>(form, "txtBoxExpressNo").Text = "ZT100";
                Press(form, Keys.Enter);
            });

            Assert.Equal(1, saved.delivery_type);
            Assert.Equal(12L, saved.express_company);
            Assert.Equal("中通快递", saved.other_express_company_name);
            Assert.Equal("ZT100", saved.other_express_no);
            Assert.Equal("1", saved.transmissionStatus);
            var express = MallStandIn.State()["orders"].First(o => (string)o["orderno"] == "W1004")["express"];
            Assert.Equal(12, (int)express["express_company"]);
            Assert.Equal("ZT100", (string)express["express_no"]);
        }

        [Fact]
        [Obsolete("Drives FrmWOrderExpress, which the library marks obsolete.")]
        public void StaffChoiceCarriesTheStaffNameAndPhone()
        {
            var saved = RunDialog(Order("W1005"), form =>
            {
                Press(form, Keys.F3);
                // After F3, index 1 of the staff list gives staff 2 with that staff member's name
                // and phone in the request.
                Field<ComboBox>(form, "cboBoxDeliveryType2").SelectedIndex = 1;
                Press(form, Keys.Enter);
            });

            Assert.Equal(2, saved.delivery_type);
            Assert.Equal(2L, saved.delivery_man);
            Assert.Equal("王五", saved.delivery_man_name);
            Assert.Equal("13900000002", saved.delivery_tel);
        }

        [Fact]
        [Obsolete("Drives FrmWOrderExpress, which the library marks obsolete.")]
        public void ConfirmWithNoCourierOrStaffChosenSavesNothingAndStaysOpen()
        {
            var order = Order("W1006");
            var open = false;
            var saved = RunDialog(order, form =>
            {
                Field<ComboBox>(form, "cboBoxDeliveryType1").SelectedIndex = -1;
                // PerformClick on btnOK is used here, with each list cleared to -1 first, so
                // neither the courier path nor the staff path has a choice.
                Field<Button>(form, "btnOK").PerformClick();
                Press(form, Keys.F3);
                Field<ComboBox>(form, "cboBoxDeliveryType2").SelectedIndex = -1;
                Field<Button>(form, "btnOK").PerformClick();
                // This is read before Escape, because Escape closes the dialog; None means neither
                // click closed it.
                open = form.DialogResult == DialogResult.None;
                Press(form, Keys.Escape);
            });

            Assert.True(open);
            Assert.Null(saved);
            // The order object passed in is left with isotherexpress at 0.
            Assert.Equal(0, order.isotherexpress);
        }

        [Fact]
        [Obsolete("Drives FrmWOrderExpress, which the library marks obsolete.")]
        public void WithoutAnOrderTheDialogOpensAndSavesNothing()
        {
            var saved = RunDialog(null, form =>
            {
                // With a null order, Enter must neither raise the event nor throw, since any
                // exception fails RunDialog.
                Press(form, Keys.Enter);
                Press(form, Keys.Escape);
            });

            Assert.Null(saved);
        }

        private static UpdateOrderDeliverRequest Order(string orderno)
        {
            return new UpdateOrderDeliverRequest(Shop) { orderno = orderno };
        }

        /// <summary>
        /// Shows the dialog for the order as a POS does, runs the steps once it is shown, closes
        /// each message box as a user would, and gives the request that EventUpdateOrderDeliver
        /// raised (null if none).
        /// </summary>
        [Obsolete("Drives FrmWOrderExpress, which the library marks obsolete.")]
        private static UpdateOrderDeliverRequest RunDialog(UpdateOrderDeliverRequest order, Action<Form> steps)
        {
            // These are written on the UI thread and read only after Join returns.
            UpdateOrderDeliverRequest saved = null;
            Exception failure = null;
            var ui = new Thread(() =>
            {
                // Exceptions thrown in the form's event handlers go to this handler instead of
                // escaping, and are recorded so Assert.Null(failure) fails the test.
                ThreadExceptionEventHandler record = (sender, e) => failure = e.Exception;
                Application.ThreadException += record;
                try
                {
                    using (var form = new FrmWOrderExpress("POS", new WShopRequest(Shop, null), order))
                    using (var boxes = new System.Windows.Forms.Timer { Interval = 200 })
                    {
                        // Every 200 ms this closes every open form other than the dialog, so that
                        // no further form opened by the dialog can hold up the run.
                        boxes.Tick += (sender, e) => Application.OpenForms.Cast<Form>().Where(f => f != form).ToList().ForEach(f => f.Close());
                        form.EventUpdateOrderDeliver += request => saved = request;
                        form.Shown += (sender, e) =>
                        {
                            boxes.Start();
                            // BeginInvoke queues the steps to run after Shown returns, once the
                            // dialog's modal loop is running, so ShowDialog only returns when the
                            // steps close the dialog.
                            form.BeginInvoke(new Action(() => steps(form)));
                        };
                        form.ShowDialog();
                    }
                }
                catch (Exception e)
                {
                    failure = e;
                }
                finally
                {
                    Application.ThreadException -= record;
                }
            });
            // Windows Forms needs a single-threaded apartment.
            ui.SetApartmentState(ApartmentState.STA);
            // A background thread keeps a dialog that never closes from holding the test process
            // open after the Join below times out.
            ui.IsBackground = true;
            ui.Start();
            Assert.True(ui.Join(TimeSpan.FromSeconds(60)), "the dialog did not close");
            Assert.Null(failure);
            return saved;
        }

        private static void Press(Form form, Keys key)
        {
            // OnKeyDown is protected, so it is called through reflection; the call still
            // dispatches to the form's own override and raises KeyDown.
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { new KeyEventArgs(key) });
        }

        private static T Field<T>(Form form, string name)
        {
            // Controls are looked up by field name, so a renamed field makes GetField return null
            // and this call throws NullReferenceException.
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }
    }
}
