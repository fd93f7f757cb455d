/*
 * Wraps SQL Server Compact access in static methods that each open a connection, run one command
 * or adapter, and dispose the connection before returning, so a caller holds a connection only
 * while it holds a transaction. The connection string stored by Initialize is shared by every
 * overload that takes no string, so Initialize must run before those overloads; the other
 * overloads take an explicit string. Every open goes through OpenConnection, which on any failure
 * upgrades and repairs the database file and then tries once more. Project saving pushes the
 * in-memory DataProvider tables and company record through command-builder adapters. The
 * CurrentUnits methods read rows through typed table adapters, edit them, and write them back
 * through one shared update path, and the network diagram is kept as Base64 text in a single-row
 * Network table.
 */
using TorvoVo.ProteusTableAdapters;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Linq;

namespace TorvoVo.Database
{
    /// <summary>
    /// The ADO.NET helper class to adopt the SQLCE database.
    /// </summary>
    public static class SqlCeHelper
    {
        /// <summary>
        /// GetDataSource replaces the [file_path] placeholder in this template; for example, path
        /// C:\p\a.sdf yields "Data Source=C:\p\a.sdf".
        /// </summary>
        private const string DSConnectionTemplate = "Data Source=[file_path]";

        /// <summary>
        /// Every parameterless OpenConnection call uses this string; it stays null until Initialize
        /// runs, so those overloads depend on Initialize being called first.
        /// </summary>
        private static string connectingString;

        public static void Initialize(string connectingString)
        {
            SqlCeHelper.connectingString = connectingString;
        }
        /// <summary>
        /// Gets the data source string.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns></returns>
        public static string GetDataSource(string path)
        {
            return GetDataSource(DSConnectionTemplate, path);
        }
        /// <summary>
        /// Gets the data source string by specified template.
        /// </summary>
        /// <param name="template">The template.</param>
        /// <param name="path">The path.</param>
        /// <returns></returns>
        public static string GetDataSource(string template, string path)
        {
            // String.Replace swaps every occurrence of the placeholder, and a template without it
            // comes back unchanged.
            return template.Replace("[file_path]", path);
        }

        /// <summary>
        /// Any exception on open triggers Upgrade and exactly one retry, not only a version
        /// mismatch; if the retry also fails, that second exception reaches the caller. The caller
        /// owns the returned open connection and must dispose it.
        /// </summary>
        public static SqlCeConnection OpenConnection(string connString)
        {
            try
            {
                SqlCeConnection conn = new SqlCeConnection(connString);
                conn.Open();
                return conn;
            }
            catch (Exception)
            {
                //mask excepiton and automatic upgrade.
                Upgrade(connString);
                var conn = new SqlCeConnection(connString);
                conn.Open();
                return conn;
            }
        }

        private static SqlCeConnection OpenConnection()
        {
            return OpenConnection(connectingString);
        }

        /// <summary>
        /// The transaction sits on a fresh connection that nothing else refers to, and only
        /// CommitTransaction disposes that pair, so each BeginTransaction needs a matching
        /// CommitTransaction to close the connection.
        /// </summary>
        public static SqlCeTransaction BeginTransaction()
        {
            return OpenConnection().BeginTransaction();
        }

        public static SqlCeTransaction BeginTransaction(IsolationLevel isolation)
        {
            return OpenConnection().BeginTransaction(isolation);
        }

        public static void CommitTransaction(SqlCeTransaction trans)
        {
            // The connection is taken before Commit so the finally block can still dispose it
            // after the transaction itself is disposed.
            var conn = trans.Connection;
            try
            {
                trans.Commit();
            }
            catch
            {
                // A failed commit is rolled back and the original exception rethrown; the
                // transaction and its connection are disposed on both paths.
                trans.Rollback();
                throw;
            }
            finally
            {
                if (trans != null)
                {
                    trans.Dispose();
                }
                if (conn != null)
                {
                    conn.Dispose();
                }
            }
        }

