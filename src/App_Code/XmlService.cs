/*
 * Exposes web methods that read, insert, update and delete rows of the tblMyDemo table through
 * ADO.NET. All methods share one SqlConnection built per service instance from the "con"
 * connection string. Each write method opens it, runs one parameterized command and closes it in
 * finally. Write methods return the affected row count, or -1 if an exception occurs before that
 * count is set.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;

[WebService(Namespace = "http://tempuri.org/")]
[WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
public class XmlService : WebService
{
    private SqlCommand cmd;
    private SqlDataAdapter adapter;
    private DataSet ds;
    /// <summary>
    /// GetData never opens this connection itself; the adapter's Fill opens and closes it.
    /// </summary>
    private SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["con"].ConnectionString);
    public XmlService()
    {
        
    }
    #region To Access our Website Data using Ado.Net Code
    [WebMethod]
    public DataTable GetData()
    {
        adapter = new SqlDataAdapter("select * from tblMyDemo", con);
        ds = new DataSet();
        // Loads every row into a table named tblMyDemo inside ds, which the next line looks up by
        // that name.
        adapter.Fill(ds, "tblMyDemo");
        return ds.Tables["tblMyDemo"];
    }
    [WebMethod]
    public int InsertData(string name, string age, string emailid, string salery)
    {
        // Stays -1 unless ExecuteNonQuery completes, so a failed open or command makes the method
        // return -1.
        int result = -1;
        try
        {
            con.Open();
            string Qry = "insert into tblMyDemo(Name,EmailId,Age,Salery) values(@Name,@EmailId,@Age,@Salery)";
            cmd = new SqlCommand(Qry, con);
            // Null arguments are stored as empty strings rather than database NULL.
            cmd.Parameters.AddWithValue("@Name", name ?? string.Empty);
            cmd.Parameters.AddWithValue("@EmailId", emailid ?? string.Empty);
            cmd.Parameters.AddWithValue("@Age", age ?? string.Empty);
            cmd.Parameters.AddWithValue("@Salery", salery ?? string.Empty);
            result = cmd.ExecuteNonQuery();
            return result;
        }
        catch (Exception ex)
        {
            return result;
        }
        finally
        {
            // Runs after either return path, so the shared connection is closed before the next
            // call opens it again.
            con.Close();
        }
    }

    [WebMethod]
    public int UpdateData(string name, string age, string emailid, string salery,string pkid)
    {
        int result = -1;
        try
        {
            con.Open();
            string Qry = "update tblMyDemo set Name=@Name,EmailId=@EmailId,Age=@Age,Salery=@Salery where PkID=@PkID";
            cmd = new SqlCommand(Qry, con);
            cmd.Parameters.AddWithValue("@Name", name ?? string.Empty);
            cmd.Parameters.AddWithValue("@EmailId", emailid ?? string.Empty);
            cmd.Parameters.AddWithValue("@Age", age ?? string.Empty);
            cmd.Parameters.AddWithValue("@Salery", salery ?? string.Empty);
            cmd.Parameters.AddWithValue("@PkID", pkid);
            // A matching PkID gives 1; no matching row gives 0, which differs from the -1 failure
            // value.
            result = cmd.ExecuteNonQuery();
            return result;
        }
        catch (Exception ex)
        {
            return result;
        }
        finally
        {
            con.Close();
        }
    }
    [WebMethod]
    public int DeleteData(string pkid)
    {
        int result = -1;
        try
        {
            con.Open();
            string Qry = "delete from tblMydemo where PkID=@PkID";
            cmd = new SqlCommand(Qry, con);
            cmd.Parameters.AddWithValue("@PkID", pkid);
            // Returns 0 when no row has the given PkID.
            result = cmd.ExecuteNonQuery();
            return result;
        }
        catch (Exception ex)
        {
            return result;
        }
        finally
        {
            con.Close();
        }
    }
   
        
      #endregion
}
