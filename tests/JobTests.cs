/*
 * Drives the customer window as a user would, clicking its menu items and editing its grid, and
 * checks both the grid and the database through a separate SqlClient connection. Message boxes are
 * answered by a polling timer that records their text, so each test can assert exactly which
 * messages appeared. All tests share one database that keeps rows from earlier runs, so names and
 * product IDs get random suffixes and assertions compare whole views rather than counts. Tests run
 * one at a time because they share that database, the static settings and the open-forms list that
 * the box-answering timer scans. The Products tests call the table adapter directly, without a
 * window.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using ADO_in_Code_to_Modify_DB;
using ADO_in_Code_to_Modify_DB._customers_05DataSetTableAdapters;
using ADO_in_Code_to_Modify_DB.My;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    // The jobs of ../shared/JOBS.md, run as a user or a caller runs them, against the SQL Server stand-in.
    public class JobTests
    {
        /// <summary>
        /// Read once when the type loads, so it keeps the configured string while a test points the
        /// setting elsewhere, and it is what that test restores.
        /// </summary>
        static readonly string ConnectionString = MySettings.Default.customers_05ConnectionString1;

        [Fact]
        public void OpeningListsEveryCustomerOrderedByName()
        {
            // Names from both ends of the alphabet, so the sorted comparison has rows to order
            // even in an otherwise empty database.
            AddCustomer(Unique("Zora"));
            AddCustomer(Unique("Abe"));
            using (var boxes = new MessageBoxes(DialogResult.OK))
            using (var form = Open())
            {
                // Stored is ordered by Name, so equality means the grid shows every customer,
                // sorted by name, with matching IDs.
                Assert.Equal(Stored(), Shown(form));
                Assert.Empty(boxes.Texts);
            }
        }

        [Fact]
        public void OpeningWithTheDatabaseUnreachableSaysSoAndStillOpens()
        {
            // Binding to port 0 gets a free port from the system; stopping the listener leaves
            // that port with nothing answering on it.
            var unused = new TcpListener(IPAddress.Loopback, 0);
            unused.Start();
            int port = ((IPEndPoint)unused.LocalEndpoint).Port;
            unused.Stop();
            // The two-second timeout keeps the failed connect short; the setting is written
            // through the indexer because the property has no setter.
            MySettings.Default["customers_05ConnectionString1"] = new SqlConnectionStringBuilder(ConnectionString) { DataSource = "127.0.0.1," + port, ConnectTimeout = 2 }.ToString();
            try
            {
                using (var boxes = new MessageBoxes(DialogResult.OK))
                using (var form = Open())
                {
                    Assert.StartsWith("I could not read the database...", Assert.Single(boxes.Texts));
                    Assert.True(form.Visible);
                }
            }
            finally
            {
                // MySettings.Default is static, so without this every later test would reach the
                // dead port.
                MySettings.Default["customers_05ConnectionString1"] = ConnectionString;
            }
        }

        [Fact]
        public void SaveSendsTheRowsAddedEditedAndDeletedInTheGrid()
        {
            string edited = Unique("Edited"), added = Unique("Added"), typed = Unique("Typed");
            int keptId = AddCustomer(Unique("Kept")), goneId = AddCustomer(Unique("Gone")), typedId = AddCustomer(Unique("Still typing"));
            using (var boxes = new MessageBoxes(DialogResult.OK))
            using (var form = Open())
            {
                // An edit, a delete and an added row whose null CustID is left for the database to
                // assign, so one Save must send an update, a delete and an insert.
                Edit(form, keptId, edited);
                ((DataRowView)Row(form, goneId).DataBoundItem).Delete();
                ((DataSet)form.dgCustomers.DataSource).Tables["customers"].Rows.Add(null, added);
                // A cell still being edited when Save is chosen.
                form.dgCustomers.CurrentCell = Row(form, typedId).Cells["Name"];
                // The text stays in the editing control and is not yet in the row, so the last
                // database assertion holds only if Save commits the pending edit first.
                form.dgCustomers.EditingControl.Text = typed;

                form.SaveChangesToolStripMenuItem.PerformClick();

                // Exactly one box, with the success text; any error box would also appear in this
                // list.
                Assert.Equal(new[] { "Your data has been updated." }, boxes.Texts);
                Assert.Equal(edited, Query("SELECT Name FROM Customers WHERE CustID = @p0", keptId).Rows[0][0]);
                Assert.Empty(Query("SELECT * FROM Customers WHERE CustID = @p0", goneId).Rows);
                Assert.Single(Query("SELECT * FROM Customers WHERE Name = @p0", added).Rows);
                Assert.Equal(typed, Query("SELECT Name FROM Customers WHERE CustID = @p0", typedId).Rows[0][0]);
                Assert.Equal(Stored(), Shown(form));
            }
        }

        [Fact]
        public void SaveThatTheDatabaseRefusesSaysSoAndKeepsTheChanges()
        {
            string name = Unique("Refused");
            int id = AddCustomer(name);
            using (var boxes = new MessageBoxes(DialogResult.OK))
            using (var form = Open())
            {
                // The null name is what the database refuses, so the update fails at the server.
                Edit(form, id, DBNull.Value);

                form.SaveChangesToolStripMenuItem.PerformClick();

                Assert.StartsWith("I could not read the database...", Assert.Single(boxes.Texts));
                // The grid still holds the unsaved null while the database keeps the original
                // name, so a refused save loses neither.
                Assert.Equal(DBNull.Value, Row(form, id).Cells["Name"].Value);
                Assert.Equal(name, Query("SELECT Name FROM Customers WHERE CustID = @p0", id).Rows[0][0]);
            }
        }

        [Fact]
        public void DeleteAnsweredYesDeletesTheCurrentCustomer()
        {
            int id = AddCustomer(Unique("Leaving"));
            using (var boxes = new MessageBoxes(DialogResult.Yes))
            using (var form = Open())
            {
                // Deleting acts on the grid's current row, so the cell chosen here picks the
                // customer.
                form.dgCustomers.CurrentCell = Row(form, id).Cells["Name"];

                form.DeleteRecordToolStripMenuItem.PerformClick();

                // The first text is the confirmation, which names the customer's ID; answering Yes
                // leads to the second.
                Assert.Equal(new[] { "Are you sure you want to delete customer # " + id + "?", "That customer record has been deleted and the database is updated." }, boxes.Texts);
                Assert.Empty(Query("SELECT * FROM Customers WHERE CustID = @p0", id).Rows);
                Assert.Equal(Stored(), Shown(form));
            }
        }

        [Fact]
        public void DeleteAnsweredNoOrOnTheNewRowDeletesNothing()
        {
            int id = AddCustomer(Unique("Staying"));
            using (var form = Open())
            {
                // Answering No must stop the delete right after the confirmation.
                using (var boxes = new MessageBoxes(DialogResult.No))
                {
                    form.dgCustomers.CurrentCell = Row(form, id).Cells["Name"];
                    form.DeleteRecordToolStripMenuItem.PerformClick();
                    Assert.Equal(new[] { "Are you sure you want to delete customer # " + id + "?" }, boxes.Texts);
                }
                using (var boxes = new MessageBoxes(DialogResult.OK))
                {
                    // The new-row placeholder holds no customer, so the window refuses with a
                    // prompt instead of asking for confirmation.
                    form.dgCustomers.CurrentCell = form.dgCustomers.Rows[form.dgCustomers.NewRowIndex].Cells["Name"];
                    form.DeleteRecordToolStripMenuItem.PerformClick();
                    Assert.Equal(new[] { "Please select a valid record." }, boxes.Texts);
                }
                Assert.Single(Query("SELECT * FROM Customers WHERE CustID = @p0", id).Rows);
            }
        }

        [Fact]
        public void FeaturesShowsTheInstructions()
        {
            using (var boxes = new MessageBoxes(DialogResult.OK))
            using (var form = Open())
            {
                form.FeaturesToolStripMenuItem.PerformClick();

                Assert.StartsWith("You may edit records by clicking any item", Assert.Single(boxes.Texts));
            }
        }

        [Fact]
        public void ExitClosesTheWindowAndEndsTheProgram()
        {
            int ticks = 0;
            using (var timer = new Timer { Interval = 200 })
            {
                // The timer only ticks inside the message loop that Main starts. If Exit closes
                // the window, Main returns before a second tick and ticks stays 1. Otherwise the
                // second tick disposes the window to end the loop, and the assertion fails with 2.
                timer.Tick += delegate
                {
                    // Single throws when no main window is open, or more than one.
                    var form = Application.OpenForms.OfType<frmMain>().Single();
                    if (ticks++ == 0)
                    {
                        form.ExitToolStripMenuItem.PerformClick();
                    }
                    else
                    {
                        form.Dispose();
                    }
                };
                timer.Start();
                // The program's start: Main runs the window and returns when the program ends.
                typeof(frmMain).Assembly.EntryPoint.Invoke(null, null);
            }
            Assert.Equal(1, ticks);
        }

        [Fact]
        public void ProductsTableAdapterReadsEveryProduct()
        {
            string id = NewProductID();
            // The price goes in as a double and must come back as the decimal 12.5, which the last
            // assertion checks.
            Query("INSERT INTO Products (ProductID, Description, UnitPrice) VALUES (@p0, @p1, @p2)", id, "Chain", 12.5);
            var adapter = new ProductsTableAdapter();
            var table = new _customers_05DataSet.ProductsDataTable();

            // Fill returns the number of rows loaded, which must equal every stored row, not only
            // the new one.
            int count = adapter.Fill(table);

            var stored = Lines(Query("SELECT ProductID, Description, UnitPrice FROM Products"));
            Assert.Equal(stored.Count, count);
            Assert.Equal(stored, Lines(table));
            // GetData builds a fresh table through the same query, and it must match as well.
            Assert.Equal(stored, Lines(adapter.GetData()));
            Assert.Contains(table.Rows.Cast<DataRow>(), r => r["ProductID"].Equals(id) && (decimal)r["UnitPrice"] == 12.5m);
        }

        [Fact]
        public void ProductsTableAdapterAddsProducts()
        {
            string first = NewProductID(), second = NewProductID();
            var adapter = new ProductsTableAdapter();
            var data = new _customers_05DataSet();
            // The row is only added to the data set, so the Update below must send exactly this
            // one insert.
            data.Tables["Products"].Rows.Add(second, "Pump", 19.99m);

            Assert.Equal(1, adapter.Insert(first, "Bell", 4.25m));
            Assert.Equal(1, adapter.Update(data));

            // Ordering by price puts 4.25 before 19.99, which fixes the order of the expected
            // lines.
            var stored = Query("SELECT ProductID, Description, UnitPrice FROM Products WHERE ProductID IN (@p0, @p1) ORDER BY UnitPrice", first, second);
            // Descriptions are trimmed so that trailing padding of a fixed-length column doesn't
            // count, and prices are formatted to two places.
            Assert.Equal(new[] { first + "|Bell|4.25", second + "|Pump|19.99" },
                stored.Rows.Cast<DataRow>().Select(r => r[0] + "|" + r[1].ToString().TrimEnd() + "|" + ((decimal)r[2]).ToString("0.00")));
        }

        static frmMain Open()
        {
            var form = new frmMain();
            // Show raises the window's Load event, so loading from the database has run by the
            // time Open returns.
            form.Show();
            return form;
        }

        static DataGridViewRow Row(frmMain form, int id)
        {
            // id.Equals matches only a boxed int cell value. Single throws when the ID is missing
            // or shown twice, and the placeholder new row is skipped because it holds no customer.
            return form.dgCustomers.Rows.Cast<DataGridViewRow>().Single(r => !r.IsNewRow && id.Equals(r.Cells["CustID"].Value));
        }

        // What the user's typing in a row and pressing Enter leaves in the grid's data.
        static void Edit(frmMain form, int id, object name)
        {
            // EndEdit commits the proposed value into the DataRow, leaving the row Modified for
            // the next Save.
            var row = (DataRowView)Row(form, id).DataBoundItem;
            row["Name"] = name;
            row.EndEdit();
        }

        static List<string> Shown(frmMain form)
        {
            // Each row becomes "CustID|Name", such as "7|Abe 3f2a9c1b", in grid order, for
            // comparison with Stored.
            return form.dgCustomers.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells["CustID"].Value + "|" + r.Cells["Name"].Value).ToList();
        }

        static List<string> Stored()
        {
            return Lines(Query("SELECT CustID, Name FROM Customers ORDER BY Name"));
        }

        static List<string> Lines(DataTable table)
        {
            // A DBNull field joins as an empty string, so a customer with no name gives "7|".
            return table.Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray)).ToList();
        }

        static string Unique(string name)
        {
            // Eight hex digits of a new GUID, as in "Abe 3f2a9c1b", keep each name distinct across
            // runs, so a lookup by name finds one row.
            return name + " " + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        static string NewProductID()
        {
            // Ten hex digits of a new GUID give a product key that is unlikely to repeat across
            // runs.
            return Guid.NewGuid().ToString("N").Substring(0, 10);
        }

        static int AddCustomer(string name)
        {
            Query("INSERT INTO Customers (Name) VALUES (@p0)", name);
            // The ID is found again by the unique name, so Rows[0] is the row just inserted.
            return (int)Query("SELECT CustID FROM Customers WHERE Name = @p0", name).Rows[0][0];
        }

        static DataTable Query(string sql, params object[] values)
        {
            // Values bind in order as @p0, @p1 and so on. Fill opens and closes the connection
            // itself, and a statement with no result set leaves the table empty, so inserts go
            // through here too.
            using (var command = new SqlCommand(sql, new SqlConnection(ConnectionString)))
            {
                for (int i = 0; i < values.Length; i++)
                {
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                }
                var table = new DataTable();
                new SqlDataAdapter(command).Fill(table);
                return table;
            }
        }

        // Answers each message box that the program shows while it waits, and keeps its text.
        sealed class MessageBoxes : IDisposable
        {
            public readonly List<string> Texts = new List<string>();
            /// <summary>
            /// A WinForms timer ticks on this thread only while a message loop runs; a shown
            /// message box runs its own modal loop, so boxes are answered from inside it.
            /// </summary>
            readonly Timer timer = new Timer { Interval = 50 };

            public MessageBoxes(DialogResult answer)
            {
                timer.Tick += delegate
                {
                    // Boxes are found by the type name MessageBoxForm and read through its private
                    // msgbox_text field. Skipping boxes whose DialogResult is already set records
                    // each box once, even if it is still open at the next tick.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && f.Visible && f.DialogResult == DialogResult.None).ToList())
                    {
                        Texts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box));
                        // Setting DialogResult closes a modal box with that answer.
                        box.DialogResult = answer;
                    }
                };
                timer.Start();
            }

            public void Dispose()
            {
                // Disposing stops the timer, so boxes shown after the using block go unanswered.
                timer.Dispose();
            }
        }
    }
}
