namespace QuickBooksApp.Data
{
    /// <summary>
    /// Values shared by Form1, RequestFunction and MainFunction: the session ticket, the last
    /// request sent, the DaltaVio credentials and the logged-in user.
    /// </summary>
    public class GlobalData
    {
        public static string ticket, input, url, Uname, Pass, sessionID, userID, fullname;
    }
}
