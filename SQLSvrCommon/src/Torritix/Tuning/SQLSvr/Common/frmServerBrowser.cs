/*
 * Lets the user browse for a SQL Server on the network and returns the chosen server name through
 * the static Showout call. The constructor starts a thread that lists the network's domains; when
 * the form is shown, a second worker thread lists servers in the current domain, waits on
 * waitHandle for the domain list, then lists the other domains and finally asks each row's host
 * for a version. The worker builds each row, but every change to the table runs on the UI thread
 * through Invoke. Filters on name, domain and IP range are static, so they, the table and the last
 * selection carry over to the next dialog. Each filter change re-marks every row visible or
 * hidden, and the grid is bound to a view that shows only visible rows.
 */
using System;
using System.Resources;
using System.Threading;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using ZenmeMex.Common;
using ZenmeMex.Common.Business.DebugLog;
using System.DirectoryServices;
using System.Net;
using System.Net.Sockets;

namespace ZenmeMex.SQLSvr.Common
{
    public partial class frmServerBrowser : BaseXtraForm
    {
        /// <summary>
        /// Layout file name used both to load the grid layout from the rcLayouts resources and to
        /// save it when the form closes.
        /// </summary>
        static string fileServerBrowerLayout = "ServerBrowerLayout.xml";//Save grid layout.

        /// <summary>
        /// Filter settings are static, so a second dialog starts with the domain, name and IP range
        /// the last one used; an empty value turns that filter off.
        /// </summary>
        private static String strDomain = "";
        private static String strServerName = "";
        private static String strStartIP = "";
        private static String strEndIP = "";

        /// <summary>
        /// Static so that Showout can still read the chosen name after the form has been disposed.
        /// </summary>
        private static String FSelectedSvr;
        private static String FFilterString = "";
        /// <summary>
        /// The table and its view are static, so a later dialog that finds rows already present
        /// shows them without searching again.
        /// </summary>
        private static DataTable FDBServer;
        private static DataView FDBServerView;
        private Thread BrowerServerThd;
        /// <summary>
        /// Set by MouseDown when the press landed on a data row, and read by DoubleClick to decide
        /// whether to accept.
        /// </summary>
        private bool IsSelected = false;
        private List<string> FDomainList;
        /// <summary>
        /// Cancel flag polled by the worker between servers and between version queries; each
        /// restart clears it before it starts a new thread.
        /// </summary>
        private bool FStopGetServerThread = false;
        private Thread newThd;

        /// <summary>
        /// Column names shared by the table, the view's RowFilter text and the designer's FieldName
        /// values, which use the same strings.
        /// </summary>
        private string C_SERVER_NAME = "Name";
        private string C_DESCRIPTION = "Description";
        private string C_DOMAIN_NAME = "DomainName";
        private string C_IP_ADDRESS = "IP";
        private string C_ROW_VISIABLE = "RowVisible";
        private string C_VERSION = "Version";
        /// <summary>
        /// Created on the first search; each tick fires on a pool thread and is marshalled to the
        /// UI thread in ticker_Elapsed.
        /// </summary>
        private System.Timers.Timer ticker;

        private string currentDomain = "";

        /// <summary>
        /// Unsignalled until GetDomainList finishes, so the server worker can block until
        /// FDomainList is complete before it loops over it.
        /// </summary>
        private ManualResetEvent waitHandle = new ManualResetEvent(false);

        public frmServerBrowser()
        {
            InitializeComponent();


            // The current domain is worked out once here; the worker searches it first whenever no
            // domain filter is set.
            currentDomain = GetCurrentDomain();
            TBaseLogMessage.SendLog(LogCategory.ConnectionManager, "Current Domain = " + currentDomain.ToString());


            // The domain list is built in the background while the form opens, so reading the
            // directory does not hold up the UI.
            newThd = new Thread(GetDomainList);
            newThd.Start();
        }

        /// <summary>
        /// Name is the first column added, which is why FocusedRowChanged can read the server name
        /// as column 0 of the data row.
        /// </summary>
        private void initFDBServers()
        {
            FDBServer = new DataTable();

            FDBServer.Columns.Add(new DataColumn(C_SERVER_NAME, typeof(string)));
            FDBServer.Columns.Add(new DataColumn(C_DESCRIPTION, typeof(string)));
            FDBServer.Columns.Add(new DataColumn(C_VERSION, typeof(string)));
            FDBServer.Columns.Add(new DataColumn(C_IP_ADDRESS, typeof(string)));
            FDBServer.Columns.Add(new DataColumn(C_DOMAIN_NAME, typeof(string)));
            FDBServer.Columns.Add(new DataColumn(C_ROW_VISIABLE, typeof(string))); 


            // IP is the primary key, so a second server that resolves to the same address, or a
            // second one with no address (""), is not added; AddServerInfoIntoGrid skips it.
            FDBServer.PrimaryKey = new DataColumn[] { FDBServer.Columns[C_IP_ADDRESS] };

            // The grid shows the view rather than the table, so rows whose RowVisible value is not
            // True stay in the table but are hidden.
            FDBServerView = new DataView(FDBServer);
            FDBServerView.RowFilter = "RowVisible=True";

            grdServers.DataSource = FDBServerView;
            
        }

