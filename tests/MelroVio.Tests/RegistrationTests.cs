/*
 * Tests the licence state that the registration dialog keeps through RegData, using a fresh
 * database for each test. LoadDialog runs the form's load handler directly; that handler counts
 * down the demo starts and decides whether the demo button is enabled. After each load, the tests
 * read the stored state back with new RegData().GetReg(). The licence-file test answers the
 * open-file dialog from TestEnv's timer and checks that a refused file leaves the stored state
 * unchanged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GarroVan.Registration;
using MelroVio.Utility;
using PisReg.Utility;
using Xunit;

namespace MelroVio.Tests
{
    /// <summary>
    /// The licence check of the registration dialog, on a fresh database. The dialog's private
    /// handlers are called directly; its dialogs are answered by TestEnv. Run under xvfb.
    /// </summary>
    public class RegistrationTests
    {
        public RegistrationTests()
        {
            TestEnv.NewDatabase();
        }

        private static GarroVan.Forms.Registration LoadDialog()
        {
            var form = new GarroVan.Forms.Registration();
            TestEnv.Click(form, "Registration_Load");
            return form;
        }

        private static bool DemoEnabled(GarroVan.Forms.Registration form)
        {
            return TestEnv.Field<Control>(form, "btnDemo").Enabled;
        }

        [Fact]
        public void FirstStartStoresDemoAndEachLoadCounts()
        {
            // A fresh database starts the countdown at 100.
            Assert.Equal(100, new RegData().GetReg().StartCountDown);

            // Each load takes one start away: 100, then 99, then 98. The first load also stores
            // ValidTo as today + 31 days and status Not_Registrated.
            Assert.True(DemoEnabled(LoadDialog()));
            RegData rd = new RegData().GetReg();
            Assert.Equal(99, rd.StartCountDown);
            Assert.Equal(DateTime.Today.AddDays(31), rd.ValidTo);
            Assert.Equal(RegStatus.Not_Registrated, rd.RegistrationStatus);
            Assert.False(rd.HwChanged());

            LoadDialog();
            Assert.Equal(98, new RegData().GetReg().StartCountDown);
        }

        [Fact]
        public void UsedUpDemoDisablesDemo()
        {
            LoadDialog();
            RegData rd = new RegData().GetReg();
            // A countdown of 0 disables the demo button.
            rd.StartCountDown = 0;
            rd.SetReg();
            Assert.False(DemoEnabled(LoadDialog()));

            // Starts remain here, but a ValidTo of today is already treated as expired. The
            // refused load then leaves the countdown at 50 instead of lowering it.
            rd.StartCountDown = 50;
            rd.ValidTo = DateTime.Today;
            rd.SetReg();
            Assert.False(DemoEnabled(LoadDialog()));
            Assert.Equal(50, new RegData().GetReg().StartCountDown);
        }

        [Fact]
        public void HwChangedWhenStoredIdDiffers()
        {
            RegData rd = new RegData().GetReg();
            // HwChanged compares the stored HwId with the id computed for this machine: the same
            // id gives false, and any other string gives true.
            rd.HwId = new RegAlgorithm().GetHwIdForClientDisplay();
            rd.SetReg();
            Assert.False(new RegData().GetReg().HwChanged());
            rd.HwId = "0000-0000-0000-0000";
            rd.SetReg();
            Assert.True(new RegData().GetReg().HwChanged());
        }

        [Fact]
        public void LicenceFileIsRefused()
        {
            var form = LoadDialog();
            // The whole stored state is captured as text so that any change from the refused file
            // would show up at the end.
            string before = new RegData().GetReg().ToString();
            string lic = Path.Combine(Db.DataDir, "made-up.lic");
            string hwId = new RegAlgorithm().GetHwIdForClientDisplay();
            // The file is written in UTF-16, with the machine id used as both keys. The name read
            // from it appears in the first dialog.
            File.WriteAllText(lic, "<RegEntry><SourceKey>" + hwId + "</SourceKey><RegKey>" + hwId + "</RegKey>"
                + "<ValidFrom>2020-01-01T00:00:00</ValidFrom><ValidTo>2099-12-31T00:00:00</ValidTo>"
                + "<AppUserName>Tvrtka d.o.o.</AppUserName></RegEntry>", System.Text.Encoding.Unicode);

            // The file dialog (a form under Mono): the file name goes into its name box, then Open.
            TestEnv.AnswerDialogs();
            TestEnv.OnDialog = f =>
            {
                var all = new List<Control>();
                // The name box sits nested inside other controls, so the whole control tree is
                // walked with a stack.
                for (var todo = new Stack<Control>(f.Controls.Cast<Control>()); todo.Count > 0;)
                {
                    Control c = todo.Pop();
                    all.Add(c);
                    foreach (Control child in c.Controls) todo.Push(child);
                }
                // The first editable ComboBox is taken; the file-type list is a DropDownList, so
                // it is skipped.
                all.First(c => c.GetType() == typeof(ComboBox) && ((ComboBox)c).DropDownStyle != ComboBoxStyle.DropDownList).Text = lic;
                ((Button)all.First(c => c is Button && c.Text == "Open")).PerformClick();
            };
            TestEnv.Call(form, "CheckRegOnLicFile");

            // Exactly two dialogs appear: the licence details first, then the wrong-key message.
            Assert.Equal(2, TestEnv.Dialogs.Count);
            Assert.Contains("Tvrtka d.o.o.", TestEnv.Dialogs[0]);
            Assert.Contains("Krivi ključ!", TestEnv.Dialogs[1]);
            RegData rd = new RegData().GetReg();
            Assert.Equal(RegStatus.Not_Registrated, rd.RegistrationStatus);
            Assert.Equal(before, rd.ToString());
        }
    }
}
