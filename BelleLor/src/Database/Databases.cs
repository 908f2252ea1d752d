/*
 * Builds and holds the application-wide NHibernateDB instance that the Default property hands out.
 * InitDefaultDatabase resolves a database type and connection string from its arguments, then a
 * config connection string named "default", then the NHDatabaseType/NHConnectionString settings,
 * and falls back to a modal settings dialog before retrying database creation and checks.
 * ShowDbSettingsDialogOrDie blocks until the user confirms the dialog or ends the process.
 * ShowSelectDatabaseDialog switches databases later by clearing the instance and rerunning
 * initialization. Writes to m_Default happen under m_DefaultDbInitLocker, and InitDefaultDatabase
 * must succeed once before ShowSelectDatabaseDialog can work.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Reflection;
using System.Windows;

namespace BelleLor.Database
{
    public class Databases
    {
        /// <summary>
        /// Wraps the single assembly in a list. A null assembly is not rejected by the null check
        /// that follows, because the list itself is non-null.
        /// </summary>
        public static void InitDefaultDatabase(Assembly dataModelAssembly, List<string> allowedDatabaseTypes = null, string databaseType = null, string connectionString = null, bool updateSchema = true)
        {
            InitDefaultDatabase(new List<Assembly>() { dataModelAssembly }, allowedDatabaseTypes, databaseType, connectionString, updateSchema);
        }

        /// <summary>
        /// Does nothing once m_Default is set, so only the first successful call decides the
        /// settings. A failure leaves m_Default null, so a later call starts the whole resolution
        /// again.
        /// </summary>
        public static void InitDefaultDatabase(List<Assembly> dataModelAssemblies, List<string> allowedDatabaseTypes = null, string databaseType = null, string connectionString = null, bool updateSchema = true)
        {
            L.Debug("");
            L.Debug("Enter method: dataModelAssemblies={0}, databaseType={1}, allowedDatabaseTypes={2}",
                new object[] { dataModelAssemblies, databaseType, allowedDatabaseTypes });
            try
            {
                if (dataModelAssemblies == null)
                {
                    L.Error("dataModelAssemblies is null");
                    throw new ArgumentNullException("dataModelAssemblies");
                }

                try
                {
                    if (allowedDatabaseTypes == null)
                    {
                        L.Debug("allowedDatabaseTypes == null, allow all databasse types");
                        // With no restriction every constant is allowed. A caller-supplied list
                        // must hold lowercase names, because the final check looks up the trimmed,
                        // lowercased type with Contains.
                        allowedDatabaseTypes = DatabaseTypes.GetAllDatabaseTypes();
                    }

                    if (m_Default == null) // first checking for null not in lock, to avoid future excess locks
                    {
                        L.Debug("m_Default == null, locking m_DefaultDbInitLocker");
                        lock (m_DefaultDbInitLocker)
                        {
                            if (m_Default == null) // second checking for null, because of lock above: m_Default may be already non-null
                            {
                                L.Debug("m_Default still null, creating it");

                                // If either argument fails validation, both are replaced by the
                                // config entry when one exists, even if only one of them was
                                // wrong. The entry's ProviderName is used directly as the type, so
                                // it must be one of the DatabaseTypes names such as "sqlite".
                                if (!DatabaseTypes.IsCorrectDatabaseType(databaseType) || !DatabaseTypes.IsCorrectConnectionString(databaseType, connectionString)) // trying to get type from config file ConnectionString section
                                {
                                    L.Debug("Looking for default connection string in ConnectionString section of config file...");
                                    ConnectionStringSettings defaultConnectionString = null;
                                    foreach (ConnectionStringSettings css in ConfigurationManager.ConnectionStrings)
                                    {
                                        // The name comparison is ordinal and case-sensitive, so an
                                        // entry called "Default" is not found.
                                        if (css.Name.Equals("default"))
                                        {
                                            defaultConnectionString = css;
                                            break;
                                        }
                                    }

                                    if (defaultConnectionString != null)
                                    {
                                        L.Debug("Default connection string found: defaultConnectionString.ProviderName={0}",
                                            new object[] { defaultConnectionString.ProviderName });
                                        databaseType = defaultConnectionString.ProviderName;
                                        connectionString = defaultConnectionString.ConnectionString;
                                    }
                                }

                                // Settings are consulted only for what is still invalid. For
                                // example, with no arguments, no config entry and NHDatabaseType
                                // set to "mysql", this step takes the type, and the next step
                                // takes NHConnectionString only if it parses as a MySQL string.
                                if (!DatabaseTypes.IsCorrectDatabaseType(databaseType)) // trying by property from settings
                                {
                                    L.Debug("databaseType parameter is empty or not correct, looking in settings...");
                                    if (DatabaseTypes.IsCorrectDatabaseType(Properties.Settings.Default.NHDatabaseType))
                                    {
                                        L.Debug("Properties.Settings.Default.NHDatabaseType is correсt: {0}", new object[] { Properties.Settings.Default.NHDatabaseType });
                                        databaseType = Properties.Settings.Default.NHDatabaseType;
                                    }
                                    else
                                    {
                                        L.Debug("Properties.Settings.Default.NHDatabaseType is empty or not correсt: {0}", new object[] { Properties.Settings.Default.NHDatabaseType });
                                    }
                                }

                                if (DatabaseTypes.IsCorrectDatabaseType(databaseType) && !DatabaseTypes.IsCorrectConnectionString(databaseType, connectionString)) // trying by property from settings
                                {
                                    L.Debug("Database type is correct ({0}), but Connection string is not correct, looking in settings...", new object[] { databaseType });
                                    if (DatabaseTypes.IsCorrectConnectionString(databaseType, Properties.Settings.Default.NHConnectionString))
                                    {
                                        L.Debug("Connection string in settings is correct, using it");
                                        connectionString = Properties.Settings.Default.NHConnectionString;
                                    }
                                    else
                                    {
                                        L.Debug("Connection string in settings is incorrect");
                                    }
                                }

                                bool createDb = false;

                                // Example: type "sqlite" with a valid SQLite string, but
                                // allowedDatabaseTypes holding only "mysql". The first two checks
                                // pass, Contains fails, and the dialog is shown.
                                if (!DatabaseTypes.IsCorrectDatabaseType(databaseType) || !DatabaseTypes.IsCorrectConnectionString(databaseType, connectionString) || !allowedDatabaseTypes.Contains(databaseType.Trim().ToLower()))
                                {
                                    L.Debug("Where is no correct database type or connection string in the App.settings file, nor in the Properties.Settings.Default. Will show database settings window...");
                                    try
                                    {
                                        // Any exception from the dialog is replaced by an
                                        // ApplicationException that does not carry the original as
                                        // its inner exception. After a confirmed dialog, the
                                        // values are read back from the settings rather than kept
                                        // from this method's variables.
                                        ShowDbSettingsDialogOrDie(allowedDatabaseTypes);
                                    }
                                    catch (Exception)
                                    {
                                        throw new ApplicationException("DB connection string not found");
                                    };
                                    L.Debug("Database settings selected: NHDatabaseType={0}", new object[] { Properties.Settings.Default.NHDatabaseType });
                                    databaseType = Properties.Settings.Default.NHDatabaseType;
                                    connectionString = Properties.Settings.Default.NHConnectionString;
                                    createDb = true;
                                }
                                else
                                {
                                    createDb = true;
                                }

                                // The static UpdateSchema runs with the resolved values before any
                                // instance exists. The instance overload runs again after the
                                // loop, on whatever settings the loop finally used.
                                if (updateSchema)
                                {
                                    L.Debug("Updating database schema...");
                                    NHibernateDB.UpdateSchema(databaseType, connectionString, dataModelAssemblies, false);
                                    L.Debug("Updating database schema... Done.");
                                }

                                L.Debug("Creating default database object...");

                                bool dbIsConnected = true;

                                int i = 0;
                                NHibernateDB db = null;
                                // This loop always runs at least once because db is null
                                // here. The /dbsettings command-line switch, ignored under
                                // ASP.NET, makes each pass show the settings dialog again.
                                while (!dbIsConnected || db == null)
                                {
                                    try
                                    {
                                        // On the first pass dbIsConnected is true, so without
                                        // /dbsettings the code goes straight to constructing the
                                        // object with the resolved settings.
                                        if (!dbIsConnected || (Environment.CommandLine.ToLower().Contains("/dbsettings") && !Tools.IsHostedInAspnet))
                                        {
                                            bool shouldContinue = false;

                                            if (!Tools.IsHostedInAspnet)
                                            {
                                                try
                                                {
                                                    ShowDbSettingsDialogOrDie(allowedDatabaseTypes);
                                                    databaseType = Properties.Settings.Default.NHDatabaseType;
                                                    connectionString = Properties.Settings.Default.NHConnectionString;
                                                    shouldContinue = true;
                                                }
                                                catch (Exception)
                                                {
                                                    L.Warn("Unable to show db settings dialog");
                                                }
                                            }

                                            // The database is created only when no dialog was
                                            // shown or it failed. After a confirmed dialog, its
                                            // values (read back above) are used.
                                            if (!shouldContinue)
                                            {
                                                if (createDb)
                                                {
                                                    // Under ASP.NET, or when the dialog cannot be shown,
                                                    // this is the only recovery step: the database is
                                                    // created with the unchanged settings. A false
                                                    // result throws inside the try, so the bare catch
                                                    // below counts it as one more failed pass instead of
                                                    // ending the method.
                                                    if (!NHibernateDB.CreateDatabase(databaseType, connectionString))
                                                    {
                                                        throw new ApplicationException(string.Format("Unable to create database; databaseType={0}", databaseType));
                                                    }
                                                }
                                            }
                                        }

                                        db = new NHibernateDB(databaseType, connectionString, dataModelAssemblies, false);
                                        // A constructor exception and a false CheckDbExistence
                                        // both leave dbIsConnected false. In the second case db is
                                        // non-null, but the loop still continues and replaces it
                                        // on the next pass.
                                        dbIsConnected = db.CheckDbExistence();
                                    }
                                    catch
                                    {
                                        dbIsConnected = false;
                                        // move out through loop
                                    }

                                    // i counts passes and is checked after every pass, so the loop
                                    // makes at most six passes. When a sixth pass completes, i
                                    // becomes 6 and the exception is thrown.
                                    i++;
                                    if (i > 5)
                                    {
                                        throw new ApplicationException("Unable to init database");
                                    }
                                }

                                L.Debug("Creating default database object... Done.");

                                if (updateSchema)
                                {
                                    L.Debug("Updating database schema...");
                                    db.UpdateSchema(false, true);
                                    L.Debug("Updating database schema... Done.");
                                }

                                // Assigned only after the schema update, so any exception above
                                // leaves m_Default null and Default keeps throwing until a later
                                // call succeeds.
                                m_Default = db;
                            }
                            else
                            {
                                // Reached when another thread finished initialization while this
                                // one waited on the lock. The arguments of this call are then
                                // ignored.
                                L.Debug("m_Default != null, already initialized somewhere else");
                            }
                        }
                    }
                }
                catch (Exception exc)
                {
                    // Exceptions, including the ApplicationExceptions from the resolution and
                    // retry steps, go to L.Exception and are rethrown unchanged.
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

        /// <summary>
        /// Открывает окно выбора настроек БД или закрывает приложение. Метод блокирует вызвавший поток до тех пор, пока пользователь не сделает выбор.
        /// </summary>
        private static void ShowDbSettingsDialogOrDie(List<string> allowedDatabaseTypes)
        {
            L.Debug("");
            L.Debug("Enter method");
            try
            {
                // res starts with OkPressed false so the loop shows the dialog at least once.
                // Cancel followed by No shows it again, with no limit on repeats.
                TabFramework.ModalDialogResult res = new TabFramework.ModalDialogResult()
                {
                    OkPressed = false
                };

                // Запрашиваем настройки, пока она не будет нажата кнопка ОК - если пользователь нажал отмену, спрашиваем, надо ли выключить программу.
                while (!res.OkPressed)
                {
                    res = TabFramework.DialogWindow.CreateDialogWindow(typeof(DatabaseSettingsCtrl), new DatabaseSettingsCtrl.DatabaseSettingsFilter(allowedDatabaseTypes));

                    if (!res.OkPressed)
                    {
                        L.Debug("User cancelled dialog, asking for app exit");
                        if (WELVOLORMessageBox.Show(
                               Properties.Resources.MustSelectDatabaseSettings,
                               Properties.Resources.ExitApplication,
                               MessageBoxButton.YesNo,
                               MessageBoxImage.Question) == MessageBoxResult.Yes)
                        {
                            L.Debug("Exiting app");
                            // Process.Kill ends the process at once, so finally blocks and normal
                            // shutdown do not run. Without it, the method returns only after a
                            // confirmed dialog.
                            Process.GetCurrentProcess().Kill();
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // Exceptions from showing the dialog leave the loop and are rethrown. In
                // InitDefaultDatabase the first call site turns them into an ApplicationException,
                // and the retry loop logs a warning and moves on to database creation.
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
        /// Показывает диалог выбора БД
        /// </summary>
        /// <returns>True - выбор был осуществлен, false - отмена</returns>
        public static bool ShowSelectDatabaseDialog(List<string> allowedDatabaseTypes = null, Func<bool> onDatabaseChanging = null)
        {
            L.Debug("");
            L.Debug("Enter method");
            try
            {
                L.Debug("Showing database settings dialog...");
                // The dialog is shown once, before the lock is taken, so the calling thread does
                // not hold m_DefaultDbInitLocker while the user decides.
                TabFramework.ModalDialogResult res = TabFramework.DialogWindow.CreateDialogWindow(typeof(DatabaseSettingsCtrl), new DatabaseSettingsCtrl.DatabaseSettingsFilter(allowedDatabaseTypes));

                if (res.OkPressed)
                {
                    L.Debug("User selected OK");
                    lock (m_DefaultDbInitLocker)
                    {
                        List<Assembly> dataModelAssemblies = null;
                        if (m_Default != null)
                        {
                            dataModelAssemblies = m_Default.DataModelAssemblies;
                        }

                        // The assemblies come from the current default database, so this method
                        // throws when InitDefaultDatabase has never succeeded, even after OK was
                        // pressed.
                        if (dataModelAssemblies == null || dataModelAssemblies.Count == 0)
                        {
                            L.Fatal("Data model assemblies were not set. Call InitDefaultDatabase before first call ShowSelectDatabaseDialog");
                            throw new ApplicationException("Data model assemblies not set. Call InitDefaultDatabase before first call ShowSelectDatabaseDialog");
                        }

                        if (onDatabaseChanging != null)
                        {
                            L.Debug("Calling onDatabaseChanging...");
                            // The callback runs while the lock is held. If it returns false, the
                            // switch is abandoned and the method returns false even though OK was
                            // pressed, leaving m_Default untouched.
                            bool res2 = onDatabaseChanging();
                            L.Debug("Calling onDatabaseChanging... Done.");
                            if (!res2)
                            {
                                L.Debug("res == {0}, cancelling database changing, returning...", res2);
                                return false;
                            }
                        }

                        // Clearing m_Default forces the inner call past both null checks. The
                        // settings chosen in the dialog are passed, so they take precedence over
                        // a "default" entry in the config file.
                        m_Default = null;
                        // The inner lock on the same object succeeds because a C# lock is
                        // reentrant for the owning thread, and updateSchema keeps its default of
                        // true. If this call throws, m_Default stays null and Default throws until
                        // another initialization succeeds.
                        InitDefaultDatabase(dataModelAssemblies, allowedDatabaseTypes, Properties.Settings.Default.NHDatabaseType, Properties.Settings.Default.NHConnectionString);
                    }
                }
                else
                {
                    L.Debug("Dialog cancelled");
                }

                // True means OK was pressed and the new database was initialized, because any
                // failure above throws instead of returning.
                return res.OkPressed;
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
        /// Guards creation and replacement of m_Default and is shared by InitDefaultDatabase and
        /// ShowSelectDatabaseDialog.
        /// </summary>
        private static object m_DefaultDbInitLocker = new object();


        /// <summary>
        /// БД по умолчанию. Используется в других местах.
        /// </summary>
        private static NHibernateDB m_Default = null;

        /// <summary>
        /// БД по умолчанию. Используется в других местах.
        /// </summary>
        public static NHibernateDB Default
        {
            // Reads m_Default without taking the lock and throws ApplicationException while it is
            // null, so callers must run InitDefaultDatabase first. During ShowSelectDatabaseDialog
            // it is null from the clear until the new instance is stored.
            get
            {
                L.Debug("");
                L.Debug("Enter property getter");
                try
                {
                    if (m_Default == null)
                    {
                        L.Fatal("Default database is null");
                        throw new ApplicationException("Default database is null");
                    }

                    return m_Default;
                }
                catch (Exception exc)
                {
                    L.Exception(exc, "General exception");
                    throw;
                }
                finally
                {
                    L.Debug("Leave property getter");
                    L.Debug("");
                }
            }
        }
    }
}
