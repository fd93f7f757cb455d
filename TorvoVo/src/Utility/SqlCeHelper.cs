/*
 * Wraps SQL Server Compact access for the project database: each query method opens its own
 * connection, from the "DbConnectString" app setting or from a connection string the caller
 * passes, runs plain-text SQL, and disposes the command and connection before returning.
 * Transactions are the exception, because BeginTransaction leaves a connection open inside the
 * returned transaction, and CommitTransaction must close it. UpdateTablesProject copies the
 * in-memory components, mixtures and company rows held by DataProvider into a given database file.
 * The version methods read the project version through the Entity Framework context and write the
 * release number back with a parameterized update.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.Common;
using System.Data.SqlServerCe;
using System.Windows.Forms;
using System.Data.Entity.Validation;
using System.Data.SqlClient;
using TorvoVo.ProteusTableAdapters;


namespace TorvoVo.Utility
{
    public class SqlCeHelper
    {
        public static string DSConnectionTemplate = "Data Source=[file_path]";
        #region 数据库操作

        /// <summary>
        /// Returns an already opened connection that the caller owns and must dispose; a bad
        /// connection string or missing database file fails here, before any command exists.
        /// </summary>
        private SqlCeConnection OpenDBConn(string connString)
        {
            SqlCeConnection conn = new SqlCeConnection(connString);
            conn.Open();             
            return conn;
        }

        private SqlCeConnection OpenDBConn()
        {
            string basePath = AppConfigHelper.GetValue("DbConnectString");

            return OpenDBConn(basePath);  
        }
        /// <summary>
        /// The new connection is reachable only through the returned transaction's Connection
        /// property, so every transaction started here must end in CommitTransaction, which
        /// disposes both.
        /// </summary>
        public SqlCeTransaction BeginTransaction()
        {
            SqlCeConnection conn = OpenDBConn();
            return conn.BeginTransaction();
        }

        public SqlCeTransaction BeginTransaction(IsolationLevel isolation)
        {
            SqlCeConnection conn = OpenDBConn();
            return conn.BeginTransaction(isolation);
        }

        public void CommitTransaction(SqlCeTransaction trans)
        {
            // The connection is taken before Commit, since a finished transaction may no longer
            // report it, and the finally block still has to dispose it.
            DbConnection conn = trans.Connection;
            try
            {
                trans.Commit();
            }
            catch
            {
                // A failed commit is rolled back and the original exception is rethrown, so the
                // database keeps none of the transaction's work.
                trans.Rollback();
                throw;
            }
            finally
            {
                if (trans != null)
                    trans.Dispose();
                if (conn != null)
                    conn.Dispose();
            }
        }

        /// <summary>
        /// Returns every row of a text query in a new table; a query with no rows yields the
        /// columns but no rows. SQL errors reach the caller, and the connection is closed either
        /// way.
        /// </summary>
        public DataTable ExecuteDateTable(string sqlString)
        {
            DataTable dt = new DataTable();
            SqlCeConnection conn = null;
            SqlCeCommand command = null;
            try
            {
                conn = OpenDBConn();

                command = new SqlCeCommand(sqlString, conn);
                command.CommandType = CommandType.Text;
                SqlCeDataAdapter adapter = new SqlCeDataAdapter(command);
                // Fill leaves an already open connection open, which is why the finally block must
                // dispose it.
                adapter.Fill(dt);
            }
            catch (SqlCeException)
            {
                throw;
            }
            finally
            {
                if (command != null)
                {
                    command.Dispose();
                }
                if (conn != null)
                {
                    conn.Dispose();
                }
            }
            return dt;
        }
        /// <summary>
        /// Takes the connection string first, which is the reverse of the argument order in
        /// ExecuteNonQuery(string, string).
        /// </summary>
        public DataTable ExecuteDateTable(string connString, string sqlString)
        {
            DataTable dt = new DataTable();
            SqlCeConnection conn = null;
            SqlCeCommand command = null;
            try
            {
                conn = OpenDBConn(connString);
                command = new SqlCeCommand(sqlString, conn);
                command.CommandType = CommandType.Text;
                SqlCeDataAdapter adapter = new SqlCeDataAdapter(command);
                adapter.Fill(dt);
            }
            catch (SqlCeException)
            {
                throw;
            }
            finally
            {
                if (command != null)
                {
                    command.Dispose();
                }
                if (conn != null)
                {
                    conn.Dispose();
                }
            }
            return dt;
        }
        /// <summary>
        /// Disposes the caller's command, so it cannot be reused after the call.
        /// </summary>
        private DataTable ExecuteDateTable(SqlCeCommand cmd)
        {
            SqlCeConnection conn = null;
            DataTable dt = new DataTable();
            try
            {
                conn = OpenDBConn();            
                cmd.Connection = conn;
                cmd.CommandType = CommandType.Text;
                SqlCeDataAdapter adapter = new SqlCeDataAdapter(cmd);
                adapter.Fill(dt);
            }
            catch (SqlCeException)
            {
                throw;
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (conn != null)
                {
                    conn.Dispose();
                }
            }
            return dt;
        }

        /// <summary>
        /// Returns the first column of the first row. It returns null when there are no rows and
        /// DBNull.Value when that cell is NULL, so callers must check both before casting.
        /// </summary>
        public object ExecuteScalar(string sqlString)
        {
            SqlCeConnection conn = null;
            SqlCeCommand cmd = null;
            try
            {
                conn = OpenDBConn(); 
        
                cmd = new SqlCeCommand(sqlString, conn);
                cmd.CommandType = CommandType.Text;

                object Inob = cmd.ExecuteScalar();
                return Inob;
            }           
            finally
            { 
                if(cmd != null)
                    cmd.Dispose();             
                    
                if(conn !=null)     
                    conn.Dispose();
            }
        }


        /// <summary>
        /// Runs a caller-built command inside an existing transaction or, when trans is null, on a
        /// connection of its own. With a transaction, the command and connection stay open for
        /// further statements and belong to the caller; without one, both are disposed here.
        /// Returns the affected row count.
        /// </summary>
        public int ExecuteNonQuery(SqlCeTransaction trans, SqlCeCommand cmd)
        {
            DbConnection conn = null;
            try
            {
                cmd.CommandType = CommandType.Text;
               

                if (trans != null)
                {
                    conn = trans.Connection;
                    cmd.Transaction = trans;
                }
                else
                {
                    conn = OpenDBConn();
                }
                cmd.Connection = (SqlCeConnection)conn;

         
                int Inob = cmd.ExecuteNonQuery();
                return Inob;
            }
            catch (SqlCeException)
            {
                // A SQL error rolls back the caller's whole transaction, including earlier
                // statements, so it cannot be committed afterwards.
                if (trans != null)
                {
                    trans.Rollback();
                }
                throw;
            }
            finally
            {
                if (trans == null && conn != null)
                {
                    if (cmd != null)
                        cmd.Dispose();
                    
                    conn.Dispose();
                }
            }
        }

        public int ExecuteNonQuery(string sqlString)
        {
            SqlCeConnection conn = null;
            SqlCeCommand cmd = null;
            try
            {
                conn = OpenDBConn();
            
                cmd = new SqlCeCommand(sqlString, conn);
                cmd.CommandType = CommandType.Text;

                int Inob = cmd.ExecuteNonQuery();
                return Inob;
            }
            catch (SqlCeException)
            {
              
                throw;
            }
            finally
            {
               if (cmd != null)
                    cmd.Dispose();
                
                if (conn != null)
                    conn.Dispose();
            }
        }
        /// <summary>
        /// Runs against the database named by connStr. UpdateTablesProject uses this overload to
        /// empty tables in the target file.
        /// </summary>
        public int ExecuteNonQuery(string sqlString, string connStr)
        {
            SqlCeConnection conn = null;
            SqlCeCommand cmd = null;
            try
            {
                conn = OpenDBConn(connStr);

                cmd = new SqlCeCommand(sqlString, conn);
                cmd.CommandType = CommandType.Text;

                int Inob = cmd.ExecuteNonQuery();
                return Inob;
            }
            catch (SqlCeException)
            {

                throw;
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();

                if (conn != null)
                    conn.Dispose();
            }
        }
        /// <summary>
        /// The caller's connection is left open for further statements, and only the command is
        /// disposed. When conn is null, a connection from the app setting is used.
        /// </summary>
        public int ExecuteNonQuery(string sqlString, SqlCeConnection conn)
        {
            SqlCeCommand cmd = null;
            SqlCeConnection ownConn = null;
            try
            {
                if(conn == null)
                    conn = ownConn = OpenDBConn();

                cmd = new SqlCeCommand(sqlString, conn);
                cmd.CommandType = CommandType.Text;

                int Inob = cmd.ExecuteNonQuery();
                return Inob;
            }
            catch (SqlCeException)
            {

                throw;
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();

                if (ownConn != null)
                    ownConn.Dispose();
            }
        }
        /// <summary>
        /// Returns -1 without running anything when trans is null. Unlike the command overload, a
        /// SQL error here leaves the transaction as it is, and the caller decides whether to roll
        /// back.
        /// </summary>
        public int ExecuteNonQuery(SqlCeTransaction trans, string sqlString)
        {
            if (trans == null)
            {
                return -1;
            }
            SqlCeCommand cmd = new SqlCeCommand(sqlString, (SqlCeConnection)trans.Connection);
            cmd.Transaction = trans;
            cmd.CommandType = CommandType.Text;

            try
            {
                int Inob = cmd.ExecuteNonQuery();
                return Inob;
            }
            catch (SqlCeException e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Writes the added, changed and deleted rows of table back to the database. The select
        /// statement only tells the command builder the target table and columns, and the builder,
        /// attached to the adapter, supplies the insert, update and delete statements when Update
        /// runs. For that, the select must include the primary key. Unchanged rows are skipped, and
        /// the return is the number of rows written.
        /// </summary>
        public int UpdateDataTable(DataTable table, string sqlString)
        {
           
            SqlCeConnection conn = null;
          
            try
            {
               conn = OpenDBConn();

                SqlCeDataAdapter adapter = new SqlCeDataAdapter();

                adapter.SelectCommand = new SqlCeCommand(sqlString, conn);
                SqlCeCommandBuilder sqlBuilder = new SqlCeCommandBuilder(adapter);

                return adapter.Update(table);
            }
            catch (SqlCeException e)
            {
                throw e;
            }

            finally
            {
                if (conn != null)
                    conn.Dispose();
            }
        }


        public int UpdateDataTable(string connString, DataTable table, string sqlString)
        {
    
            SqlCeConnection conn = null;

            try
            {
                conn = OpenDBConn(connString);

                SqlCeDataAdapter adapter = new SqlCeDataAdapter();

                adapter.SelectCommand = new SqlCeCommand(sqlString, conn);
                SqlCeCommandBuilder sqlBuilder = new SqlCeCommandBuilder(adapter);

                adapter.UpdateCommand = sqlBuilder.GetUpdateCommand();
                adapter.InsertCommand = sqlBuilder.GetInsertCommand();
                adapter.DeleteCommand = sqlBuilder.GetDeleteCommand();
                return adapter.Update(table);
            }
            catch (SqlCeException e)
            {
                throw e;
            }

            finally
            {
                if (conn != null)
                    conn.Dispose();
            }
        }

        /// <summary>
        /// Escapes user text so it matches literally inside a LIKE pattern of a DataTable filter.
        /// Quotes are doubled, and brackets, * and % are wrapped in brackets. Brackets are escaped
        /// before * and %, so the brackets added around those are not escaped again. For example, "
        /// O'[a]*" becomes "O''[a]*", then "O''[[]a[]]*", then "O''[[]a[]][*]". A null Filter
        /// throws from Trim.
        /// </summary>
        public string GetFilterString(string Filter)
        {
            string cValue = Filter.Trim().Replace("'", "''");
            if (cValue.Contains("[") || cValue.Contains("]"))
            {
                string tmp = "";
                char[] sarray = cValue.ToCharArray();

                foreach (char c in sarray)
                {
                    if (c == '[')
                    {
                        tmp += "[[]";
                    }
                    else if (c == ']')
                    {
                        tmp += "[]]";
                    }
                    else
                    {
                        tmp += c;
                    }
                }
                cValue = tmp;
            }
            cValue = cValue.Replace("*", "[*]").Replace("%", "[%]");
            return cValue;
        }

        /// <summary>
        /// If every component row is newly added, which is also true for an empty table, the
        /// target's mixture and component tables are emptied first, so the added rows replace what
        /// the file held. Otherwise the changed rows are merged in by key.
        /// </summary>
        public void UpdateTablesProject(string connectionString)
        {

            if (CheckAllRowsIsNew(DataProvider.ComponentsDt))
            {
                this.ExecuteNonQuery("delete from MixtureComponents", connectionString);
                this.ExecuteNonQuery("delete from Components", connectionString);
            }
            DataProvider.ComponentsDt.TableName = "Components";
            this.UpdateDataTable(connectionString, DataProvider.ComponentsDt, "select * from Components");
            DataProvider.MixtureDt.TableName = "MixtureComponents";
            // A select that matches no rows is enough here, because the command builder needs only
            // the table's schema.
            this.UpdateDataTable(connectionString, DataProvider.MixtureDt, "select * from MixtureComponents where 1=2");

            this.SaveCompany(connectionString);
        }

        #region version and bottom type

        public string GetProjectVersionNo()
        {
            ProjectProperty project;
            string version;
            try
            {
                // FirstOrDefault yields null when no Version property exists; the resulting
                // exception is caught below.
                project = DataProvider.ProteusEntities.ProjectProperties.FirstOrDefault(m => m.PropertyName == "Version");

                if (String.IsNullOrEmpty(project.PropertyValue) || project.PropertyValue == "3.0.0")
                {
                    version = "3.0.0.0";
                }
                else
                {
                    version = project.PropertyValue;
                }

            }
            catch
            {

                version = "3.0.0.0";
            }
            return version;
        }

        public string GetBottomNameType()
        {
            return "1";
        }

        /// <summary>
        /// Stores the ReleaseNo setting as the Version property, passed as a parameter so it needs
        /// no quoting; a missing setting is stored as an empty string. If there is no Version row,
        /// nothing changes. Errors are logged with their stack trace and not rethrown.
        /// </summary>
        public void SaveVersionNo(string connectionString)
        {
            try
            {
                using (SqlCeConnection conn = OpenDBConn(connectionString))
                using (SqlCeCommand cmd = new SqlCeCommand("update  ProjectProperty set PropertyValue = @version where PropertyName = 'Version'", conn))
                {
                    cmd.Parameters.AddWithValue("@version", AppConfigHelper.GetValue("ReleaseNo") ?? string.Empty);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError("Save language error:" + ex.StackTrace);
            }
        }

        public void SaveBottomNameType(string connectionString, string nametype)
        {

        }

        #endregion

        #endregion
        #region private method

        /// <summary>
        /// An empty table returns true; the first row that is not Added, for example a Modified or
        /// Deleted row, returns false at once.
        /// </summary>
        private bool CheckAllRowsIsNew(DataTable dt)
        {
            foreach (DataRow row in dt.Rows)
            {
                if (row.RowState != DataRowState.Added)
                {

                    return false;
                }
            }

            return true;

        }

        /// <summary>
        /// Only the first entry of DataProvider.Companies is written, and an empty array writes
        /// nothing.
        /// </summary>
        private void SaveCompany(string connectionString)
        {
            if (DataProvider.Companies.Length > 0)
            {
                ProteusTableAdapters.BedrijfTableAdapter bta = new ProteusTableAdapters.BedrijfTableAdapter();
                // The connection string is replaced before Fill, so both the read and the update
                // use the target file.
                bta.Connection.ConnectionString = connectionString;

                Proteus.BedrijfDataTable btable = new Proteus.BedrijfDataTable();
                bta.Fill(btable);

                // A target with no company row gets a new one with CompanyId 1, which Update
                // inserts; otherwise the existing first row is overwritten and updated.
                if (btable.Rows.Count == 0)
                {
                    DataRow row = btable.NewRow();
                    row["CompanyId"] = 1;
                    btable.Rows.Add(row);
                }

                btable.Rows[0]["Bedrijfsnaam"] = DataProvider.Companies[0].Bedrijfsnaam.ToString();
                btable.Rows[0]["Omschrijving"] = DataProvider.Companies[0].Omschrijving.ToString();
                btable.Rows[0]["Contactpersoon"] = DataProvider.Companies[0].Contactpersoon.ToString();
                btable.Rows[0]["Telefoon"] = DataProvider.Companies[0].Telefoon.ToString();
                btable.Rows[0]["EMail"] = DataProvider.Companies[0].EMail.ToString();
                btable.Rows[0]["Postadres"] = DataProvider.Companies[0].Postadres.ToString();
                btable.Rows[0]["Postcode"] = DataProvider.Companies[0].Postcode.ToString();
                btable.Rows[0]["Plaats"] = DataProvider.Companies[0].Plaats.ToString();
                btable.Rows[0]["UitgevoerdDoor"] = DataProvider.Companies[0].UitgevoerdDoor.ToString();
                btable.Rows[0]["VanBedrijf"] = DataProvider.Companies[0].VanBedrijf.ToString();
                btable.Rows[0]["OppervlakBedrijfsterrein"] = DataProvider.Companies[0].OppervlakBedrijfsterrein.ToString();
                btable.Rows[0]["CentroidX"] = DataProvider.Companies[0].CentroidX.ToString();
                btable.Rows[0]["CentroidY"] = DataProvider.Companies[0].CentroidY.ToString();

                bta.Update(btable);
            }
        }
        #endregion


    }
}
