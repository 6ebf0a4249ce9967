/*
 * Stores and lists the site's products, quotations, contacts, industries and bill lines in
 * PostgreSQL through the internal Db helper. A page fills an entity's properties and then calls
 * it. Each Db call opens a fresh connection from the "Peduncle" connection string, binds the
 * values by position as @p0, @p1 and closes the connection once the statement has run. New ids
 * come from NextId, the current maximum plus one. A page reads that id through getId, stores it in
 * the id property and then calls Add; only PrdCreate.Add takes its id inside the insert. The
 * listing methods fill a table and bind it straight to a web control.
 */
using System;
using System.Configuration;
using System.Data;
using System.Web.UI.WebControls;
using CrystalDecisions.CrystalReports.Engine;
using Npgsql;

namespace Peduncle.BusinessLayer
{
    public enum QuotStatus { INPROGRESS, RaiseBill }

    /// <summary>
    /// PostgreSQL access for the classes below; values go in as parameters @p0, @p1, ...
    /// </summary>
    internal static class Db
    {
        private static NpgsqlCommand Command(string sql, object[] values)
        {
            NpgsqlConnection con = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["Peduncle"].ConnectionString);
            con.Open();
            NpgsqlCommand cmd = new NpgsqlCommand(sql, con);
            for (int i = 0; i < values.Length; i++)
                cmd.Parameters.AddWithValue("p" + i, values[i] ?? DBNull.Value);
            return cmd;
        }

        /// <summary>
        /// This serves inserts, updates and deletes as well as queries; a statement that returns no
        /// rows gives null, which those callers ignore.
        /// </summary>
        internal static object Scalar(string sql, params object[] values)
        {
            using (NpgsqlCommand cmd = Command(sql, values))
            using (cmd.Connection)
                return cmd.ExecuteScalar();
        }

        /// <summary>
        /// The adapter leaves an already open connection open, so the second using block is what
        /// closes it. An empty result still gives a table with its columns but no rows.
        /// </summary>
        internal static DataTable Table(string sql, params object[] values)
        {
            DataTable table = new DataTable();
            using (NpgsqlCommand cmd = Command(sql, values))
            using (cmd.Connection)
                new NpgsqlDataAdapter(cmd).Fill(table);
            return table;
        }

        /// <summary>The largest stored id plus one, 1 on an empty table.</summary>
        internal static int NextId(string column, string table)
        {
            // The column and table names are put into the SQL text because identifiers cannot be
            // parameters. With ids 1, 2 and 5 stored this gives 6; on an empty table max is null,
            // coalesce turns it into 0, and the result is 1.
            return Convert.ToInt32(Scalar("select coalesce(max(" + column + "), 0) + 1 from " + table));
        }

        internal static void Bind(BaseDataBoundControl grid, string sql, params object[] values)
        {
            grid.DataSource = Table(sql, values);
            grid.DataBind();
        }

