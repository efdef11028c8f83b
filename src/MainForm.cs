/*
 * A Windows Forms window that searches a product search web service by keyword across lists of
 * category IDs, filters each returned hit, and shows the kept hits in a grid that can be written
 * to a delimited text file. The search handler pages through each category in turn and drops
 * repeated janCode values across the whole run. It converts prices between tax-included and
 * tax-excluded with the saved rate, and stores each kept hit both as a grid row and as an Entry in
 * the entries list that the export handler later writes. The settings tab keeps an editable and a
 * hidden copy of the application ID and rate: the constructor loads both from appSettings, the
 * save handler writes the config and refreshes the hidden copies, and searches read only the
 * hidden ones. Long work runs on the UI thread and pumps messages with Application.DoEvents, so
 * the stop button can set a flag that is checked between categories.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

namespace App.Model
{
    public class MainForm : Form
    {
        /// <summary>
        /// Set only by the stop handler after confirmation and cleared at the start of each search.
        /// The search loop reads it once per category, after pumping messages, so a stop takes
        /// effect before the next category starts, not in the middle of one.
        /// </summary>
        private bool cancelRequested;
        /// <summary>
        /// Holds the kept hits of the most recent search in grid order. A search replaces it with a
        /// new list before fetching, and the export handler writes exactly this list, so exporting
        /// before any search writes only the header row.
        /// </summary>
        private List<Entry> entries = new List<Entry>();
        private IContainer components;
        private Label keywordLabel;
        private TextBox keywordTextBox;
        private Button searchButton;
        private Button exportButton;
        private DataGridView resultGrid;
        private ProgressBar progressBar;
        private TabControl tabControl;
        private TabPage researchTabPage;
        private TabPage settingsTabPage;
        private Label countValueLabel;
        private Label countLabel;
        private Button stopButton;
        private Label appIdLabel;
        private TextBox appIdTextBox;
        private Button saveButton;
        /// <summary>
        /// Hidden copy of the application ID that the search and category handlers actually use. It
        /// changes only when loaded from config or after a successful save, so edits in
        /// appIdTextBox have no effect on searches until saved.
        /// </summary>
        private TextBox appIdValueTextBox;
        private Panel filterPanel;
        private Label excludeLabel;
        private TextBox excludeTextBox;
        private Label includeLabel;
        private TextBox includeTextBox;
        private ComboBox shippingComboBox;
        private Label shippingLabel;
        private ComboBox stockComboBox;
        private Label stockLabel;
        /// <summary>
        /// Hidden multi-line list of category lines, filled from the form's resources. Each line is
        /// split at commas into an ID and an optional name, and the search pattern decides whether
        /// the secondary and tertiary lists are added after it.
        /// </summary>
        private TextBox primaryCategoriesTextBox;
        private Label statusLabel;
        private Label percentLabel;
        private Label rateLabel;
        private TextBox rateTextBox;
        /// <summary>
        /// Hidden copy of the rate percentage that the search parses with decimal.Parse; like
        /// appIdValueTextBox, it is set only from config or by a successful save.
        /// </summary>
        private TextBox rateValueTextBox;
        private Button extractCategoriesButton;
        private TextBox categoryResultsTextBox;
        /// <summary>
        /// Input for the category extraction handler, one ID per line; processing stops at the
        /// first empty line.
        /// </summary>
        private TextBox categoryIdsTextBox;
        private TextBox secondaryCategoriesTextBox;
        private TextBox tertiaryCategoriesTextBox;
        private ComboBox patternComboBox;
        private Label patternLabel;
        private TextBox extraCategoriesTextBox;
        /// <summary>
        /// Hidden combo rebuilt from secondaryCategoriesTextBox by the pattern handler; its
        /// MapEntry items display their Value.
        /// </summary>
        private ComboBox categoryComboBox;
        private Label hintLabel;
        private DataGridViewTextBoxColumn janColumn;
        private DataGridViewTextBoxColumn nameColumn;
        private DataGridViewTextBoxColumn taxIncludedPriceColumn;
        private DataGridViewTextBoxColumn taxExcludedPriceColumn;
        private DataGridViewTextBoxColumn shippingColumn;
        private DataGridViewTextBoxColumn pointColumn;
        private DataGridViewTextBoxColumn stockColumn;
        private DataGridViewTextBoxColumn genreColumn;
        /// <summary>
        /// Its Name is the value the cell click handler compares against, so renaming it stops
        /// links from opening.
        /// </summary>
        private DataGridViewLinkColumn urlColumn;

        /// <summary>
        /// Fills both copies of the application ID and of the rate from appSettings when those
        /// settings are non-empty. A missing ID skips only the ID pair, while a missing rate
        /// returns early and leaves the rate boxes empty, which later makes the search's
        /// decimal.Parse throw.
        /// </summary>
        public MainForm()
        {
            // Controls are created in InitializeComponent, so it must run before any text box is
            // touched.
            this.InitializeComponent();
            if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings[TextLookup.je("")]))
            {
                this.appIdTextBox.Text = ConfigurationManager.AppSettings[TextLookup.je("")];
                this.appIdValueTextBox.Text = ConfigurationManager.AppSettings[TextLookup.je("")];
            }
            if (string.IsNullOrEmpty(ConfigurationManager.AppSettings[TextLookup.je("wţɹ")]))
                return;
            this.rateTextBox.Text = ConfigurationManager.AppSettings[TextLookup.je("wţɹ")];
            this.rateValueTextBox.Text = ConfigurationManager.AppSettings[TextLookup.je("wţɹ")];
        }

        /// <summary>
        /// Resets the progress bar and grid sizing, then fills the three filter combos with
        /// looked-up captions; item order matters because the search compares SelectedIndex values
        /// directly.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            this.progressBar.Minimum = 0;
            this.progressBar.Value = 0;
            this.resultGrid.EnableHeadersVisualStyles = false;
            this.resultGrid.Rows.Clear();
            this.resultGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            this.resultGrid.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
            this.resultGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            // Indices follow the AddRange order in InitializeComponent, so 3, 4 and 6 are the
            // tax-excluded price, shipping and stock columns.
            this.resultGrid.Columns[3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.resultGrid.Columns[4].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.resultGrid.Columns[6].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            // The stock and shipping combos get no SelectedIndex, so they start at -1, which the
            // search filters treat the same as index 0 and apply no filter.
            this.stockComboBox.Items.Add(TextLookup.je(""));
            this.stockComboBox.Items.Add(TextLookup.je(""));
            this.stockComboBox.Items.Add(TextLookup.je("とㅖ"));
            this.shippingComboBox.Items.Add(TextLookup.je(""));
            this.shippingComboBox.Items.Add(TextLookup.je("焣撘"));
            this.shippingComboBox.Items.Add(TextLookup.je("杤俲䳛爣憘"));
            this.shippingComboBox.Items.Add(TextLookup.je("朋撘"));
            this.patternComboBox.Items.Add(TextLookup.je("2鞌幥"));
            this.patternComboBox.Items.Add(TextLookup.je("1鞌幥"));
            this.patternComboBox.Items.Add(TextLookup.je("0鞌幥"));
            // Setting the index raises SelectedIndexChanged, already wired in InitializeComponent,
            // so categoryComboBox is filled once here at load.
            this.patternComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Validates input, asks for confirmation, then runs the whole search on the UI thread. For
        /// each category it requests pages of 50 until a page is empty or a request fails, filters
        /// and deduplicates hits, and appends kept ones to both the grid and entries. The finally
        /// block restores every control it disabled, whether the run finishes, is stopped, returns
        /// early or throws.
        /// </summary>
        private void searchButton_Click(object sender, EventArgs e)
        {
            // Cleared first so a stop from a previous run cannot end this one at once.
            cancelRequested = false;
            var elapsedText = string.Empty;
            // The keyword and the saved hidden application ID are both required; declining the
            // confirmation does nothing.
            if (string.IsNullOrEmpty(keywordTextBox.Text))
            {
                MessageBox.Show(TextLookup.je(""), TextLookup.je(""), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else if (string.IsNullOrEmpty(appIdValueTextBox.Text))
            {
                MessageBox.Show(TextLookup.je(""), TextLookup.je(""), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else if (MessageBox.Show(TextLookup.je(""), TextLookup.je("碸讌"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
            {
            }
            else
            {
                // Inputs are disabled because Application.DoEvents below lets other clicks run
                // during the search; the stop button is the only one left active.
                stopButton.Enabled = true;
                stopButton.Visible = true;
                searchButton.Enabled = false;
                saveButton.Enabled = false;
                exportButton.Enabled = false;
                appIdTextBox.Enabled = false;
                keywordTextBox.Enabled = false;
                excludeTextBox.Enabled = false;
                includeTextBox.Enabled = false;
                shippingComboBox.Enabled = false;
                stockComboBox.Enabled = false;
                patternComboBox.Enabled = false;
                var startTime = DateTime.Now;
                var endTime = DateTime.Now;
                // Grid and entries are cleared together so that export, which reads entries,
                // matches what the grid shows.
                resultGrid.Rows.Clear();
                entries = new List<Entry>();
                try
                {
                    var start = 0;
                    var appId = appIdValueTextBox.Text;
                    // Percent to multiplier: a saved rate of 10 gives 10 / 100 + 1 = 1.1. An empty
                    // or non-numeric rate throws here and is reported by the outer catch.
                    var priceRate = decimal.Parse(rateValueTextBox.Text) / 100M + decimal.One;
                    var keyword = keywordTextBox.Text;
                    var categoryLines = new List<string>();
                    // Pattern index 0 uses only the primary list, 1 adds the secondary list, and 2
                    // adds the tertiary list too. Any other index leaves the list empty, so
                    // nothing is searched.
                    switch (patternComboBox.SelectedIndex)
                    {
                        case 0:
                            foreach (var line in primaryCategoriesTextBox.Text.Split(new string[]
                            {
                                Environment.NewLine
                            }, StringSplitOptions.None))
                            {
                                categoryLines.Add(line);
                            }

                            break;
                        case 1:
                            foreach (var line in primaryCategoriesTextBox.Text.Split(new string[]
                            {
                                Environment.NewLine
                            }, StringSplitOptions.None))
                            {
                                categoryLines.Add(line);
                            }

                            foreach (var line in secondaryCategoriesTextBox.Text.Split(new string[]
                            {
                                Environment.NewLine
                            }, StringSplitOptions.None))
                            {
                                categoryLines.Add(line);
                            }

                            break;
                        case 2:
                            foreach (var line in primaryCategoriesTextBox.Text.Split(new string[]
                            {
                                Environment.NewLine
                            }, StringSplitOptions.None))
                            {
                                categoryLines.Add(line);
                            }

                            foreach (var line in secondaryCategoriesTextBox.Text.Split(new string[]
                            {
                                Environment.NewLine
                            }, StringSplitOptions.None))
                            {
                                categoryLines.Add(line);
                            }

                            foreach (var line in tertiaryCategoriesTextBox.Text.Split(new string[]
                            {
                                Environment.NewLine
                            }, StringSplitOptions.None))
                            {
                                categoryLines.Add(line);
                            }

                            break;
                    }

                    // Two looked-up substrings are removed from each line. Lines that are empty
                    // after removal are dropped, and the cleaned text is what is kept.
                    var categories = new List<string>();
                    foreach (var line in categoryLines)
                    {
                        if (!string.IsNullOrEmpty(line.Replace(TextLookup.je("!"), TextLookup.je("")).Replace(TextLookup.je("、"), TextLookup.je(""))))
                        {
                            categories.Add(line.Replace(TextLookup.je("!"), TextLookup.je("")).Replace(TextLookup.je("、"), TextLookup.je("")));
                        }
                    }

                    // Progress counts whole categories and advances once after each category's
                    // pages are done.
                    progressBar.Maximum = categories.Count;
                    var processed = 0;
                    // Shared across all categories of this run, so a product returned under
                    // several categories is listed once.
                    var seenJanCodes = new List<string>();
                    foreach (var category in categories)
                    {
                        // Split at commas: "123,Books" gives ID "123" and name "Books", while
                        // "123" alone gives an empty name. Only the first two pieces are used.
                        var categoryId = category.Split(new char[]
                        {
                            ','
                        })[0];
                        var categoryName = !category.Contains(",") ? string.Empty : category.Split(new char[]
                        {
                            ','
                        })[1];
                        countValueLabel.Text = entries.Count.ToString() + TextLookup.je("价");
                        statusLabel.Text = categoryName + TextLookup.je("");
                        // Pumping messages here is what lets a stop click set cancelRequested
                        // before the check below.
                        Application.DoEvents();
                        if (cancelRequested)
                        {
                            endTime = DateTime.Now;
                            // Elapsed time is built from TimeSpan format strings. One formatted
                            // component is compared with a looked-up text to choose between a
                            // two-part and a three-part form.
                            if ((endTime - startTime).ToString(TextLookup.je("jũ")) == TextLookup.je("2ı"))
                            {
                                elapsedText = (endTime - startTime).ToString(TextLookup.je("oŬ")) + TextLookup.je("切") + (endTime - startTime).ToString(TextLookup.je("qŲ")) + TextLookup.je("秓");
                            }
                            else
                            {
                                elapsedText = (endTime - startTime).ToString(TextLookup.je("jũ")) + TextLookup.je("晀钒") + (endTime - startTime).ToString(TextLookup.je("oŬ")) + TextLookup.je("切") + (endTime - startTime).ToString(TextLookup.je("qŲ")) + TextLookup.je("秓");
                            }

                            MessageBox.Show(this, TextLookup.je("") + elapsedText, TextLookup.je("歧弻罀䶇"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            // Leaves the category loop; the completion message further down is
                            // skipped because cancelRequested is still true.
                            break;
                        }

                        // Paging restarts at zero for each category and ends on an empty page or a
                        // failed request.
                        var page = 0;
                        var finished = false;
                        while (!finished)
                        {
                            // Pages start at 1, 51, 101 and so on; page 19 gives start 951, which
                            // is the one case given a different results value below.
                            start = page * 50 + 1;
                            var extraParam = string.Empty;
                            var stockParam = string.Empty;
                            var shippingParam = string.Empty;
                            var trailingParam = string.Empty;
                            // Stock and shipping selections also add request parameters, but hits
                            // are still filtered locally further down.
                            if (stockComboBox.SelectedIndex == 1)
                            {
                                stockParam = TextLookup.je("");
                            }
                            else if (stockComboBox.SelectedIndex == 2)
                            {
                                stockParam = TextLookup.je("");
                            }

                            if (shippingComboBox.SelectedIndex == 1)
                            {
                                shippingParam = TextLookup.je("");
                            }
                            else if (shippingComboBox.SelectedIndex == 2)
                            {
                                shippingParam = TextLookup.je("");
                            }

                            var resultsParam = TextLookup.je("7ı");
                            if (start == 951)
                            {
                                resultsParam = TextLookup.je("6ĸ");
                            }

                            WebResponse webResponse;
                            // The URL is built from a looked-up format string whose placeholders
                            // take, in order, the app ID, keyword, results value, start, category
                            // ID and the four extra parameters.
                            try
                            {
                                // Create a request for the URL.
                                var request = WebRequest.Create(
                                  string.Format(TextLookup.je(""),
                                  appId,
                                  keyword,
                                  resultsParam,
                                  start,
                                  categoryId,
                                  extraParam,
                                  stockParam,
                                  shippingParam,
                                  trailingParam));
                                request.Headers.Add(TextLookup.je(""));
                                webResponse = request.GetResponse();
                            }
                            catch (Exception ex)
                            {
                                // An error whose message contains a looked-up text ends the whole
                                // search with a message, and the finally block still re-enables
                                // the form. Any other error just ends paging for this category.
                                if (ex.Message.Contains(TextLookup.je("7ĲȲ")))
                                {
                                    MessageBox.Show(ex.Message + TextLookup.je(""));
                                    return;
                                }

                                // With finished set, continue re-tests the while condition and
                                // leaves the paging loop.
                                finished = true;
                                continue;
                            }

                            SearchResponse searchResponse;
                            // The response and its stream are disposed after the JSON body is read
                            // into SearchResponse.
                            using (webResponse)
                            {
                                using (var responseStream = webResponse.GetResponseStream())
                                {
                                    searchResponse = (SearchResponse)new DataContractJsonSerializer(typeof(SearchResponse)).ReadObject(responseStream);
                                }
                            }

                            // An empty page ends this category after a one-second pause.
                            if (searchResponse.hits.Count == 0)
                            {
                                Thread.Sleep(1000);
                                break;
                            }

                            foreach (var hit in searchResponse.hits)
                            {
                                // Only non-empty janCode values are checked for duplicates, so
                                // hits without a code are never dropped as repeats.
                                if (hit.janCode != string.Empty && seenJanCodes.Contains(hit.janCode))
                                {
                                    continue;
                                }

                                // Any exception while handling one hit, such as a null shipping
                                // object or an empty genre list, skips just that hit and leaves
                                // the others.
                                try
                                {
                                    countValueLabel.Text = entries.Count.ToString() + TextLookup.je("价");
                                    Application.DoEvents();
                                    // Stock index 1 keeps only in-stock hits and index 2 only
                                    // out-of-stock ones; shipping indices 1 to 3 each require one
                                    // looked-up shipping code.
                                    if (stockComboBox.SelectedIndex == 1 && !hit.inStock)
                                    {
                                        continue;
                                    }

                                    if (stockComboBox.SelectedIndex == 2 && hit.inStock)
                                    {
                                        continue;
                                    }

                                    if (shippingComboBox.SelectedIndex == 1 && hit.shipping.code != TextLookup.je("3"))
                                    {
                                        continue;
                                    }

                                    if (shippingComboBox.SelectedIndex == 2 && hit.shipping.code != TextLookup.je("2"))
                                    {
                                        continue;
                                    }

                                    if (shippingComboBox.SelectedIndex == 3 && hit.shipping.code != TextLookup.je("0"))
                                    {
                                        continue;
                                    }

                                    // The include text is trimmed, one looked-up separator is
                                    // replaced by another, and the result is split on spaces with
                                    // empty pieces dropped. The hit is kept only if its name
                                    // contains at least one of the words, and an empty box keeps
                                    // every hit.
                                    var matched = false;
                                    if (!string.IsNullOrEmpty(includeTextBox.Text))
                                    {
                                        foreach (var word in includeTextBox.Text.Trim().Replace(TextLookup.je("、"), TextLookup.je("!")).Split(new char[]
                                        {
                                            ' '
                                        }, StringSplitOptions.RemoveEmptyEntries))
                                        {
                                            if (hit.name.Contains(word))
                                            {
                                                matched = true;
                                                break;
                                            }
                                        }

                                        if (!matched)
                                        {
                                            continue;
                                        }
                                    }

                                    // Exclude words are split the same way; a hit whose name
                                    // contains any one of them is dropped.
                                    matched = false;
                                    if (!string.IsNullOrEmpty(excludeTextBox.Text))
                                    {
                                        foreach (var word in excludeTextBox.Text.Trim().Replace(TextLookup.je("、"), TextLookup.je("!")).Split(new char[]
                                        {
                                            ' '
                                        }, StringSplitOptions.RemoveEmptyEntries))
                                        {
                                            if (hit.name.Contains(word))
                                            {
                                                matched = true;
                                                break;
                                            }
                                        }

                                        if (matched)
                                        {
                                            continue;
                                        }
                                    }

                                    countValueLabel.Text = entries.Count.ToString() + TextLookup.je("价");
                                    Application.DoEvents();
                                    // Shipping codes outside the three handled ones leave an empty
                                    // shipping text.
                                    var stockText = hit.inStock ? TextLookup.je("") : TextLookup.je("とㅖ");
                                    var shippingText = string.Empty;
                                    var shippingCode = hit.shipping.code;
                                    if (shippingCode == TextLookup.je("0"))
                                    {
                                        shippingText = TextLookup.je("逅撚攋暘");
                                    }
                                    else if (shippingCode == TextLookup.je("3"))
                                    {
                                        shippingText = TextLookup.je("逅撚猣暘");
                                    }
                                    else if (shippingCode == TextLookup.je("2"))
                                    {
                                        shippingText = TextLookup.je("杩俱䳞㍈鐅悚眣折");
                                    }

                                    var taxIncludedPrice = string.Empty;
                                    var taxExcludedPrice = string.Empty;
                                    var entry = new Entry();
                                    entry.JanCode = hit.janCode;
                                    // The stored name has one looked-up substring replaced, while
                                    // the grid row below shows hit.name unchanged, so exported
                                    // names can differ from the displayed ones.
                                    entry.Name = hit.name.Replace(TextLookup.je("-"), TextLookup.je("/"));
                                    // Genre is the first parent genre's name; an empty list
                                    // throws, and the catch below skips the hit.
                                    entry.Genre = hit.parentGenreCategories[0].name;

                                    // A null or true taxable flag means the price includes tax:
                                    // with a multiplier of 1.1, price 1100 gives a tax-excluded
                                    // 1000. Otherwise the price excludes tax, and 1000 gives 1100.
                                    // Math.Round here rounds halves to the nearest even number,
                                    // and bool.Parse throws on any text other than true or false,
                                    // which skips the hit.
                                    if (hit.priceLabel.taxable == null || bool.Parse(hit.priceLabel.taxable))
                                    {
                                        taxIncludedPrice = hit.price.ToString();
                                        taxExcludedPrice = Math.Round(hit.price / priceRate).ToString();
                                    }
                                    else
                                    {
                                        taxExcludedPrice = hit.price.ToString();
                                        taxIncludedPrice = Math.Round(hit.price * priceRate).ToString();
                                    }

                                    entry.TaxIncludedPrice = taxIncludedPrice;
                                    entry.TaxExcludedPrice = taxExcludedPrice;
                                    entry.Shipping = shippingText;
                                    entry.Point = hit.point.amount;
                                    entry.Stock = stockText;
                                    entry.Url = hit.url;
                                    entries.Add(entry);
                                    // Values must follow the column order set in
                                    // InitializeComponent: janCode, name, tax-included,
                                    // tax-excluded, shipping, point, stock, genre, URL.
                                    resultGrid.Rows.Add(hit.janCode,
                                        hit.name,
                                        taxIncludedPrice,
                                        taxExcludedPrice,
                                        shippingText,
                                        hit.point.amount,
                                        stockText,
                                        entry.Genre,
                                        hit.url);
                                    // A code is recorded only once a row is added, so a hit
                                    // filtered out earlier does not block a later copy that
                                    // passes.
                                    if (!seenJanCodes.Contains(hit.janCode))
                                    {
                                        seenJanCodes.Add(hit.janCode);
                                    }
                                }
                                catch (Exception)
                                {
                                }
                            }

                            // Each fetched page is followed by a one-second pause before the next
                            // request.
                            page++;
                            Thread.Sleep(1000);
                        }

                        Application.DoEvents();
                        // Counted for both completed and failed categories, so the bar reaches its
                        // maximum only when every category was visited.
                        processed++;
                        progressBar.Value = processed;
                        countValueLabel.Text = entries.Count.ToString() + TextLookup.je("价");
                        Application.DoEvents();
                    }

                    countValueLabel.Text = entries.Count.ToString() + TextLookup.je("价");
                    // The completion message with elapsed time shows only when the run was not
                    // stopped.
                    if (!cancelRequested)
                    {
                        endTime = DateTime.Now;
                        if ((endTime - startTime).ToString(TextLookup.je("jũ")) == TextLookup.je("2ı"))
                        {
                            elapsedText = (endTime - startTime).ToString(TextLookup.je("oŬ")) + TextLookup.je("切") + (endTime - startTime).ToString(TextLookup.je("qŲ")) + TextLookup.je("秓");
                        }
                        else
                        {
                            elapsedText = (endTime - startTime).ToString(TextLookup.je("jũ")) + TextLookup.je("晀钒") + (endTime - startTime).ToString(TextLookup.je("oŬ")) + TextLookup.je("切") + (endTime - startTime).ToString(TextLookup.je("qŲ")) + TextLookup.je("秓");
                        }

                        MessageBox.Show(TextLookup.je("") + elapsedText, TextLookup.je("歧弻罀䶇"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                catch (Exception ex)
                {
                    // Reached by parse failures and other errors outside the per-hit catch;
                    // partial results stay in the grid and in entries.
                    MessageBox.Show(ex.Message, TextLookup.je("カ\u31EB㋽"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                finally
                {
                    // TopMost is switched on and then off to bring the window to the front after
                    // the run.
                    statusLabel.Text = string.Empty;
                    progressBar.Value = 0;
                    Enabled = true;
                    TopMost = true;
                    TopMost = false;
                    stopButton.Enabled = false;
                    stopButton.Visible = false;
                    searchButton.Enabled = true;
                    saveButton.Enabled = true;
                    exportButton.Enabled = true;
                    appIdTextBox.Enabled = true;
                    keywordTextBox.Enabled = true;
                    excludeTextBox.Enabled = true;
                    includeTextBox.Enabled = true;
                    shippingComboBox.Enabled = true;
                    stockComboBox.Enabled = true;
                    patternComboBox.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Asks for a folder, then after confirmation writes a header and one line per entry, with
        /// fields joined by a looked-up separator. The file name is built from the folder, a
        /// looked-up prefix, the current time in a looked-up format and a looked-up suffix, and the
        /// text is written in a looked-up encoding. File.WriteAllText overwrites a file of the same
        /// name, and cancelling the folder dialog or the confirmation writes nothing.
        /// </summary>
        private void exportButton_Click(object sender, EventArgs e)
        {
            var folderBrowserDialog = new FolderBrowserDialog();
            folderBrowserDialog.Description = TextLookup.je("");
            folderBrowserDialog.RootFolder = Environment.SpecialFolder.Desktop;
            folderBrowserDialog.SelectedPath = TextLookup.je("`ĸɝ");
            folderBrowserDialog.ShowNewFolderButton = true;
            var folderPath = string.Empty;
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                folderPath = folderBrowserDialog.SelectedPath;
            }
            else
            {
                // The dialog is disposed both on the cancel path and after reading the chosen
                // path.
                folderBrowserDialog.Dispose();
                return;
            }

            folderBrowserDialog.Dispose();

            if (MessageBox.Show(TextLookup.je(""), TextLookup.je("碸讌"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
            {
            }
            else
            {
                var stringBuilder = new StringBuilder();
                stringBuilder.Append(TextLookup.je("NłɌ̭"));
                stringBuilder.Append(TextLookup.je("啂嗂嘏̭"));
                stringBuilder.Append(TextLookup.je(""));
                stringBuilder.Append(TextLookup.je(""));
                stringBuilder.Append(TextLookup.je("酈鄅拆嬳Э"));
                stringBuilder.Append(TextLookup.je("ヘㆠ㋰㏊Э"));
                stringBuilder.Append(TextLookup.je("圫復ȭ"));
                stringBuilder.Append(TextLookup.je("ギ㇂㊷㏨Э"));
                stringBuilder.AppendLine(TextLookup.je(""));
                // Fields are written in the same order as the header appended above.
                foreach (var entry in entries)
                {
                    stringBuilder.Append(entry.JanCode);
                    stringBuilder.Append(TextLookup.je("-"));
                    stringBuilder.Append(entry.Name);
                    stringBuilder.Append(TextLookup.je("-"));
                    stringBuilder.Append(entry.TaxIncludedPrice);
                    stringBuilder.Append(TextLookup.je("-"));
                    stringBuilder.Append(entry.TaxExcludedPrice);
                    stringBuilder.Append(TextLookup.je("-"));
                    stringBuilder.Append(entry.Shipping);
                    stringBuilder.Append(TextLookup.je("-"));
                    stringBuilder.Append(entry.Point);
                    stringBuilder.Append(TextLookup.je("-"));
                    stringBuilder.Append(entry.Stock);
                    stringBuilder.Append(TextLookup.je("-"));
                    stringBuilder.Append(entry.Genre);
                    stringBuilder.Append(TextLookup.je("-"));
                    stringBuilder.AppendLine(entry.Url);
                }

                // The path is joined by plain concatenation, so the looked-up text after
                // folderPath must supply any separator.
                File.WriteAllText(folderPath + TextLookup.je("Z㇡㋑㏝㓩՞") + DateTime.Now.ToString(TextLookup.je("")) + TextLookup.je("*Šɱͷ"), stringBuilder.ToString(), Encoding.GetEncoding(TextLookup.je("")));
                MessageBox.Show(TextLookup.je(""), TextLookup.je("歧弻罀䶇"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// After confirmation it only disables itself and raises cancelRequested; the search loop
        /// notices the flag at its next category.
        /// </summary>
        private void stopButton_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(TextLookup.je(""), TextLookup.je("碸讌"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
            {
            }
            else
            {
                stopButton.Enabled = false;
                cancelRequested = true;
            }
        }

        /// <summary>
        /// On Yes, checks that the ID and rate are non-empty and that the rate parses as an int,
        /// then writes both into the exe's appSettings and into the hidden copies the search uses.
        /// Both keys must already exist in appSettings, because the Settings indexer returns null
        /// for an unknown key.
        /// </summary>
        private void saveButton_Click(object sender, EventArgs e)
        {
            var dialogResult = MessageBox.Show(TextLookup.je(""), TextLookup.je("碸讌"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            if (dialogResult == DialogResult.No)
            {
            }
            else
            {
                // Any result other than Yes or No also ends the handler.
                if (dialogResult != DialogResult.Yes)
                {
                    return;
                }

                if (string.IsNullOrEmpty(appIdTextBox.Text))
                {
                    MessageBox.Show(TextLookup.je(""), TextLookup.je("カ\u31EB㋽"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else if (string.IsNullOrEmpty(rateTextBox.Text))
                {
                    MessageBox.Show(TextLookup.je(""), TextLookup.je(""), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else if (int.TryParse(rateTextBox.Text, out _))
                {
                    var configuration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                    configuration.AppSettings.Settings[TextLookup.je("")].Value =
                        appIdTextBox.Text.Replace(TextLookup.je("!"), TextLookup.je("")).Replace(TextLookup.je("、"), TextLookup.je(""));
                    configuration.AppSettings.Settings[TextLookup.je("wţɹ")].Value =
                        rateTextBox.Text.Replace(TextLookup.je("!"), TextLookup.je("")).Replace(TextLookup.je("、"), TextLookup.je(""));
                    // The search reads the hidden text boxes rather than appSettings, so they are
                    // updated directly after the file is written.
                    configuration.Save();
                    appIdValueTextBox.Text = appIdTextBox.Text.Replace(TextLookup.je("!"), TextLookup.je("")).Replace(TextLookup.je("、"), TextLookup.je(""));
                    rateValueTextBox.Text = rateTextBox.Text.Replace(TextLookup.je("!"), TextLookup.je("")).Replace(TextLookup.je("、"), TextLookup.je(""));
                    MessageBox.Show(TextLookup.je(""), TextLookup.je("歧弻罀䶇"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    MessageBox.Show(TextLookup.je(""), TextLookup.je("カ\u31EB㋽"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }

        /// <summary>
        /// When a cell in the URL column is clicked, its value is passed to Process.Start; header
        /// clicks give a negative index and are ignored.
        /// </summary>
        private void resultGrid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && resultGrid.Columns[e.ColumnIndex].Name == TextLookup.je("vŰɭ"))
            {
                Process.Start(resultGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString());
            }
        }

        /// <summary>
        /// For each ID line up to the first empty one, it fetches the category master response with
        /// the saved app ID and parses it as XML into GenreResponse. Each child of the first result
        /// is appended to categoryResultsTextBox as child ID, parent ID and medium title joined by
        /// a looked-up separator. Because the handler is async void, its own catch shows every
        /// failure.
        /// </summary>
        private async void extractCategoriesButton_Click(object sender, EventArgs e)
        {
            try
            {
                string[] categoryIds = categoryIdsTextBox.Text.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
                foreach (string categoryId in categoryIds)
                {
                    if (string.IsNullOrEmpty(categoryId))
                    {
                        // An empty line stops the loop, so IDs after a blank line are ignored.
                        break;
                    }

                    string appId = appIdValueTextBox.Text;
                    // The base URL comes from the categoryMasterSearchUrl app setting, with appid
                    // and genre_category_id appended as query parameters.
                    var responseBytes = await new HttpClient().GetByteArrayAsync(ConfigurationManager.AppSettings["categoryMasterSearchUrl"] + "?appid=" + appId + "&genre_category_id=" + categoryId);

                    var textReader = new StringReader(Encoding.UTF8.GetString(responseBytes));
                    XmlSerializer xmlSerializer = new XmlSerializer(typeof(GenreResponse));
                    // DTDs are ignored and no resolver is set, so external entities are not
                    // fetched while parsing.
                    var readerSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
                    GenreResponse response;
                    using (var xmlReader = XmlReader.Create(textReader, readerSettings))
                    {
                        response = (GenreResponse)xmlSerializer.Deserialize(xmlReader);
                    }
                    // Only the first Result element's children are used; an empty Result array
                    // throws and is reported below.
                    var children = response.Result[0].Children;
                    foreach (var child in children)
                    {
                        categoryResultsTextBox.Text = categoryResultsTextBox.Text + child.Id + TextLookup.je("-") + categoryId + TextLookup.je("-") + child.Title[0].Medium + Environment.NewLine;
                    }
                }
                // The completion message shows once, after all IDs are processed.
                MessageBox.Show(TextLookup.je("宎侇"));
            }
            catch (Exception ex)
            {
                if (ex.Message == TextLookup.je(""))
                {
                    MessageBox.Show(TextLookup.je(""), TextLookup.je(""), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    MessageBox.Show(ex.Message, TextLookup.je("カ\u31EB㋽"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }

        /// <summary>
        /// Rebuilds categoryComboBox from the secondary category lines, whichever pattern is
        /// chosen. Each line becomes a MapEntry of the text before the first comma and the text
        /// after it. Lines whose key is empty after two looked-up substrings are removed are
        /// skipped.
        /// </summary>
        private void patternComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            categoryComboBox.Items.Clear();
            string[] lines = secondaryCategoriesTextBox.Text.Split(new string[]
            {
                Environment.NewLine
            }, StringSplitOptions.None);
            for (var i = 0; i < lines.Length; i++)
            {
                var line = lines[i];
                var key = line.Split(new char[]
                {
                    ','
                })[0];
                var value = !line.Contains(",") ? string.Empty : line.Split(new char[]
                {
                    ','
                })[1];
                var item = new MapEntry(key, value);
                if (!string.IsNullOrEmpty(key.Replace(TextLookup.je("!"), TextLookup.je("")).Replace(TextLookup.je("、"), TextLookup.je(""))))
                {
                    categoryComboBox.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Disposes the container when disposing from code, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out every control. Layout is suspended and the grid's initialization is
        /// opened first, then both are resumed at the end, so properties apply in one pass. The
        /// grid's column AddRange order fixes the order in which row values must be added and which
        /// indices MainForm_Load aligns. Several settings controls, including the category lists
        /// and the hidden value boxes, are created invisible, and the category lists take their
        /// default text from the form resources. Event handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            var dataGridViewCellStyle = new DataGridViewCellStyle();
            var dataGridViewCellStyle2 = new DataGridViewCellStyle();
            var componentResourceManager = new ComponentResourceManager(typeof(MainForm));
            keywordLabel = new Label();
            keywordTextBox = new TextBox();
            resultGrid = new DataGridView();
            janColumn = new DataGridViewTextBoxColumn();
            nameColumn = new DataGridViewTextBoxColumn();
            taxIncludedPriceColumn = new DataGridViewTextBoxColumn();
            taxExcludedPriceColumn = new DataGridViewTextBoxColumn();
            shippingColumn = new DataGridViewTextBoxColumn();
            pointColumn = new DataGridViewTextBoxColumn();
            stockColumn = new DataGridViewTextBoxColumn();
            genreColumn = new DataGridViewTextBoxColumn();
            urlColumn = new DataGridViewLinkColumn();
            searchButton = new Button();
            exportButton = new Button();
            progressBar = new ProgressBar();
            tabControl = new TabControl();
            researchTabPage = new TabPage();
            hintLabel = new Label();
            filterPanel = new Panel();
            categoryComboBox = new ComboBox();
            patternComboBox = new ComboBox();
            patternLabel = new Label();
            excludeLabel = new Label();
            excludeTextBox = new TextBox();
            includeLabel = new Label();
            includeTextBox = new TextBox();
            shippingComboBox = new ComboBox();
            shippingLabel = new Label();
            stockComboBox = new ComboBox();
            stockLabel = new Label();
            stopButton = new Button();
            countValueLabel = new Label();
            countLabel = new Label();
            settingsTabPage = new TabPage();
            extraCategoriesTextBox = new TextBox();
            tertiaryCategoriesTextBox = new TextBox();
            extractCategoriesButton = new Button();
            secondaryCategoriesTextBox = new TextBox();
            categoryIdsTextBox = new TextBox();
            categoryResultsTextBox = new TextBox();
            rateValueTextBox = new TextBox();
            percentLabel = new Label();
            rateLabel = new Label();
            rateTextBox = new TextBox();
            primaryCategoriesTextBox = new TextBox();
            appIdValueTextBox = new TextBox();
            appIdLabel = new Label();
            appIdTextBox = new TextBox();
            saveButton = new Button();
            statusLabel = new Label();
            ((ISupportInitialize)resultGrid).BeginInit();
            tabControl.SuspendLayout();
            researchTabPage.SuspendLayout();
            filterPanel.SuspendLayout();
            settingsTabPage.SuspendLayout();
            SuspendLayout();
            keywordLabel.AutoSize = true;
            keywordLabel.Location = new System.Drawing.Point(13, 19);
            keywordLabel.Margin = new Padding(4, 0, 4, 0);
            keywordLabel.Name = "";
            keywordLabel.Size = new System.Drawing.Size(94, 16);
            keywordLabel.TabIndex = 0;
            keywordLabel.Text = "商品キーワード";
            keywordTextBox.Location = new System.Drawing.Point(115, 16);
            keywordTextBox.Margin = new Padding(4);
            keywordTextBox.Name = "";
            keywordTextBox.Size = new System.Drawing.Size(202, 23);
            keywordTextBox.TabIndex = 1;
            dataGridViewCellStyle.BackColor = System.Drawing.Color.Azure;
            resultGrid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle;
            resultGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            resultGrid.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.DarkBlue;
            dataGridViewCellStyle2.Font = new System.Drawing.Font(TextLookup.je("AŘȪ͜сԧفݪࡰ५੫ୢ"), 12f, FontStyle.Regular, GraphicsUnit.Point, 128);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            resultGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            resultGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resultGrid.Columns.AddRange(new DataGridViewColumn[]
            {
                janColumn,
                nameColumn,
                taxIncludedPriceColumn,
                taxExcludedPriceColumn,
                shippingColumn,
                pointColumn,
                stockColumn,
                genreColumn,
                urlColumn
            });
            resultGrid.EnableHeadersVisualStyles = false;
            resultGrid.Location = new System.Drawing.Point(23, 186);
            resultGrid.Name = "";
            resultGrid.ReadOnly = true;
            resultGrid.RowTemplate.Height = 21;
            resultGrid.Size = new System.Drawing.Size(1160, 364);
            resultGrid.TabIndex = 5;
            resultGrid.CellContentClick += resultGrid_CellContentClick;
            janColumn.HeaderText = TextLookup.je("IŃɏ");
            janColumn.Name = TextLookup.je("IŃɏ");
            janColumn.ReadOnly = true;
            janColumn.Width = 120;
            nameColumn.HeaderText = TextLookup.je("啅嗃嘌");
            nameColumn.Name = "";
            nameColumn.ReadOnly = true;
            nameColumn.Width = 350;
            taxIncludedPriceColumn.HeaderText = "";
            taxIncludedPriceColumn.Name = "";
            taxIncludedPriceColumn.ReadOnly = true;
            taxExcludedPriceColumn.HeaderText = "";
            taxExcludedPriceColumn.Name = "";
            taxExcludedPriceColumn.ReadOnly = true;
            shippingColumn.HeaderText = TextLookup.je("酉鄂拇嬰");
            shippingColumn.Name = "";
            shippingColumn.ReadOnly = true;
            shippingColumn.Width = 140;
            pointColumn.HeaderText = TextLookup.je("ベㆧ㋱㏉");
            pointColumn.Name = TextLookup.je("uūɪͬѵ");
            pointColumn.ReadOnly = true;
            pointColumn.Width = 80;
            stockColumn.HeaderText = TextLookup.je("圪循");
            stockColumn.Name = TextLookup.je("vŰɬ͡Ѫ");
            stockColumn.ReadOnly = true;
            stockColumn.Width = 80;
            genreColumn.HeaderText = "";
            genreColumn.Name = "";
            genreColumn.ReadOnly = true;
            genreColumn.Width = 200;
            urlColumn.HeaderText = "ヤフオク";
            urlColumn.Name = TextLookup.je("vŰɭ");
            urlColumn.ReadOnly = true;
            urlColumn.Resizable = DataGridViewTriState.True;
            urlColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            urlColumn.Width = 300;
            searchButton.BackColor = System.Drawing.Color.DarkBlue;
            searchButton.Font = new System.Drawing.Font(TextLookup.je("AŘȪ͜сԧفݪࡰ५੫ୢ"), 12f, FontStyle.Regular, GraphicsUnit.Point, 128);
            searchButton.ForeColor = System.Drawing.Color.White;
            searchButton.Location = new System.Drawing.Point(795, 41);
            searchButton.Name = "";
            searchButton.Size = new System.Drawing.Size(87, 34);
            searchButton.TabIndex = 6;
            searchButton.Text = TextLookup.je("宝襍");
            searchButton.UseVisualStyleBackColor = false;
            searchButton.Click += searchButton_Click;
            exportButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            exportButton.BackColor = System.Drawing.Color.DarkBlue;
            exportButton.Font = new System.Drawing.Font(TextLookup.je("AŘȪ͜сԧفݪࡰ५੫ୢ"), 12f, FontStyle.Regular, GraphicsUnit.Point, 128);
            exportButton.ForeColor = System.Drawing.Color.White;
            exportButton.Location = new System.Drawing.Point(1078, 146);
            exportButton.Name = "";
            exportButton.Size = new System.Drawing.Size(105, 34);
            exportButton.TabIndex = 7;
            exportButton.Text = TextLookup.je("Fŗɕ勸嚚");
            exportButton.UseVisualStyleBackColor = false;
            exportButton.Click += exportButton_Click;
            progressBar.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            progressBar.Location = new System.Drawing.Point(29, 645);
            progressBar.Name = "";
            progressBar.Size = new System.Drawing.Size(1212, 13);
            progressBar.TabIndex = 9;
            tabControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tabControl.Controls.Add(researchTabPage);
            tabControl.Controls.Add(settingsTabPage);
            tabControl.Location = new System.Drawing.Point(29, 12);
            tabControl.Name = "";
            tabControl.SelectedIndex = 0;
            tabControl.Size = new System.Drawing.Size(1212, 600);
            tabControl.TabIndex = 10;
            researchTabPage.Controls.Add(hintLabel);
            researchTabPage.Controls.Add(filterPanel);
            researchTabPage.Controls.Add(countValueLabel);
            researchTabPage.Controls.Add(countLabel);
            researchTabPage.Controls.Add(resultGrid);
            researchTabPage.Controls.Add(exportButton);
            researchTabPage.Location = new System.Drawing.Point(4, 26);
            researchTabPage.Name = "";
            researchTabPage.Padding = new Padding(3);
            researchTabPage.Size = new System.Drawing.Size(1204, 570);
            researchTabPage.TabIndex = 0;
            researchTabPage.Text = TextLookup.je("ム㇖㋜㏪");
            researchTabPage.UseVisualStyleBackColor = true;
            hintLabel.AutoSize = true;
            hintLabel.Location = new System.Drawing.Point(360, 28);
            hintLabel.Margin = new Padding(4, 0, 4, 0);
            hintLabel.Name = "";
            hintLabel.Size = new System.Drawing.Size(823, 16);
            hintLabel.TabIndex = 23;
            hintLabel.Text = "商品名に次の文字が含まれたら検索しない「!」、次の文字が含まれたら検索する「、」で区切って入力";
            filterPanel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            filterPanel.BorderStyle = BorderStyle.FixedSingle;
            filterPanel.Controls.Add(categoryComboBox);
            filterPanel.Controls.Add(patternComboBox);
            filterPanel.Controls.Add(patternLabel);
            filterPanel.Controls.Add(excludeLabel);
            filterPanel.Controls.Add(excludeTextBox);
            filterPanel.Controls.Add(includeLabel);
            filterPanel.Controls.Add(includeTextBox);
            filterPanel.Controls.Add(shippingComboBox);
            filterPanel.Controls.Add(shippingLabel);
            filterPanel.Controls.Add(stockComboBox);
            filterPanel.Controls.Add(stockLabel);
            filterPanel.Controls.Add(keywordLabel);
            filterPanel.Controls.Add(stopButton);
            filterPanel.Controls.Add(searchButton);
            filterPanel.Controls.Add(keywordTextBox);
            filterPanel.Location = new System.Drawing.Point(23, 47);
            filterPanel.Name = "";
            filterPanel.Size = new System.Drawing.Size(1160, 91);
            filterPanel.TabIndex = 12;
            categoryComboBox.FormattingEnabled = true;
            categoryComboBox.Location = new System.Drawing.Point(956, 15);
            categoryComboBox.Name = "";
            categoryComboBox.Size = new System.Drawing.Size(190, 24);
            categoryComboBox.TabIndex = 24;
            categoryComboBox.Visible = false;
            patternComboBox.FormattingEnabled = true;
            patternComboBox.Location = new System.Drawing.Point(769, 15);
            patternComboBox.Name = "";
            patternComboBox.Size = new System.Drawing.Size(170, 24);
            patternComboBox.TabIndex = 23;
            patternComboBox.SelectedIndexChanged += patternComboBox_SelectedIndexChanged;
            patternLabel.AutoSize = true;
            patternLabel.Location = new System.Drawing.Point(649, 19);
            patternLabel.Margin = new Padding(4, 0, 4, 0);
            patternLabel.Name = "";
            patternLabel.Size = new System.Drawing.Size(121, 16);
            patternLabel.TabIndex = 22;
            patternLabel.Text = "検索パターン設定";
            excludeLabel.AutoSize = true;
            excludeLabel.Location = new System.Drawing.Point(371, 50);
            excludeLabel.Margin = new Padding(4, 0, 4, 0);
            excludeLabel.Name = "";
            excludeLabel.Size = new System.Drawing.Size(111, 16);
            excludeLabel.TabIndex = 20;
            excludeLabel.Text = "検索範囲フィルター";
            excludeTextBox.Location = new System.Drawing.Point(488, 47);
            excludeTextBox.Margin = new Padding(4);
            excludeTextBox.Name = "";
            excludeTextBox.Size = new System.Drawing.Size(263, 23);
            excludeTextBox.TabIndex = 21;
            includeLabel.AutoSize = true;
            includeLabel.Location = new System.Drawing.Point(13, 50);
            includeLabel.Margin = new Padding(4, 0, 4, 0);
            includeLabel.Name = "";
            includeLabel.Size = new System.Drawing.Size(79, 16);
            includeLabel.TabIndex = 18;
            includeLabel.Text = TextLookup.je("カㇹ㋫㏿㓋福");
            includeTextBox.Location = new System.Drawing.Point(100, 47);
            includeTextBox.Margin = new Padding(4);
            includeTextBox.Name = "";
            includeTextBox.Size = new System.Drawing.Size(263, 23);
            includeTextBox.TabIndex = 19;
            shippingComboBox.FormattingEnabled = true;
            shippingComboBox.Location = new System.Drawing.Point(514, 16);
            shippingComboBox.Name = "";
            shippingComboBox.Size = new System.Drawing.Size(121, 24);
            shippingComboBox.TabIndex = 17;
            shippingLabel.AutoSize = true;
            shippingLabel.Location = new System.Drawing.Point(459, 20);
            shippingLabel.Margin = new Padding(4, 0, 4, 0);
            shippingLabel.Name = "";
            shippingLabel.Size = new System.Drawing.Size(48, 16);
            shippingLabel.TabIndex = 16;
            shippingLabel.Text = TextLookup.je("适撛ﴛ");
            stockComboBox.FormattingEnabled = true;
            stockComboBox.Location = new System.Drawing.Point(380, 16);
            stockComboBox.Name = "";
            stockComboBox.Size = new System.Drawing.Size(70, 24);
            stockComboBox.TabIndex = 15;
            stockLabel.AutoSize = true;
            stockLabel.Location = new System.Drawing.Point(325, 20);
            stockLabel.Margin = new Padding(4, 0, 4, 0);
            stockLabel.Name = "";
            stockLabel.Size = new System.Drawing.Size(48, 16);
            stockLabel.TabIndex = 14;
            stockLabel.Text = TextLookup.je("圫復ﴛ");
            stopButton.BackColor = System.Drawing.Color.DarkBlue;
            stopButton.Font = new System.Drawing.Font(TextLookup.je("AŘȪ͜сԧفݪࡰ५੫ୢ"), 12f, FontStyle.Regular, GraphicsUnit.Point, 128);
            stopButton.ForeColor = System.Drawing.Color.White;
            stopButton.Location = new System.Drawing.Point(888, 41);
            stopButton.Name = "";
            stopButton.Size = new System.Drawing.Size(93, 34);
            stopButton.TabIndex = 11;
            stopButton.Text = "中断する";
            stopButton.UseVisualStyleBackColor = false;
            stopButton.Visible = false;
            stopButton.Click += stopButton_Click;
            countValueLabel.AutoSize = true;
            countValueLabel.Location = new System.Drawing.Point(100, 163);
            countValueLabel.Margin = new Padding(4, 0, 4, 0);
            countValueLabel.Name = "";
            countValueLabel.Size = new System.Drawing.Size(0, 16);
            countValueLabel.TabIndex = 10;
            countLabel.AutoSize = true;
            countLabel.Location = new System.Drawing.Point(20, 162);
            countLabel.Margin = new Padding(4, 0, 4, 0);
            countLabel.Name = "";
            countLabel.Size = new System.Drawing.Size(80, 16);
            countLabel.TabIndex = 9;
            countLabel.Text = "検索件数：";
            settingsTabPage.Controls.Add(extraCategoriesTextBox);
            settingsTabPage.Controls.Add(tertiaryCategoriesTextBox);
            settingsTabPage.Controls.Add(extractCategoriesButton);
            settingsTabPage.Controls.Add(secondaryCategoriesTextBox);
            settingsTabPage.Controls.Add(categoryIdsTextBox);
            settingsTabPage.Controls.Add(categoryResultsTextBox);
            settingsTabPage.Controls.Add(rateValueTextBox);
            settingsTabPage.Controls.Add(percentLabel);
            settingsTabPage.Controls.Add(rateLabel);
            settingsTabPage.Controls.Add(rateTextBox);
            settingsTabPage.Controls.Add(primaryCategoriesTextBox);
            settingsTabPage.Controls.Add(appIdValueTextBox);
            settingsTabPage.Controls.Add(appIdLabel);
            settingsTabPage.Controls.Add(appIdTextBox);
            settingsTabPage.Controls.Add(saveButton);
            settingsTabPage.Location = new System.Drawing.Point(4, 26);
            settingsTabPage.Name = "";
            settingsTabPage.Padding = new Padding(3);
            settingsTabPage.Size = new System.Drawing.Size(1204, 570);
            settingsTabPage.TabIndex = 1;
            settingsTabPage.Text = TextLookup.je("訯媛");
            settingsTabPage.UseVisualStyleBackColor = true;
            extraCategoriesTextBox.Location = new System.Drawing.Point(275, 185);
            extraCategoriesTextBox.Margin = new Padding(4);
            extraCategoriesTextBox.Multiline = true;
            extraCategoriesTextBox.Name = "";
            extraCategoriesTextBox.Size = new System.Drawing.Size(205, 76);
            extraCategoriesTextBox.TabIndex = 25;
            extraCategoriesTextBox.Text = componentResourceManager.GetString("");
            extraCategoriesTextBox.Visible = false;
            tertiaryCategoriesTextBox.Location = new System.Drawing.Point(38, 353);
            tertiaryCategoriesTextBox.Margin = new Padding(4);
            tertiaryCategoriesTextBox.Multiline = true;
            tertiaryCategoriesTextBox.Name = "";
            tertiaryCategoriesTextBox.Size = new System.Drawing.Size(205, 152);
            tertiaryCategoriesTextBox.TabIndex = 24;
            tertiaryCategoriesTextBox.Text = componentResourceManager.GetString("tertiaryCategoriesTextBox.Text");
            tertiaryCategoriesTextBox.Visible = false;
            extractCategoriesButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            extractCategoriesButton.BackColor = System.Drawing.Color.DarkBlue;
            extractCategoriesButton.Font = new System.Drawing.Font(TextLookup.je("AŘȪ͜сԧفݪࡰ५੫ୢ"), 12f, FontStyle.Regular, GraphicsUnit.Point, 128);
            extractCategoriesButton.ForeColor = System.Drawing.Color.White;
            extractCategoriesButton.Location = new System.Drawing.Point(488, 134);
            extractCategoriesButton.Name = "";
            extractCategoriesButton.Size = new System.Drawing.Size(105, 34);
            extractCategoriesButton.TabIndex = 13;
            extractCategoriesButton.Text = TextLookup.je("ガ㇀㊱㏮㓿囔妖");
            extractCategoriesButton.UseVisualStyleBackColor = false;
            extractCategoriesButton.Visible = false;
            extractCategoriesButton.Click += extractCategoriesButton_Click;
            secondaryCategoriesTextBox.Location = new System.Drawing.Point(38, 269);
            secondaryCategoriesTextBox.Margin = new Padding(4);
            secondaryCategoriesTextBox.Multiline = true;
            secondaryCategoriesTextBox.Name = "";
            secondaryCategoriesTextBox.Size = new System.Drawing.Size(205, 76);
            secondaryCategoriesTextBox.TabIndex = 22;
            secondaryCategoriesTextBox.Text = componentResourceManager.GetString("secondaryCategoriesTextBox.Text");
            secondaryCategoriesTextBox.Visible = false;
            categoryIdsTextBox.Location = new System.Drawing.Point(488, 185);
            categoryIdsTextBox.Margin = new Padding(4);
            categoryIdsTextBox.Multiline = true;
            categoryIdsTextBox.Name = "";
            categoryIdsTextBox.ScrollBars = ScrollBars.Vertical;
            categoryIdsTextBox.Size = new System.Drawing.Size(89, 337);
            categoryIdsTextBox.TabIndex = 21;
            categoryIdsTextBox.Visible = false;
            categoryResultsTextBox.Location = new System.Drawing.Point(585, 185);
            categoryResultsTextBox.Margin = new Padding(4);
            categoryResultsTextBox.Multiline = true;
            categoryResultsTextBox.Name = "";
            categoryResultsTextBox.ScrollBars = ScrollBars.Vertical;
            categoryResultsTextBox.Size = new System.Drawing.Size(272, 337);
            categoryResultsTextBox.TabIndex = 20;
            categoryResultsTextBox.Visible = false;
            rateValueTextBox.Location = new System.Drawing.Point(212, 94);
            rateValueTextBox.Margin = new Padding(4);
            rateValueTextBox.Name = "";
            rateValueTextBox.Size = new System.Drawing.Size(31, 23);
            rateValueTextBox.TabIndex = 19;
            rateValueTextBox.Visible = false;
            percentLabel.AutoSize = true;
            percentLabel.Location = new System.Drawing.Point(188, 97);
            percentLabel.Margin = new Padding(4, 0, 4, 0);
            percentLabel.Name = "";
            percentLabel.Size = new System.Drawing.Size(16, 16);
            percentLabel.TabIndex = 18;
            percentLabel.Text = TextLookup.je("$");
            rateLabel.AutoSize = true;
            rateLabel.Location = new System.Drawing.Point(39, 97);
            rateLabel.Margin = new Padding(4, 0, 4, 0);
            rateLabel.Name = "";
            rateLabel.Size = new System.Drawing.Size(64, 16);
            rateLabel.TabIndex = 17;
            rateLabel.Text = TextLookup.je("涌趸砌ﰛ");
            rateTextBox.Location = new System.Drawing.Point(149, 94);
            rateTextBox.Margin = new Padding(4);
            rateTextBox.Name = "";
            rateTextBox.Size = new System.Drawing.Size(31, 23);
            rateTextBox.TabIndex = 16;
            primaryCategoriesTextBox.Location = new System.Drawing.Point(38, 185);
            primaryCategoriesTextBox.Margin = new Padding(4);
            primaryCategoriesTextBox.Multiline = true;
            primaryCategoriesTextBox.Name = "";
            primaryCategoriesTextBox.Size = new System.Drawing.Size(205, 76);
            primaryCategoriesTextBox.TabIndex = 15;
            primaryCategoriesTextBox.Text = componentResourceManager.GetString("primaryCategoriesTextBox.Text");
            primaryCategoriesTextBox.Visible = false;
            appIdValueTextBox.Location = new System.Drawing.Point(696, 52);
            appIdValueTextBox.Margin = new Padding(4);
            appIdValueTextBox.Name = "";
            appIdValueTextBox.Size = new System.Drawing.Size(123, 23);
            appIdValueTextBox.TabIndex = 13;
            appIdValueTextBox.Visible = false;
            appIdLabel.AutoSize = true;
            appIdLabel.Location = new System.Drawing.Point(39, 55);
            appIdLabel.Margin = new Padding(4, 0, 4, 0);
            appIdLabel.Name = "";
            appIdLabel.Size = new System.Drawing.Size(107, 16);
            appIdLabel.TabIndex = 7;
            appIdLabel.Text = "APPLICATION ID";
            appIdTextBox.Location = new System.Drawing.Point(149, 52);
            appIdTextBox.Margin = new Padding(4);
            appIdTextBox.Name = "";
            appIdTextBox.Size = new System.Drawing.Size(539, 23);
            appIdTextBox.TabIndex = 8;
            saveButton.BackColor = System.Drawing.Color.DarkBlue;
            saveButton.Font = new System.Drawing.Font(TextLookup.je("AŘȪ͜сԧفݪࡰ५੫ୢ"), 12f, FontStyle.Regular, GraphicsUnit.Point, 128);
            saveButton.ForeColor = System.Drawing.Color.White;
            saveButton.Location = new System.Drawing.Point(601, 134);
            saveButton.Name = "";
            saveButton.Size = new System.Drawing.Size(87, 34);
            saveButton.TabIndex = 9;
            saveButton.Text = TextLookup.je("俟婙");
            saveButton.UseVisualStyleBackColor = false;
            saveButton.Click += saveButton_Click;
            statusLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            statusLabel.AutoSize = true;
            statusLabel.Font = new System.Drawing.Font(TextLookup.je("AŘȪ͜сԧفݪࡰ५੫ୢ"), 10f, FontStyle.Regular, GraphicsUnit.Point, 128);
            statusLabel.Location = new System.Drawing.Point(30, 627);
            statusLabel.Margin = new Padding(4, 0, 4, 0);
            statusLabel.Name = "";
            statusLabel.Size = new System.Drawing.Size(0, 14);
            statusLabel.TabIndex = 22;
            AutoScaleDimensions = new System.Drawing.SizeF(9f, 16f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1268, 673);
            Controls.Add(statusLabel);
            Controls.Add(tabControl);
            Controls.Add(progressBar);
            Font = new System.Drawing.Font(TextLookup.je("AŘȪ͜сԧفݪࡰ५੫ୢ"), 12f, FontStyle.Regular, GraphicsUnit.Point, 128);
            Icon = (System.Drawing.Icon)componentResourceManager.GetObject("");
            Margin = new Padding(4);
            Name = TextLookup.je("Cūɱͯа");
            Text = "ヤフマルPLUS";
            Load += MainForm_Load;
            ((ISupportInitialize)resultGrid).EndInit();
            tabControl.ResumeLayout(false);
            researchTabPage.ResumeLayout(false);
            researchTabPage.PerformLayout();
            filterPanel.ResumeLayout(false);
            filterPanel.PerformLayout();
            settingsTabPage.ResumeLayout(false);
            settingsTabPage.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Key and value pair for combo items: the combo shows ToString, which returns Value, so
        /// the category name is displayed while Key keeps the ID.
        /// </summary>
        private class MapEntry
        {
            public string Key { get; set; }

            public string Value { get; set; }

            public MapEntry(string key, string value)
            {
                Key = key;
                Value = value;
            }

            /// <summary>
            /// ComboBox uses this for display text, so an item built from a line without a comma
            /// shows as empty.
            /// </summary>
            public override string ToString()
            {
                return Value;
            }
        }
    }
}
