/*
 * Recognises and validates database type names and connection strings by matching them against the
 * public string constants declared on DatabaseTypes. IsCorrectDatabaseType and GetAllDatabaseTypes
 * find those constants through reflection, so adding a constant makes it a valid type and puts it
 * in the full list with no other edits. IsCorrectConnectionString picks an ADO.NET connection
 * string builder by the normalised type name and treats a parsing exception as an invalid string.
 * It checks syntax only and opens no connection.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Data.SQLite;
using System.Data.SqlClient;
using System.Reflection;
using MySql.Data.MySqlClient;

namespace BelleLor.Database
{
    /// <summary>
    /// The values are kept lowercase because IsCorrectConnectionString compares lowercased input to
    /// them with ==. An uppercase value would still pass IsCorrectDatabaseType but would never
    /// reach its builder branch.
    /// </summary>
    public class DatabaseTypes
    {
        public const string SQLite = "sqlite";
        public const string MSSQL2008 = "mssql2008";
        public const string Oracle10 = "oracle10";
        public const string OleDb = "oledb";
        public const string MySql = "mysql";

        /// <summary>
        /// Matching ignores case and surrounding whitespace: for " MySQL " the input becomes
        /// "mysql", which equals the MySql constant's value, so the method returns true. Null,
        /// empty and whitespace-only input return false before any reflection runs.
        /// </summary>
        public static bool IsCorrectDatabaseType(string dataBaseType)
        {
            L.Debug("");
            L.Debug("Enter method: dataBaseType={0}", new object[] { dataBaseType });
            try
            {
                if (string.IsNullOrWhiteSpace(dataBaseType))
                {
                    L.Debug("dataBaseType is empty, returning false...");
                    return false;
                }

                // IsLiteral together with !IsInitOnly selects const fields only, so static
                // readonly fields are not counted as types. Any other public const added to this
                // class, of any type, would also be compared through its ToString value.
                FieldInfo[] fields = typeof(DatabaseTypes).GetFields(BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy);
                foreach (var fi in fields)
                {
                    if (fi.IsLiteral && !fi.IsInitOnly && fi.GetRawConstantValue().ToString().ToLower().Equals(dataBaseType.Trim().ToLower()))
                    {
                        L.Debug("databaseType is correct, returning true...");
                        return true;
                    }
                }

                L.Debug("Unknown database type");
                return false;
            }
            catch (Exception exc)
            {
                // Any exception is handed to L.Exception and rethrown unchanged. The finally block
                // runs on every exit path, including the early returns.
                L.Exception(exc, "General exception");
                throw;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }

        /// <summary>
        /// Returns the raw constant values unchanged in case, in the order reflection yields them.
        /// A fresh list is built on every call, so callers may modify it.
        /// </summary>
        public static List<string> GetAllDatabaseTypes()
        {
            L.Debug("");
            L.Debug("Enter method");
            try
            {
                List<string> rc = new List<string>();
                FieldInfo[] fields = typeof(DatabaseTypes).GetFields(BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy);
                foreach (var fi in fields)
                {
                    if (fi.IsLiteral && !fi.IsInitOnly)
                    {
                        rc.Add(fi.GetRawConstantValue().ToString());
                    }
                }

                return rc;
            }
            catch (Exception exc)
            {
                L.Exception(exc, "General exception");
                throw;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }

        /// <summary>
        /// Each builder constructor parses the key/value pairs and throws on input it cannot parse,
        /// and the matching catch turns that into false. A type name that matches none of the
        /// branches also yields false.
        /// </summary>
        public static bool IsCorrectConnectionString(string databaseType, string connectionString)
        {
            L.Debug("");
            L.Debug("Enter method: databaseType={0}", new object[] { databaseType });
            try
            {
                if (databaseType == null)
                {
                    L.Debug("databaseType == null, returning false...");
                    return false;
                }

                if (connectionString == null)
                {
                    L.Debug("connectionString == null, returning false...");
                    return false;
                }

                try
                {
                    // Trimming and lowercasing lets " SQLite " reach the SQLite branch, because
                    // the constants themselves are compared as they are.
                    databaseType = databaseType.Trim().ToLower();
                    if (databaseType == SQLite)
                    {
                        try
                        {
                            SQLiteConnectionStringBuilder scsb = new SQLiteConnectionStringBuilder(connectionString);
                            L.Debug("Connection string is correct, returning true...");
                            return true;
                        }
                        catch
                        {
                            L.Debug("Connection string is incorrect, returning false...");
                            return false;
                        }
                    }
                    else if (databaseType == MSSQL2008)
                    {
                        try
                        {
                            SqlConnectionStringBuilder scsb = new SqlConnectionStringBuilder(connectionString);
                            L.Debug("Connection string is correct, returning true...");
                            return true;
                        }
                        catch
                        {
                            L.Debug("Connection string is incorrect, returning false...");
                            return false;
                        }
                    }
                    else if (databaseType == OleDb)
                    {
                        try
                        {
                            OleDbConnectionStringBuilder scsb = new OleDbConnectionStringBuilder(connectionString);
                            L.Debug("Connection string is correct, returning true...");
                            return true;
                        }
                        catch
                        {
                            L.Debug("Connection string is incorrect, returning false...");
                            return false;
                        }
                    }
                    else if (databaseType == Oracle10)
                    {
                        L.Debug("Connection string is incorrect, returning false...");
                        return false;
                    }
                    else if (databaseType == MySql)
                    {
                        try
                        {
                            MySqlConnectionStringBuilder scsb = new MySqlConnectionStringBuilder(connectionString);
                            L.Debug("Connection string is correct, returning true...");
                            return true;
                        }
                        catch
                        {
                            L.Debug("Connection string is incorrect, returning false...");
                            return false;
                        }
                    }
                    else
                    {
                        L.Debug("Unsupported database type, retuning false...");
                        return false;
                    }
                }
                catch (Exception exc)
                {
                    // Each branch catches its own builder failure, so this outer handler sees only
                    // unexpected exceptions, which are passed to L.Exception and rethrown.
                    L.Exception(exc, "General exception");
                    throw;
                }
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }
    }
}
