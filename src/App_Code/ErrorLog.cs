/*
 * Appends one timestamped line per exception to App_Data/ErrorLog.txt under the application root,
 * followed by the stack trace when asked.
 */
using System;
using System.IO;
using System.Web;

namespace LORVETRO.GenericBL
{
    public static class ErrorLog
    {
        public static void WriteLog(string pageName, string methodName, bool logStackTrace, Exception ex)
        {
            string strFolder = Path.Combine(HttpRuntime.AppDomainAppPath, "App_Data");
            // CreateDirectory does nothing if the folder already exists, so it can run on every
            // call.
            Directory.CreateDirectory(strFolder);
            string strEntry = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + pageName + " " + methodName + ": " + ex.Message + Environment.NewLine;
            if (logStackTrace)
            {
                strEntry += ex.StackTrace + Environment.NewLine;
            }

            // AppendAllText creates the file on the first write.
            File.AppendAllText(Path.Combine(strFolder, "ErrorLog.txt"), strEntry);
        }
    }
}