        /// <summary>
        /// The result is OK only when the user accepted. Any other outcome, Cancel included, comes
        /// back as None, with aSvr left as "".
        /// </summary>
        public static DialogResult Showout(out string aSvr)
        {
            aSvr = "";
            DialogResult result = System.Windows.Forms.DialogResult.None;
            using (frmServerBrowser serverBrowserForm = new frmServerBrowser())
            {
                result = serverBrowserForm.ShowDialog();

                if (result == DialogResult.OK)
                {
                    // FSelectedSvr was last set by FocusedRowChanged, so the result is the name in
                    // the row that had focus when OK was pressed.
                    aSvr = FSelectedSvr;
                    return DialogResult.OK;
                }
            }
            return DialogResult.None;
        }

        /// <summary>
        /// 載入佈局
        /// </summary>
        private void LoadLayout()
        {
            // The saved layout comes from the rcLayouts resource set in the calling assembly;
            // SaveLoadLayout applies it to the grid view.
            ResourceManager resManager = new ResourceManager(
                "ZenmeMex.SQLSvr.Common.rcLayouts",
                System.Reflection.Assembly.GetCallingAssembly());

            SaveLoadLayout.LoadGridView(resManager, grdViewServers, fileServerBrowerLayout);
        }

        /// <summary>
        /// 保存佈局
        /// </summary>
        private void SaveLayout()
        {
            // Called from FormClosing, so column changes the user made persist under
            // fileServerBrowerLayout.
            SaveLoadLayout.SaveGridView(grdViewServers, fileServerBrowerLayout);
        }

        /// <summary>
        /// 取出當前文件所在的域
        /// </summary>
        private string GetCurrentDomain()
        {
            String strDomain = "";
            try
            {
                // Only the first label of the domain's DNS name is kept; for example,
                // "sales.local" gives "sales".
                String strDN = System.DirectoryServices.ActiveDirectory.Domain.GetCurrentDomain().Name;
                strDomain = strDN.Split('.')[0].ToString();
            }
            catch (Exception ex)
            {
                TBaseLogMessage.SendError(LogCategory.ConnectionManager, "Error in GetCurrentDomain, " + ex.Message);


                //get current windows domain name
                string userName = System.Security.Principal.WindowsIdentity.GetCurrent().Name;
                int ilength = 0;
                try
                {
                    ilength = userName.LastIndexOf('\\');
                }
                catch
                {
                    ilength = 0;
                }

                strDomain = userName.Substring(0, ilength);

            }

            return strDomain;
        }    

        /// <summary>
        /// Runs on newThd. It lists the top-level entries of the WinNT provider as domain names,
        /// and each name is also logged.
        /// </summary>
        private void GetDomainList()
        {
            FDomainList = new List<string>();
            try
            {
                System.DirectoryServices.DirectoryEntry domainRoot = new System.DirectoryServices.DirectoryEntry("WinNT:");
                foreach (System.DirectoryServices.DirectoryEntry child in domainRoot.Children)
                {
                    FDomainList.Add(child.Name);
                    TBaseLogMessage.SendLog(LogCategory.ConnectionManager, "Demain Name = " + child.Name.ToString());            
                }
            }

            catch { }
            // Signalled after the catch as well, so the server worker waiting in WaitOne is
            // released even if listing the domains failed.
            waitHandle.Set();
        }