        /// <summary>
        /// The adapter fills a new DataTable from the shared connection, and then the command and
        /// connection are disposed. The table is disconnected, so it stays usable after return, and
        /// a query with no rows still yields its columns.
        /// </summary>
        public static DataTable ExecuteDateTable(string sqlString)
        {
            DataTable table = new DataTable();
            SqlCeConnection conn = null;
            SqlCeCommand cmd = null;
            try
            {
                conn = OpenConnection();
                cmd = new SqlCeCommand(sqlString, conn);
                cmd.CommandType = CommandType.Text;
                SqlCeDataAdapter adapter = new SqlCeDataAdapter(cmd);
                adapter.Fill(table);
            }
            catch (SqlCeException)
            {
                // Rethrown unchanged; the finally block still closes the connection.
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
            return table;
        }

        /// <summary>
        /// Same as the overload above, but the explicit connection string lets it read a database
        /// other than the one set by Initialize.
        /// </summary>
        public static DataTable ExecuteDateTable(string connString, string sqlString)
        {
            DataTable table = new DataTable();
            SqlCeConnection conn = null;
            SqlCeCommand cmd = null;
            try
            {
                conn = OpenConnection(connString);
                cmd = new SqlCeCommand(sqlString, conn);
                cmd.CommandType = CommandType.Text;
                SqlCeDataAdapter adapter = new SqlCeDataAdapter(cmd);
                adapter.Fill(table);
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
            return table;
        }

        /// <summary>
        /// Returns the first column of the first row, null when there are no rows, and DBNull.Value
        /// when that cell is NULL. The value is read before the finally block disposes the
        /// connection.
        /// </summary>
        public static object ExecuteScalar(string sqlString)
        {
            SqlCeConnection conn = null;
            SqlCeCommand cmd = null;
            try
            {
                conn = OpenConnection();
                cmd = new SqlCeCommand(sqlString, conn);
                cmd.CommandType = CommandType.Text;
                return cmd.ExecuteScalar();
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
        }

        /// <summary>
        /// Runs a caller-built command inside the given transaction or, when trans is null, on a
        /// new connection from the shared string. Only the no-transaction path disposes the command
        /// and connection; with a transaction both stay open for further commands and for
        /// CommitTransaction.
        /// </summary>
        public static int ExecuteNonQuery(SqlCeTransaction trans, SqlCeCommand cmd)
        {
            SqlCeConnection conn = null;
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
                    conn = OpenConnection();
                }
                cmd.Connection = conn;
                return cmd.ExecuteNonQuery();
            }
            catch (SqlCeException)
            {
                // A SqlCeException rolls back the whole transaction, so earlier commands in it are
                // undone too, and the caller must not commit it afterwards.
                if(trans != null)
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
                    {
                        cmd.Dispose();
                    }
                    conn.Dispose();
                }
            }
        }

        /// <summary>
        /// Runs one statement against the shared database and returns the affected-row count.
        /// </summary>
        public static int ExecuteNonQuery(string sqlString)
        {
            SqlCeConnection conn = null;
            SqlCeCommand cmd = null;
            try
            {
                conn = OpenConnection();
                cmd = new SqlCeCommand(sqlString, conn);
                cmd.CommandType = CommandType.Text;
                return cmd.ExecuteNonQuery();
            }
            catch (SqlCeException)
            {
                throw;
            }
            finally
            {
                cmd?.Dispose();
                conn?.Dispose();
            }
        }

        /// <summary>
        /// Same as the overload above, but against the database named by connStr.
        /// </summary>
        public static int ExecuteNonQuery(string sqlString, string connStr)
        {
            SqlCeConnection conn = null;
            SqlCeCommand cmd = null;
            try
            {
                conn = OpenConnection(connStr);
                cmd = new SqlCeCommand(sqlString, conn);
                cmd.CommandType = CommandType.Text;
                return cmd.ExecuteNonQuery();
            }
            catch (SqlCeException)
            {
                throw;
            }
            finally
            {
                cmd?.Dispose();
                conn?.Dispose();
            }
        }

        /// <summary>
        /// Runs the statements in array order on one connection, sums their affected-row counts,
        /// and commits once after the last one. On any exception it rolls back and throws
        /// SqlException with the statement at index i; when a statement fails, i still holds its
        /// index, so a failure in the second of three statements reports sqls[1].
        /// </summary>
        public static int ExecuteNonQuery(string[] sqls, string connStr)
        {
            SqlCeConnection conn = OpenConnection(connStr);
            var trans = conn.BeginTransaction();
            SqlCeCommand cmd = null;
            int count = 0;
            int i = 0;
            try
            {
                for (i = 0; i < sqls.Length; i++)
                {
                    cmd = new SqlCeCommand(sqls[i], conn, trans);
                    cmd.CommandType = CommandType.Text;
                    count += cmd.ExecuteNonQuery();
                    cmd.Dispose();
                }
                trans.Commit();
            }
            catch (Exception ex)
            {
                if (null != trans)
                {
                    trans.Rollback();
                }

                throw new SqlException("Execute the SQL [" + (i < sqls.Length ? sqls[i] : "COMMIT") + "] is failed, message:" + ex.Message);
            }
            finally
            {
                conn?.Dispose();
            }
            // ADO.NET ExecuteNonQuery returns -1 for statements that report no row count, so the
            // sum can go negative; for example, two such statements give -2, which is reported as
            // 0.
            return Math.Max(0, count);
        }

