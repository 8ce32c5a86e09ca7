namespace ZenmeMex.Oracle.ConnectionPoolWrapper
{
    /// <summary>One Oracle connection profile: its profile string ("user@datasource") and the login it stands for.</summary>
    public class ConnectionProfile
    {
        public string ProfileString = "";
        public string UserName = "";
        public string DataSource = "";
        public string Pin = "";
        public bool SavePin;
        public string ErrorMessage = "";
    }
}
