using System.Data;

namespace ADO_in_Code_to_Modify_DB
{
    // The typed data set of the database customers_05: its Products table as ProductsTableAdapter maps it.
    public partial class _customers_05DataSet : DataSet
    {
        public _customers_05DataSet()
        {
            DataSetName = "_customers_05DataSet";
            Tables.Add(new ProductsDataTable());
        }

        public partial class ProductsDataTable : DataTable
        {
            public ProductsDataTable() : base("Products")
            {
                Columns.Add("ProductID", typeof(string));
                Columns.Add("Description", typeof(string));
                Columns.Add("UnitPrice", typeof(decimal));
            }
        }
    }
}