        /// <summary>
        /// text is the column shown in each item and value is the column posted back; both must
        /// come from the query, and one column may serve as both.
        /// </summary>
        internal static void BindList(ListControl list, string text, string value, string sql)
        {
            list.DataTextField = text;
            list.DataValueField = value;
            Bind(list, sql);
        }
    }

    /// <summary>
    /// A product row of name and description; its id is not a property and is computed inside Add.
    /// </summary>
    public class PrdCreate
    {
        public string PrdName { get; set; }
        public string PrdDesc { get; set; }

        public void Add()
        {
            // The insert names no columns, so the values follow the table's column order with the
            // id first. NextId runs as a separate statement before the insert.
            Db.Scalar("insert into product values (@p0, @p1, @p2)", Db.NextId("prd_id", "product"), PrdName, PrdDesc);
        }

        /// <summary>Sets the description of the product of this name.</summary>
        public void Update()
        {
            // Every product with this name gets the description; when no row matches, nothing
            // changes and no error is raised.
            Db.Scalar("update product set prd_desc = @p0 where prd_name = @p1", PrdDesc, PrdName);
        }
    }

    /// <summary>
    /// Quot_id must be set, normally from getId, before Add is called; Product_id holds a prd_id of
    /// product.
    /// </summary>
    public class PrdQuot
    {
        public int Quot_id { get; set; }
        public int Product_id { get; set; }
        public string Quot_dt { get; set; }
        public string Quot_status { get; set; }
        public string Quot_remark { get; set; }

        public int getId()
        {
            return Db.NextId("quot_id", "quotation");
        }

        public void Add()
        {
            Db.Scalar("insert into quotation values (@p0, @p1, @p2, @p3, @p4)", Quot_id, Product_id, Quot_dt, Quot_status, Quot_remark);
        }

        /// <summary>Lists the products by name, with the id as value.</summary>
        public void getProductId(DropDownList list)
        {
            // Each item shows a product's name and posts its prd_id, so the selected value is the
            // id a quotation needs.
            Db.BindList(list, "prd_name", "prd_id", "select prd_id, prd_name from product order by prd_id");
        }
    }

    public class Contacts
    {
        public int Client_id { get; set; }
        public string Category { get; set; }
        public string Date { get; set; }
        public string Comp { get; set; }
        public string Industry { get; set; }
        public string Street { get; set; }
        public string Location { get; set; }
        public string City { get; set; }
        public int Zip { get; set; }
        public string State { get; set; }
        public string Firstname { get; set; }
        public string Middlename { get; set; }
        public string Lastname { get; set; }
        public long Clientcontact { get; set; }

        public int getId()
        {
            return Db.NextId("client_id", "contacts");
        }

        public void Add()
        {
            // The values follow the table's column order, Client_id first and Clientcontact last;
            // Clientcontact is a long because a ten-digit number such as 9876543210 is larger than
            // an int can hold.
            Db.Scalar("insert into contacts values (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12, @p13)",
                Client_id, Category, Date, Comp, Industry, Street, Location, City, Zip, State, Firstname, Middlename, Lastname, Clientcontact);
        }

        public void Delete()
        {
            Db.Scalar("delete from contacts where client_id = @p0", Client_id);
        }

        public void getIndus(DropDownList list)
        {
            // The name is both text and value, so the selected item posts the very name that
            // Contacts.Industry then stores; the order by id keeps the order in which industries
            // were added.
            Db.BindList(list, "indus_name", "indus_name", "select indus_name from industry order by id");
        }

        public void getLocation(DropDownList list)
        {
            // Locations are taken from existing contacts, so one appears only after a contact has
            // used it, and distinct lists each one once.
            Db.BindList(list, "location", "location", "select distinct location from contacts order by location");
        }

        public void LoadContact(DataGrid grid)
        {
            grid.DataSource = Db.Table("select * from contacts order by client_id");
            grid.DataBind();
        }

        /// <summary>Lists the contacts of the industry or the location that is set.</summary>
        public void LoadFilter(GridView grid)
        {
            // Either match is enough. With Industry set and Location null, the null is sent as
            // DBNull; location = NULL is never true in SQL, so only the industry decides.
            Db.Bind(grid, "select * from contacts where industry = @p0 or location = @p1 order by client_id", Industry, Location);
        }
    }

    public class Industry
    {
        public int Id { get; set; }
        public string IndusName { get; set; }

        public int getId()
        {
            return Db.NextId("id", "industry");
        }

        public void Add()
        {
            Db.Scalar("insert into industry values (@p0, @p1)", Id, IndusName);
        }
    }

    /// <summary>
    /// Lines of a bill: every line of one bill carries its serial number Sno and the quotation Qid.
    /// </summary>
    public class DummyBill
    {
        /// <summary>
        /// The shared head of the bill-line query; each Loadbill appends its own sno condition. The
        /// columns are renamed to the headings that the grid and the report show.
        /// </summary>
        private const string Lines = "select descr as \"Description\", qty as \"Quantity\", price as \"Price\" from dummybill where sno = ";

        public int Sno { get; set; }
        public int Qid { get; set; }
        public string Desc { get; set; }
        public string Qty { get; set; }
        public string Price { get; set; }

        public int getId()
        {
            // This gives a number one above any stored bill, so a new bill starts a new Sno; all
            // lines of that bill must carry the same value.
            return Db.NextId("sno", "dummybill");
        }

        public void Add()
        {
            Db.Scalar("insert into dummybill values (@p0, @p1, @p2, @p3, @p4)", Sno, Qid, Desc, Qty, Price);
        }

        public void Loadbill(GridView grid)
        {
            // The placeholder completes the shared query, so only the lines whose sno equals Sno
            // are shown.
            Db.Bind(grid, Lines + "@p0", Sno);
        }

        /// <summary>Hands the lines of the newest bill, the highest Sno, to the report.</summary>
        public void Loadbill(ReportDocument report)
        {
            // The bill is chosen by a subquery, so Sno need not be set. On an empty table max is
            // null, sno = NULL matches nothing, and the report gets no rows.
            report.SetDataSource(Db.Table(Lines + "(select max(sno) from dummybill)"));
        }
    }
}