        /// <summary>
        /// If the static table already holds rows from an earlier dialog, they are shown as they
        /// are; otherwise a fresh table is built and a search starts.
        /// </summary>
        private void frmServerBrowser_Shown(object sender, EventArgs e)
        {
            //初始化控件
            LoadLayout();
            SetFilterText();
            // SetFilterText runs first so the IP range is filled in and put in order before any
            // server is tested against it.
            if ((FDBServer != null) && (FDBServer.Rows.Count > 0))
            {
                lblDesc.Text = rcCommon.ServerBrowserCompleteStatus;
                lblDesc.Visible = true;
                lblRowCount.Visible = true;
                btnOK.Enabled = true;
                prgSearchingSvr.Visible = false;
                grdServers.DataSource = FDBServerView;
                Focus();
            }
            else
            { 
                initFDBServers();

                FStopGetServerThread = false;
                // The thread is started before its start-up UI work; browerServerFunction posts
                // BeginProcess itself through Invoke.
                BrowerServerThd = new Thread(browerServerFunction);
                BrowerServerThd.Start(); 

                btnOK.Enabled = false;
                btnRefresh.Text = rcCommon.ServerBroswerAbortButtonText;
                lblRowCount.Visible = true;
                lblDomainName.Focus();
            }


            // FDBServerView is always set by this point, because the first branch needs existing
            // rows and the second builds a new table and view.
            lblRowCount.Text = rcCommon.ServerBrowserRowCountLableText + FDBServerView.Count.ToString();

            // Putting back the saved text raises TextChanged, which copies it into strServerName
            // and re-filters the rows.
            textNameFilter.Text = FFilterString;
        }

        /// <summary>
        /// Asks a host for its version over UDP and returns "" if the name cannot be resolved or no
        /// version entry comes back.
        /// </summary>
        private string GetSQLServerVersion(string hostName)
        {
            string result = "";
            IPEndPoint serverEndPoint;
            try
            {
                // Only the first resolved address is queried.
                IPHostEntry ipHost = Dns.GetHostEntry(hostName);
                serverEndPoint = new IPEndPoint(ipHost.AddressList[0], 1434);
            }
            catch (Exception ex)
            {
                TBaseLogMessage.SendException(LogCategory.ConnectionManager, ex);
                return result;
            }

            Socket receiveSocket = new Socket(serverEndPoint.Address.AddressFamily,
                SocketType.Dgram, ProtocolType.Udp);
            receiveSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, 1);
            // Each Receive waits at most 1000 ms.
            receiveSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, 1000);
            try
            {
                //Send the request for a SQL Browser
                Byte[] sendBytes = { 0x02 };
                receiveSocket.SendTo(sendBytes, serverEndPoint);

                //Receive the responses from the SQL Servers
                int bytesReceived = 0;
                Byte[] receivedBytes = new Byte[1024];
                // The loop normally ends when Receive times out and throws; the catch logs that,
                // and result keeps the last version read.
                do
                {
                    bytesReceived = receiveSocket.Receive(receivedBytes);
                    // The reply's bytes 1–2 are read as a 16-bit length, and that many ASCII
                    // characters from offset 3 make up the text.
                    string responseReceived =
                        Encoding.ASCII.GetString(receivedBytes, 3,
                        BitConverter.ToInt16(receivedBytes,1));

                    string[] respArray = responseReceived.Split(';');
                    // The text is read as key;value pairs. For "ServerName;H;Version;V;", keys are
                    // read at indexes 0, 2 and 4, and the key "version" at index 2 gives result =
                    // "V".
                    for (int i = 0; i < respArray.Length; i += 2)
                    {
                        string key = respArray[i].ToLower();
                        switch (key)
                        {
                            case "version":
                                result = respArray[i + 1];
                                break;
                        }
                    }

                } while (bytesReceived != 0);

            }
            catch (Exception ex)
            {
                TBaseLogMessage.SendException(LogCategory.ConnectionManager, ex);
            }
            finally
            {
                receiveSocket.Close();
            }