        /// <summary>
        /// A supplied connection stays open and belongs to the caller; only the command is disposed
        /// here. When conn is null, a connection is opened from the shared string.
        /// </summary>
        public static int ExecuteNonQuery(string sqlString, SqlCeConnection conn)
        {
            SqlCeCommand cmd = null;
            SqlCeConnection ownedConn = null;
            try
            {
                if (conn == null)
                {
                    conn = OpenConnection();
                    ownedConn = conn;
                }
                cmd = new SqlCeCommand(sqlString, conn);
                cmd.CommandType = CommandType.Text;
                return cmd.ExecuteNonQuery();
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
                ownedConn?.Dispose();
            }
        }

        public static int ExecuteNonQuery(SqlCeTransaction trans, string sqlString)
        {
            // With no transaction nothing runs and -1 is returned; otherwise the command is built
            // on the transaction's connection.
            if (trans == null)
            {
                return -1;
            }
            SqlCeConnection conn = trans.Connection as SqlCeConnection;
            SqlCeCommand cmd = new SqlCeCommand(sqlString, conn, trans);
            cmd.CommandType = CommandType.Text;
            try
            {
                return cmd.ExecuteNonQuery();
            }
            catch (SqlCeException)
            {
                throw;
            }
        }

        public static int ExecuteNonQuery(SqlCeTransaction trans, string sqlString, List<SqlCeParameter> parameters)
        {
            if (trans == null)
            {
                return -1;
            }
            SqlCeConnection conn = trans.Connection as SqlCeConnection;
            SqlCeCommand cmd = new SqlCeCommand(sqlString, conn, trans);
            cmd.CommandType = CommandType.Text;
            // AddRange copies the list's parameter objects onto the command, so parameters must
            // not be null.
            cmd.Parameters.AddRange(parameters.ToArray());
            try
            {
                return cmd.ExecuteNonQuery();
            }
            catch (SqlCeException)
            {
                throw;
            }
        }

        /// <summary>
        /// Writes the table's Added, Modified and Deleted rows back, using commands generated from
        /// the select statement, and returns the number of rows saved. The select must return the
        /// table's primary key for update and delete commands to be generated.
        /// </summary>
        public static int UpdateDataTable(DataTable table, string sqlString)
        {
            SqlCeConnection conn = null;
            try
            {
                conn = OpenConnection();
                SqlCeDataAdapter adapter = new SqlCeDataAdapter();
                adapter.SelectCommand = new SqlCeCommand(sqlString, conn);
                // The builder is never read, but constructing it attaches it to the adapter so
                // that Update gets generated insert, update and delete commands.
                SqlCeCommandBuilder sqb = new SqlCeCommandBuilder(adapter);
                return adapter.Update(table);
            }
            catch (SqlCeException)
            {
                throw;
            }
            finally
            {
                if (conn != null)
                {
                    conn.Dispose();
                }
            }
        }

        /// <summary>
        /// Fetching the three commands eagerly makes a select without a usable key fail here,
        /// before adapter.Update sends any row.
        /// </summary>
        public static int UpdateDataTable(string connString, DataTable table, string sqlString)
        {
            SqlCeConnection conn = null;
            try
            {
                conn = OpenConnection(connString);
                SqlCeDataAdapter adapter = new SqlCeDataAdapter();
                adapter.SelectCommand = new SqlCeCommand(sqlString, conn);
                SqlCeCommandBuilder sqb = new SqlCeCommandBuilder(adapter);
                adapter.UpdateCommand = sqb.GetUpdateCommand();
                adapter.InsertCommand = sqb.GetInsertCommand();
                adapter.DeleteCommand = sqb.GetDeleteCommand();
                return adapter.Update(table);
            }
            catch (SqlCeException)
            {
                throw;
            }
            finally
            {
                if (conn != null)
                {
                    conn.Dispose();
                }
            }
        }

        /// <summary>
        /// Handles the unescaped characters.
        /// </summary>
        /// <param name="identifier">The identifier.</param>
        /// <returns></returns>
        public static string HandleUnescapedCharacters(string identifier)
        {
            // Doubles single quotes so the value can sit inside a '...' SQL literal; for example,
            // O'Brien becomes O''Brien. A null identifier throws.
            if (identifier.Contains("'"))
            {
                return identifier.Replace("'", "''");
            }
            return identifier;
        }

