namespace MODOEUPDTDC
{
    /// <summary>
    /// The branch and company details that the screen reads, set from App.config at start.
    /// </summary>
    public static class DLLModule
    {
        public static string sBranCode;
        public static string sCompName;
        public static string sCompaddr;
        public static string sComptelno;
        public static string sCompemailid;
        public static string sCompgstno;
        public static string sCompntnno;
    }
}
