using System;

namespace NewProject
{
    /// <summary>
    /// This file keeps track of useful global info
    /// </summary>
    public static class GlobalItems
    {
        /// <summary>
        /// Static, process-wide values with no synchronisation. They start as null until some code
        /// assigns them.
        /// </summary>
        public static String UserName { get; set; }
        public static String PhoneNumber { get; set; }
        public static String PracName { get; set; }
        public static String Message { get; set; }
    }
}