        /// <summary>
        /// Gets the filter string.
        /// </summary>
        /// <param name="Filter">String to be used for LIKE filtering.</param>
        /// <returns></returns>

        public static string GetFilterString(string Filter)
        {
            // Trims, doubles quotes, then wraps each [ and ] in brackets so LIKE matches them
            // literally: "a[1]" becomes "a[[]1[]]". A per-character pass is used because replacing
            // [ first and ] second would re-wrap the ] inside the inserted "[[]".
            string strResult = Filter.Trim().Replace("'", "''");

            if (strResult.Contains("[") || strResult.Contains("]"))
            {
                string strTemp = "";

                foreach (char c in strResult.ToCharArray())
                {
                    if (c == '[')
                    {
                        strTemp += "[[]";
                        continue;
                    }

                    if (c == ']')
                    {
                        strTemp += "[]]";
                        continue;
                    }

                    strTemp += c;
                }

                strResult = strTemp;
            }

            // Wrapping * and % after the bracket pass keeps these new brackets from being escaped
            // again; for example, "50%" becomes "50[%]".
            strResult = strResult.Replace("*", "[*]").Replace("%", "[%]");

            return strResult;
        }

        /// <summary>
        /// Saves the in-memory project data into the file named by connectionString: components
        /// first, then mixture components, then the company row. When every component row is still
        /// Added, the file's MixtureComponents rows are deleted first and its Components rows
        /// second, so the inserted rows do not meet existing ones. An empty ComponentsDt also
        /// counts as all new and clears both tables.
        /// </summary>
        public static void UpdateTablesProject(string connectionString)
        {
            if (CheckAllRowsIsNew(DataProvider.ComponentsDt))
            {
                SqlCeHelper.ExecuteNonQuery("delete from MixtureComponents", connectionString);
                SqlCeHelper.ExecuteNonQuery("delete from Components", connectionString);
            }

            DataProvider.ComponentsDt.TableName = "Components";
            SqlCeHelper.UpdateDataTable(connectionString, DataProvider.ComponentsDt,
               "select * from Components");

            DataProvider.MixtureDt.TableName = "MixtureComponents";
            // The 1=2 select returns no rows and serves only to give the command builder the table
            // schema; every pending row in MixtureDt is still written.
            SqlCeHelper.UpdateDataTable(connectionString, DataProvider.MixtureDt,
               "select * from MixtureComponents where 1=2");
            SaveCompany(connectionString);
        }

        public static string GetProjectVersionNo()
        {
            return GetProjectVersionNo(DataProvider.ProteusEntities);
        }

        public static string GetProjectVersionNo(ProteusEntities entities)
        {
            try
            {
                var prop = entities.ProjectProperties.Where(m => m.PropertyName == "Version").FirstOrDefault();
                if (string.IsNullOrEmpty(prop.PropertyValue) || prop.PropertyValue == "3.0.0")
                {
                    return "3.0.0.0";
                }
                return prop.PropertyValue;
            }
            catch
            {
                return "3.0.0.0";
            }
        }

        /// <summary>
        /// Returns the constant "1" whatever the database holds.
        /// </summary>
        public static string GetBottomNameType()
        {
            return "1";
        }

