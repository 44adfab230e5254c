/*
 * Tests of the case list, case search, attaching scanned pages to a case, default billing and
 * changing the current user; each test passes the Rows script to its Workspace. Search sets every
 * filter control, clicks the search button and returns the listed case names, sorted and joined
 * into one comparable string. Cases reads that same string without searching, Items reads a
 * combo's entries as text, and SelectCase selects and focuses the one case with a given name.
 * Attach checks compare stored rows column by column, so the column order of the note tables
 * matters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CommonHelpers;
using Xunit;

namespace ScanWatcher.Tests
{
    public class CaseTests
    {
        /// <summary>
        /// Fixture rows: three case types, two activity statuses and two activity types. There are
        /// three activity groups, two of which share the name Post under different case types.
        /// There are three users: one has the active flag 0 and one has a null rate. There are four
        /// cases, two of them closed, plus one row each of settings and parameters. One case name
        /// contains a doubled quote.
        /// </summary>
        const string Rows = @"
            INSERT INTO ItemList VALUES (1, 'Conveyancing', 'CaseType');
            INSERT INTO ItemList VALUES (2, 'Litigation', 'CaseType');
            INSERT INTO ItemList VALUES (3, 'Probate', 'CaseType');
            INSERT INTO ItemList VALUES (10, 'Open', 'ActivityStatus');
            INSERT INTO ItemList VALUES (11, 'Completed', 'ActivityStatus');
            INSERT INTO ItemList VALUES (20, 'Letter', 'ActivityType');
            INSERT INTO ItemList VALUES (21, 'Form', 'ActivityType');
            INSERT INTO Activity_Group VALUES (30, 'Post', 1);
            INSERT INTO Activity_Group VALUES (31, 'Post', 2);
            INSERT INTO Activity_Group VALUES (32, 'Deeds', 1);
            INSERT INTO [User] VALUES ('anne', 1, 120);
            INSERT INTO [User] VALUES ('bob', 1, NULL);
            INSERT INTO [User] VALUES ('carol', 0, 80);
            INSERT INTO Cases VALUES (1, 'Smith purchase', 'CONV', 'A1', 1, 'Open', 'anne');
            INSERT INTO Cases VALUES (2, 'Smith v Jones', 'LIT', 'B2', 2, 'Open', 'bob');
            INSERT INTO Cases VALUES (3, 'O''Neill estate', 'PROB', 'C3', 3, 'Closed', 'anne');
            INSERT INTO Cases VALUES (4, 'Taylor sale', 'CONV', 'D4', 1, 'Closed', 'bob');
            INSERT INTO Global_Settings VALUES ('mins', 15);
            INSERT INTO Global_Parms VALUES (100);
            INSERT INTO Parms_Para VALUES (4999);";

        /// <summary>
        /// by is an index into the search-by combo. category and owner are chosen by their
        /// displayed text, so they must be entries of those combos.
        /// </summary>
        static string Search(FormWatcher window, string text, int by, string category, string owner, bool closed)
        {
            Ui.Get<TextBox>(window, "textSearch").Text = text;
            Ui.Get<ComboBox>(window, "comboSearchBy").SelectedIndex = by;
            Ui.Get<ComboBox>(window, "comboSearchByCategory").SelectedItem = category;
            Ui.Get<ComboBox>(window, "comboSearchByOwner").SelectedItem = owner;
            Ui.Get<CheckBox>(window, "checkBoxClosedFiles").Checked = closed;
            Ui.Click(window, "cmdSearch");
            return Cases(window);
        }

        static string Cases(FormWatcher window)
        {
            // Names are sorted so that the result does not depend on the list's own order.
            return string.Join(", ", Ui.Get<ListView>(window, "listCases").Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(n => n));
        }

        static string[] Items(FormWatcher window, string combo)
        {
            return Ui.Get<ComboBox>(window, combo).Items.Cast<object>().Select(i => i.ToString()).ToArray();
        }

        static void SelectCase(FormWatcher window, string name)
        {
            // Single fails the test if the name is missing or appears twice; the item is then both
            // selected and focused.
            ListViewItem item = Ui.Get<ListView>(window, "listCases").Items.Cast<ListViewItem>().Single(i => i.Text == name);
            item.Selected = true;
            item.Focused = true;
        }

        [Fact]
        public void StartListsOpenCasesCategoriesAndActiveOwners()
        {
            using (new Workspace(Rows))
            {
                Ui.Watch(window =>
                {
                    // Only the two open cases are listed at start. Categories are All followed by
                    // the CaseType rows, and owners are only the users whose flag is 1.
                    Assert.Equal("Smith purchase, Smith v Jones", Cases(window));
                    Assert.Equal(new[] { "All", "Conveyancing", "Litigation", "Probate" }, Items(window, "comboSearchByCategory"));
                    Assert.Equal(new[] { "All", "anne", "bob" }, Items(window, "comboSearchByOwner"));
                    ListViewItem smith = Ui.Get<ListView>(window, "listCases").Items.Cast<ListViewItem>().First(i => i.Text == "Smith purchase");
                    // The sub-items are the case name, then the code and reference joined by a
                    // space, then the case type's name looked up from its id.
                    Assert.Equal(new[] { "Smith purchase", "CONV A1", "Conveyancing" }, smith.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
                });
            }
        }

        [Fact]
        public void SearchCombinesTextCategoryOwnerAndClosedFiles()
        {
            using (new Workspace(Rows))
            {
                Ui.Watch(window =>
                {
                    // Cases 1 and 2 are open and 3 and 4 closed, and ticking closed files adds the
                    // closed ones. Category and owner then narrow the result: Conveyancing with
                    // the second owner leaves only case 4, and nothing once closed files are
                    // unticked.
                    Assert.Equal("Smith purchase, Smith v Jones", Search(window, "", 0, "All", "All", false));
                    Assert.Equal("O'Neill estate, Smith purchase, Smith v Jones, Taylor sale", Search(window, "", 0, "All", "All", true));
                    Assert.Equal("Smith purchase, Taylor sale", Search(window, "", 0, "Conveyancing", "All", true));
                    Assert.Equal("Smith v Jones, Taylor sale", Search(window, "", 0, "All", "bob", true));
                    Assert.Equal("Taylor sale", Search(window, "", 0, "Conveyancing", "bob", true));
                    Assert.Equal("", Search(window, "", 0, "Conveyancing", "bob", false));
                    // Search-by index 0 matches against the name and ignores case, so smith and
                    // SMITH behave alike.
                    Assert.Equal("Smith purchase, Smith v Jones", Search(window, "smith", 0, "All", "All", false));
                    Assert.Equal("Smith purchase", Search(window, "SMITH", 0, "All", "anne", false));
                    // Search-by index 1 matches the code and reference run together: for case 4,
                    // CONV plus D4 gives CONVD4, which contains vd4.
                    Assert.Equal("Smith purchase, Taylor sale", Search(window, "conv", 1, "All", "All", true));
                    Assert.Equal("Taylor sale", Search(window, "vd4", 1, "All", "All", true));
                    // A quote in the search text must be matched literally, so o'neill finds case
                    // 3 only when closed files are included, and a lone quote finds it too.
                    Assert.Equal("O'Neill estate", Search(window, "o'neill", 0, "All", "All", true));
                    Assert.Equal("", Search(window, "o'neill", 0, "All", "All", false));
                    Assert.Equal("O'Neill estate", Search(window, "'", 0, "Probate", "anne", true));

                    // Resets the list to the open cases; then Enter in the text box must run the
                    // search just as the button does.
                    Search(window, "", 0, "All", "All", false);
                    Ui.Get<TextBox>(window, "textSearch").Text = "jones";
                    Ui.Call(window, "textSearch_KeyPress", null, new KeyPressEventArgs('\r'));
                    Assert.Equal("Smith v Jones", Cases(window));
                });
            }
        }

        [Fact]
        public void AttachJoinsTheSelectedPagesAndStoresABilledNote()
        {
            // The random part keeps the synopsis unique. The colon, question mark and slash are
            // the characters that the expected stored name leaves out.
            string synopsis = "Bank letter 1/2: " + Guid.NewGuid().ToString("N").Substring(0, 8) + "?";
            // The expected path uses 5000, which is one above the Parms_Para value 4999, followed
            // by the cleaned synopsis and " Scanned.tif".
            string stored = "/PractPro/doc/5000/5000" + synopsis.Replace(":", "").Replace("?", "").Replace("/", "") + " Scanned.tif";
            var texts = new List<string>();
            var date = new DateTime(2026, 3, 4, 5, 6, 7);
            try
            {
                using (var workspace = new Workspace(Rows))
                {
                    Scans.Tiff(Path.Combine(workspace.Scans, "scan.tif"), 11, 12, 13);
                    Ui.Watch(window =>
                    {
                        var list = Ui.Get<ListBox>(window, "listImages");
                        // Deselecting the middle page of three leaves the pages of width 11 and 13
                        // selected, and only those are joined into the stored file.
                        list.SetSelected(1, false);
                        SelectCase(window, "Smith purchase");
                        Ui.Click(window, "AttachButton");
                    }, Ui.Fill("buttonOK", form =>
                    {
                        // The attach form is filled in and confirmed with buttonOK; the success
                        // message that follows is answered with OK.
                        form.Controls["textBoxSynopsis"].Text = synopsis;
                        ((DateTimePicker)form.Controls["dateTimePicker"]).Value = date;
                        ((ComboBox)form.Controls["comboBoxType"]).SelectedItem = "Form";
                        ((ComboBox)form.Controls["comboBoxGroup"]).SelectedItem = "Post";
                    }), Ui.Answer(DialogResult.OK, texts));

                    Assert.Equal(new[] { "Document successfully attached" }, texts);
                    Assert.Equal(new[] { 11, 13 }, Scans.Widths(stored));
                    DataRow note = SysHelpers.Select("SELECT * FROM SingleCase_NoteDoc").Rows.Cast<DataRow>().Single();
                    // The note row holds case 1, the id 101 (one above Global_Parms' 100), the
                    // case owner, the date and the synopsis. It also holds the file name without
                    // its leading 5000 and the 15 minutes costed at 30, which is the owner's rate
                    // of 120 for a quarter hour. The ids are status 11 for Completed and type 21
                    // for Form. The group id is 30, the Post group of case type 1, not 31.
                    Assert.Equal(new object[] { 1, 101, "anne", 0, date, synopsis, Path.GetFileName(stored).Substring(4), 5000, "1", 0, 15, 30m, 0m, 11, 21, 30 }, note.ItemArray);
                    DataRow central = SysHelpers.Select("SELECT * FROM NoteDocCentralTB").Rows.Cast<DataRow>().Single();
                    Assert.Equal(new object[] { 1, 101, "anne", date, "Scanned " + synopsis, "5000", "1", 0, 15, 30m, 0m }, central.ItemArray);
                }
            }
            finally
            {
                // The stored path is absolute rather than under the workspace, so it is deleted in
                // finally even when an assertion fails.
                File.Delete(stored);
            }
        }

        [Fact]
        public void AttachWithoutACaseAsksForOne()
        {
            var texts = new List<string>();
            using (var workspace = new Workspace(Rows))
            {
                Scans.Png(Path.Combine(workspace.Scans, "photo.png"));
                // A scan is listed but no case is selected, so attaching from the menu only asks
                // for a selection.
                Ui.Watch(window => Ui.Click(window, "attachToolStripMenuItem"), Ui.Answer(DialogResult.OK, texts));
            }
            Assert.Equal(new[] { "Please select a file" }, texts);
        }

        [Fact]
        public void BillingFollowsTheTimeUnitAndTheUsersRate()
        {
            using (new Workspace(Rows))
            {
                var results = new List<string>();
                Ui.Watch(window =>
                {
                    // Each entry is a time unit, a quantity and a user. The unit and quantity are
                    // written to Global_Settings before the private method is called for that
                    // user.
                    foreach (var setting in new[] { "'mins', 15, 'anne'", "'hrs', 2, 'anne'", "'HRS', 1, 'bob'", "'days', 1, 'anne'" })
                    {
                        string[] parts = setting.Split(',');
                        object noTran = null;
                        SysHelpers.ExecuteNonQuery("UPDATE Global_Settings SET Time_Units = " + parts[0] + ", Unit_Quantity = " + parts[1], false, ref noTran);
                        // Positions 1 to 3 receive the method's results (hours, minutes and
                        // amount) and are read back after the call.
                        var arguments = new object[] { parts[2].Trim(' ', '\''), 0, 0, 0m };
                        try
                        {
                            Ui.Call(window, "GetDefaultTimeAndBilling", arguments);
                            results.Add(string.Join(" ", arguments.Skip(1)));
                        }
                        catch (System.Reflection.TargetInvocationException exc)
                        {
                            // An exception thrown by the invoked method arrives wrapped, so the
                            // inner message is recorded instead.
                            results.Add(exc.InnerException.Message);
                        }
                    }
                });
                // mins 15 at a rate of 120 gives 0 hours, 15 minutes and 30.00. hrs 2 gives 2
                // hours and 240. HRS matches regardless of case, but the user with a null rate
                // gets 0. days is rejected.
                Assert.Equal(new[] { "0 15 30.00", "2 0 240", "1 0 0", "days not supported as time unit" }, results);
            }
        }

        [Fact]
        public void ChangeUserStoresTheChosenUserAndCancelKeepsIt()
        {
            var users = new List<string>();
            using (new Workspace(Rows))
            {
                Ui.Watch(window =>
                {
                    // The first change-user form picks the second user and confirms. The second
                    // picks the third user and cancels, so the label still shows the first choice.
                    Ui.Click(window, "toolStripChangeUser");
                    Assert.Equal("bob", Ui.Get<ToolStripStatusLabel>(window, "lblUserName").Text);
                    Ui.Click(window, "toolStripChangeUser");
                    Assert.Equal("bob", Ui.Get<ToolStripStatusLabel>(window, "lblUserName").Text);
                }, form =>
                {
                    var combo = (ComboBox)form.Controls["comboBoxUsers"];
                    users.AddRange(combo.Items.Cast<string>());
                    combo.SelectedItem = "bob";
                    ((Button)form.Controls["buttonName"]).PerformClick();
                }, form =>
                {
                    ((ComboBox)form.Controls["comboBoxUsers"]).SelectedItem = "carol";
                    ((Button)form.Controls["buttonCancel"]).PerformClick();
                });
                // The confirmed user is also stored in the registry value ScannerUser.
                Assert.Equal("bob", Workspace.RegistryValue("ScannerUser"));
            }
            // The change-user form offers all three users, including the one left out of the owner
            // list.
            Assert.Equal(new[] { "anne", "bob", "carol" }, users);
        }

        [Fact]
        public void UnknownUserAtStartCancelledEndsTheProgram()
        {
            var texts = new List<string>();
            // The second argument names a user that is not in the User table.
            using (new Workspace(Rows, "zed"))
            {
                // The three answers come in order: OK to the missing-user message, Cancel on the
                // change-user form, and OK to the exit notice.
                Ui.Run(() =>
                {
                    try
                    {
                        Application.Run(new FormWatcher());
                    }
                    catch (ObjectDisposedException)
                    {
                        // Mono shows the window that Application.Exit closed during its Load; a new loop takes the quit that Exit left
                        Application.Run(new Form());
                    }
                }, null,
                       Ui.Answer(DialogResult.OK, texts), Ui.Answer(DialogResult.Cancel, texts), Ui.Answer(DialogResult.OK, texts));
            }
            Assert.Equal(new[] { "Selected user does not exist. Please select another user.", "Change current user", "Program will now exit" }, texts);
        }
    }
}
