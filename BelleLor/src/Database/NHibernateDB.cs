/*
 * Builds an NHibernate setup from FluentNHibernate class maps for one of five database type
 * strings, and opens sessions against it. The constructor normalises the type, picks a persistence
 * configurer, builds a configuration from every given assembly and then a session factory. The
 * instance methods that check or update the schema or open sessions need that factory and
 * configuration. The static methods build a separate configuration for each call to create, update
 * or drop tables, and also check whether a database exists or create an SQL Server database. Every
 * statement NHibernate prepares for an instance passes through SqlStatementInterceptor and is
 * raised as SqlCommandExecuted on that instance. Connection strings are masked with
 * MaskConnectionString before they reach L.
 */
using FluentNHibernate.Cfg;
using FluentNHibernate.Cfg.Db;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace BelleLor.Database
{
    /// <summary>
    /// One instance owns one configuration and one session factory, both built in the constructor;
    /// the sessions it hands out share that factory.
    /// </summary>
    public class NHibernateDB
    {
        /// <summary>
        /// Null until InitializeSessionFactory finishes; BeginSession and BeginStatelessSession
        /// check it and throw when it is null.
        /// </summary>
        private NHibernate.ISessionFactory m_SessionFactory;
        /// <summary>
        /// Held trimmed and lowercased by the constructor, so ToString and CheckDbExistence can
        /// compare it with lowercase literals using plain ==.
        /// </summary>
        private string m_DatabaseType;
        private string m_ConnectionString;
        /// <summary>
        /// The same list object the caller passed in. Adding assemblies to it later does not change
        /// the configuration that is already built.
        /// </summary>
        private List<Assembly> m_DataModelAssemblies;
        public string DataBaseType
        {
            get { return m_DatabaseType; }
        }
        public string ConnectionString
        {
            get { return m_ConnectionString; }
        }

        /// <summary>
        /// Per-instance lock around building m_Cfg and m_SessionFactory, so both are assigned under
        /// one lock.
        /// </summary>
        private object m_InitLocker = new object();
        #region Constructor(s)

        /// <summary>
        /// Built once from the fluent mappings and reused by CheckDbSchema and UpdateSchema. A null
        /// value means initialization never completed.
        /// </summary>
        private NHibernate.Cfg.Configuration m_Cfg = null;

        /// <summary>
        /// A null type throws at once; null connectionString or assembliesWithModel are rejected
        /// inside InitializeSessionFactory. Any failure there propagates, so a constructed instance
        /// always has a factory. Example: " SQLite " is stored as "sqlite".
        /// </summary>
        public NHibernateDB(string dataBaseType, string connectionString, List<Assembly> assembliesWithModel, bool autoMapping = false)
        {
            if (dataBaseType == null)
                throw new ArgumentNullException("dataBaseType");
            // The static methods skip this trim and only lowercase, so a padded type works here
            // but not in CreateTables or GetPersistenceConfigurer.
            dataBaseType = dataBaseType.Trim().ToLower();
            m_DatabaseType = dataBaseType;
            m_ConnectionString = connectionString;
            m_DataModelAssemblies = assembliesWithModel;
            InitializeSessionFactory(dataBaseType, connectionString, assembliesWithModel, autoMapping);
        }

        internal List<Assembly> DataModelAssemblies { get { return m_DataModelAssemblies; } }
        #endregion

        /// <summary>
        /// Returns the connection string with the password values replaced by five asterisks, for
        /// use in text passed to L. DbConnectionStringBuilder matches keys case-insensitively, so
        /// "PWD" and "Password" are both caught.
        /// </summary>
        private static string MaskConnectionString(string connectionString)
        {
            if (connectionString == null) return null;
            try
            {
                var csb = new System.Data.Common.DbConnectionStringBuilder();
                // Parsing here can throw on malformed input; the catch below then returns only
                // asterisks, so none of the raw string is returned.
                csb.ConnectionString = connectionString;
                foreach (var key in new[] { "password", "pwd", "Jet OLEDB:Database Password" })
                {
                    if (csb.ContainsKey(key)) csb[key] = "*****";
                }
                // The builder writes the string out again, so key spelling and order may differ
                // from the input even when no password was present.
                return csb.ConnectionString;
            }
            catch
            {
                return "*****";
            }
        }

        /// <summary>
        /// Wraps a database name as a bracketed SQL Server identifier for the DROP, ALTER and
        /// CREATE statements, where the name cannot be a parameter. One outer bracket pair is
        /// removed first, then each "]" is doubled. Example: "Sales" gives "[Sales]", "[Sales]"
        /// also gives "[Sales]", and "A]B" gives "[A]]B]".
        /// </summary>
        private static string QuoteDatabaseName(string name)
        {
            // The length check keeps a lone "[" from being stripped to nothing; it gives "[[]".
            if (name.Length > 1 && name.StartsWith("[") && name.EndsWith("]"))
                name = name.Substring(1, name.Length - 2);
            return "[" + name.Replace("]", "]]") + "]";
        }

        /// <summary>
        /// Maps the type string to a FluentNHibernate configurer bound to connectionString.
        /// Matching is case-insensitive but not trimmed. An unknown type or a builder exception
        /// gives null, which every caller turns into ApplicationException.
        /// </summary>
        private static IPersistenceConfigurer GetPersistenceConfigurer(string dataBaseType, string connectionString)
        {
            L.Debug(""); L.Debug("Enter method: dataBaseType={0}, connectionString={1}", dataBaseType, MaskConnectionString(connectionString));
            try
            {
                if (dataBaseType == null) { L.Error("dataBaseType is null"); throw new ArgumentNullException("dataBaseType"); }
                if (connectionString == null) { L.Error("connectionString is null"); throw new ArgumentNullException("connectionString"); }
                try
                {
                    IPersistenceConfigurer persistenceConfigurer = null;
                    if (dataBaseType.ToLower() == "mssql2008")
                    {
                        L.Debug("Using MS SQL 2008...");
                        // ShowSql is added only when L.IsTraceEnabled is true; every other setting
                        // is the same in both branches. The same pattern repeats for each type
                        // below.
                        if (L.IsTraceEnabled)
                        {
                            L.Debug("Show SQL enabled");
                            persistenceConfigurer = MsSqlConfiguration.MsSql2008.ConnectionString(connectionString).ShowSql();
                        }
                        else
                        {
                            L.Debug("Show SQL disabled");
                            persistenceConfigurer = MsSqlConfiguration.MsSql2008.ConnectionString(connectionString);
                        }
                    }
                    else if (dataBaseType.ToLower() == "oracle10")
                    {
                        L.Debug("Using Oracle 10...");
                        if (L.IsTraceEnabled)
                        {
                            L.Debug("Show SQL enabled");
                            persistenceConfigurer = OracleDataClientConfiguration.Oracle10.ConnectionString(connectionString).ShowSql();
                        }
                        else
                        {
                            L.Debug("Show SQL disabled");
                            persistenceConfigurer = OracleDataClientConfiguration.Oracle10.ConnectionString(connectionString);
                        }
                    }
                    else if (dataBaseType.ToLower() == "sqlite")
                    {
                        L.Debug("Using SQLite...");
                        if (L.IsTraceEnabled)
                        {
                            L.Debug("Show SQL enabled");
                            persistenceConfigurer = SQLiteConfiguration.Standard.ConnectionString(connectionString).ShowSql();
                        }
                        else
                        {
                            L.Debug("Show SQL disabled");
                            persistenceConfigurer = SQLiteConfiguration.Standard.ConnectionString(connectionString);
                        }
                    }
                    else if (dataBaseType.ToLower() == "oledb")
                    {
                        L.Debug("Using OLEDB...");
                        if (L.IsTraceEnabled)
                        {
                            L.Debug("Show SQL enabled");
                            persistenceConfigurer = JetDriverConfiguration.Standard.ConnectionString(connectionString).ShowSql();
                        }
                        else
                        {
                            L.Debug("Show SQL disabled");
                            persistenceConfigurer = JetDriverConfiguration.Standard.ConnectionString(connectionString);
                        }
                    }
                    else if (dataBaseType.ToLower() == "mysql")
                    {
                        L.Debug("Using MySQL...");
                        if (L.IsTraceEnabled)
                        {
                            L.Debug("Show SQL enabled");
                            persistenceConfigurer = MySQLConfiguration.Standard.ConnectionString(connectionString).ShowSql();
                        }
                        else
                        {
                            L.Debug("Show SQL disabled");
                            persistenceConfigurer = MySQLConfiguration.Standard.ConnectionString(connectionString);
                        }
                    }
                    else
                    {
                        // Leaves persistenceConfigurer null, so an unsupported type returns null
                        // with no exception.
                        L.Fatal("Unsupported database type: {0}", dataBaseType);
                    }
                    return persistenceConfigurer;
                }
                catch (Exception ex)
                {
                    // The exception is passed to L.Exception and then swallowed; execution falls
                    // through to the null return below.
                    L.Exception(ex, "General exception");
                }
                L.Warn("Returning null");
                return null;
            }
            finally { L.Debug("Leave method");L.Debug(""); }
        }

        /// <summary>
        /// Runs under m_InitLocker. It builds m_Cfg only if it is still null, then always builds a
        /// new session factory from it. Null arguments throw ArgumentNullException, and a null
        /// configurer or configuration throws ApplicationException. Every exception is passed to
        /// L.Exception and rethrown to the constructor.
        /// </summary>
        private void InitializeSessionFactory(string dataBaseType, string connectionString, List<Assembly> assembliesWithModel, bool autoMapping = false)
        {
            L.Debug(""); L.Debug("Enter method: dataBaseType={0}, connectionString={1}, assembliesWithModel={2},autoMapping={3}",
                    dataBaseType, MaskConnectionString(connectionString), assembliesWithModel, autoMapping);
            try
            {
                if (dataBaseType == null) { L.Error("dataBaseType is null"); throw new ArgumentNullException("dataBaseType"); }
                if (connectionString == null) { L.Error("connectionString is null"); throw new ArgumentNullException("connectionString"); }
                if (assembliesWithModel == null) { L.Error("assembliesWithModel is null"); throw new ArgumentNullException("assembliesWithModel"); }
                try
                {
                    L.Debug("lock(m_InitLocker)...");
                    lock (m_InitLocker)
                    {
                        // m_Cfg is reused when present, so a repeated call only rebuilds the
                        // factory and does not reread the assemblies.
                        if (m_Cfg == null)
                        {
                            L.Debug("Calling GetPersistenceConfigurer...");
                            IPersistenceConfigurer persistenceConfigurer = GetPersistenceConfigurer(dataBaseType, connectionString);
                            if (persistenceConfigurer == null) { L.Debug("GetPersistenceConfigurer returned null"); throw new ApplicationException("GetPersistenceConfigurer returned null"); }
                            L.Debug("Calling GetPersistenceConfigurer... Done.");

                            L.Debug("m_Cfg is null, calling MakeConfiguration...");
                            // Passing this lets the interceptor built in MakeConfiguration raise
                            // this instance's SqlCommandExecuted event.
                            m_Cfg = MakeConfiguration(persistenceConfigurer, assembliesWithModel, autoMapping, this);
                            if (m_Cfg == null) { L.Fatal("MakeConfiguration returned null"); throw new ApplicationException("MakeConfiguration returned null"); }
                            L.Debug("Calling MakeConfiguration... Done.");
                        }
                        // Fluently.Configure(m_Cfg) wraps the already built configuration, so
                        // mappings and interceptor come from m_Cfg unchanged.
                        m_SessionFactory = Fluently.Configure(m_Cfg).BuildSessionFactory();
                        if (m_SessionFactory == null)
                        {
                            L.Fatal("Fluently.Configure(m_Cfg).BuildSessionFactory() returned null");
                            throw new ApplicationException("Fluently.Configure(m_Cfg).BuildSessionFactory() returned null");
                        }
                    }
                    
                }
                catch (Exception ex)
                {
                    // The rethrow makes the constructor fail instead of leaving an instance
                    // without a factory.
                    L.Exception(ex, "General exception"); throw;
                }
            }
            finally { L.Debug("Leave method");L.Debug(""); }
        }

        /// <summary>
        /// Raised with the SQL text of every statement prepared through this instance's sessions. A
        /// null text is passed on as "".
        /// </summary>
        public event SqlStatementInterceptor.DelegateSqlCommandExecuted SqlCommandExecuted;
        /// <summary>
        /// NHibernate interceptor whose only change from EmptyInterceptor is to report each
        /// prepared statement through its own event. MakeConfiguration attaches one of these to
        /// each configuration it builds.
        /// </summary>
        public class SqlStatementInterceptor
            : NHibernate.EmptyInterceptor
        {
            public delegate void DelegateSqlCommandExecuted(string sql);
            public event DelegateSqlCommandExecuted SqlCommandExecuted;
            /// <summary>
            /// NHibernate calls this before preparing each statement. The text is forwarded to
            /// subscribers and the statement is returned unchanged.
            /// </summary>
            public override NHibernate.SqlCommand.SqlString OnPrepareStatement(NHibernate.SqlCommand.SqlString sql)
            {
                try
                {
                    // Skipped when there is no subscriber or sql is null, so a null statement is
                    // never forwarded from here.
                    if (this.SqlCommandExecuted != null && sql != null) { this.SqlCommandExecuted(sql.ToString()); }
                }
                catch (Exception ex)
                {
                    // A failing subscriber is passed to L.Exception and swallowed, so the
                    // statement still runs.
                    L.Exception(ex, "Exception in SqlStatementInterceptor.OnPrepareStatement SqlCommandExecuted event handler");
                }

                return sql;
            }
        }

        /// <summary>
        /// Final step of the chain interceptor, then lambda in MakeConfiguration, then this method,
        /// then the public event. Nothing happens when no one subscribes.
        /// </summary>
        private void RaiseSqlCommandExecuted(string sql)
        {
            if (SqlCommandExecuted != null)
            {
                if (sql == null) sql = "";
                SqlCommandExecuted(sql);
            }
        }
    

    /// <summary>
    /// Builds a configuration that maps every FluentNHibernate class map in the given assemblies
    /// and carries a fresh SqlStatementInterceptor. dataBase may be null, as from the static
    /// methods; the interceptor then forwards to no one. autoMapping=true throws
    /// NotImplementedException. All exceptions are passed to L.Exception and rethrown.
    /// </summary>
    private static NHibernate.Cfg.Configuration MakeConfiguration(IPersistenceConfigurer persistenceConfigurer, List<Assembly> assembliesWithModel, bool autoMapping = false, NHibernateDB dataBase = null)
        {
            L.Debug(""); L.Debug("Enter method: persistenceConfigurer={0}, assembliesWithModel={1}, autoMapping={2}",
                    persistenceConfigurer, assembliesWithModel, autoMapping);
            try
            {
                if (persistenceConfigurer == null) { L.Error("persistenceConfigurer is null"); throw new ArgumentNullException("persistenceConfigurer"); }
                if (assembliesWithModel == null) { L.Error("assembliesWithModel is null"); throw new ArgumentNullException("assembliesWithModel"); }
                try
                {
                    FluentConfiguration fluentCfg = null;
                    if (autoMapping)
                    {
                        // Automapping always throws, so every caller passing autoMapping=true
                        // fails with NotImplementedException wrapped or swallowed by that caller.
                        throw new NotImplementedException("Автомэппинг ещё не реализован, реализую при необходимости");
                    }
                    else
                    {
                        // Each assembly is scanned for class maps. An empty list adds no mappings,
                        // and the configuration is still built.
                        fluentCfg = Fluently.Configure()
                                        .Database(persistenceConfigurer)
                                        .Mappings(m => { assembliesWithModel.ForEach(a => m.FluentMappings.AddFromAssembly(a)); })
                                        .ExposeConfiguration(x =>
                                        {
                                            // The interceptor is made inside ExposeConfiguration,
                                            // so each configuration built here has its own
                                            // instance.
                                            var sqlStatementInterceptor = new SqlStatementInterceptor();
                                            // Connects the interceptor's event to the owning
                                            // NHibernateDB; the null check covers the static
                                            // callers, which pass no instance.
                                            sqlStatementInterceptor.SqlCommandExecuted += (string sql) => { if (sql == null) sql = ""; if (dataBase != null) { dataBase.RaiseSqlCommandExecuted(sql); } };
                                            x.SetInterceptor(sqlStatementInterceptor);
                                        })
                                        ;
                    }
                    // Returns the raw NHibernate configuration; the caller builds the session
                    // factory or schema tools from it.
                    return fluentCfg.BuildConfiguration();
                }
                catch (Exception ex)
                {
                    L.Exception(ex, "General exception"); throw;
                }
            }
            finally { L.Debug("Leave method");L.Debug(""); }
        }


        /// <summary>
        /// Returns true only when SchemaValidator accepts the live schema against m_Cfg. Throws
        /// ApplicationException if m_Cfg is null.
        /// </summary>
        public bool CheckDbSchema()
        {
            L.Debug(""); L.Debug("Enter method");
            try
            {
                if (m_Cfg == null) { L.Error("m_Cfg == null, call InitializeSessionFactory before CheckDbSchema"); throw new ApplicationException("m_Cfg == null, call InitializeSessionFactory before CheckDbSchema"); }
                try
                {
                    try
                    {
                        var sv = new NHibernate.Tool.hbm2ddl.SchemaValidator(m_Cfg);
                        // Validate throws when the database does not match the mappings. The empty
                        // catch turns this, and any other failure such as a lost connection, into
                        // false.
                        sv.Validate();
                        L.Debug("Returning true");
                        return true;
                    }
                    catch
                    {
                    }
                    L.Debug("Returning false");
                    return false;
                }
                catch (Exception ex)
                {
                    L.Exception(ex, "General exception");
                }
                throw new ApplicationException("See previous exception");
            }
            finally { L.Debug("Leave method"); L.Debug(""); }
        }
        /// <summary>
        /// Compares the live schema with m_Cfg through SchemaUpdate. makeScript=true collects each
        /// script line into the returned string; doUpdate decides whether the changes are applied.
        /// With makeScript=false the result is "". Any exception is passed to L.Exception and null
        /// is returned.
        /// </summary>
        public string UpdateSchema(bool makeScript, bool doUpdate)
        {
            L.Debug(""); L.Debug("Enter method: makeScript={0}, doUpdate={1}", makeScript, doUpdate);
            try
            {
                if (m_Cfg == null) { L.Error("m_Cfg == null, call InitializeSessionFactory before CheckDbSchema"); throw new ApplicationException("m_Cfg == null, call InitializeSessionFactory before UpdateSchema"); }
                try
                {
                    string updateScript = "";
                    var su = new NHibernate.Tool.hbm2ddl.SchemaUpdate(m_Cfg);
                        
                    if (makeScript)
                    {
                        L.Debug("Making script...");
                        // Each line is followed by Environment.NewLine. Example: two statements
                        // give "stmt1" + NewLine + "stmt2" + NewLine.
                        Action<string> action = x => { updateScript += x + Environment.NewLine; };
                        su.Execute(action, doUpdate);
                        L.Debug("Making script... Done.");
                    }
                    else
                    {
                        L.Debug("Doing update...");
                        // makeScript is false on this branch, so no script is produced and
                        // updateScript stays "".
                        su.Execute(makeScript, doUpdate);
                        L.Debug("Doing update... Done.");
                    }

                    L.Trace("Update script: {0}", updateScript);
                    return updateScript;
                }
                catch (Exception ex)
                {
                    L.Exception(ex, "General exception");
                }
                L.Warn("Returning null");
                return null;
            }
            finally { L.Debug("Leave method"); L.Debug(""); }
        }

        /// <summary>
        /// Builds a separate configuration, not tied to any instance, and runs SchemaExport to drop
        /// and recreate every mapped table. Argument nulls throw. Any later failure, including an
        /// unsupported type or autoMapping=true, is passed to L.Exception and not rethrown, so the
        /// caller sees no error.
        /// </summary>
        public static void CreateTables(string dataBaseType, string connectionString, List<Assembly> assembliesWithModel, bool autoMapping = false)
        {
            #region logging
            L.Debug(""); L.Debug("Enter method: dataBaseType={0}, connectionString={1}, assembliesWithModel={2}, autoMapping = {3}",
                    dataBaseType, MaskConnectionString(connectionString), assembliesWithModel, autoMapping);
            #endregion
            try
            {
                #region Validate
                if (dataBaseType == null) { L.Error("dataBaseType is null"); throw new ArgumentNullException("dataBaseType"); }
                if (connectionString == null) { L.Error("connectionString is null"); throw new ArgumentNullException("connectionString"); }
                if (assembliesWithModel == null) { L.Error("assembliesWithModel is null"); throw new ArgumentNullException("assembliesWithModel"); }
                #endregion
                try
                {
                    L.Debug("Getting persistenceConfigurer...");
                    IPersistenceConfigurer persistenceConfigurer = GetPersistenceConfigurer(dataBaseType, connectionString);
                    if (persistenceConfigurer == null) { L.Fatal("GetPersistenceConfigurer returned null"); throw new ApplicationException("GetPersistenceConfigurer returned null"); }
                    L.Debug("Getting persistenceConfigurer... Done.");

                    L.Debug("Configuring mappings...");
                    // No NHibernateDB is passed, so statements from this export raise no
                    // SqlCommandExecuted event.
                    NHibernate.Cfg.Configuration cfg = MakeConfiguration(persistenceConfigurer, assembliesWithModel, autoMapping);
                    if (cfg == null) { L.Fatal("cfg == null"); throw new ApplicationException("Fluently.Configure() returned null"); }
                    L.Debug("Configuring mappings... Done.");

                    L.Debug("Exporting schema...");
                    var se = new NHibernate.Tool.hbm2ddl.SchemaExport(cfg);
                    // Arguments are useStdOut=false, execute=true, justDrop=false: the drop and
                    // create script runs against the database without being echoed.
                    se.Execute(false, true, false);
                    L.Debug("Exporting schema... Done.");
                }
                catch (Exception ex)
                {
                    L.Exception(ex, "General exception");
                }
            }
            finally { L.Debug("Leave method");L.Debug(""); }
        }
        /// <summary>
        /// Same build steps as CreateTables, but it applies SchemaUpdate, which adds what the
        /// mappings need without dropping tables. Failures after the argument checks are passed to
        /// L.Exception and swallowed.
        /// </summary>
        public static void UpdateSchema(string dataBaseType, string connectionString, List<Assembly> assembliesWithModel, bool autoMapping = false)
        {
            #region logging
            L.Debug(""); L.Debug("Enter method: dataBaseType={0}, connectionString={1}, assembliesWithModel={2}, autoMapping={3}",
                    dataBaseType, MaskConnectionString(connectionString), assembliesWithModel, autoMapping);
            #endregion
            try
            {
                #region Validate
                if (dataBaseType == null) { L.Error("dataBaseType is null"); throw new ArgumentNullException("dataBaseType"); }
                if (connectionString == null) { L.Error("connectionString is null"); throw new ArgumentNullException("connectionString"); }
                if (assembliesWithModel == null) { L.Error("assembliesWithModel is null"); throw new ArgumentNullException("assembliesWithModel"); }
                #endregion
                try
                {
                    L.Debug("Getting persistenceConfigurer...");
                    IPersistenceConfigurer persistenceConfigurer = GetPersistenceConfigurer(dataBaseType, connectionString);
                    if (persistenceConfigurer == null) { L.Fatal("GetPersistenceConfigurer returned null"); throw new ApplicationException("GetPersistenceConfigurer returned null"); }
                    L.Debug("Getting persistenceConfigurer... Done.");

                    L.Debug("Configuring mappings...");
                    NHibernate.Cfg.Configuration cfg = MakeConfiguration(persistenceConfigurer, assembliesWithModel, autoMapping);
                    if (cfg == null) { L.Fatal("cfg == null"); throw new ApplicationException("Fluently.Configure() returned null"); }
                    L.Debug("Configuring mappings... Done.");

                    L.Debug("Exporting schema...");
                    var se = new NHibernate.Tool.hbm2ddl.SchemaUpdate(cfg);
                    // script=false, doUpdate=true: changes are executed and no script is written.
                    se.Execute(false, true);
                    L.Debug("Exporting schema... Done.");
                }
                catch (Exception ex)
                {
                    L.Exception(ex, "General exception");
                }
            }
            finally { L.Debug("Leave method"); L.Debug(""); }
        }

        /// <summary>
        /// Same build steps as CreateTables, but SchemaExport runs with justDrop=true, so only the
        /// drop statements run.
        /// </summary>
        public static void DropTables(string dataBaseType, string connectionString, List<Assembly> assembliesWithModel, bool autoMapping = false)
        {
            #region logging
            L.Debug(""); L.Debug(
                "Enter method: dataBaseType={0}, connectionString={1}, assembliesWithModel={2}, autoMapping",
                dataBaseType, MaskConnectionString(connectionString), assembliesWithModel);
            #endregion
            try
            {
                #region Validate
                if (dataBaseType == null) { L.Error("dataBaseType is null"); throw new ArgumentNullException("dataBaseType"); }
                if (connectionString == null) { L.Error("connectionString is null"); throw new ArgumentNullException("connectionString"); }
                if (assembliesWithModel == null) { L.Error("assembliesWithModel is null"); throw new ArgumentNullException("assembliesWithModel"); }
                #endregion
                try
                {
                    L.Debug("Getting persistenceConfigurer...");
                    IPersistenceConfigurer persistenceConfigurer = GetPersistenceConfigurer(dataBaseType, connectionString);
                    if (persistenceConfigurer == null) { L.Fatal("GetPersistenceConfigurer returned null"); throw new ApplicationException("GetPersistenceConfigurer returned null"); }
                    L.Debug("Getting persistenceConfigurer... Done.");


                    L.Debug("Configuring mappings...");
                    NHibernate.Cfg.Configuration cfg = MakeConfiguration(persistenceConfigurer, assembliesWithModel, autoMapping);
                    if (cfg == null) { L.Fatal("cfg == null"); throw new ApplicationException("Fluently.Configure() returned null"); }
                    L.Debug("Configuring mappings... Done.");

                    L.Debug("Exporting schema...");
                    var se = new NHibernate.Tool.hbm2ddl.SchemaExport(cfg);
                    // An export failure here goes only to L.Debug; it does not reach the outer
                    // catch or the caller.
                    try { se.Execute(false, true, true); }
                    catch (Exception ex) { L.Debug(ex.ToString()); }
                    
                    L.Debug("Exporting schema... Done.");
                }
                catch (Exception ex)
                {
                    L.Exception(ex, "General exception");
                }
            }
            finally { L.Debug("Leave method");L.Debug(""); }
        }



        /// <summary>
        /// Begins new hibernate session.
        /// </summary>
        public NHibernate.ISession BeginSession()
        {
            L.Debug(""); L.Debug("Enter method");
            try
            {
                // This throw is inside the try, so the caller receives it wrapped a second time as
                // "Unable to begin session".
                if (m_SessionFactory == null)
                { L.Fatal("Session factory was not initialized"); throw new ApplicationException("Session factory was not initialized"); }
                // Each call opens a new ISession; the caller must close or dispose it.
                return m_SessionFactory.OpenSession();
            }
            catch (Exception ex) { L.Exception(ex, "General exception"); throw new ApplicationException("Unable to begin session", ex); }
            finally { L.Debug("Leave method"); L.Debug(""); }
        }

        /// <summary>
        /// Begins new stateless session.
        /// </summary>
        public NHibernate.IStatelessSession BeginStatelessSession(int? batchSize = null)
        {
            L.Debug(""); L.Debug("Enter method"); 
            try
            {
                if (m_SessionFactory == null)
                { L.Fatal("Session factory was not initialized"); throw new ApplicationException("Session factory was not initialized"); }
                // As with BeginSession, a missing factory or an open failure reaches the caller as
                // ApplicationException wrapping the cause.
                var ss = m_SessionFactory.OpenStatelessSession(); 
                // Null leaves the factory's batch size; a value overrides it for this stateless
                // session only.
                if (batchSize != null)
                {
                    ss.SetBatchSize(batchSize.Value);
                }
                return ss;
            }
            catch (Exception ex) { L.Exception(ex, "General exception"); throw new ApplicationException("Unable to begin session", ex); }
            finally { L.Debug("Leave method");L.Debug(""); }
        }
        /// <summary>
        /// Closes the session factory; a null factory is a no-op. A close failure is passed to
        /// L.Exception and swallowed. m_SessionFactory is not reset to null.
        /// </summary>
        public void Close()
        {
            L.Debug(""); L.Debug("Enter method");
            try
            {
                if (m_SessionFactory == null)
                { L.Warn("m_SessionFactory == null, nothing to close, returning..."); return; }
                try
                {
                    L.Debug("Closing session factory...");
                    m_SessionFactory.Close();
                    L.Debug("Closing session factory... Done.");
                }
                catch (Exception ex)
                {
                    L.Exception(ex, "General exception");
                }
            }
            finally { L.Debug("Leave method"); L.Debug(""); }
        }

        /// <summary>
        /// Builds a short description from the stored connection string. Unmatched types such as
        /// "oracle10" give Properties.Resources.DbNotSet. A parse error in a connection string
        /// builder is passed to L.Exception and rethrown. Example: mysql with
        /// Server=db1;Port=3306;Database=shop gives "MySQL: db1:3306; shop".
        /// </summary>
        public override string ToString()
        {
            L.Debug(""); L.Debug("Enter method");
            try
            {
                string s = Properties.Resources.DbNotSet;
                if (m_DatabaseType == "sqlite")
                {
                    // The builder reads the same connection string the session factory uses;
                    // DataSource is the database file path or ":memory:".
                    var csb = new System.Data.SQLite.SQLiteConnectionStringBuilder(m_ConnectionString);
                    s = String.Format("{0} {1}", Properties.Resources.DbFile, csb.DataSource);
                }
                else if (m_DatabaseType == "mssql2008")
                {
                    var csb = new System.Data.SqlClient.SqlConnectionStringBuilder(m_ConnectionString);
                    s = String.Format("Microsoft SQL Server: {0}; {1}", csb.DataSource, csb.InitialCatalog); ;
                }
                else if (m_DatabaseType == "oledb")
                {
                    var csb = new System.Data.OleDb.OleDbConnectionStringBuilder(m_ConnectionString);
                    s = String.Format("OLE DB: {0}; {1}", csb.DataSource, csb.FileName);
                }
                else if (m_DatabaseType == "mysql")
                {
                    var csb = new MySql.Data.MySqlClient.MySqlConnectionStringBuilder(m_ConnectionString);
                    s = String.Format("MySQL: {0}:{1}; {2}", csb.Server, csb.Port, csb.Database);
                }
                return s;
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                throw;
            }
            finally { L.Debug("Leave method"); L.Debug(""); }
        }

        /// <summary>
        /// Mapped entity with only an Id. Its assembly is given to the constructor in the static
        /// CheckDbExistence, so that configuration has at least one class map.
        /// </summary>
        public class _CHECK_DB_EXISTENCE
        {
            public virtual long Id { get; set; }
        }
        public class _CHECK_DB_EXISTENCE_Map : FluentNHibernate.Mapping.ClassMap<_CHECK_DB_EXISTENCE>
        {
            public _CHECK_DB_EXISTENCE_Map()
            {
                // The id uses NHibernate's HiLo generator with "10" as its max-lo argument, stored
                // as long.
                this.Id(x => x.Id).GeneratedBy.HiLo("10").CustomType<long>();
            }
        }
        /// <summary>
        /// Constructs a full NHibernateDB, building configuration and session factory, only to call
        /// the instance CheckDbExistence. Null arguments throw; every other failure, including an
        /// unsupported type or a failed factory build, returns false.
        /// </summary>
        public static bool CheckDbExistence(string databaseType, string connectionString)
        {
            L.Debug(""); L.Debug("Enter method: databaseType={0}, connectionString={1}", databaseType, MaskConnectionString(connectionString));
            try
            {
                if (databaseType == null) { L.Error("databaseType is null"); throw new ArgumentNullException("databaseType"); }
                if (connectionString == null) { L.Error("connectionString is null"); throw new ArgumentNullException("connectionString"); }
                try
                {
                    var p1 = databaseType;
                    var p2 = connectionString;
                    List<Assembly> lst = new List<Assembly>();
                    // Every class map in this assembly is added, not only _CHECK_DB_EXISTENCE_Map.
                    lst.Add(typeof(NHibernateDB._CHECK_DB_EXISTENCE).Assembly);
                    var db = new NHibernateDB(p1, p2, lst);
                    return db.CheckDbExistence();
                }
                catch (Exception)
                {
                    L.Debug("Exception, returning false"); return false; 
                }
            }
            finally { L.Debug("Leave method"); L.Debug(""); }
        }
        /// <summary>
        /// Checks database exixtence
        /// </summary>
        public bool CheckDbExistence()
        {
            L.Debug(""); L.Debug("Enter method: m_DatabaseType = {0}, m_ConnectionString = {1}", m_DatabaseType, MaskConnectionString(m_ConnectionString));
            try
            {
                if (m_DatabaseType == "sqlite")
                {
                    try
                    {
                        var b = new System.Data.SQLite.SQLiteConnectionStringBuilder(m_ConnectionString);
                        // An empty or whitespace Data Source returns false before any file check.
                        if (String.IsNullOrWhiteSpace(b.DataSource)) return false;
                        // An in-memory SQLite database has no file, so it always counts as
                        // existing.
                        if (b.DataSource == ":memory:") return true;
                        if (!System.IO.File.Exists(b.DataSource))
                        {
                            L.Debug("SQLite DB file not exists: {0}. Returning false", b.DataSource);
                            return false;
                        }
                        return true;
                    }
                    catch
                    {
                        L.Error("Incorrect SQLite connection string: {0}", MaskConnectionString(m_ConnectionString));
                        throw new ApplicationException("Incorrect connection string: " + MaskConnectionString(m_ConnectionString));
                    }
                }
                else if (m_DatabaseType == "mssql2008")
                {
                    try
                    {
                        // An exception that is not SqlException, such as a builder parse error,
                        // reaches the outer catch and becomes "Incorrect connection string".
                        var b = new System.Data.SqlClient.SqlConnectionStringBuilder(m_ConnectionString);
                        try {
                            var db = b.InitialCatalog;
                            // Rebuilt without Initial Catalog so the login reaches the server even
                            // when the named database is missing. Only the user and password are
                            // copied over from the original string.
                            var s = "Data Source=" + b.DataSource + ";Integrated Security=" + b.IntegratedSecurity + ";Persist Security Info=True;MultipleActiveResultSets=True;";
                            if (!b.IntegratedSecurity)
                                s = s + "User ID=" + b.UserID + ";Password=" + b.Password;
                            using (var cn = new System.Data.SqlClient.SqlConnection(s))
                            {
                                try
                                {
                                    // The name matches either bare or in brackets, so Initial
                                    // Catalog may be "Shop" or "[Shop]".
                                    string sql = "SELECT name FROM master.dbo.sysdatabases WHERE '[' + name + ']' = @db OR name = @db";
                                    var cmd = new System.Data.SqlClient.SqlCommand(sql, cn);
                                    cmd.Parameters.AddWithValue("@db", db);
                                    cn.Open();
                                    var r = cmd.ExecuteScalar();
                                    L.Debug("cmd.ExecuteScalar retuned {0}", r);
                                    // ExecuteScalar gives the first name found or null when there
                                    // are no rows. Example: catalog "Shop" with row "Shop": both
                                    // sides reduce to "shop", so the result is true.
                                    return r != null && r.ToString().Trim().ToLower().Replace("[", "").Replace("]", "") == db.ToLower();
                                }
                                finally
                                {
                                    cn.Close();
                                }
                            }
                        }
                        catch (System.Data.SqlClient.SqlException)
                        {
                            // Every SqlException, including login or network failures, is taken as
                            // "does not exist".
                            L.Debug("Unable to connect to database. Database maybe not exists"); return false;
                        }
                    }
                    catch
                    {
                        L.Error("Incorrect connection string: {0}", MaskConnectionString(m_ConnectionString));
                        throw new ApplicationException("Incorrect connection string: " + MaskConnectionString(m_ConnectionString));
                    }
                }
                else if (m_DatabaseType == "oledb")
                {
                    try
                    {
                        // Existence here means only that the connection opens. Any failure,
                        // including a bad string, returns false.
                        var cn = new System.Data.OleDb.OleDbConnection(m_ConnectionString);
                        cn.Open();
                        cn.Close();
                        return true;
                    }
                    catch
                    {
                        L.Debug("Unable to connect to database. Database maybe not exists"); return false;
                    }
                }
                else if (m_DatabaseType == "mysql")
                {
                    try
                    {
                        var cn = new MySql.Data.MySqlClient.MySqlConnection(m_ConnectionString);
                        cn.Open();
                        cn.Close();
                        return true;
                    }
                    catch
                    {
                        L.Debug("Unable to connect to database. Database maybe not exists"); return false;
                    }
                }

                // Reached by types with no branch, such as "oracle10", even though the constructor
                // accepted them.
                L.Warn("Unsupported DB type: {0}. Returning false", m_DatabaseType);
                return false;
            }
            catch (Exception ex) { L.Exception(ex, "General exception"); throw; }
            finally { L.Debug("Leave method"); L.Debug(""); }
        }
        /// <summary>
        /// For mssql2008 an existing database with the catalog's name is left as it is and false is
        /// returned; only a missing one is created. Only mssql2008 creates anything: sqlite throws
        /// ApplicationException, oledb and mysql throw NotImplementedException, and any other type
        /// returns false. Unlike the other static methods, the type is trimmed here as well as
        /// lowercased.
        /// </summary>
        public static bool CreateDatabase(string databaseType, string connectionString)
        {
            L.Debug(""); L.Debug("Enter method: databaseType={0}, connectionString={1}", databaseType, MaskConnectionString(connectionString));
            try
            {
                #region Validate
                if (databaseType == null) { L.Error("databaseType is null"); throw new ArgumentNullException("databaseType"); }
                if (connectionString == null) { L.Error("connectionString is null"); throw new ArgumentNullException("connectionString"); }
                #endregion
                try
                {
                    // Trimmed and lowercased here, so " MSSQL2008 " selects the SQL Server branch.
                    databaseType = databaseType.Trim().ToLower();
                    if (databaseType == "sqlite")
                    {
                        throw new ApplicationException("База данных данного типа " + databaseType + " не поддерживается");
                    }
                    else if (databaseType == "mssql2008")
                    {
                        var b = new System.Data.SqlClient.SqlConnectionStringBuilder(connectionString);
                        var db = b.InitialCatalog;
                        // Same server-level connection string as in CheckDbExistence, without
                        // Initial Catalog, so the server can be reached before the database
                        // exists.
                        var s = "Data Source=" + b.DataSource + ";Integrated Security=" + b.IntegratedSecurity + ";Persist Security Info=True;MultipleActiveResultSets=True;";
                        if (!b.IntegratedSecurity)
                            s = s + "User ID=" + b.UserID + ";Password=" + b.Password;
                        using (var cn = new System.Data.SqlClient.SqlConnection(s))
                        {
                            try
                            {
                                L.Debug("Opening connection...");
                                cn.Open();
                                L.Debug("Opening connection... OK");
                                System.Data.SqlClient.SqlCommand cmd = null;
                                // The caller's existence check also fails on a server it could not
                                // reach; here the server answers, and a database that is there is
                                // never dropped.
                                cmd = new System.Data.SqlClient.SqlCommand("SELECT name FROM master.dbo.sysdatabases WHERE '[' + name + ']' = @db OR name = @db", cn);
                                cmd.Parameters.AddWithValue("@db", db);
                                // Any row returned means the name is taken, so nothing after this
                                // point runs on an existing database.
                                if (cmd.ExecuteScalar() != null) { L.Error("Database {0} exists, it is not dropped; returning false", db); return false; }
                                try
                                {
                                    L.Debug("Trying to drop database {0}...", db);
                                    // Failures of ALTER and of DROP below are only passed to
                                    // L.Exception; the method moves on to the check that follows.
                                    cmd = new System.Data.SqlClient.SqlCommand("ALTER DATABASE " + QuoteDatabaseName(db) + " SET SINGLE_USER WITH ROLLBACK IMMEDIATE", cn);
                                    cmd.ExecuteNonQuery();
                                }
                                catch (Exception ex) { L.Exception(ex, "Unable to ALTER database. "); }
                                try
                                {
                                    cmd = new System.Data.SqlClient.SqlCommand("DROP DATABASE " + QuoteDatabaseName(db), cn);
                                    cmd.ExecuteNonQuery();
                                }
                                catch (Exception ex) { L.Exception(ex, "Unable to DROP database. "); }

                                // Checks again after the drop step and uses the same
                                // bracket-stripping comparison as CheckDbExistence before creating
                                // anything.
                                cmd = new System.Data.SqlClient.SqlCommand("SELECT name FROM master.dbo.sysdatabases WHERE '[' + name + ']' = @db OR name = @db", cn);
                                cmd.Parameters.AddWithValue("@db", db);

                                try
                                {
                                    L.Debug("Checking for database existence: {0}...", db);
                                    object r = cmd.ExecuteScalar();
                                    bool exists = r != null && r.ToString().Trim().ToLower().Replace("[", "").Replace("]", "") == db.ToLower();
                                    if (exists) { L.Error("Database still exists, returning false"); return false; }
                                    // The bracketed name from QuoteDatabaseName stands in for the
                                    // identifier, since CREATE DATABASE takes no parameters.
                                    cmd = new System.Data.SqlClient.SqlCommand("CREATE DATABASE " + QuoteDatabaseName(db), cn);
                                    L.Debug("Trying to create database...");
                                    try
                                    {
                                        cmd.ExecuteNonQuery();
                                        System.Threading.Thread.Sleep(3000);
                                        // Создание базы данных - очень долгий процесс, нужна задержка, при отсутствии можно получить ошибки
                                        // при дальнейшей работе
                                        L.Debug("Trying to create database... Success, returning true");
                                        return true;
                                    }
                                    catch(System.Data.SqlClient.SqlException ex)
                                    {
                                        L.Exception(ex, "SqlException");
                                        throw ex;
                                    }
                                    catch (Exception ex) { L.Exception(ex, "Failed, returning false; ex: "); throw ex; }
                                }
                                catch (Exception ex) { L.Exception(ex, "Failed, returning false"); throw ex; }
                            }
                            finally
                            {
                                cn.Close();
                            }
                        }
                    }
                    else if (databaseType == "oledb")
                    {
                        throw new NotImplementedException("OleDb database creation not implemented");
                    }
                    else if (databaseType == "mysql")
                    {
                        throw new NotImplementedException("MySQL database creation not implemented");
                    }
                    // Reached only by types with no branch above; oracle10 arrives here and
                    // returns false.
                    L.Error("Unsupported database type: " + databaseType);
                    return false;
                }
                catch (System.Data.SqlClient.SqlException ex) { L.Exception(ex,""); throw ex; }
                catch (Exception ex) { L.Exception(ex, ""); throw ex; }
            }
            finally { L.Debug("Leave method"); L.Debug(""); }
        }
    }
}
