using System;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using System.Data.SqlClient;
using System.Data;


namespace ADO_in_Code_to_Modify_DB
{
    public partial class frmMain
    {
        public frmMain()
        {
            // The Load handler is attached here, before InitializeComponent runs.
            base.Load += new System.EventHandler(frmMain_Load);
            dataSet = new DataSet();
            connString = global::ADO_in_Code_to_Modify_DB.My.MySettingsProperty.Settings.customers_05ConnectionString1;
            Conn = new SqlConnection(connString);
            // The command builder in mnuSave_Click builds its UPDATE and DELETE commands from this
            // query, so the selected columns must include the table's key.
            sqlString = "SELECT * from Customers ORDER BY Name";
            dataAdapter = new SqlDataAdapter(sqlString, Conn);
            // The data fields are created first so they exist before any designer code or event
            // uses them.
            InitializeComponent();
        }

        private DataSet dataSet;
        private string connString;
        private System.Data.SqlClient.SqlConnection Conn;
        private string sqlString;
        private System.Data.SqlClient.SqlDataAdapter dataAdapter;



        // Display a title for all message box prompts
        private const string MSG_TITLE = "Riverside Bike Shop";

        private void frmMain_Load(object sender, System.EventArgs e)
        {
            // Let the user edit a cell as soon as it is entered
            dgCustomers.EditMode = DataGridViewEditMode.EditOnEnter;
            GetMyData();
        }


        private void GetMyData()
        {
            try
            {
                // Unbind the grid first: under Mono it does not follow a bound table that is
                // cleared and filled again.
                dgCustomers.DataSource = null;
                // Clear first so a repeat load replaces the rows instead of adding them again to
                // the same table.
                dataSet.Clear();

                // Fill opens the connection itself when it is closed and closes it again
                // afterwards, so the Close in the finally block only matters if something else
                // left it open.
                dataAdapter.Fill(dataSet, "customers");
                dgCustomers.DataSource = dataSet;
                dgCustomers.DataMember = "customers";
            }
            catch (Exception ex)
            {
                Interaction.MsgBox("I could not read the database..." + ex.Message
                , Constants.vbCritical, "System Message");
            }
            finally
            {
                Conn.Close();
            }
        }

        private void mnuSave_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Save the new entries to the database
                // You must set the current record to the beginning / top in order to save data
                this.BindingContext[dataSet, "customers"].Position = 0;

                // Use the CommandBuilder to generate the INSERT, UPDATE and DELETE commands
                SqlCommandBuilder cb = new SqlCommandBuilder(dataAdapter);

                // Clear the table mappings to avoid errors
                dataAdapter.TableMappings.Clear();
                // Map the adapter's default source table name to the "customers" table that
                // GetMyData filled.
                dataAdapter.TableMappings.Add("Table", "customers");

                //Indicate the table in the DataSet to update
                dataAdapter.Update(dataSet, "customers");

                // Reload the data grid
                dgCustomers.DataSource = dataSet;
                dgCustomers.DataMember = "customers";
                this.GetMyData();
                Interaction.MsgBox("Your data has been updated.", Constants.vbInformation, MSG_TITLE);
            }
            catch (Exception ex)
            {
                Interaction.MsgBox("I could not read the database..." + ex.Message, Constants.vbCritical, MSG_TITLE);
            }
            finally
            {
                Conn.Close();
            }
        }

        private void mnuDelete_Click(object sender, System.EventArgs e)
        {
            // The new-row placeholder has no stored record, so it cannot be deleted.
            if (dgCustomers.CurrentRow == null || dgCustomers.CurrentRow.IsNewRow)
            {
                MessageBox.Show("Please select a valid record.", MSG_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            string iID = dgCustomers.CurrentRow.Cells["CustID"].Value.ToString();
            // Ids below 1, and a row not saved yet (no id), are treated as "no record selected".
            if (iID == "" || (System.Convert.ToInt32(iID) < 1))
            {
                MessageBox.Show("Please select a valid record.", MSG_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                // Create the DELETE command to remove this row
                string sSQL = "Delete From Customers Where CustID = @CustID";
                System.Data.SqlClient.SqlCommand cmd = new SqlCommand(sSQL, Conn);
                cmd.Parameters.AddWithValue("@CustID", System.Convert.ToInt32(iID));
                try
                {
                    // Verify the user really wants to delete this record
                    if (MessageBox.Show("Are you sure you want to delete customer # " + iID + "?", MSG_TITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // The connection is opened only after the user answers Yes, so declining
                        // never touches the database.
                        Conn.Open();
                        
                        // Execute the DELETE command
                        cmd.ExecuteNonQuery();
                        // This reload closes Conn in its own finally block while the delete is
                        // still in progress; the later Close is then a no-op on a closed
                        // connection.
                        GetMyData();
                        MessageBox.Show("That customer record has been deleted and the database is updated.", MSG_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("There was an error while deleting this record. " + ex.Message, MSG_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    Conn.Close();
                }
            }
        }

        private void mnuFeatures_Click(object sender, System.EventArgs e)
        {
            MessageBox.Show("You may edit records by clicking any item and make changes." + "Be sure to hit ENTER after your changes so your data will be saved. " + "You can also add a new record by clicking on the * at the end " + "of the records and entering in new data. " + "Be sure to hit ENTER when you are done then Save changes.", MSG_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void mnuExit_Click(object sender, System.EventArgs e)
        {
            Close();
        }
    }

}
