using System;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.Text;
using System.Windows;
using Microsoft.Win32;
using System.Data.Common;
using System.Data;
using System.Security.Cryptography;
using System.Windows.Threading;
using System.Text.RegularExpressions;
using System.Data.SqlClient;
using System.Diagnostics;
using Newtonsoft.Json;
using System.Data.SqlTypes;

namespace BelleLor
{
    public static class Tools
    {
        private static bool? m_IsHostedInAspnet;

        /// <summary>
        /// Проверка на наличие таблицы в базе данных (проверяет только таблицы, видимые для пользователя connectionString)
        /// </summary>
        /// <param name="connectionString">Строка подключения к SQL-серверу</param>
        /// <param name="tableName">Название таблицы</param>
        /// <returns>true, если таблица существует</returns>
        public static bool CheckTableExistance(string connectionString, string tableName)
        {
            // Every failure, including connection errors, is reported as false, the same as a
            // missing table.
            try
            {
                //Соединиться
                SqlConnection con = new SqlConnection(connectionString);
                con.Open();

                //Узнать каталог, с которым установлено соединение
                Match m = Regex.Match(connectionString, @"(?:Initial Catalog|Database)\s*=\s*([^;]*)", RegexOptions.IgnoreCase);
                string dbName = m.Groups[1].Value.Trim();

                //Проверить наличие таблицы
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = con;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "sp_tables";
                cmd.Parameters.AddWithValue("@table_qualifier", dbName);
                // Only tables owned by dbo are listed.
                cmd.Parameters.AddWithValue("@table_owner", "dbo");
                SqlDataReader reader = cmd.ExecuteReader();
                bool result = false;
                while (reader.Read())
                {
                    // In the sp_tables result, column 2 is TABLE_NAME and column 3 is TABLE_TYPE.
                    // Views and system tables are skipped.
                    string type = reader.GetString(3);
                    string name = reader.GetString(2);

                    if (type.ToLower() != "table")
                        continue;

                    // Ordinal, case-sensitive comparison: "Users" does not match "users".
                    if (tableName == name)
                    {
                        result = true;
                        break;
                    }
                }
                reader.Close();
                con.Close();
                return result;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Пытается получить права на запись и перезапустить текущее приложение с этими правами (в случае отказа – Exception)
        /// </summary>
        public static void ElevateProcessPermissions(string userMessage = "")
        {
            var appPath = Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);
            var permissionTestFilename = Path.Combine(appPath, "permission.tst");

            try // test if we can write in the current folder (app path) without requiring administrative rights
            {
                //Создание и удаление тестового файла
                if (File.Exists(permissionTestFilename))
                {
                    File.Delete(permissionTestFilename);
                }
                // Writing and deleting a file in the executable's folder tests write access. If it
                // fails, the catch restarts the program elevated.
                File.WriteAllText(permissionTestFilename, "test");
                File.Delete(permissionTestFilename);
            }
            catch // normally only happens because current user try to start the app from Program Files
            {
                var args = "";
                foreach (var item in Environment.GetCommandLineArgs().Skip(1))
                {
                    args += QuoteArgument(item) + " ";
                }

                var processInfo = new Process();
                processInfo.StartInfo = new ProcessStartInfo();
                processInfo.StartInfo.FileName = Process.GetCurrentProcess().MainModule.FileName;
                processInfo.StartInfo.Arguments = args;
                processInfo.StartInfo.UseShellExecute = true; // default true
                processInfo.EnableRaisingEvents = true;
                processInfo.StartInfo.Verb = "runas"; // force elevation
                // If the user declines the elevation prompt, Start throws. The method then ends
                // with that exception and the current process keeps running.
                processInfo.Start();

                // The current process ends only after the elevated copy has started. Code after
                // this call does not run in that case.
                Process.GetCurrentProcess().Kill();
            }

            if (File.Exists(permissionTestFilename))
            {
                File.Delete(permissionTestFilename);
            }
        }

        private static string QuoteArgument(string arg)
        {
            var sb = new StringBuilder("\"");
            int backslashes = 0;
            foreach (char c in arg)
            {
                if (c == '\\')
                {
                    backslashes++;
                    continue;
                }
                if (c == '"')
                    sb.Append('\\', backslashes * 2 + 1);
                else
                    sb.Append('\\', backslashes);
                backslashes = 0;
                sb.Append(c);
            }
            sb.Append('\\', backslashes * 2);
            sb.Append('"');
            return sb.ToString();
        }

        public static void WaitForDebugger()
        {
            WELVOLORMessageBox.Show("После нажатия кнопки ОК будет производиться ожидание подключения отладчика.", "Ожидание отладчика", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            L.Trace("ВНИМАНИЕ: ожидание подключения отладчика. Чтобы не ждать отладчик, используйте версию Release, либо уберите вызов BelleLor.Tools.WaitForDebugger().");
            // Polls every 100 ms and blocks the calling thread with no timeout until a debugger
            // attaches.
            while(!Debugger.IsAttached)
            {
                System.Threading.Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Метод IsHostedInAspnet()
        /// Назначение - Проверяет, выполняется ли приложение в ASP.NET.
        /// Возвращает - Возвращает положительное значение, если приложение работает в ASP.NET.
        /// </summary>
        public static bool IsHostedInAspnet
        {
            get
            {
                // The result is computed once per process and cached.
                if (!m_IsHostedInAspnet.HasValue)
                {
                    //Методу AppDomain.GetData() передается строка «.appDomain»
                    //Значение .appDomain равно null для обычных приложений
                    m_IsHostedInAspnet = AppDomain.CurrentDomain.GetData(".appDomain") != null;
                }
                return m_IsHostedInAspnet.Value;
            }
        }
        
        /// <summary>
        /// Замена буквы Ё\ё на Е\е
        /// </summary>
        /// <param name="input">Входная строка</param>
        /// <returns>Результат</returns>
        public static string YoToYe(this string input)
        {
            L.Debug("");
            L.Debug("Enter method: input={0}", new object[] { input });
            try
            {

                // Null, empty and whitespace-only input is returned unchanged.
                if (!String.IsNullOrWhiteSpace(input))
                {
                    input = input.Replace('ё', 'е').Replace('Ё', 'Е');
                }

                return input;
            }
            catch (Exception e)
            {
                L.Exception(e, "General exception", "");
                throw;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }
    }
}