            return result;

        }

        /// <summary>
        /// Worker body: it lists servers, then fills in versions. It runs BeginProcess before
        /// starting and, in finally, EndProcess, so the UI is also reset after an early return.
        /// </summary>
        private void browerServerFunction()
        {
            if (this.IsHandleCreated)
            {
                this.Invoke(new GerenalHandler(BeginProcess));
            }

            try
            { 
                try
                {
                    // A domain filter limits the first listing to that domain; with no filter, the
                    // current domain is listed first.
                    if (strDomain == "" || strDomain == null)  
                    {
                        GetSQLServerList(currentDomain);
                    }
                    else
                    { 
                        GetSQLServerList(strDomain); 
                    }

                    // Blocks until GetDomainList has finished filling FDomainList.
                    waitHandle.WaitOne();

                    // Other domains are searched only when no domain filter is set; the current
                    // domain is skipped, with case ignored, because it was already listed.
                    if (String.IsNullOrEmpty(strDomain))
                    {
                        if (FDomainList != null)
                        {
                            foreach (string domain in FDomainList)
                            {
                                if (FStopGetServerThread)
                                {
                                    return;
                                }

                                if (!String.Equals(domain, currentDomain, StringComparison.OrdinalIgnoreCase))
                                {
                                    GetSQLServerList(domain);
                                }
                            }
                        }
                    }


                    // Version lookups go by row index, and UpdateServerVersion writes into the row
                    // at the same index on the UI thread.
                    for (int rowIndex = 0; rowIndex < FDBServer.Rows.Count; rowIndex++)
                    {
                        if (FStopGetServerThread)
                        {
                            return;
                        }

                        string version = GetSQLServerVersion(Convert.ToString(FDBServer.Rows[rowIndex][C_SERVER_NAME]));
                        if ((String.IsNullOrEmpty(version) == false) && this.IsHandleCreated && FStopGetServerThread == false)
                        { 
                            this.Invoke(new UpdateServerVersionHandler(UpdateServerVersion), new object[] { rowIndex, version });
                        }
                 
                        // A short sleep between hosts, as between servers in GetSQLServerList.
                        Thread.Sleep(1);
                    }
                }
                catch (Exception ex)
                { 
                    TBaseLogMessage.SendException(LogCategory.ConnectionManager, ex);
                    return;
                }

            }
            catch (Exception ex)
            {
                TBaseLogMessage.SendException(LogCategory.ConnectionManager, ex);
            }
            finally
            {
                // Skipped when the form has no handle, since Invoke needs one.
                if (this.IsHandleCreated)
                {
                    this.Invoke(new GerenalHandler(EndProcess));
                }
            }
         
        }

        /// <summary>
        /// Returns the first resolved address that is not IPv6 link-local, or "" when resolution
        /// fails or every address is link-local. An IPv6 result later fails validateIP whenever an
        /// IP range is set.
        /// </summary>
        private string GetIPAddressFromHostName(string HostName)
        {
            string strIP = "";
            try
            {

                IPAddress[] ips = Dns.GetHostAddresses(HostName);

                foreach (IPAddress ip in ips)
                {
                    if (ip.IsIPv6LinkLocal == false)
                    {
                        strIP = ip.ToString();
                        break;
                    }
                }
            }
            catch (Exception)
            { 
                strIP = "";   
            }
            return strIP;

        }

        /// <summary>
        /// Lists the servers of one domain, or calls the no-argument overload when the domain is
        /// empty. Each server is copied into a ServerInfo2 with its IP and visibility and handed to
        /// the UI thread for adding.
        /// </summary>
        private void GetSQLServerList(string domain)
        { 
            TBaseLogMessage.EnterMethod(LogCategory.ConnectionManager, "GetSQLServerList");
            TBaseLogMessage.SendLog(LogCategory.ConnectionManager, "domain = " + domain.ToString());

            ServerInfo[] arrServerList = null;

            if (String.IsNullOrEmpty(domain))
            {
                arrServerList = NetApi32.GetSQLServerInfo();
            }
            else
            {
                arrServerList = NetApi32.GetSQLServerInfo(domain);
            }

            TBaseLogMessage.SendLog(LogCategory.ConnectionManager, "arrServerList == Null ? " + ((arrServerList == null)?"True":"False"));
            TBaseLogMessage.SendLog(LogCategory.ConnectionManager, "arrServerList.Count ? " + ((arrServerList == null) ? "0" : arrServerList.Length.ToString()));
            TBaseLogMessage.SendLog(LogCategory.ConnectionManager, "FStopGetServerThread == True ? " + ((FStopGetServerThread == true) ? "True" : "False"));

            // A null list is logged and adds nothing.
            if (arrServerList != null)
            {
                for (int i = 0; i < arrServerList.Length; i++)
                {
                    if (FStopGetServerThread)
                    {
                        return;
                    }

                    ServerInfo2 aServerInfo = new ServerInfo2();

                    aServerInfo.Platform = arrServerList[i].Platform;
                    aServerInfo.ServerName = arrServerList[i].ServerName;
                    aServerInfo.MajorVersion = arrServerList[i].MajorVersion;
                    aServerInfo.MinorVersion = arrServerList[i].MinorVersion;
                    aServerInfo.Type = arrServerList[i].Type;
                    aServerInfo.Comment = arrServerList[i].Comment;
                    aServerInfo.DomainName = domain;

                    TBaseLogMessage.SendLog(LogCategory.ConnectionManager, "Server Name = " + arrServerList[i].ServerName.ToString()); 

                    // Servers without a name get an empty IP, which validateIP always rejects, so
                    // such rows start hidden.
                    if (String.IsNullOrEmpty(aServerInfo.ServerName) == false)
                    {
                        aServerInfo.IPAddress = GetIPAddressFromHostName(arrServerList[i].ServerName);
                    }
                    else
                    {
                        aServerInfo.IPAddress = "";
                    }

                    // Visibility is worked out on this thread from the filters as they are now;
                    // DoFilterChanged sets it again for every row if a filter changes later.
                    if (IsMatchAllFilterRuler(aServerInfo.ServerName, aServerInfo.IPAddress, aServerInfo.DomainName))
                    {
                        aServerInfo.RowVisiable = true;
                    }
                    else
                    {
                        aServerInfo.RowVisiable = false;
                    }

                    aServerInfo.Version = "";

                    // No row is posted once the form's handle is gone or a stop was requested.
                    if (this.IsHandleCreated && FStopGetServerThread == false)
                    { 
                        this.Invoke(new AddServerInfoIntoGridHandler(AddServerInfoIntoGrid), new object[] { aServerInfo });
                    }

                    Thread.Sleep(1);
                }
            }
            TBaseLogMessage.ExitMethod(LogCategory.ConnectionManager, "GetSQLServerList");
        }

        /// <summary>
        /// Runs on the UI thread through Invoke. The value passed to RowVisible is stored as text
        /// in the string column, which the view's filter then tests.
        /// </summary>
        private delegate void AddServerInfoIntoGridHandler(ServerInfo2 aServerInfo);
        private void AddServerInfoIntoGrid(ServerInfo2 aServerInfo)
        {
            // A row whose IP is already in the table is skipped, as the IP key allows only one.
            if (FDBServer.Rows.Find(aServerInfo.IPAddress) != null)
            {
                return;
            }

            FDBServer.BeginLoadData();
            DataRow temprow = FDBServer.NewRow();
            temprow[C_SERVER_NAME] = aServerInfo.ServerName;
            temprow[C_DESCRIPTION] = aServerInfo.Comment;
            temprow[C_DOMAIN_NAME] = aServerInfo.DomainName;
            temprow[C_IP_ADDRESS] = aServerInfo.IPAddress;
            temprow[C_ROW_VISIABLE] = aServerInfo.RowVisiable;
            temprow[C_VERSION] = aServerInfo.Version;

            FDBServer.Rows.Add(temprow);
            FDBServer.EndLoadData();
        }

        private delegate void UpdateServerVersionHandler(int aRowIndex, string aVersion);
        /// <summary>
        /// The version is written by row index, on the UI thread.
        /// </summary>
        private void UpdateServerVersion(int aRowIndex, string aVersion)
        {
            FDBServer.Rows[aRowIndex][C_VERSION] = aVersion;
        }

        /// <summary>
        /// True only when the name, IP and domain checks all pass.
        /// </summary>
        private bool IsMatchAllFilterRuler(string aServerName, string aIPAddress , string aDomainName)
        { 
            if (validateServerName(aServerName) &&
                validateIP(strStartIP, strEndIP, aIPAddress) &&
                validateDomainName(aDomainName))
            {
                return true;
            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// 校驗domainname
        /// </summary>
        private bool validateDomainName(string domainname)
        {
            // Case-insensitive exact match on the whole domain name; an empty filter lets every
            // domain through.
            if ((strDomain != "") && (strDomain != null))
            {
                if (domainname.ToUpper() == strDomain.ToUpper())
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            return true;
        }


        /// <summary>
        /// 校驗servername
        /// </summary>
        /// <param name="serverName"></param>
        private bool validateServerName(string serverName)
        {
            bool result = false;

            // Case-insensitive substring match: a filter of "sql" matches "PRODSQL01". An empty
            // filter lets every name through.
            if ((strServerName != "") && (strServerName != null))
            {
                result = serverName.ToUpper().Contains(strServerName.ToUpper());
            }
            else
            {
                result = true;
            }


            return result;
        }

        /// <summary>
        /// 校驗IP
        /// 如果serverIP為空，則不取該數據行。
        /// 如果startIP或endIP為空，則不按IP過濾。
        /// 如果startIP與endIP都不為空，則取startIP,endIP與serverIP比較的數據
        /// </summary>
        /// <param name="startIP"></param>
        /// <param name="endIP"></param>
        /// <param name="serverIP"></param>
        /// <returns>如果值為true的時候，取數據行</returns>
        private bool validateIP(string startIP, string endIP, string serverIP)
        {
            // Rules in order: an empty server IP always fails; with either end of the range empty,
            // every other IP passes; otherwise the server's IPv4 address must lie in the range,
            // both ends included.
            bool result = false;

            if (serverIP == "")
            {
                return false;
            }

            if ((startIP == "") || (endIP == ""))
            {
                return true;
            }

            IPAddress parsedServerIP;
            // Only an IPv4 address can be split into the four parts used below; anything else
            // fails once a range is set.
            if (!IPAddress.TryParse(serverIP, out parsedServerIP) || parsedServerIP.AddressFamily != AddressFamily.InterNetwork)
            {
                return false;
            }

            string[] ipBeginArray = startIP.Split('.');
            string[] ipEndArray = endIP.Split('.');
            string[] serverIPArray = serverIP.Split('.');

            long[] ipBegin = new long[4];
            long[] ipEnd = new long[4];
            long[] ipServer = new long[4];

            for (int j = 0; j < 4; j++)
            {
                ipBegin[j] = long.Parse(ipBeginArray[j].Trim());
                ipEnd[j] = long.Parse(ipEndArray[j].Trim());
                ipServer[j] = long.Parse(serverIPArray[j].Trim());
            }

            long userip = ipBegin[0] * 256L * 256L * 256L + ipBegin[1] * 256L * 256L + ipBegin[2] * 256L + ipBegin[3];
            long myip = ipEnd[0] * 256L * 256L * 256L + ipEnd[1] * 256L * 256L + ipEnd[2] * 256L + ipEnd[3];
            long ip = ipServer[0] * 256L * 256L * 256L + ipServer[1] * 256L * 256L + ipServer[2] * 256L + ipServer[3];
            // The ends are swapped if the range was given in reverse, so the order of start and
            // end does not matter.
            if (userip > myip)
            {
                long a = userip;
                userip = myip;
                myip = a;
            }
            if (ip >= userip && ip <= myip)
            {
                result = true;
            }

            return result;
        }



        /// <summary>
        /// 開始求取SQLServer服務器線程的函數。
        /// </summary>
        private void BeginProcess()
        {

            // The timer is created once and reused across searches; it ticks every 50 ms.
            if (ticker == null)
            {
                ticker = new System.Timers.Timer();
                ticker.Elapsed += new System.Timers.ElapsedEventHandler(this.ticker_Elapsed);
                ticker.Interval = 50;
            }
            prgSearchingSvr.EditValue = 0;
            prgSearchingSvr.Visible = true;
            ticker.Start();
            this.btnRefresh.Text = rcCommon.ServerBroswerAbortButtonText;
            lblDesc.Text = rcCommon.ServerBrowserSearchingStatus; 
            lblDesc.Visible = true;
        }

        /// <summary>
        /// Runs on the UI thread at the end of every worker run. It stops the animation and sets
        /// the button back to Refresh.
        /// </summary>
        private void EndProcess()
        {
            if (ticker != null)
            {
                ticker.Stop();
            }

            grdServers.Cursor = Cursors.Default;
            prgSearchingSvr.EditValue = 0;
            prgSearchingSvr.Visible = false;

            //Completed!
            btnRefresh.Enabled = true;
            btnRefresh.Text = rcCommon.ServerBroswerRefreshButtonText;
            lblDesc.Text = rcCommon.ServerBrowserCompleteStatus;
        }

        /// <summary>
        /// The button's current text decides what a click does: Refresh restarts the search, and
        /// Abort stops it.
        /// </summary>
        private void btnReflash_Click(object sender, EventArgs e)
        {
            if (btnRefresh.Text == rcCommon.ServerBroswerRefreshButtonText)
            {//刷新服務器...
                if (BrowerServerThd != null)
                {
                    // The flag is set before Abort so the old worker's loops see the stop.
                    FStopGetServerThread = true;
                    BrowerServerThd.Abort();
                }

                // The table is emptied before the new worker starts, so the new search does not
                // skip servers because their IP is already present.
                if (FDBServer != null)
                {
                    lock (FDBServer)
                    {
                        FDBServer.Rows.Clear();
                    }
                }

                // Cleared again before the new worker starts; otherwise it would stop at its first
                // check.
                FStopGetServerThread = false;

                BrowerServerThd = new Thread(browerServerFunction);
                BrowerServerThd.Start();
            }
            else if (btnRefresh.Text == rcCommon.ServerBroswerAbortButtonText)//終止搜索SQL服務器...
                if (BrowerServerThd != null)
                {
                    // Stopping restores the idle UI here, because the aborted worker may not get
                    // to post EndProcess.
                    FStopGetServerThread = true;
                    BrowerServerThd.Abort();
                    ticker.Stop();
                    btnRefresh.Text = rcCommon.ServerBroswerRefreshButtonText;
                    lblDesc.Text = rcCommon.ServerBrowserCompleteStatus;
                    lblDesc.Visible = true;
                    prgSearchingSvr.EditValue = 0;
                    prgSearchingSvr.Visible = false;
                }
        }



        /// <summary>
        /// 時間顯示句柄函數。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ticker_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Timer events arrive on a pool thread and re-invoke this handler on the UI thread.
            // Errors from Invoke, such as those during closing, are swallowed.
            if (this.InvokeRequired)
            {
                try
                {
                    this.Invoke(new TimerDelegate(ticker_Elapsed), new object[] { sender, e });
                }
                catch (Exception)
                {
                }
            }
            else
            {
                // The bar advances 5 per tick and wraps to 0 on reaching Maximum. The row count is
                // refreshed on the same tick while a search runs.
                if (prgSearchingSvr.Position == prgSearchingSvr.Properties.Maximum)
                {
                    prgSearchingSvr.Position = 0;
                }
                else
                {
                    prgSearchingSvr.Position += 5;
                }
                lblRowCount.Text = rcCommon.ServerBrowserRowCountLableText + FDBServerView.Count.ToString();

            }
        }


        private delegate void TimerDelegate(object sender, System.Timers.ElapsedEventArgs e);
        private delegate void GerenalHandler();

        /// <summary>
        /// OK is enabled only for a row handle of 0 or more, and the focused row's name, column 0,
        /// is stored as the pending selection.
        /// </summary>
        private void grdViewServers_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            int rowIndex = e.FocusedRowHandle;

            btnOK.Enabled = rowIndex > -1;
            if (btnOK.Enabled)
            {
                btnOK.Focus();
            }
            if (rowIndex > -1)
            {
                FSelectedSvr = grdViewServers.GetDataRow(rowIndex)[0].ToString();
            }
        }

        /// <summary>
        /// Any running threads are stopped and the timer halted before the layout is saved.
        /// </summary>
        private void frmServerBrowser_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (ticker != null)
            {
                ticker.Stop();
            }

            if (BrowerServerThd != null)
            {
                if (BrowerServerThd.IsAlive == true)
                {
                    FStopGetServerThread = true;
                    BrowerServerThd.Abort();
                }
            }

            if (newThd != null)
            {
                if (newThd.IsAlive == true)
                {
                    newThd.Abort();
                }
            }

            SaveLayout();
        }

        /// <summary>
        /// Accepts only when the last mouse press hit a row and the table has rows; the selection
        /// already comes from the focus change.
        /// </summary>
        private void grdViewServers_DoubleClick(object sender, EventArgs e)
        {
            if (IsSelected && FDBServer.Rows.Count > 0)
            {
                DialogResult = System.Windows.Forms.DialogResult.OK;
            }

        }

        private void hplAdvancedServerFilter_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            DialogResult aResult;

            // The filter dialog gets the current settings and the domain list; the new values are
            // taken only when it returns OK.
            using (frmServersFilter serverFilterForm = new frmServersFilter(strDomain, strServerName, strStartIP, strEndIP, FDomainList))
            {
                if (serverFilterForm.ShowDialog() == DialogResult.OK)
                {
                    System.Windows.Forms.Application.DoEvents();

                    // The static filters are replaced and then applied to every existing row
                    // through DoFilterChanged.
                    strDomain = serverFilterForm.domain;
                    strServerName = serverFilterForm.ServerNameMatch;
                    strStartIP = serverFilterForm.StartIP;
                    strEndIP = serverFilterForm.EndIP;

                    aResult = DialogResult.OK;
                }
                else
                {
                    aResult = DialogResult.Cancel;
                }
            }

            if (aResult == DialogResult.OK)
            {
                DoFilterChanged();
            }
        }

        /// <summary>
        /// Works out whether the press hit a data row, for the double-click test.
        /// </summary>
        private void grdViewServers_MouseDown(object sender, MouseEventArgs e)
        {
            IsSelected = false;
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hi;
            hi = grdViewServers.CalcHitInfo(e.X, e.Y);
            int rowIndex = hi.RowHandle;
            if (rowIndex >= 0 && rowIndex <= grdViewServers.RowCount)
            {
                IsSelected = true;
            }
        }


        /// <summary>
        /// Writes the filter summary labels. It also fills in and orders the IP range, which
        /// validateIP depends on.
        /// </summary>
        private void SetFilterText()
        {
            if ((strDomain != "") && (strDomain != null))
            {
                lblDomainName.Text = rcCommon.ServerBrowserDomainNameFilterText + strDomain;
            }
            else
            {
                lblDomainName.Text = rcCommon.ServerBrowserDomainNameFilterText + rcCommon.ServerBrowserNoFilterText;
            }

            // With neither end set, the IP filter is off and both values stay empty.
            if (String.IsNullOrEmpty(strStartIP) && String.IsNullOrEmpty(strEndIP))
            {
                lblIPAddressRange.Text = rcCommon.ServerBrowserIPAddressFilterText + rcCommon.ServerBrowserNoFilterText;
            }
            else
            { 
                strStartIP = String.IsNullOrEmpty(strStartIP) ? "0.0.0.0" : strStartIP;
                strEndIP = String.IsNullOrEmpty(strEndIP) ? "255.255.255.255" : strEndIP;
                int compIP = CompareIPAddress(strStartIP, strEndIP);

                // Equal ends show a single address; a reversed range is swapped here so the stored
                // values are in ascending order.
                if (compIP == 0)
                {
                    lblIPAddressRange.Text = rcCommon.ServerBrowserIPAddressFilterText + strStartIP;
                }
                else if (compIP > 0)
                {//Left something wrong
                    string strTemp = strStartIP;
                    strStartIP = strEndIP;
                    strEndIP = strTemp;
                    lblIPAddressRange.Text = rcCommon.ServerBrowserIPAddressFilterText + strStartIP + rcCommon.ServerBrowserFromIpToIp + strEndIP;
                }
                else
                {
                    lblIPAddressRange.Text = rcCommon.ServerBrowserIPAddressFilterText + strStartIP + rcCommon.ServerBrowserFromIpToIp + strEndIP;
                }
            }
        }

        private int CompareIPAddress(string TheFirstIP, string TheSecondIP)
        {
            string[] TheFirstIPArray = TheFirstIP.Split('.');
            string[] TheSecondIPArray = TheSecondIP.Split('.');

            for (int i = 0; i < TheFirstIPArray.Length; i++)
            {
                if (int.Parse(TheFirstIPArray[i]) > int.Parse(TheSecondIPArray[i]))
                {
                    return 1;
                }
                else if (int.Parse(TheFirstIPArray[i]) < int.Parse(TheSecondIPArray[i]))
                {
                    return -1;
                }
            }
            return 0;
        }


        /// <summary>
        /// Moves focus off the button after a click.
        /// </summary>
        private void btnRefresh_MouseUp(object sender, MouseEventArgs e)
        {
            lblDomainName.Focus();
        }

        /// <summary>
        /// Each keystroke updates the name filter and re-filters all rows.
        /// </summary>
        private void textNameFilter_TextChanged(object sender, EventArgs e)
        {
            strServerName = textNameFilter.Text;
            DoFilterChanged();
        }

        //Filter...
        private void DoFilterChanged()
        {
            // Every row's RowVisible is recomputed from all three filters, and the view hides the
            // rows that fail.
            SetFilterText();

            for (int rowIndex = 0; rowIndex < FDBServer.Rows.Count; rowIndex++)
            {
                string temp = Convert.ToString(FDBServer.Rows[rowIndex][C_SERVER_NAME]);
                string ip = Convert.ToString(FDBServer.Rows[rowIndex][C_IP_ADDRESS]);
                string dn = Convert.ToString(FDBServer.Rows[rowIndex][C_DOMAIN_NAME]);


                if (this.IsMatchAllFilterRuler(temp, ip, dn))
                {
                    FDBServer.Rows[rowIndex][C_ROW_VISIABLE] = "True";
                }
                else
                {
                    FDBServer.Rows[rowIndex][C_ROW_VISIABLE] = "False";
                }
            }

            // The count comes from the filtered view, so it counts only the rows shown.
            lblRowCount.Text = rcCommon.ServerBrowserRowCountLableText + FDBServerView.Count.ToString();
            textNameFilter.Focus();

        }

        /// <summary>
        /// Keeps FFilterString in step with the box so the next dialog can restore it. Empty text
        /// is set to null so the grey NullText prompt shows.
        /// </summary>
        private void textNameFilter_EditValueChanged(object sender, EventArgs e)
        {
            if (textNameFilter.EditValue != null && !String.IsNullOrEmpty(textNameFilter.EditValue.ToString()))
            {
                textNameFilter.Properties.Appearance.ForeColor = Color.Black;
                FFilterString = textNameFilter.EditValue.ToString();
            }
            else
            {
                textNameFilter.EditValue = null;
                textNameFilter.Properties.Appearance.ForeColor = Color.Gray;
                FFilterString = "";
            }
        }
    }
}
