/*
 * Reads the flag from config on each access; it is true only for "true" in any letter case and
 * false when missing.
 */
using System;
using System.Configuration;

namespace LORVETRO.GenericBL
{
    public static class GenericConfigManager
    {
        public static bool EXCEPTION_STACKTRACE_STATUS
        {
            get { return string.Equals(ConfigurationManager.AppSettings["EXCEPTION_STACKTRACE_STATUS"], "true", StringComparison.OrdinalIgnoreCase); }
        }
    }
}
