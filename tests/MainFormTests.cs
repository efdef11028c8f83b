/*
 * Drives MainForm through reflection, reading private fields and calling private click handlers by
 * name. A Windows Forms timer answers each message box and records its caption and text, so
 * handlers that show modal boxes can return. A static constructor runs once before any test: it
 * starts the local category master search server and writes the app settings the form reads. Tests
 * run one at a time because they share that server and the config file.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using App.Model;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace App.Tests
{
    public class MainFormTests : IDisposable
    {
        // Caption and text of each message box, answered with its first button: OK or Yes.
        private readonly List<string> messages = new List<string>();
        /// <summary>
        /// This timer ticks on the UI thread only while messages are pumped, for example inside a
        /// message box's modal loop or during DoEvents, which is when boxes need answering.
        /// </summary>
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
        private MainForm form;

        // The settings that the forms read: the category master search stand-in on a free port, an app ID and a rate.
        static MainFormTests()
        {
            // Binding to port 0 makes the system pick a free port; stopping the probe releases
            // that port so the server can bind to it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            CategoryMasterSearch.Program.Start(port);
            var configuration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            // Each key must already exist in the config file, because the indexer returns null for
            // a missing key and reading Value would then throw.
            configuration.AppSettings.Settings[""].Value = "app-1";
            configuration.AppSettings.Settings["wţɹ"].Value = "8";
            configuration.AppSettings.Settings["categoryMasterSearchUrl"].Value = "http://127.0.0.1:" + port + "/categoryMasterSearch";
            // Save writes to the file on disk, which ReadSetting and the form read back later.
            configuration.Save();

            // Mono's RefreshSection keeps appSettings as first read, so its cached configuration is dropped.
            var configSystem = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            configSystem.GetType().GetField("cfg", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(configSystem, null);
        }

        /// <summary>
        /// xUnit creates a new instance for each test, and every test calls Open first, so form is
        /// set by the time this runs.
        /// </summary>
        public void Dispose()
        {
            timer.Dispose();
            form.Dispose();
        }

        /// <summary>
        /// Appending a blank line and choosing the pattern again must leave the same two
        /// categories, so blank lines add no empty item.
        /// </summary>
        [Fact]
        public void StartShowsSavedSettingsAndSecondaryCategories()
        {
            Open();

            Assert.Equal("app-1", Field<TextBox>("appIdTextBox").Text);
            Assert.Equal("8", Field<TextBox>("rateTextBox").Text);
            Assert.Equal(new[] { "おもちゃ", "家電" }, Field<ComboBox>("categoryComboBox").Items.Cast<object>().Select(item => item.ToString()));

            // A trailing blank line, chosen again.
            Field<TextBox>("secondaryCategoriesTextBox").Text += Environment.NewLine;
            Field<ComboBox>("patternComboBox").SelectedIndex = 1;
            Assert.Equal(new[] { "おもちゃ", "家電" }, Field<ComboBox>("categoryComboBox").Items.Cast<object>().Select(item => item.ToString()));
        }

        /// <summary>
        /// With no keyword, the single entry added beforehand survives. With a keyword and the rate
        /// "8%", the list is emptied before parsing fails.
        /// </summary>
        [Fact]
        public void SearchKeepsEarlierResultsUntilItRunsAndReportsFailure()
        {
            Open();
            var entries = Field<List<Entry>>("entries");
            entries.Add(new Entry());
            Run("searchButton_Click");

            Assert.Equal(new[] { "|" }, messages);
            Assert.Single(Field<List<Entry>>("entries"));

            messages.Clear();
            Field<TextBox>("keywordTextBox").Text = "x";
            Field<TextBox>("rateValueTextBox").Text = "8%";
            Run("searchButton_Click");

            // The expected text comes from the same decimal.Parse call, so it matches the failure
            // message in any culture.
            Assert.Equal(new[] { "碸讌|", "カ\u31EB㋽|" + Assert.Throws<FormatException>(() => decimal.Parse("8%")).Message }, messages);
            Assert.Empty(Field<List<Entry>>("entries"));
        }

        [Fact]
        public void SaveWritesSettingsAndRefusesRateThatIsNotInteger()
        {
            Open();
            Field<TextBox>("appIdTextBox").Text = "app-2";
            Field<TextBox>("rateTextBox").Text = "10";
            Run("saveButton_Click");

            // Saving puts the new values on disk and in the value boxes; the rate "1.5" is refused
            // and the stored rate stays "10".
            Assert.Equal(new[] { "碸讌|", "歧弻罀䶇|" }, messages);
            Assert.Equal("app-2", ReadSetting(""));
            Assert.Equal("10", ReadSetting("wţɹ"));
            Assert.Equal("app-2", Field<TextBox>("appIdValueTextBox").Text);
            Assert.Equal("10", Field<TextBox>("rateValueTextBox").Text);

            messages.Clear();
            Field<TextBox>("rateTextBox").Text = "1.5";
            Run("saveButton_Click");

            Assert.Equal(new[] { "碸讌|", "カ\u31EB㋽|" }, messages);
            Assert.Equal("10", ReadSetting("wţɹ"));
        }

        [Fact]
        public void ExtractCategoriesListsChildrenFromCategoryMasterSearch()
        {
            Open();
            Field<TextBox>("categoryIdsTextBox").Text = "10" + Environment.NewLine + "20";
            // With this context installed, work that the handler posts back through the current
            // context is queued to this thread, and the loop below runs it.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            Run("extractCategoriesButton_Click");
            var deadline = DateTime.Now.AddSeconds(20);
            while (messages.Count == 0 && DateTime.Now < deadline)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }

            Assert.Equal(new[] { "|宎侇" }, messages);
            // Each line is the child ID, the requested ID and the title, joined by hyphens. Every
            // line ends with a newline, so the join needs an empty last element.
            var lines = new[] { "11-10-小説", "12-10-漫画", "21-20-CD", "22-20-レコード", "" };
            Assert.Equal(string.Join(Environment.NewLine, lines), Field<TextBox>("categoryResultsTextBox").Text);
        }

        /// <summary>
        /// Opens the file again on each call, so it sees what the form saved.
        /// </summary>
        private static string ReadSetting(string key)
        {
            return ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).AppSettings.Settings[key].Value;
        }

        private T Field<T>(string name)
        {
            // A field name that does not exist makes GetField return null and throws here; a wrong
            // T fails the cast.
            return (T)typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private void Run(string handler)
        {
            // The handler runs synchronously on the test thread; an exception it throws comes back
            // wrapped in TargetInvocationException.
            typeof(MainForm).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
        }

        private void Open()
        {
            form = new MainForm();
            form.Show();
            // Pumping once lets the form finish showing before any test reads its fields.
            Application.DoEvents();
            timer.Tick += (sender, e) =>
            {
                // The list is copied first, because clicking a button closes its box and changes
                // OpenForms.
                foreach (var box in Application.OpenForms.Cast<Form>().Where(open => open.GetType().DeclaringType == typeof(MessageBox)).ToList())
                {
                    var answer = box.Controls.OfType<Button>().FirstOrDefault();
                    // A box that has no button yet is skipped and tried again on the next tick.
                    if (answer != null)
                    {
                        // Mono's message box draws its text itself and keeps it in this field.
                        var text = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                        messages.Add(box.Text + "|" + text);
                        answer.PerformClick();
                    }
                }
            };
            timer.Start();
        }
    }
}