        /// <summary>
        /// Stores the ReleaseNo setting as the Version property, passed as a parameter so it needs
        /// no quoting; a missing setting is stored as an empty string. If there is no Version row,
        /// nothing changes. Errors are logged with their stack trace and not rethrown.
        /// </summary>
        public static void SaveVersionNo(string connectionString)
        {
            try
            {
                using (SqlCeConnection conn = OpenConnection(connectionString))
                using (SqlCeCommand cmd = new SqlCeCommand("update  ProjectProperty set PropertyValue = @version where PropertyName = 'Version'", conn))
                {
                    cmd.Parameters.AddWithValue("@version", Utility.AppConfigHelper.GetValue("ReleaseNo") ?? string.Empty);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                Utility.LogHelper.LogError("Save language error:" + ex.StackTrace);
            }
        }

        public static void SaveBottomNameType(string connectionString, string nametype)
        {

        }

        /// <summary>
        /// Check if all data rows are new.
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        private static bool CheckAllRowsIsNew(DataTable dt)
        {
            foreach (var row in dt.Rows)
            {
                if (((DataRow)row).RowState != DataRowState.Added)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Save the company infomation.
        /// </summary>
        /// <param name="connectionString"></param>
        private static void SaveCompany(string connectionString)
        {
            // Only Companies[0] is saved, and nothing happens when the array is empty. The Bedrijf
            // table is read from the target file so the write becomes an insert or an update as
            // needed.
            if (DataProvider.Companies.Length > 0)
            {
                Proteus.BedrijfDataTable dt = new Proteus.BedrijfDataTable();
                BedrijfTableAdapter ta = new BedrijfTableAdapter();
                ta.Connection.ConnectionString = connectionString;
                ta.Fill(dt);
                // When the file has no company row, one is added with CompanyId 1 so the copies
                // below have a row 0 and ta.Update inserts it; otherwise the existing first row is
                // overwritten and updated.
                if (dt.Rows.Count == 0)
                {
                    var row = dt.NewRow();
                    row["CompanyId"] = 1;
                    dt.Rows.Add(row);
                }
                // Each field is copied through ToString, so every company property must be
                // non-null or a NullReferenceException is thrown before ta.Update runs.
                dt.Rows[0]["Bedrijfsnaam"] = DataProvider.Companies[0].Bedrijfsnaam.ToString();
                dt.Rows[0]["Omschrijving"] = DataProvider.Companies[0].Omschrijving.ToString();
                dt.Rows[0]["Contactpersoon"] = DataProvider.Companies[0].Contactpersoon.ToString();
                dt.Rows[0]["Telefoon"] = DataProvider.Companies[0].Telefoon.ToString();
                dt.Rows[0]["EMail"] = DataProvider.Companies[0].EMail.ToString();
                dt.Rows[0]["Postadres"] = DataProvider.Companies[0].Postadres.ToString();
                dt.Rows[0]["Postcode"] = DataProvider.Companies[0].Postcode.ToString();
                dt.Rows[0]["Plaats"] = DataProvider.Companies[0].Plaats.ToString();
                dt.Rows[0]["UitgevoerdDoor"] = DataProvider.Companies[0].UitgevoerdDoor.ToString();
                dt.Rows[0]["VanBedrijf"] = DataProvider.Companies[0].VanBedrijf.ToString();
                dt.Rows[0]["OppervlakBedrijfsterrein"] = DataProvider.Companies[0].OppervlakBedrijfsterrein.ToString();
                dt.Rows[0]["CentroidX"] = DataProvider.Companies[0].CentroidX.ToString();
                dt.Rows[0]["CentroidY"] = DataProvider.Companies[0].CentroidY.ToString();

                ta.Update(dt);
            }
        }

        /// <summary>
        /// 删除所有数据
        /// </summary>
        public static int DeleteDataCurrentUnits()
        {
            // Empties CurrentUnits in the shared database and returns the number of rows removed.
            return SqlCeHelper.ExecuteNonQuery("DELETE FROM CurrentUnits ");
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="unitNameOrBottomLabelName">管道名称或者底部名称</param>
        public static int DeleteDataCurrentUnits(string unitNameOrBottomLabelName)
        {
            // A null name stays null after ?. and concatenates as an empty string, so the query
            // then removes rows whose UnitNaam or BottomLabelNaam is empty. The single name is
            // matched against either column.
            string name = unitNameOrBottomLabelName?.Replace("'", "''");

            return SqlCeHelper.ExecuteNonQuery("DELETE FROM CurrentUnits WHERE UnitNaam = '" + name + "' OR BottomLabelNaam = '" + name + "' ");
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="uniqueID">唯一ID</param>
        /// <param name="unitNaam">管道名称</param>
        /// <param name="bottomLabelName">底部名称</param>
        public static int DeleteDataCurrentUnits(string uniqueID, string unitNaam, string bottomLabelName)
        {
            // A row is removed only when all three values match. HandleUnescapedCharacters throws
            // on a null uniqueID, while the two names treat null as an empty string.
            string str = SqlCeHelper.HandleUnescapedCharacters(uniqueID);
            string unit = unitNaam?.Replace("'", "''");
            string bottom = bottomLabelName?.Replace("'", "''");

            return SqlCeHelper.ExecuteNonQuery("DELETE FROM CurrentUnits WHERE UnitNaam = '" + unit + "' AND BottomLabelNaam = '" + bottom + "' AND UniqueID = '" + str + "' ");
        }

        public static int DeleteDataCurrentUnitsByParentUniqueID(string parentUniqueID)
        {
            // Removes every row with this parent id; a null parentUniqueID throws inside
            // HandleUnescapedCharacters.
            string str = SqlCeHelper.HandleUnescapedCharacters(parentUniqueID);

            return SqlCeHelper.ExecuteNonQuery("DELETE FROM CurrentUnits WHERE ParentUniqueID = '" + str + "' ");
        }

        public static void Upgrade(string connString)
        {
            // Upgrade converts the file to the engine's current format, and Repair with
            // RecoverCorruptedRows then rebuilds the database described by the same connection
            // string, keeping the rows it can read.
            using (var engine = new SqlCeEngine(connString))
            {
                //331 版本 做了修改 仅重建数据库会抛出异常 因此先执行一次 Upgrade 再执行 Repair
                engine.Upgrade();
                engine.Repair(connString, RepairOption.RecoverCorruptedRows);
            }
        }

        /// <summary>
        /// 表是否存在
        /// </summary>
        /// <param name="connString"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public static bool IsTableExists(string connString, string tableName)
        {
            // Existence is inferred from whether a count query runs, so any failure, including one
            // while opening the connection, reports false. OpenConnection may also upgrade and
            // repair the file on the way.
            bool result;
            try
            {
                using (var conn = OpenConnection(connString))
                {
                    var cmd = new SqlCeCommand($"SELECT count(*) FROM {tableName}", conn)
                    {
                        CommandType = CommandType.Text
                    };
                    var count = cmd.ExecuteScalar();
                }
                result = true;
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// 表 Network 是否存在
        /// </summary>
        /// <param name="connString"></param>
        /// <returns></returns>
        public static bool IsNetWorkTableExists(string connString)
        { 
            return IsTableExists(connString, "Network");
        }

        public static void SaveNetwork(string connString, byte[] buffer)
        {
            // The diagram bytes are stored as Base64 text, and ReadNetwork decodes that text back
            // to bytes; a null buffer throws.
            string bufferToString = Convert.ToBase64String(buffer);
            using (var conn = OpenConnection(connString))
            {
                var cmd = new SqlCeCommand("UPDATE Network SET UnitsNetString=@UnitsNetString", conn)
                {
                    CommandType = CommandType.Text
                };
                cmd.Parameters.AddWithValue("@UnitsNetString", bufferToString);
                // The UPDATE touches every Network row, so a count of 0 means the table is empty.
                // In that case one row with ID 1 and a NULL UnitsNet is inserted, and later saves
                // update that row.
                int result = cmd.ExecuteNonQuery();
                //更新失败则插入
                if(result == 0)
                {
                    var sql = "INSERT INTO Network(ID, UnitsNet, UnitsNetString) VALUES(1, NULL, @UnitsNetString)";
                    var cmdInsert = new SqlCeCommand(sql, conn)
                    {
                        CommandType = CommandType.Text
                    };
                    cmdInsert.Parameters.AddWithValue("@UnitsNetString", bufferToString);
                    cmdInsert.ExecuteNonQuery();
                }
            }
        }

        public static byte[] ReadNetwork(string connString)
        {
            using (var conn = OpenConnection(connString))
            {
                return ReadNetwork(conn);
            }           
        }

        /// <summary>
        /// The caller keeps ownership of conn. When the table has no rows, ExecuteScalar returns
        /// null and an empty array is returned.
        /// </summary>
        public static byte[] ReadNetwork(SqlCeConnection conn)
        {
            var cmd = new SqlCeCommand("SELECT UnitsNetString FROM Network", conn)
            {
                CommandType = CommandType.Text
            };
            var temp = cmd.ExecuteScalar() as string;
            if (temp != null)
            {
                return Convert.FromBase64String(temp);
            }
            return new byte[0];
        }

        #region DataCurrentUnits
        /// <summary>
        /// Opens the shared connection, lends it to a typed adapter, fills a new typed table, and
        /// disposes adapter and connection. The returned rows are Unchanged, so edits made to them
        /// can go straight to InsertOrUpdateDataCurrentUnits.
        /// </summary>
        public static Proteus.CurrentUnitsDataTable GetDataCurrentUnits()
        {
            var dt = new Proteus.CurrentUnitsDataTable();
            SqlCeConnection conn = null;
            try
            {
                conn = OpenConnection();
                using (var ta = new CurrentUnitsTableAdapter())
                {
                    ta.Connection = conn;
                    ta.Fill(dt);
                }
                return dt;
            }
            catch (SqlCeException)
            {
                throw;
            }
            finally
            {
                conn?.Dispose();
            }
        }

        /// <summary>
        /// 通过 UniqueID 获取 CurrentUnits 表对应的数据集
        /// </summary>
        /// <param name="uniqueID">唯一ID</param>
        public static Proteus.CurrentUnitsDataTable GetDataCurrentUnits(string uniqueID)
        {
            var dt = new Proteus.CurrentUnitsDataTable();
            SqlCeConnection conn = null;
            try
            {
                conn = OpenConnection();
                using (var ta = new CurrentUnitsTableAdapter())
                {
                    ta.Connection = conn;
                    // An id with no match gives an empty table, which the Update methods below
                    // treat as nothing to change.
                    ta.FillByUniqueID(dt, uniqueID);
                }
                return dt;
            }
            catch (SqlCeException)
            {
                throw;
            }
            finally
            {
                conn?.Dispose();
            }
        }

        public static Proteus.CurrentUnitsDataTable GetDataCurrentUnitsByUnitName(string unitName)
        {
            var dt = new Proteus.CurrentUnitsDataTable();
            SqlCeConnection conn = null;
            try
            {
                conn = OpenConnection();
                using (var ta = new CurrentUnitsTableAdapter())
                {
                    ta.Connection = conn;
                    // Same pattern as the full read, restricted by the adapter's FillByUnitNaam
                    // query.
                    ta.FillByUnitNaam(dt, unitName);
                }
                return dt;
            }
            catch (SqlCeException)
            {
                throw;
            }
            finally
            {
                conn?.Dispose();
            }
        }

        public static Proteus.CurrentUnitsDataTable GetDataCurrentUnitsByUnitNameOrBottomName(string unitNaamOrBottomLabelNaam)
        {
            var dt = new Proteus.CurrentUnitsDataTable();
            SqlCeConnection conn = null;
            try
            {
                conn = OpenConnection();
                using (var ta = new CurrentUnitsTableAdapter())
                {
                    ta.Connection = conn;
                    // A single name is passed to the adapter query that matches it against
                    // UnitNaam or BottomLabelNaam.
                    ta.FillByUnitNaamOrBottomLabelNaam(dt, unitNaamOrBottomLabelNaam);
                }
                return dt;
            }
            catch (SqlCeException)
            {
                throw;
            }
            finally
            {
                conn?.Dispose();
            }
        }

        /// <summary>
        /// 插入或者更新 CurrentUnits
        /// </summary>
        /// <param name="dt">数据集</param>
        private static int InsertOrUpdateDataCurrentUnits(Proteus.CurrentUnitsDataTable dt)
        {
            SqlCeConnection conn = null;
            int result = 0;
            try
            {
                conn = OpenConnection();
                using (var ta = new CurrentUnitsTableAdapter())
                {
                    ta.Connection = conn;
                    // Update sends each row by its RowState: Added rows are inserted, Modified
                    // rows are updated, and Unchanged rows are skipped. The returned count covers
                    // only the rows sent.
                    result = ta.Update(dt);
                }
                return result;
            }
            catch (SqlCeException)
            {
                throw;
            }
            finally
            {
                conn?.Dispose();
            }
        }

        /// <summary>
        /// 插入数据
        /// </summary>
        /// <param name="uniqueID">唯一ID</param>
        /// <param name="unitNaam">管道名称</param>
        /// <param name="bottomLabelNaam">底部名称</param>
        /// <param name="parentUniqueID">父级 UniqueID</param>
        public static int InsertDataCurrentUnits(string uniqueID, string unitNaam, string bottomLabelNaam, string parentUniqueID = "")
        {
            // Builds a one-row table whose row is Added, so the shared update path inserts it.
            // Null uniqueID, unitNaam and bottomLabelNaam become empty strings, and parentUniqueID
            // is written as passed, defaulting to "".
            var dt = new Proteus.CurrentUnitsDataTable();
            var newRow = dt.NewCurrentUnitsRow();

            if (uniqueID == null)
            {
                uniqueID = string.Empty;
            }
            if (unitNaam == null)
            {
                unitNaam = string.Empty;
            }
            if (bottomLabelNaam == null)
            {
                bottomLabelNaam = string.Empty;
            }
            newRow["UniqueID"] = uniqueID;
            newRow["UnitNaam"] = unitNaam;
            newRow["BottomLabelNaam"] = bottomLabelNaam;
            newRow["ParentUniqueID"] = parentUniqueID;

            dt.AddCurrentUnitsRow(newRow);
            return InsertOrUpdateDataCurrentUnits(dt);
        }

        /// <summary>
        /// 更新字对象数据
        /// </summary>
        /// <param name="uniqueID">UniqueID</param>
        /// <param name="parentUniqueID">父 UniqueID</param>
        public static int UpdateDataSubCurrentUnits(string uniqueID, string parentUniqueID)
        {
            // Only the first matching row is edited. An empty parentUniqueID leaves it Unchanged,
            // so the update writes nothing and returns 0.
            var dt = GetDataCurrentUnits(uniqueID);
            if (dt != null && dt.Rows.Count > 0)
            {
                if (!string.IsNullOrEmpty(parentUniqueID))
                {
                    dt.Rows[0]["ParentUniqueID"] = parentUniqueID;
                }
                return InsertOrUpdateDataCurrentUnits(dt);
            }
            return 0;
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="uniqueID">UniqueID</param>
        /// <param name="unitNaam">unitNaam</param>
        /// <param name="bottomLabelNaam">bottomLabelNaam</param>
        public static int UpdateDataCurrentUnits(string uniqueID, string unitNaam, string bottomLabelNaam)
        {
            // An empty or null name leaves its column untouched; for example, ("u1", "", "B2")
            // changes only BottomLabelNaam.
            var dt = GetDataCurrentUnits(uniqueID);
            if (dt != null && dt.Rows.Count > 0)
            {
                if (!string.IsNullOrEmpty(unitNaam))
                {
                    dt.Rows[0]["UnitNaam"] = unitNaam;
                }
                if (!string.IsNullOrEmpty(bottomLabelNaam))
                {
                    dt.Rows[0]["BottomLabelNaam"] = bottomLabelNaam;
                }
                return InsertOrUpdateDataCurrentUnits(dt);
            }
            return 0;
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="oldUniqueID">Old UniqueID</param>
        /// <param name="newUniqueID">New UniqueID</param>
        public static int UpdateDataCurrentUnits(string oldUniqueID, string newUniqueID)
        {
            var dt = GetDataCurrentUnits(oldUniqueID);
            if (dt != null && dt.Rows.Count > 0)
            {
                // The write is skipped, returning 0, when the stored id already equals
                // newUniqueID.
                if (dt.Rows[0]["UniqueID"].ToString() == newUniqueID)
                {
                    return 0;
                }
                dt.Rows[0]["UniqueID"] = newUniqueID;
                return SqlCeHelper.InsertOrUpdateDataCurrentUnits(dt);
            }
            return 0;
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="oldUniqueName">oldUniqueName 管道或底部名称</param>
        /// <param name="parentUid">父级 UID</param>
        /// <param name="uid">需要修改的对象的 UID</param>
        /// <param name="newUniqueName">New newUniqueName</param>
        public static int UpdateDataCurrentUnitsByName(string parentUid, string uid, string oldUniqueName, string newUniqueName)
        {
            // Fetches rows whose UnitNaam or BottomLabelNaam equals oldUniqueName, then narrows
            // them in memory by parent id and own id when those are given. Only UnitNaam is
            // renamed, even when the match came through BottomLabelNaam.
            var dt = GetDataCurrentUnitsByUnitNameOrBottomName(oldUniqueName);
            if (dt == null || dt.Rows.Count == 0)
            {
                return 0;
            }
            string filter = "1=1";
            if (!string.IsNullOrEmpty(parentUid))
            {
                filter += $" AND ParentUniqueID = '{ HandleUnescapedCharacters(parentUid)}'";
            }
            if (!string.IsNullOrEmpty(uid))
            {
                filter += $" AND UniqueID = '{ HandleUnescapedCharacters(uid)}'";
            }
            // A filter still equal to "1=1" (length 3) means no id was given, so the first fetched
            // row is used; otherwise DataTable.Select picks the first row passing the filter, or
            // null. For example, uid "a'b" yields "1=1 AND UniqueID = 'a''b'".
            var row = filter.Length == 3 ? dt.Rows[0] : dt.Select(filter).FirstOrDefault();
            //数据库中可能存在同名的对象名称
            if (row != null && row["UnitNaam"].ToString() != newUniqueName)
            {
                row["UnitNaam"] = newUniqueName;
                // The whole table is passed, but only this row is Modified, so a single update is
                // sent.
                return SqlCeHelper.InsertOrUpdateDataCurrentUnits(dt);
            }
            return 0;
        }

        #endregion

        /// <summary>
        /// 获取管道对应的限制木筏对象
        /// </summary>
        /// <param name="UnitName">管道名称</param>
        /// <param name="Property">属性</param>
        /// <param name="LrList">限制木筏列表</param>
        public static LimitRange GetLimitRange(string UnitName, string Property, IEnumerable<LimitRange> LrList)
        {
            // A linear search returns the first LimitRange whose Unitname and Property match after
            // trimming and lower-casing, so " Pipe1" matches "pipe1 ". The search returns null
            // when nothing matches, and a null argument or a null field in a list item throws.
            foreach (LimitRange l in LrList)
            {
                if (l.Unitname.ToLower().Trim() == UnitName.ToLower().Trim() && l.Property.ToLower().Trim() == Property.ToLower().Trim())
                {
                    return l;
                }
            }

            //如果没找到，则返回空值
            return null;
        }
    }
}
