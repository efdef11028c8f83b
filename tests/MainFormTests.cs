using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Reflection;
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
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
        private MainForm form;

        // The settings that the forms read: an app ID and a rate.
        static MainFormTests()
        {
            var configuration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            configuration.AppSettings.Settings[""].Value = "app-1";
            configuration.AppSettings.Settings["wţɹ"].Value = "8";
            configuration.Save();

            // Mono's RefreshSection keeps appSettings as first read, so its cached configuration is dropped.
            var configSystem = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            configSystem.GetType().GetField("cfg", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(configSystem, null);
        }

        public void Dispose()
        {
            timer.Dispose();
            form.Dispose();
        }

        [Fact]
        public void StartShowsSavedSettingsAndSecondaryCategories()
        {
            Open();

            Assert.Equal("app-1", Field<TextBox>("appIdTextBox").Text);
            Assert.Equal("8", Field<TextBox>("rateTextBox").Text);
            Assert.Equal(new[] { "おもちゃ", "家電" }, Field<ComboBox>("categoryComboBox").Items.Cast<object>().Select(item => item.ToString()));
        }

        [Fact]
        public void SaveWritesSettingsAndRefusesRateThatIsNotInteger()
        {
            Open();
            Field<TextBox>("appIdTextBox").Text = "app-2";
            Field<TextBox>("rateTextBox").Text = "10";
            Run("saveButton_Click");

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

        private static string ReadSetting(string key)
        {
            return ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).AppSettings.Settings[key].Value;
        }

        private T Field<T>(string name)
        {
            return (T)typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private void Run(string handler)
        {
            typeof(MainForm).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
        }

        private void Open()
        {
            form = new MainForm();
            form.Show();
            Application.DoEvents();
            timer.Tick += (sender, e) =>
            {
                foreach (var box in Application.OpenForms.Cast<Form>().Where(open => open.GetType().DeclaringType == typeof(MessageBox)).ToList())
                {
                    var answer = box.Controls.OfType<Button>().FirstOrDefault();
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
