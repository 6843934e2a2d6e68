namespace WindowsFormsApplication5.Models
{
    using System.Xml;
    using System.Windows.Forms;
    using System.Data.SqlClient;
    using System;
    using System.Data.SqlServerCe;
    using System.IO;
    using System.Data;
    
    
    /// <summary>
    /// Keeps one configuration, one connection per back end and one adapter per table as public
    /// instance fields, so every caller has to work through the same instance that ReadConfig and
    /// connectdb prepared. No connection stays open between calls: each method opens the shared
    /// connection for its own statement or fill and closes it before returning, even when an
    /// exception leaves the method.
    /// </summary>
    public class DatabaseAccess
    {
        #region ----- Declarations -----

        public string CrLf = "\r\n";
        /// <summary>
        /// Raw text read by ReadConfig from the Config.xml children of the same names. If reading
        /// stops at a missing element, the fields read before it hold new values and the rest keep
        /// whatever they held before.
        /// </summary>
        public string pSQLType = "";
        public string pConnectionDB = "";
        public string pConnectionPara = "";
        public string pConnectionPara2 = "";
        /// <summary>
        /// Option text that ReadConfig appends to the Compact connection string; it is set in code
        /// on every ReadConfig pass, not read from the file.
        /// </summary>
        public string pConnParaCe = "";

        /// <summary>
        /// Derived from the p-prefixed fields at the end of ReadConfig. SQLType is compared
        /// case-sensitively with "SQL" and "CE"; for any other value the dispatching methods skip
        /// their database work, and a null value makes the first Equals call throw
        /// NullReferenceException.
        /// </summary>
        public string SQLType;
        public string DBName;
        /// <summary>
        /// Connection string for the application database on the server, built as "Initial
        /// Catalog=" plus the database name plus ";" plus ConnectionPara2.
        /// </summary>
        public string DBstrconnect;
        /// <summary>
        /// ConnectionPara2 alone, with no catalog, so that CreateDatabase1 can connect to the
        /// server while the application database does not exist yet.
        /// </summary>
        public string strconnect2;
        /// <summary>
        /// Connection string for the Compact file, pointing at DBName plus ".db" with the options
        /// of pConnParaCe appended.
        /// </summary>
        public string CEstrconnect;


        /// <summary>
        /// Created by connectdb for the SQL back end and shared by all server-side methods, which
        /// open and close it per call. It is null until connectdb has run with SQLType "SQL", so a
        /// server method called before that throws NullReferenceException on Open.
        /// </summary>
        public SqlConnection myConnection;
        /// <summary>
        /// Separate server connection used only by CreateDatabase1 and built from strconnect2; it
        /// is replaced on each CreateDatabase1 call.
        /// </summary>
        public SqlConnection myConnection2;
        /// <summary>
        /// Created by connectdb for the CE back end and used like myConnection, opened and closed
        /// inside each method; null until connectdb has run with SQLType "CE".
        /// </summary>
        public SqlCeConnection myConnCe;

        /// <summary>
        /// GLMAST adapters, set by ReadData1 and reused by RefreshData1, which therefore repeats
        /// the query ReadData1 built.
        /// </summary>
        public SqlDataAdapter myTableAdapter;
        public SqlCeDataAdapter myTableAdapterCe;

        /// <summary>
        /// UAMAST adapters, replaced on each ReadDataUA call; no method refills through them
        /// afterwards.
        /// </summary>
        public SqlDataAdapter myTableAdapterUA;
        public SqlCeDataAdapter myTableAdapterCeUA;

        /// <summary>
        /// CoInfo adapters, replaced on each ReadDataCoInfo call.
        /// </summary>
        public SqlDataAdapter myTableAdapterCoInfo;
        public SqlCeDataAdapter myTableAdapterCeCoInfo;

        /// <summary>
        /// Registration adapters, replaced on each ReadDataRegistration call.
        /// </summary>
        public SqlDataAdapter myTableAdapterRegistration;
        public SqlCeDataAdapter myTableAdapterCeRegistration;

        /// <summary>
        /// COAcc adapters, replaced by every ReadDataCOAcc variant. Whichever variant ran last
        /// leaves its query here, and for ReadDataCOAcc4 also its AccNo parameter, and
        /// RefreshDataCOAcc reruns exactly that query.
        /// </summary>
        public SqlDataAdapter myTableAdapterCOAcc;
        public SqlCeDataAdapter myTableAdapterCeCOAcc;


        /// <summary>
        /// PLBal adapters, replaced by each ReadDataPLBal variant; the parameters of a filtered
        /// read remain on its select command until the next read replaces the adapter.
        /// </summary>
        public SqlDataAdapter myTableAdapterPLBal;
        public SqlCeDataAdapter myTableAdapterCePLBal;

        /// <summary>
        /// BSBal adapters, replaced by each ReadDataBSBal variant in the same way as the PLBal
        /// pair.
        /// </summary>
        public SqlDataAdapter myTableAdapterBSBal;
        public SqlCeDataAdapter myTableAdapterCeBSBal;

        /// <summary>
        /// The read methods take ref parameters with these same names, which shadow the fields
        /// inside those methods. A field is therefore replaced only when a caller passes the field
        /// itself as the ref argument.
        /// </summary>
        public DataSet myDataSet;
        public DataSet myDataSetUA;
        public DataSet myDataSetCoInfo;
        public DataSet myDataSetRegistration;
        public DataSet myDataSetCOAcc;
        public DataSet myDataSetPLBal;
        public DataSet myDataSetBSBal;
        #endregion
        
        /// <summary>
        /// Loads Config.xml from the process's current directory and fills the configuration
        /// fields; XmlDocument.Load throws if the file is missing or malformed, and nothing here
        /// catches that. The XPath "/Config" can only match the document element, and only when it
        /// is named Config, so the loop body runs once or not at all, and with any other root name
        /// no field changes.
        /// </summary>
        public void ReadConfig()
        {
            XmlDocument xmlDoc1 = new XmlDocument();
            xmlDoc1.Load(@"Config.xml");
            foreach (XmlNode node1 in xmlDoc1.SelectNodes("/Config"))
            {
                // SelectSingleNode returns null for a missing child element, so the InnerText
                // after it throws. The catch shows a single message, and the assignments made
                // before the missing element stay in place.
                try
                {
                    
                    this.pSQLType = node1.SelectSingleNode("SQLType").InnerText;
                    this.pConnectionDB = node1.SelectSingleNode("ConnectionDB").InnerText;
                    this.pConnectionPara = node1.SelectSingleNode("ConnectionPara").InnerText;
                    this.pConnectionPara2 = node1.SelectSingleNode("ConnectionPara2").InnerText;
                    
                }
                catch (Exception)
                {
                    MessageBox.Show("Error in reading XML", "xmlError", MessageBoxButtons.OK);
                }

                
                // These derived values are computed even after a read error, from whatever the
                // p-fields hold at that point, so a partly read file yields partly updated
                // connection strings.
                this.SQLType = pSQLType;
                this.DBName = pConnectionDB;
                // Example: ConnectionDB "Ledger" and ConnectionPara2 "Data Source=.;Integrated
                // Security=True" give "Initial Catalog=Ledger;Data Source=.;Integrated
                // Security=True".
                this.DBstrconnect = "Initial Catalog=" + pConnectionDB + ";" + this.pConnectionPara2;
                this.strconnect2 = this.pConnectionPara2;

                this.pConnParaCe = "LCID = 1033; Password = <db-password>; Encrypt = TRUE";
                // With ConnectionDB "Ledger" the source becomes Data Source='Ledger.db', a path
                // relative to the current directory; connectdb tests the same relative name with
                // File.Exists.
                this.CEstrconnect = "Data Source='" + pConnectionDB + ".db';" + this.pConnParaCe;
            }
        }

        /// <summary>
        /// Prepares the connection for the configured back end and makes sure the database exists;
        /// ReadConfig must have run first. For SQL, the connection is opened only as a probe and
        /// closed again in finally, so later methods find it closed and open it themselves.
        /// </summary>
        public void connectdb()
        {

            if (SQLType.Equals("SQL"))
            {
                // Each call replaces myConnection, so an adapter created before a second connectdb
                // call still holds the previous connection object.
                myConnection = new SqlConnection(this.DBstrconnect);
                try
                {
                    myConnection.Open();
                }
                catch (SqlException e1)
                {
                    // Only a "Cannot open database" failure triggers creation. Any other
                    // SqlException, such as a login or network failure, is shown.
                    if (e1.Message.IndexOf("Cannot open database") >= 0)
                    {
                        // CreateDatabase1 works on its own catalog-less connection; myConnection
                        // is not reopened here, so the new database is first used by the next
                        // method that opens myConnection.
                        CreateDatabase1(DBName);
                        MessageBox.Show("Remember add Database security to Login User !!!");
                    }
                    else
                    {
                        MessageBox.Show(e1.Message);
                    }
                }
                catch (IOException e)
                {
                    MessageBox.Show(e.ToString());
                }
                finally { myConnection.Close(); }
            }
            else if (SQLType.Equals("CE"))
            {
                // For CE the connection object is only created, not opened; opening happens inside
                // each later method.
                myConnCe = new SqlCeConnection(this.CEstrconnect);
                // The existence test and the engine below both use DBName plus ".db" relative to
                // the current directory, so an existing file is left untouched and only a missing
                // one is created.
                if (!File.Exists(DBName + ".db"))
                {
                    // SqlCeEngine.CreateDatabase builds an empty database file from CEstrconnect;
                    // tables are added afterwards by CreateTable2 or CreateTable3.
                    using (SqlCeEngine en = new SqlCeEngine(CEstrconnect))
                    {
                        en.CreateDatabase();
                    }
                }
            }
            else 
            { 
                // With any other SQLType no connection is created; the dispatching methods then
                // match neither branch and skip their database work.
                MessageBox.Show("Error: SQLType error in Config file  !!!");  
            }

        }

        /// <summary>
        /// Creates the server database named DatabaseName if it does not exist yet. The existence
        /// check takes the name as a parameter, but CREATE DATABASE needs an identifier, which
        /// cannot be a parameter. So the name is bracket-quoted with each "]" doubled: "My]Db"
        /// becomes [My]]Db]. A null name is treated as an empty string in both places.
        /// </summary>
        public void CreateDatabase1(String DatabaseName)
        {
            SqlCommand myCommand = new SqlCommand();
            string strSQLCmd = "";

            // strconnect2 names no Initial Catalog, so this connection can open while the target
            // database is still missing.
            this.myConnection2 = new SqlConnection(this.strconnect2);
            // Because of IF DB_ID(...) IS NULL, a call for a name that already exists runs no
            // CREATE and returns without error.
            strSQLCmd = strSQLCmd + "IF DB_ID(@DatabaseName) IS NULL ";
            strSQLCmd = strSQLCmd + "CREATE DATABASE [" + (DatabaseName ?? "").Replace("]", "]]") + "]";
            myCommand.CommandType = CommandType.Text;
            myCommand.Connection = myConnection2;
            myCommand.CommandText = strSQLCmd;
            // NVarChar parameter for DB_ID; it carries the unquoted name, while the CREATE text
            // carries the escaped identifier.
            myCommand.Parameters.Add("@DatabaseName", SqlDbType.NVarChar).Value = DatabaseName ?? "";
            try
            {
                myConnection2.Open();
                myCommand.ExecuteNonQuery();
            }
            catch (SqlException e1)
            {
                // The message box is skipped only when "table already exists" occurs after the
                // first character of the message. IndexOf returns -1 when the phrase is absent and
                // 0 when the message starts with it, and both cases are shown.
                if (e1.Message.IndexOf("table already exists") <= 0)
                {
                    MessageBox.Show(e1.Message);
                }
            }
            catch (IOException e)
            {
                MessageBox.Show(e.ToString());
            }
            finally { myConnection2.Close(); }
        }

        /// <summary>
        /// Builds a CREATE TABLE statement for the server from the columns of DBFdt, keeping the
        /// column names and mapping their .NET types to SQL types, and runs it on myConnection.
        /// connectdb must have run with SQLType "SQL" so that myConnection exists.
        /// </summary>
        public void CreateTable1(String TableName, DataTable DBFdt)
        {
            SqlCommand myCommand = new SqlCommand();
            string strSQLCmd = "";
            // Only UAMAST, GLMAST and Default build a statement; for any other name strSQLCmd
            // stays empty, and that empty text is what is executed below.
            if (TableName == "UAMAST" || TableName == "GLMAST" || TableName == "Default")

            {
                // The table name is inserted as given, while each column name below is wrapped in
                // brackets.
                strSQLCmd = strSQLCmd + "   CREATE TABLE " + TableName + " ( ";
                foreach (DataColumn oField in DBFdt.Columns)
                {
                    strSQLCmd = strSQLCmd + "  [" + oField.ColumnName + "] ";
                    // Mapping: String to nullable nvarchar with the column's MaxLength, Double to
                    // money, Boolean to bit, DateTime to datetime. A column of any other type is
                    // written with its name and no type text.
                    if (oField.DataType.ToString().Equals("System.String"))
                    {
                        strSQLCmd += "nvarchar ";
                        // MaxLength comes from the source DataTable; a String column NAME with
                        // MaxLength 40 becomes "[NAME] nvarchar (40) NULL".
                        strSQLCmd = strSQLCmd + "(" + oField.MaxLength.ToString() + ") NULL ";
                    }
                    else if (oField.DataType.ToString().Equals("System.Double"))
                    {
                        strSQLCmd += "[money] NULL ";
                    }
                    else if (oField.DataType.ToString().Equals("System.Boolean"))
                    {
                        strSQLCmd += "[bit] NULL ";
                    }
                    else if (oField.DataType.ToString().Equals("System.DateTime"))
                    {
                        strSQLCmd += "[datetime] NULL ";
                    }

                    // A separator follows every column except the one whose ordinal is Count - 1;
                    // with three columns, ordinals 0 and 1 get " , " and ordinal 2 is followed
                    // directly by the closing parenthesis.
                    if (oField.Ordinal != DBFdt.Columns.Count - 1) { strSQLCmd += " , "; }
                }
                strSQLCmd += ") ";

            }

            myCommand.CommandType = CommandType.Text;
            // The command uses the shared server connection, so the statement goes to the database
            // named in DBstrconnect.
            myCommand.Connection = myConnection;
            myCommand.CommandText = strSQLCmd;
            try
            {
                // The connection is opened for this one statement, and the finally block closes it
                // even when ExecuteNonQuery throws.
                myConnection.Open();
                myCommand.ExecuteNonQuery();
            }
            catch (SqlException e1)
            {
                // Same rule as in CreateDatabase1: a message with "table already exists" after its
                // first character stays silent; every other SqlException is shown and the method
                // returns normally.
                if (e1.Message.IndexOf("table already exists") <= 0)
                {
                    MessageBox.Show(e1.Message);
                }
            }
            catch (IOException e)
            {
                MessageBox.Show(e.ToString());
            }
            finally { myConnection.Close(); }
        }

        /// <summary>
        /// Compact counterpart of CreateTable1, with the same name check, type mapping and
        /// separator rule, but the statement runs on myConnCe and provider errors arrive as
        /// SqlCeException. connectdb must have run with SQLType "CE" so that myConnCe exists.
        /// </summary>
        public void CreateTable2(String TableName, DataTable DBFdt)
        {
            
            SqlCeCommand myCommand = new SqlCeCommand();
            string strSQLCmd = "";

            // As in CreateTable1, any name other than these three leaves strSQLCmd empty, and that
            // empty text is what runs below.
            if (TableName == "UAMAST" || TableName == "GLMAST" || TableName == "Default")
            
            {
                strSQLCmd = strSQLCmd + "   CREATE TABLE " + TableName + " ( ";
                foreach (DataColumn oField in DBFdt.Columns)
                {
                    strSQLCmd = strSQLCmd + "  [" + oField.ColumnName + "] ";
                    if (oField.DataType.ToString().Equals("System.String"))
                    {
                        strSQLCmd += "nvarchar ";
                        // The nvarchar length is the column's MaxLength, the same value
                        // CreateTable1 writes for the server table.
                        strSQLCmd = strSQLCmd + "(" + oField.MaxLength.ToString() + ") NULL ";
                    }
                    else if (oField.DataType.ToString().Equals("System.Double"))
                    {
                        strSQLCmd += "[money] NULL ";
                    }
                    else if (oField.DataType.ToString().Equals("System.Boolean"))
                    {
                        strSQLCmd += "[bit] NULL ";
                    }
                    else if (oField.DataType.ToString().Equals("System.DateTime"))
                    {
                        strSQLCmd += "[datetime] NULL ";
                    }

                    // The last column by ordinal gets no separator, so the closing parenthesis
                    // appended next follows it directly.
                    if (oField.Ordinal != DBFdt.Columns.Count - 1) { strSQLCmd += " , "; }

                } strSQLCmd += ") ";

            }

            myCommand.CommandType = CommandType.Text;
            myCommand.Connection = myConnCe;
            myCommand.CommandText = strSQLCmd;
            try
            {
                // myConnCe is opened only for this statement; the finally block closes it whether
                // or not the statement ran.
                myConnCe.Open();
                myCommand.ExecuteNonQuery();
            }
            catch (SqlCeException e1)
            {
                // A message containing "table already exists" after its first character is not
                // shown; every other SqlCeException is shown and the method returns normally.
                if (e1.Message.IndexOf("table already exists") <= 0)
                {
                    MessageBox.Show(e1.Message);
                }
            }
            catch (IOException e)
            {
                MessageBox.Show(e.ToString());
            }
            finally { myConnCe.Close(); }
        }


        /// <summary>
        /// Creates one of five fixed tables, chosen by name: CoInfo, Registration, COAcc, PLBal or
        /// BSBal. The columns come from the literals here rather than from a DataTable, and the
        /// statement runs on whichever back end SQLType selects. COAcc and Registration are created
        /// without BSType and verLock; AlterTable3 adds those columns, and the readers and writers
        /// of both tables select or set them.
        /// </summary>
        public void CreateTable3(String TableName)
        {
            
            // Both command kinds are built so that the single try block below can run whichever
            // one SQLType picks; the other stays unused for the call.
            SqlCommand myCommand = new SqlCommand();
            SqlCeCommand myCommandCe = new SqlCeCommand();
            string strSQLCmd = "";


            switch (TableName)
            {
                // CoId is the only NOT NULL column; ReadDataCoInfo and UpdateDataCoInfo find the
                // row by CoId.
                case "CoInfo":
                    strSQLCmd = strSQLCmd + "   CREATE TABLE " + TableName + " ( ";
                    strSQLCmd = strSQLCmd + "   [CoId] int Not NULL , ";
                    strSQLCmd = strSQLCmd + "   [CoName1] NText , ";
                    strSQLCmd = strSQLCmd + "   [CoName2] NText , ";
                    strSQLCmd = strSQLCmd + "   [Address1] NText , ";
                    strSQLCmd = strSQLCmd + "   [Address2] NText , ";
                    strSQLCmd = strSQLCmd + "   [Address3] NText , ";
                    strSQLCmd = strSQLCmd + "   [LUpdateTime] datetime ";
                    strSQLCmd += ") ";
                    break;
                // RegId keys the row that ReadDataRegistration and UpdateDataRegistration work on;
                // verLock is added later by AlterTable3.
                case "Registration":
                    strSQLCmd = strSQLCmd + "   CREATE TABLE " + TableName + " ( ";
                    strSQLCmd = strSQLCmd + "   [RegId] int Not NULL , ";
                    strSQLCmd = strSQLCmd + "   [RegSuccess] int , ";
                    strSQLCmd = strSQLCmd + "   [SerialNo] NText , ";
                    strSQLCmd = strSQLCmd + "   [ActivationNo] NText , ";
                    strSQLCmd = strSQLCmd + "   [TrialCnt1] int , ";
                    strSQLCmd = strSQLCmd + "   [TrialCnt2] int , ";
                    strSQLCmd = strSQLCmd + "   [LUpdateTime] datetime , ";
                    strSQLCmd = strSQLCmd + "   [TrialWarn] int ";
                    strSQLCmd += ") ";
                    break;
                // These eight columns plus the BSType that AlterTable3 adds give the nine-column
                // order that the COAcc readers select, and UpdateDataCOAcc reads its values by
                // those positions, 0 to 8.
                case "COAcc":
                    strSQLCmd = strSQLCmd + "   CREATE TABLE " + TableName + " ( ";
                    strSQLCmd = strSQLCmd + "   [AccNo] NVARCHAR(10) Not NULL , ";
                    strSQLCmd = strSQLCmd + "   [AccDesc1] NVARCHAR(40) , ";
                    strSQLCmd = strSQLCmd + "   [AccDesc2] NVARCHAR(40) , ";
                    strSQLCmd = strSQLCmd + "   [AccType] NVARCHAR(1) , ";
                    strSQLCmd = strSQLCmd + "   [BalType] NVARCHAR(1) , ";
                    strSQLCmd = strSQLCmd + "   [PostType] NVARCHAR(1) , ";
                    strSQLCmd = strSQLCmd + "   [LUpdateTime] datetime , ";
                    strSQLCmd = strSQLCmd + "   [Curcy] NVARCHAR(3)  ";
                    strSQLCmd += ") ";
                    break;

                // PLBal and BSBal share one layout, and a balance is identified by the pair AccNo
                // and PeriodMonth, which is the WHERE pair of UpdateDataPLBal and UpdateDataBSBal.
                // PeriodMonth is text, so period ranges compare as strings.
                case "PLBal":
                    strSQLCmd = strSQLCmd + "   CREATE TABLE " + TableName + " ( ";
                    strSQLCmd = strSQLCmd + "   [AccNo] NVARCHAR(10) Not NULL , ";
                    strSQLCmd = strSQLCmd + "   [AccDesc1] NVARCHAR(40) , ";
                    strSQLCmd = strSQLCmd + "   [PeriodMonth] NVARCHAR(10) , ";
                    strSQLCmd = strSQLCmd + "   [AccBal] money , ";
                    strSQLCmd = strSQLCmd + "   [LUpdateTime] datetime ";
                    strSQLCmd += ") ";
                    break;
                case "BSBal":
                    strSQLCmd = strSQLCmd + "   CREATE TABLE " + TableName + " ( ";
                    strSQLCmd = strSQLCmd + "   [AccNo] NVARCHAR(10) Not NULL , ";
                    strSQLCmd = strSQLCmd + "   [AccDesc1] NVARCHAR(40) , ";
                    strSQLCmd = strSQLCmd + "   [PeriodMonth] NVARCHAR(10) , ";
                    strSQLCmd = strSQLCmd + "   [AccBal] money , ";
                    strSQLCmd = strSQLCmd + "   [LUpdateTime] datetime ";
                    strSQLCmd += ") ";
                    break;
                
                // Default, and any name not listed, leaves strSQLCmd empty, and that empty text is
                // what the try block executes.
                case "Default":
                    break;
                
                
                default:
                    break;
            }
            // If SQLType matches neither value, neither command gets a connection or text, and the
            // try block below also runs nothing.
            if (SQLType.Equals("SQL"))
            {
                myCommand.CommandType = CommandType.Text;
                myCommand.Connection = myConnection;
                myCommand.CommandText = strSQLCmd;

            }
            else if (SQLType.Equals("CE"))
            {
                myCommandCe.CommandType = CommandType.Text;
                myCommandCe.Connection = myConnCe;
                myCommandCe.CommandText = strSQLCmd;
            }

            try
            {
                // Only the connection of the selected back end is opened, so the other connection
                // field may be null without harm.
                if (SQLType.Equals("SQL"))
                {
                    myConnection.Open();
                    myCommand.ExecuteNonQuery();
                }
                else if (SQLType.Equals("CE"))
                {
                    myConnCe.Open();
                    myCommandCe.ExecuteNonQuery();
                }

            }
            catch (SqlException e1)
            {
                // Each provider's exception is caught separately with the same "table already
                // exists" rule, so the same message text is treated alike on both back ends.
                if (e1.Message.IndexOf("table already exists") <= 0)
                {
                    MessageBox.Show(e1.Message);
                }
            }
            catch (SqlCeException e2)
            {
                // The rule here is the same as for SqlException: the message is hidden only when
                // the phrase appears after its first character.
                if (e2.Message.IndexOf("table already exists") <= 0)
                {
                    MessageBox.Show(e2.Message);
                }
            }
            catch (IOException e)
            {
                MessageBox.Show(e.ToString());
            }
            finally
            {
                // The finally block closes only the connection that matches SQLType, which is the
                // one opened above.
                if (SQLType.Equals("SQL"))
                {
                    myConnection.Close();
                }
                else if (SQLType.Equals("CE"))
                {
                    myConnCe.Close();
                }
            }
        }

        /// <summary>
        /// Adds BSType to COAcc and then verLock to Registration, each in its own try block, so a
        /// failure on the first statement does not stop the second. It has to run after
        /// CreateTable3 has made both tables and before any method that names those columns is
        /// called: ReadDataRegistration, UpdateDataRegistration, the ReadDataCOAcc variants or
        /// UpdateDataCOAcc.
        /// </summary>
        public void AlterTable3(String version, String old_version)
        {
            SqlCommand myCommand1 = new SqlCommand();
            SqlCeCommand myCommandCe1 = new SqlCeCommand();

            string strSQLCmd = "";
            string TableName = "";

            strSQLCmd = "";
            // Step one: COAcc gains a nullable BSType column of NVARCHAR(10).
            TableName = "COAcc";

            strSQLCmd = strSQLCmd + "   ALTER TABLE " + TableName + " ";
            strSQLCmd = strSQLCmd + "   ADD ";
            strSQLCmd = strSQLCmd + "   [BSType] NVARCHAR(10) ";
            strSQLCmd = strSQLCmd + " ";

            // The same two command objects serve both steps; step two overwrites their text, and
            // each step sets the connection again before running.
            if (SQLType.Equals("SQL"))
            {
                myCommand1.CommandType = CommandType.Text;
                myCommand1.Connection = myConnection;
                myCommand1.CommandText = strSQLCmd;

            }
            else if (SQLType.Equals("CE"))
            {
                myCommandCe1.CommandType = CommandType.Text;
                myCommandCe1.Connection = myConnCe;
                myCommandCe1.CommandText = strSQLCmd;
            }

            // Each step opens and closes the connection on its own, so step two starts with a
            // closed connection even when step one failed.
            try
            {
                if (SQLType.Equals("SQL"))
                {
                    myConnection.Open();
                    myCommand1.ExecuteNonQuery();
                }
                else if (SQLType.Equals("CE"))
                {
                    myConnCe.Open();
                    myCommandCe1.ExecuteNonQuery();
                }

            }
            catch (SqlException e1)
            {
                // A message containing "column ID occurred" after its first character is hidden;
                // every other error is shown, and in both cases the method continues with step
                // two.
                if (e1.Message.IndexOf("column ID occurred") <= 0)
                {
                    MessageBox.Show(e1.Message);
                }
            }
            catch (SqlCeException e2)
            {
                if (e2.Message.IndexOf("column ID occurred") <= 0)
                {
                    MessageBox.Show(e2.Message);
                }
            }
            catch (IOException e)
            {
                MessageBox.Show(e.ToString());
            }
            finally
            {
                if (SQLType.Equals("SQL"))
                {
                    myConnection.Close();
                }
                else if (SQLType.Equals("CE"))
                {
                    myConnCe.Close();
                }
            }


            // Step two: Registration gains verLock as NText; strSQLCmd is reset first so no text
            // from step one carries over.
            strSQLCmd = "";
            TableName = "Registration";

            strSQLCmd = strSQLCmd + "   ALTER TABLE " + TableName + " ";
            strSQLCmd = strSQLCmd + "   ADD ";
            strSQLCmd = strSQLCmd + "   [verLock] NText ";
            strSQLCmd = strSQLCmd + " ";

            // The command text is reassigned here, replacing the step-one statement before it can
            // run again.
            if (SQLType.Equals("SQL"))
            {
                myCommand1.CommandType = CommandType.Text;
                myCommand1.Connection = myConnection;
                myCommand1.CommandText = strSQLCmd;

            }
            else if (SQLType.Equals("CE"))
            {
                myCommandCe1.CommandType = CommandType.Text;
                myCommandCe1.Connection = myConnCe;
                myCommandCe1.CommandText = strSQLCmd;
            }

            try
            {
                if (SQLType.Equals("SQL"))
                {
                    myConnection.Open();
                    myCommand1.ExecuteNonQuery();
                }
                else if (SQLType.Equals("CE"))
                {
                    myConnCe.Open();
                    myCommandCe1.ExecuteNonQuery();
                }

            }
            catch (SqlException e1)
            {
                // The same "column ID occurred" rule applies to step two, after which the method
                // ends.
                if (e1.Message.IndexOf("column ID occurred") <= 0)
                {
                    MessageBox.Show(e1.Message);
                }
            }
            catch (SqlCeException e2)
            {
                if (e2.Message.IndexOf("column ID occurred") <= 0)
                {
                    MessageBox.Show(e2.Message);
                }
            }
            catch (IOException e)
            {
                MessageBox.Show(e.ToString());
            }
            finally
            {
                if (SQLType.Equals("SQL"))
                {
                    myConnection.Close();
                }
                else if (SQLType.Equals("CE"))
                {
                    myConnCe.Close();
                }
            }

        }

        public void WriteData1(String TableName, DataTable DBFdt)
        {
            foreach (DataRow row in DBFdt.Rows)
            {
                // A fresh command is built for each row, so no parameters from one row remain on
                // the next.
                SqlCommand myCommand = new SqlCommand();
                string strSQLCmd = "";

                // Only UAMAST, GLMAST and Default build an INSERT; for any other name the command
                // text stays empty.
                if (TableName == "UAMAST" || TableName == "GLMAST" || TableName == "Default")

                {
                    strSQLCmd = strSQLCmd + "   INSERT INTO " + TableName + "( ";
                    foreach (DataColumn oField in DBFdt.Columns)
                    {
                        // Unlike CreateTable1, the column names go into the INSERT list without
                        // brackets.
                        strSQLCmd += oField.ColumnName;
                        if (oField.Ordinal != DBFdt.Columns.Count - 1) { strSQLCmd += " , "; }
                    }
                    strSQLCmd += ") ";
                    strSQLCmd += " VALUES ( ";
                    foreach (DataColumn oField in DBFdt.Columns)
                    {
                        // Example: columns MACCT and MNAME give "INSERT INTO GLMAST( MACCT ,
                        // MNAME)  VALUES ( @MACCT , @MNAME)".
                        strSQLCmd = strSQLCmd + "@" + oField.ColumnName;
                        if (oField.Ordinal != DBFdt.Columns.Count - 1) { strSQLCmd += " , "; }
                    }
                    strSQLCmd += ") ";

                }

                myCommand.CommandType = CommandType.Text;
                myCommand.Connection = myConnection;
                myCommand.CommandText = strSQLCmd;

                // Parameters are typed from each column's .NET type with the same mapping as
                // CreateTable1, and each value is read from the row by the column's ordinal.
                foreach (DataColumn oField in DBFdt.Columns)
                {
                    if (oField.DataType.ToString().Equals("System.String"))
                    {
                        myCommand.Parameters.Add("@" + oField.ColumnName, SqlDbType.NVarChar).Value = row.ItemArray[oField.Ordinal];
                    }
                    else if (oField.DataType.ToString().Equals("System.Double"))
                    {
                        myCommand.Parameters.Add("@" + oField.ColumnName, SqlDbType.Money).Value = row.ItemArray[oField.Ordinal];
                    }
                    else if (oField.DataType.ToString().Equals("System.Boolean"))
                    {
                        // Booleans are sent as 1 or 0. Convert.ToBoolean throws
                        // InvalidCastException for DBNull, and because this runs before the try
                        // block, that exception leaves the method.
                        if (Convert.ToBoolean(row.ItemArray[oField.Ordinal]))
                        {
                            myCommand.Parameters.Add("@" + oField.ColumnName, SqlDbType.Bit).Value = 1;
                        }
                        else
                        {
                            myCommand.Parameters.Add("@" + oField.ColumnName, SqlDbType.Bit).Value = 0;
                        }
                    }
                    else if (oField.DataType.ToString().Equals("System.DateTime"))
                    {
                        myCommand.Parameters.Add("@" + oField.ColumnName, SqlDbType.DateTime).Value = row.ItemArray[oField.Ordinal];
                    }
                }


                try
                {
                    // Each row opens and closes the connection; a failing row shows its message
                    // and the loop goes on, so the rows written before it stay written.
                    myConnection.Open();
                    myCommand.ExecuteNonQuery();
                }
                catch (SqlException e)
                {
                    MessageBox.Show(e.Message);
                }
                catch (IOException e)
                {
                    MessageBox.Show(e.ToString());
                }
                finally { myConnection.Close(); }
            }

        }

        /// <summary>
        /// Compact counterpart of WriteData1: the same per-row INSERT and the same typed
        /// parameters, run on myConnCe with SqlCeException handling.
        /// </summary>
        public void WriteData2(String TableName, DataTable DBFdt)
        {
            foreach (DataRow row in DBFdt.Rows)
            {
                // A new SqlCeCommand per row keeps each row's parameters separate.
                SqlCeCommand myCommand = new SqlCeCommand();
                string strSQLCmd = "";

                if (TableName == "UAMAST" || TableName == "GLMAST" || TableName == "Default")
                
                {
                    strSQLCmd = strSQLCmd + "   INSERT INTO " + TableName + "( ";
                    foreach (DataColumn oField in DBFdt.Columns)
                    {
                        strSQLCmd += oField.ColumnName;
                        if (oField.Ordinal != DBFdt.Columns.Count - 1) { strSQLCmd += " , "; }
                    }
                    strSQLCmd += ") ";
                    strSQLCmd += " VALUES ( ";
                    foreach (DataColumn oField in DBFdt.Columns)
                    {
                        strSQLCmd = strSQLCmd + "@" + oField.ColumnName;
                        if (oField.Ordinal != DBFdt.Columns.Count - 1) { strSQLCmd += " , "; }
                    }
                    strSQLCmd += ") ";

                }

                myCommand.CommandType = CommandType.Text;
                myCommand.Connection = myConnCe;
                myCommand.CommandText = strSQLCmd;

                // The parameters use the same type mapping as WriteData1, and each value is read
                // from the row by column ordinal.
                foreach (DataColumn oField in DBFdt.Columns)
                {
                    if (oField.DataType.ToString().Equals("System.String"))
                    {
                        myCommand.Parameters.Add("@" + oField.ColumnName, SqlDbType.NVarChar).Value = row.ItemArray[oField.Ordinal];
                    }
                    else if (oField.DataType.ToString().Equals("System.Double"))
                    {
                        myCommand.Parameters.Add("@" + oField.ColumnName, SqlDbType.Money).Value = row.ItemArray[oField.Ordinal];
                    }
                    else if (oField.DataType.ToString().Equals("System.Boolean"))
                    {
                        // Booleans become 1 or 0; a DBNull here throws from Convert.ToBoolean
                        // before the try block is reached.
                        if (Convert.ToBoolean(row.ItemArray[oField.Ordinal]))
                        {
                            myCommand.Parameters.Add("@" + oField.ColumnName, SqlDbType.Bit).Value = 1;
                        }
                        else
                        {
                            myCommand.Parameters.Add("@" + oField.ColumnName, SqlDbType.Bit).Value = 0;
                        }
                    }
                    else if (oField.DataType.ToString().Equals("System.DateTime"))
                    {
                        myCommand.Parameters.Add("@" + oField.ColumnName, SqlDbType.DateTime).Value = row.ItemArray[oField.Ordinal];
                    }
                }


                try
                {
                    // Each row is its own open, insert and close, and a SqlCeException for one row
                    // is shown without stopping the loop.
                    myConnCe.Open();
                    myCommand.ExecuteNonQuery();
                }
                catch (SqlCeException e)
                {
                    MessageBox.Show(e.Message);
                }
                catch (IOException e)
                {
                    MessageBox.Show(e.ToString());
                }
                finally { myConnCe.Close(); }
            }

        }

        /// <summary>
        /// Loads MACCT through MPTYPE from GLMAST, sorted by MACCT and then MGROUP, into a new
        /// DataSet handed back through the ref parameter, and stores the adapter for RefreshData1.
        /// No catch is present, so a failing query propagates to the caller after finally closes
        /// the connection. With SQLType matching neither value, the caller's DataSet is left as it
        /// was.
        /// </summary>
        public void ReadData1(ref DataSet myDataSet)
        {


            string sqlStrProvMast = "";
            sqlStrProvMast = "SELECT MACCT, MCURCY, MGROUP, MNAME, MNAME2, MBTYPE, MATYPE, MPTYPE FROM GLMAST ORDER BY MACCT, MGROUP ";

            if (SQLType.Equals("SQL"))
            {
                myConnection.Open();
                try
                {
                    // The new DataSet replaces the caller's reference; the object the caller held
                    // before is not cleared or changed.
                    myDataSet = new DataSet();
                    myTableAdapter = new SqlDataAdapter(sqlStrProvMast, myConnection);
                    // RefreshData1 clears the empty set and fills table GLMAST. The connection is
                    // already open, so the adapter leaves it open, and the finally block here
                    // closes it.
                    RefreshData1(ref myDataSet);
                }
                finally { myConnection.Close(); }
            }
            else if (SQLType.Equals("CE"))
            {
                myConnCe.Open();
                try
                {
                    myDataSet = new DataSet();
                    myTableAdapterCe = new SqlCeDataAdapter(sqlStrProvMast, myConnCe);
                    RefreshData1(ref myDataSet);
                }
                finally { myConnCe.Close(); }
            }
        }

        /// <summary>
        /// Refills GLMAST through the adapter that ReadData1 stored, so ReadData1 must have run
        /// once for the current back end or the adapter field is null. Called on its own, the
        /// adapter finds its connection closed, opens it for the fill and closes it again.
        /// </summary>
        public void RefreshData1(ref DataSet myDataSet)
        {
            // Clear empties the rows of every table but keeps the tables, so the fill below
            // repopulates GLMAST instead of appending a second copy of each row.
            myDataSet.Clear();
            if (SQLType.Equals("SQL"))
            {
                // Filling by the table name GLMAST makes repeated refreshes reuse that one
                // DataTable.
                myTableAdapter.Fill(myDataSet, "GLMAST");
            }
            else if (SQLType.Equals("CE"))
            {
                myTableAdapterCe.Fill(myDataSet, "GLMAST");
            }
        }

        /// <summary>
        /// Writes one GLMAST row: new_item true runs an INSERT, false an UPDATE that finds the row
        /// by MACCT. Values are taken by position from UpdDataRow.ItemArray, indexes 0 to 7 in
        /// ReadData1's column order, so the row needs at least eight columns in that order. Returns
        /// 1 if the statement ran and 0 if a provider or IO error was caught.
        /// </summary>
        public int UpdateData1(bool new_item, DataRow UpdDataRow)
        {
            SqlCommand myCommand = new SqlCommand();
            SqlCeCommand myCommandCe = new SqlCeCommand();
            int ret1 = 0;


            string strSQLCmd = "";
            // The UPDATE sets MACCT from the same parameter it matches on, so the account number
            // cannot change here, and an account that is not found is neither changed nor added.
            strSQLCmd = "UPDATE GLMAST SET MACCT = @MACCT, MCURCY = @MCURCY, MGROUP = @MGROUP, MNAME = @MNAME, MNAME2 = @MNAME2, MBTYPE = @MBTYPE, MATYPE = @MATYPE, MPTYPE = @MPTYPE  WHERE  MACCT = @MACCT ";
            if (new_item == true)
            {
                strSQLCmd = "INSERT INTO GLMAST ( MACCT, MCURCY, MGROUP, MNAME, MNAME2, MBTYPE, MATYPE, MPTYPE ) ";
                strSQLCmd += " VALUES (@MACCT, @MCURCY, @MGROUP, @MNAME, @MNAME2, @MBTYPE, @MATYPE, @MPTYPE ) ";
            }
            // Only the command for the configured back end gets text and parameters; with any
            // other SQLType nothing is prepared and nothing runs.
            if (SQLType.Equals("SQL"))
            {

                myCommand.CommandType = CommandType.Text;
                myCommand.Connection = myConnection;
                myCommand.CommandText = strSQLCmd;

                // ToString turns each value into text, and a DBNull value becomes an empty string,
                // so nulls in the row are stored as empty strings.
                myCommand.Parameters.Add("@MACCT", SqlDbType.NVarChar).Value = UpdDataRow.ItemArray[0].ToString();
                myCommand.Parameters.Add("@MCURCY", SqlDbType.NVarChar).Value = UpdDataRow.ItemArray[1].ToString();
                myCommand.Parameters.Add("@MGROUP", SqlDbType.NVarChar).Value = UpdDataRow.ItemArray[2].ToString();
                myCommand.Parameters.Add("@MNAME", SqlDbType.NVarChar).Value = UpdDataRow.ItemArray[3].ToString();
                myCommand.Parameters.Add("@MNAME2", SqlDbType.NVarChar).Value = UpdDataRow.ItemArray[4].ToString();
                myCommand.Parameters.Add("@MBTYPE", SqlDbType.NVarChar).Value = UpdDataRow.ItemArray[5].ToString();
                myCommand.Parameters.Add("@MATYPE", SqlDbType.NVarChar).Value = UpdDataRow.ItemArray[6].ToString();
                myCommand.Parameters.Add("@MPTYPE", SqlDbType.NVarChar).Value = UpdDataRow.ItemArray[7].ToString();
            }
            else if (SQLType.Equals("CE"))
            {
                myCommandCe.CommandType = CommandType.Text;
                myCommandCe.Connection = myConnCe;
                myCommandCe.CommandText = strSQLCmd;

                myCommandCe.Parameters.Add("@MACCT", SqlDbType.NVarChar).Value = UpdDataRow.ItemArray[0].ToString();
                myCommandCe.Parameters.Add("@MCURCY", SqlDbType.NVarChar).Value = UpdDataRow.ItemArray[1].ToString();
                myCommandCe.Parameters.Add("@MGROUP", SqlDbType.NVarChar).Value = UpdDataRow.ItemArray[2].ToString();
                myCommandCe.Parameters.Add("@MNAME", SqlDbType.NVarChar).Value = UpdDataRow.ItemArray[3].ToString();
                myCommandCe.Parameters.Add("@MNAME2", SqlDbType.NVarChar).Value = UpdDataRow.ItemArray[4].ToString();
                myCommandCe.Parameters.Add("@MBTYPE", SqlDbType.NVarChar).Value = UpdDataRow.ItemArray[5].ToString();
                myCommandCe.Parameters.Add("@MATYPE", SqlDbType.NVarChar).Value = UpdDataRow.ItemArray[6].ToString();
                myCommandCe.Parameters.Add("@MPTYPE", SqlDbType.NVarChar).Value = UpdDataRow.ItemArray[7].ToString();
            }
            try
            {
                if (SQLType.Equals("SQL"))
                {
                    myConnection.Open();
                    // ret1 holds the affected-row count only until the next step.
                    ret1 = myCommand.ExecuteNonQuery();
                }
                else if (SQLType.Equals("CE"))
                {
                    myConnCe.Open();
                    ret1 = myCommandCe.ExecuteNonQuery();
                }
                // Set to 1 whenever no exception was thrown, so an UPDATE that matched no row, or
                // a call with SQLType matching neither value, still returns 1.
                ret1 = 1;
            }
            catch (SqlException e)
            {
                // After a caught error ret1 is still 0, and that value is returned once finally
                // has closed the connection.
                MessageBox.Show(e.Message);
            }
            catch (SqlCeException e)
            {
                MessageBox.Show(e.Message);
            }
            catch (IOException e)
            {
                MessageBox.Show(e.ToString());
            }
            finally
            {
                if (SQLType.Equals("SQL"))
                {
                    myConnection.Close();
                }
                else if (SQLType.Equals("CE"))
                {
                    myConnCe.Close();
                }
            }
            return ret1;

        }

        /// <summary>
        /// Deletes the GLMAST rows whose MACCT equals str_accno1. Returns 1 if the statement ran,
        /// whether or not a row matched, or 0 after a caught error.
        /// </summary>
        public int DeleteData1(String str_accno1)
        {
            SqlCommand myCommand = new SqlCommand();
            SqlCeCommand myCommandCe = new SqlCeCommand();
            int ret1 = 0;

            string strSQLCmd = "";
            // The account number is bound as a parameter, so its text is never parsed as SQL.
            strSQLCmd = "DELETE From GLMAST Where MACCT = @MACCT ";
            if (SQLType.Equals("SQL"))
            {
                myCommand.CommandType = CommandType.Text;
                myCommand.Connection = myConnection;
                myCommand.CommandText = strSQLCmd;
                // str_accno1 is passed unchanged, without the null-to-empty substitution that some
                // readers apply.
                myCommand.Parameters.Add("@MACCT", SqlDbType.NVarChar).Value = str_accno1;
            }
            else if (SQLType.Equals("CE"))
            {
                myCommandCe.CommandType = CommandType.Text;
                myCommandCe.Connection = myConnCe;
                myCommandCe.CommandText = strSQLCmd;
                myCommandCe.Parameters.Add("@MACCT", SqlDbType.NVarChar).Value = str_accno1;
            }
            try
            {
                if (SQLType.Equals("SQL"))
                {
                    myConnection.Open();
                    ret1 = myCommand.ExecuteNonQuery();
                }
                else if (SQLType.Equals("CE"))
                {
                    myConnCe.Open();
                    ret1 = myCommandCe.ExecuteNonQuery();
                }
                // As in UpdateData1, the row count is discarded and success is reported as 1.
                ret1 = 1;
            }
            catch (SqlException e)
            {
                MessageBox.Show(e.Message);
            }
            catch (SqlCeException e)
            {
                MessageBox.Show(e.Message);
            }
            catch (IOException e)
            {
                MessageBox.Show(e.ToString());
            }
            finally
            {
                if (SQLType.Equals("SQL"))
                {
                    myConnection.Close();
                }
                else if (SQLType.Equals("CE"))
                {
                    myConnCe.Close();
                }
            }
            return ret1;
        }
        /// <summary>
        /// Loads UID and UPSWD from UAMAST, sorted by UID, into a new DataSet assigned to the ref
        /// parameter. The fill names no table, so the rows land in Tables[0].
        /// </summary>
        public void ReadDataUA(ref DataSet myDataSetUA)
        {

            XmlSettingsHelper libx2 = new XmlSettingsHelper();

            string SQLStr = "";
            // No parameters: the query always returns the whole table.
            SQLStr = "SELECT UID, UPSWD  FROM UAMAST ORDER BY UID ";

            if (SQLType.Equals("SQL"))
            {
                myConnection.Open();
                try
                {
                    myDataSetUA = new DataSet();
                    myTableAdapterUA = new SqlDataAdapter(SQLStr, myConnection);
                    // The connection is already open, so Fill leaves it open and the finally block
                    // closes it.
                    myTableAdapterUA.Fill(myDataSetUA);
                }
                finally { myConnection.Close(); }
            }
            else if (SQLType.Equals("CE"))
            {
                myConnCe.Open();
                try
                {
                    myDataSetUA = new DataSet();
                    myTableAdapterCeUA = new SqlCeDataAdapter(SQLStr, myConnCe);
                    myTableAdapterCeUA.Fill(myDataSetUA);
                }
                finally { myConnCe.Close(); }
            }

            int rec_qty1 = myDataSetUA.Tables[0].Rows.Count;
            for (int i1 = 0; i1 < rec_qty1; i1++)
            {
                string strpsw21 = (string)myDataSetUA.Tables[0].Rows[i1].ItemArray[0].ToString();
                string strpass21 = (string)myDataSetUA.Tables[0].Rows[i1].ItemArray[1].ToString();
            }
        }

        /// <summary>
        /// Loads the CoInfo row whose CoId is 1 and returns 1 if it exists, 0 if not. When it
        /// returns 0, an UpdateDataCoInfo call with new_item false would match no row. A failing
        /// query is not caught and reaches the caller after the connection is closed.
        /// </summary>
        public int ReadDataCoInfo(ref DataSet myDataSetCoInfo)
        {
            String str_keyp21 = "1";

            int ret1 = 0;
            String SQLStr = "";
            // The key is the fixed text "1" written into the SQL as the quoted literal '1', which
            // the database converts for comparison with the int column CoId.
            SQLStr = "SELECT CoId, CoName1, CoName2, Address1, Address2, Address3, LUpdateTime   FROM CoInfo  WHERE CoId = '" + str_keyp21 + "' ORDER BY CoId ";

            if (SQLType.Equals("SQL"))
            {
                myConnection.Open();
                try
                {
                    myDataSetCoInfo = new DataSet();
                    myTableAdapterCoInfo = new SqlDataAdapter(SQLStr, myConnection);
                    myTableAdapterCoInfo.Fill(myDataSetCoInfo);
                }
                finally { myConnection.Close(); }
            }
            else if (SQLType.Equals("CE"))
            {
                myConnCe.Open();
                try
                {
                    myDataSetCoInfo = new DataSet();
                    myTableAdapterCeCoInfo = new SqlCeDataAdapter(SQLStr, myConnCe);
                    myTableAdapterCeCoInfo.Fill(myDataSetCoInfo);
                }
                finally { myConnCe.Close(); }
            }

            // Tables[0] exists after a fill on either back end even when no row matched, because
            // the fill still creates the table from the select's columns.
            if (myDataSetCoInfo.Tables[0].Rows.Count > 0)
            {
                ret1 = 1;
            }
            else
            {
                ret1 = 0;
            }

            return ret1;
        }

        /// <summary>
        /// Inserts or updates the CoInfo row keyed on CoId, taking values by position, indexes 0 to
        /// 6 in ReadDataCoInfo's column order. Returns 1 when the statement ran and 0 after a
        /// caught error.
        /// </summary>
        public int UpdateDataCoInfo(bool new_item, DataRow UpdDataRow)
        {
            SqlCommand myCommand = new SqlCommand();
            SqlCeCommand myCommandCe = new SqlCeCommand();
            int ret1 = 0;


            string strSQLCmd = "";

            // CoId is set from the same parameter it is matched on, so the UPDATE cannot move the
            // row to another id, and a missing row is not inserted.
            strSQLCmd = "UPDATE CoInfo SET CoId = @CoId, CoName1 = @CoName1, CoName2 = @CoName2, Address1 = @Address1, Address2 = @Address2, Address3 = @Address3, LUpdateTime = @LUpdateTime  WHERE  CoId = @CoId ";
            if (new_item == true)
            {
                strSQLCmd = "INSERT INTO CoInfo ( CoId, CoName1, CoName2, Address1, Address2, Address3, LUpdateTime ) ";
                strSQLCmd += " VALUES (@CoId, @CoName1, @CoName2, @Address1, @Address2, @Address3, @LUpdateTime ) ";
            }

            if (SQLType.Equals("SQL"))
            {

                myCommand.CommandType = CommandType.Text;
                myCommand.Connection = myConnection;
                myCommand.CommandText = strSQLCmd;

                // CoId and LUpdateTime are passed as the row holds them, so they must already be
                // values the provider can send as Int and DateTime.
                myCommand.Parameters.Add("@CoId", SqlDbType.Int).Value = UpdDataRow.ItemArray[0];
                // The name and address fields pass through ToString as NText, so a DBNull becomes
                // an empty string.
                myCommand.Parameters.Add("@CoName1", SqlDbType.NText).Value = UpdDataRow.ItemArray[1].ToString();
                myCommand.Parameters.Add("@CoName2", SqlDbType.NText).Value = UpdDataRow.ItemArray[2].ToString();
                myCommand.Parameters.Add("@Address1", SqlDbType.NText).Value = UpdDataRow.ItemArray[3].ToString();
                myCommand.Parameters.Add("@Address2", SqlDbType.NText).Value = UpdDataRow.ItemArray[4].ToString();
                myCommand.Parameters.Add("@Address3", SqlDbType.NText).Value = UpdDataRow.ItemArray[5].ToString();
                myCommand.Parameters.Add("@LUpdateTime", SqlDbType.DateTime).Value = UpdDataRow.ItemArray[6];
            }
            else if (SQLType.Equals("CE"))
            {
                myCommandCe.CommandType = CommandType.Text;
                myCommandCe.Connection = myConnCe;
                myCommandCe.CommandText = strSQLCmd;

                myCommandCe.Parameters.Add("@CoId", SqlDbType.Int).Value = UpdDataRow.ItemArray[0];
                myCommandCe.Parameters.Add("@CoName1", SqlDbType.NText).Value = UpdDataRow.ItemArray[1].ToString();
                myCommandCe.Parameters.Add("@CoName2", SqlDbType.NText).Value = UpdDataRow.ItemArray[2].ToString();
                myCommandCe.Parameters.Add("@Address1", SqlDbType.NText).Value = UpdDataRow.ItemArray[3].ToString();
                myCommandCe.Parameters.Add("@Address2", SqlDbType.NText).Value = UpdDataRow.ItemArray[4].ToString();
                myCommandCe.Parameters.Add("@Address3", SqlDbType.NText).Value = UpdDataRow.ItemArray[5].ToString();
                myCommandCe.Parameters.Add("@LUpdateTime", SqlDbType.DateTime).Value = UpdDataRow.ItemArray[6];
            }
            try
            {
                if (SQLType.Equals("SQL"))
                {
                    myConnection.Open();
                    ret1 = myCommand.ExecuteNonQuery();
                }
                else if (SQLType.Equals("CE"))
                {
                    myConnCe.Open();
                    ret1 = myCommandCe.ExecuteNonQuery();
                }
                // Success is reported as 1 whatever the affected-row count was.
                ret1 = 1;
            }
            catch (SqlException e)
            {
                MessageBox.Show(e.Message);
            }
            catch (SqlCeException e)
            {
                MessageBox.Show(e.Message);
            }
            catch (IOException e)
            {
                MessageBox.Show(e.ToString());
            }
            finally
            {
                if (SQLType.Equals("SQL"))
                {
                    myConnection.Close();
                }
                else if (SQLType.Equals("CE"))
                {
                    myConnCe.Close();
                }
            }
            return ret1;
        }

        /// <summary>
        /// Deletes every CoInfo row, so a following ReadDataCoInfo returns 0. Returns 1 once the
        /// delete ran, even on an empty table, and 0 after a caught error.
        /// </summary>
        public int ZipCoInfo()
        {
            SqlCommand myCommand = new SqlCommand();
            SqlCeCommand myCommandCe = new SqlCeCommand();
            int ret1 = 0;

            string strSQLCmd = "";
            // No WHERE clause: the whole table is emptied.
            strSQLCmd = "DELETE From CoInfo ";
            if (SQLType.Equals("SQL"))
            {
                myCommand.CommandType = CommandType.Text;
                myCommand.Connection = myConnection;
                myCommand.CommandText = strSQLCmd;
            }
            else if (SQLType.Equals("CE"))
            {
                myCommandCe.CommandType = CommandType.Text;
                myCommandCe.Connection = myConnCe;
                myCommandCe.CommandText = strSQLCmd;
            }
            try
            {
                if (SQLType.Equals("SQL"))
                {
                    myConnection.Open();
                    ret1 = myCommand.ExecuteNonQuery();
                }
                else if (SQLType.Equals("CE"))
                {
                    myConnCe.Open();
                    ret1 = myCommandCe.ExecuteNonQuery();
                }
                // The count of deleted rows is not kept; any completed run returns 1.
                ret1 = 1;
            }
            catch (SqlException e)
            {
                MessageBox.Show(e.Message);
            }
            catch (SqlCeException e)
            {
                MessageBox.Show(e.Message);
            }
            catch (IOException e)
            {
                MessageBox.Show(e.ToString());
            }
            finally
            {
                if (SQLType.Equals("SQL"))
                {
                    myConnection.Close();
                }
                else if (SQLType.Equals("CE"))
                {
                    myConnCe.Close();
                }
            }
            return ret1;
        }

        /// <summary>
        /// Returns 1 when the registration row is found and 0 when it is not. A failing query is
        /// not caught here; its exception reaches the caller after the finally block has closed the
        /// connection.
        /// </summary>
        public int ReadDataRegistration(ref DataSet myDataSetRegistration)
        {
            String str_keyp21 = "1";

            int ret1 = 0;
            String SQLStr = "";
            // Reads only registration row 1. The verLock column in this SELECT exists only after
            // AlterTable3 has run, so on an older schema this query fails.
            SQLStr = "SELECT RegId, RegSuccess, SerialNo, ActivationNo, TrialCnt1, TrialCnt2, LUpdateTime, TrialWarn, verLock  FROM Registration  WHERE RegId = '" + str_keyp21 + "' ORDER BY RegId ";

            if (SQLType.Equals("SQL"))
            {
                myConnection.Open();
                try
                {
                    myDataSetRegistration = new DataSet();
                    myTableAdapterRegistration = new SqlDataAdapter(SQLStr, myConnection);
                    myTableAdapterRegistration.Fill(myDataSetRegistration);
                }
                finally { myConnection.Close(); }
            }
            else if (SQLType.Equals("CE"))
            {
                myConnCe.Open();
                try
                {
                    myDataSetRegistration = new DataSet();
                    myTableAdapterCeRegistration = new SqlCeDataAdapter(SQLStr, myConnCe);
                    myTableAdapterCeRegistration.Fill(myDataSetRegistration);
                }
                finally { myConnCe.Close(); }
            }

            // RegId is matched against the quoted literal '1', as CoId is in ReadDataCoInfo, and
            // the row count alone decides the return value.
            if (myDataSetRegistration.Tables[0].Rows.Count > 0)
            {
                ret1 = 1;
            }
            else
            {
                ret1 = 0;
            }

            return ret1;
        }

        /// <summary>
        /// Writes the registration row. new_item chooses INSERT, otherwise an UPDATE keyed on
        /// RegId. verLock must already exist as a column, so AlterTable3 has to have run first.
        /// </summary>
        public int UpdateDataRegistration(bool new_item, DataRow UpdDataRow)
        {
            SqlCommand myCommand = new SqlCommand();
            SqlCeCommand myCommandCe = new SqlCeCommand();
            int ret1 = 0;


            string strSQLCmd = "";

            // RegId is set from its own key parameter, so it stays the same; a Registration row
            // that does not exist is not created by the UPDATE.
            strSQLCmd = "UPDATE Registration SET RegId = @RegId, RegSuccess = @RegSuccess, SerialNo = @SerialNo, ActivationNo = @ActivationNo, TrialCnt1 = @TrialCnt1, TrialCnt2 = @TrialCnt2, LUpdateTime = @LUpdateTime, TrialWarn = @TrialWarn, verLock = @verLock  WHERE  RegId = @RegId ";
            if (new_item == true)
            {
                strSQLCmd = "INSERT INTO Registration ( RegId, RegSuccess, SerialNo, ActivationNo, TrialCnt1, TrialCnt2, LUpdateTime, TrialWarn, verLock ) ";
                strSQLCmd += " VALUES (@RegId, @RegSuccess, @SerialNo, @ActivationNo, @TrialCnt1, @TrialCnt2, @LUpdateTime, @TrialWarn, @verLock ) ";
            }

            if (SQLType.Equals("SQL"))
            {

                myCommand.CommandType = CommandType.Text;
                myCommand.Connection = myConnection;
                myCommand.CommandText = strSQLCmd;

                // Positions 0 to 8 follow ReadDataRegistration's column order. The int columns and
                // LUpdateTime are passed unconverted and must already hold values of matching
                // types.
                myCommand.Parameters.Add("@RegId", SqlDbType.Int).Value = UpdDataRow.ItemArray[0];
                myCommand.Parameters.Add("@RegSuccess", SqlDbType.Int).Value = UpdDataRow.ItemArray[1];
                // The NText fields go through ToString, so a DBNull becomes an empty string.
                myCommand.Parameters.Add("@SerialNo", SqlDbType.NText).Value = UpdDataRow.ItemArray[2].ToString();
                myCommand.Parameters.Add("@ActivationNo", SqlDbType.NText).Value = UpdDataRow.ItemArray[3].ToString();
                myCommand.Parameters.Add("@TrialCnt1", SqlDbType.Int).Value = UpdDataRow.ItemArray[4];
                myCommand.Parameters.Add("@TrialCnt2", SqlDbType.Int).Value = UpdDataRow.ItemArray[5];
                myCommand.Parameters.Add("@LUpdateTime", SqlDbType.DateTime).Value = UpdDataRow.ItemArray[6];
                myCommand.Parameters.Add("@TrialWarn", SqlDbType.Int).Value = UpdDataRow.ItemArray[7];
                myCommand.Parameters.Add("@verLock", SqlDbType.NText).Value = UpdDataRow.ItemArray[8].ToString();
            }
            else if (SQLType.Equals("CE"))
            {
                myCommandCe.CommandType = CommandType.Text;
                myCommandCe.Connection = myConnCe;
                myCommandCe.CommandText = strSQLCmd;

                myCommandCe.Parameters.Add("@RegId", SqlDbType.Int).Value = UpdDataRow.ItemArray[0];
                myCommandCe.Parameters.Add("@RegSuccess", SqlDbType.Int).Value = UpdDataRow.ItemArray[1];
                myCommandCe.Parameters.Add("@SerialNo", SqlDbType.NText).Value = UpdDataRow.ItemArray[2].ToString();
                myCommandCe.Parameters.Add("@ActivationNo", SqlDbType.NText).Value = UpdDataRow.ItemArray[3].ToString();
                myCommandCe.Parameters.Add("@TrialCnt1", SqlDbType.Int).Value = UpdDataRow.ItemArray[4];
                myCommandCe.Parameters.Add("@TrialCnt2", SqlDbType.Int).Value = UpdDataRow.ItemArray[5];
                myCommandCe.Parameters.Add("@LUpdateTime", SqlDbType.DateTime).Value = UpdDataRow.ItemArray[6];
                myCommandCe.Parameters.Add("@TrialWarn", SqlDbType.Int).Value = UpdDataRow.ItemArray[7];
                myCommandCe.Parameters.Add("@verLock", SqlDbType.NText).Value = UpdDataRow.ItemArray[8].ToString();
            }
            try
            {
                if (SQLType.Equals("SQL"))
                {
                    myConnection.Open();
                    ret1 = myCommand.ExecuteNonQuery();
                }
                else if (SQLType.Equals("CE"))
                {
                    myConnCe.Open();
                    ret1 = myCommandCe.ExecuteNonQuery();
                }
                // As in the other writers, success is 1 regardless of how many rows the statement
                // touched.
                ret1 = 1;
            }
            catch (SqlException e)
            {
                MessageBox.Show(e.Message);
            }
            catch (SqlCeException e)
            {
                MessageBox.Show(e.Message);
            }
            catch (IOException e)
            {
                MessageBox.Show(e.ToString());
            }
            finally
            {
                if (SQLType.Equals("SQL"))
                {
                    myConnection.Close();
                }
                else if (SQLType.Equals("CE"))
                {
                    myConnCe.Close();
                }
            }
            return ret1;
        }


        /// <summary>
        /// Deletes every Registration row, after which ReadDataRegistration returns 0. Returns 1 if
        /// the delete ran and 0 after a caught error.
        /// </summary>
        public int ZipRegistration()
        {
            SqlCommand myCommand = new SqlCommand();
            SqlCeCommand myCommandCe = new SqlCeCommand();
            int ret1 = 0;

            string strSQLCmd = "";
            strSQLCmd = "DELETE From Registration ";
            if (SQLType.Equals("SQL"))
            {
                myCommand.CommandType = CommandType.Text;
                myCommand.Connection = myConnection;
                myCommand.CommandText = strSQLCmd;
            }
            else if (SQLType.Equals("CE"))
            {
                myCommandCe.CommandType = CommandType.Text;
                myCommandCe.Connection = myConnCe;
                myCommandCe.CommandText = strSQLCmd;
            }
            try
            {
                if (SQLType.Equals("SQL"))
                {
                    myConnection.Open();
                    ret1 = myCommand.ExecuteNonQuery();
                }
                else if (SQLType.Equals("CE"))
                {
                    myConnCe.Open();
                    ret1 = myCommandCe.ExecuteNonQuery();
                }
                ret1 = 1;
            }
            catch (SqlException e)
            {
                MessageBox.Show(e.Message);
            }
            catch (SqlCeException e)
            {
                MessageBox.Show(e.Message);
            }
            catch (IOException e)
            {
                MessageBox.Show(e.ToString());
            }
            finally
            {
                if (SQLType.Equals("SQL"))
                {
                    myConnection.Close();
                }
                else if (SQLType.Equals("CE"))
                {
                    myConnCe.Close();
                }
            }
            return ret1;
        }

        /// <summary>
        /// Loads every COAcc account in AccNo order into a new DataSet through RefreshDataCOAcc,
        /// and leaves this query in the shared COAcc adapter so later refreshes repeat it. A
        /// failing query propagates to the caller after the connection is closed.
        /// </summary>
        public void ReadDataCOAcc(ref DataSet myDataSetCOAcc)
        {

            String SQLStr = "";
            // BSType is selected, so the COAcc upgrade in AlterTable3 must have run before any of
            // the COAcc readers are called.
            SQLStr = "SELECT AccNo, AccDesc1, AccDesc2, AccType, BalType, PostType, LUpdateTime, Curcy, BSType   FROM COAcc  ORDER BY AccNo ";

            if (SQLType.Equals("SQL"))
            {
                myConnection.Open();
                try
                {
                    myDataSetCOAcc = new DataSet();
                    myTableAdapterCOAcc = new SqlDataAdapter(SQLStr, myConnection);
                    // The connection is open during this fill, so the adapter leaves it open and
                    // the finally block closes it.
                    RefreshDataCOAcc(ref myDataSetCOAcc);
                }
                finally { myConnection.Close(); }
            }
            else if (SQLType.Equals("CE"))
            {
                myConnCe.Open();
                try
                {
                    myDataSetCOAcc = new DataSet();
                    myTableAdapterCeCOAcc = new SqlCeDataAdapter(SQLStr, myConnCe);
                    RefreshDataCOAcc(ref myDataSetCOAcc);
                }
                finally { myConnCe.Close(); }
            }
        }

        /// <summary>
        /// Same columns as ReadDataCOAcc, sorted by AccType descending and then AccNo; afterwards
        /// RefreshDataCOAcc repeats this order.
        /// </summary>
        public void ReadDataCOAcc2(ref DataSet myDataSetCOAcc)
        {

            String SQLStr = "";
            SQLStr = "SELECT AccNo, AccDesc1, AccDesc2, AccType, BalType, PostType, LUpdateTime, Curcy, BSType   FROM COAcc  ORDER BY AccType desc, AccNo";

            if (SQLType.Equals("SQL"))
            {
                myConnection.Open();
                try
                {
                    myDataSetCOAcc = new DataSet();
                    myTableAdapterCOAcc = new SqlDataAdapter(SQLStr, myConnection);
                    RefreshDataCOAcc(ref myDataSetCOAcc);
                }
                finally { myConnection.Close(); }
            }
            else if (SQLType.Equals("CE"))
            {
                myConnCe.Open();
                try
                {
                    myDataSetCOAcc = new DataSet();
                    myTableAdapterCeCOAcc = new SqlCeDataAdapter(SQLStr, myConnCe);
                    RefreshDataCOAcc(ref myDataSetCOAcc);
                }
                finally { myConnCe.Close(); }
            }
        }

        /// <summary>
        /// Sorted by AccType, then BSType, then AccNo, so accounts of one type are grouped by
        /// BSType; on SQL Server, rows with a null BSType sort first within each type.
        /// </summary>
        public void ReadDataCOAcc3(ref DataSet myDataSetCOAcc)
        {

            String SQLStr = "";
            SQLStr = "SELECT AccNo, AccDesc1, AccDesc2, AccType, BalType, PostType, LUpdateTime, Curcy, BSType   FROM COAcc  ORDER BY AccType, BSType, AccNo ";



            if (SQLType.Equals("SQL"))
            {
                myConnection.Open();
                try
                {
                    myDataSetCOAcc = new DataSet();
                    myTableAdapterCOAcc = new SqlDataAdapter(SQLStr, myConnection);
                    RefreshDataCOAcc(ref myDataSetCOAcc);
                }
                finally { myConnection.Close(); }
            }
            else if (SQLType.Equals("CE"))
            {
                myConnCe.Open();
                try
                {
                    myDataSetCOAcc = new DataSet();
                    myTableAdapterCeCOAcc = new SqlCeDataAdapter(SQLStr, myConnCe);
                    RefreshDataCOAcc(ref myDataSetCOAcc);
                }
                finally { myConnCe.Close(); }
            }
        }

        /// <summary>
        /// Loads only the account whose AccNo equals the argument; null becomes an empty string,
        /// which matches only an account stored with an empty AccNo. The parameter stays on the
        /// adapter's select command, so RefreshDataCOAcc reruns the lookup for the same account.
        /// </summary>
        public void ReadDataCOAcc4(string AccNo, ref DataSet myDataSetCOAcc)
        {

            String SQLStr = "";
            SQLStr = "SELECT AccNo, AccDesc1, AccDesc2, AccType, BalType, PostType, LUpdateTime, Curcy, BSType   FROM COAcc WHERE AccNo = @AccNo ORDER BY AccNo ";

            if (SQLType.Equals("SQL"))
            {
                myConnection.Open();
                try
                {
                    myDataSetCOAcc = new DataSet();
                    myTableAdapterCOAcc = new SqlDataAdapter(SQLStr, myConnection);
                    // The parameter is added to the adapter's own SelectCommand, which is why it
                    // survives for later refreshes.
                    myTableAdapterCOAcc.SelectCommand.Parameters.Add("@AccNo", SqlDbType.NVarChar).Value = AccNo ?? "";
                    RefreshDataCOAcc(ref myDataSetCOAcc);
                }
                finally { myConnection.Close(); }
            }
            else if (SQLType.Equals("CE"))
            {
                myConnCe.Open();
                try
                {
                    myDataSetCOAcc = new DataSet();
                    myTableAdapterCeCOAcc = new SqlCeDataAdapter(SQLStr, myConnCe);
                    myTableAdapterCeCOAcc.SelectCommand.Parameters.Add("@AccNo", SqlDbType.NVarChar).Value = AccNo ?? "";
                    RefreshDataCOAcc(ref myDataSetCOAcc);
                }
                finally { myConnCe.Close(); }
            }
        }

        /// <summary>
        /// Clears the DataSet and refills it with whichever query the last ReadDataCOAcc variant
        /// stored. Without an earlier call for the current back end the adapter field is null.
        /// </summary>
        public void RefreshDataCOAcc(ref DataSet myDataSetCOAcc)
        {
            // Clear removes the rows but keeps the table, so the fill replaces the contents
            // instead of appending to them.
            myDataSetCOAcc.Clear();
            if (SQLType.Equals("SQL"))
            {
                // No table name is given, so the rows go into the default table named "Table",
                // which is Tables[0].
                myTableAdapterCOAcc.Fill(myDataSetCOAcc);
            }
            else if (SQLType.Equals("CE"))
            {
                myTableAdapterCeCOAcc.Fill(myDataSetCOAcc);
            }
        }

        /// <summary>
        /// Inserts or updates one COAcc account keyed on AccNo, taking nine values by position in
        /// ReadDataCOAcc's column order, so BSType must be present at index 8. Returns 1 when the
        /// statement ran and 0 after a caught error.
        /// </summary>
        public int UpdateDataCOAcc(bool new_item, DataRow UpdDataRow)
        {
            SqlCommand myCommand = new SqlCommand();
            SqlCeCommand myCommandCe = new SqlCeCommand();
            int ret1 = 0;


            string strSQLCmd = "";

            // AccNo is SET from its own key parameter, so it cannot change here, and a missing
            // account is not inserted by the UPDATE.
            strSQLCmd = "UPDATE COAcc SET AccNo = @AccNo, AccDesc1 = @AccDesc1, AccDesc2 = @AccDesc2, AccType = @AccType, BalType = @BalType, PostType = @PostType, LUpdateTime = @LUpdateTime, Curcy = @Curcy, BSType = @BSType  WHERE  AccNo = @AccNo ";
            if (new_item == true)
            {
                strSQLCmd = "INSERT INTO COAcc ( AccNo, AccDesc1, AccDesc2, AccType, BalType, PostType, LUpdateTime, Curcy, BSType ) ";
                strSQLCmd += " VALUES (@AccNo, @AccDesc1, @AccDesc2, @AccType, @BalType, @PostType, @LUpdateTime, @Curcy, @BSType ) ";
            }

            if (SQLType.Equals("SQL"))
            {

                myCommand.CommandType = CommandType.Text;
                myCommand.Connection = myConnection;
                myCommand.CommandText = strSQLCmd;

                // The text columns pass through ToString, so DBNull becomes an empty string.
                myCommand.Parameters.Add("@AccNo", SqlDbType.NVarChar).Value = UpdDataRow.ItemArray[0].ToString();
                myCommand.Parameters.Add("@AccDesc1", SqlDbType.NVarChar).Value = UpdDataRow.ItemArray[1].ToString();
                myCommand.Parameters.Add("@AccDesc2", SqlDbType.NVarChar).Value = UpdDataRow.ItemArray[2].ToString();
                myCommand.Parameters.Add("@AccType", SqlDbType.NVarChar).Value = UpdDataRow.ItemArray[3].ToString();
                myCommand.Parameters.Add("@BalType", SqlDbType.NVarChar).Value = UpdDataRow.ItemArray[4].ToString();
                myCommand.Parameters.Add("@PostType", SqlDbType.NVarChar).Value = UpdDataRow.ItemArray[5].ToString();
                // LUpdateTime goes in unconverted and must already hold a date value or DBNull.
                myCommand.Parameters.Add("@LUpdateTime", SqlDbType.DateTime).Value = UpdDataRow.ItemArray[6];
                myCommand.Parameters.Add("@Curcy", SqlDbType.NVarChar).Value = UpdDataRow.ItemArray[7].ToString();
                myCommand.Parameters.Add("@BSType", SqlDbType.NVarChar).Value = UpdDataRow.ItemArray[8].ToString();
            }
            else if (SQLType.Equals("CE"))
            {
                myCommandCe.CommandType = CommandType.Text;
                myCommandCe.Connection = myConnCe;
                myCommandCe.CommandText = strSQLCmd;

                myCommandCe.Parameters.Add("@AccNo", SqlDbType.NVarChar).Value = UpdDataRow.ItemArray[0].ToString();
                myCommandCe.Parameters.Add("@AccDesc1", SqlDbType.NVarChar).Value = UpdDataRow.ItemArray[1].ToString();
                myCommandCe.Parameters.Add("@AccDesc2", SqlDbType.NVarChar).Value = UpdDataRow.ItemArray[2].ToString();
                myCommandCe.Parameters.Add("@AccType", SqlDbType.NVarChar).Value = UpdDataRow.ItemArray[3].ToString();
                myCommandCe.Parameters.Add("@BalType", SqlDbType.NVarChar).Value = UpdDataRow.ItemArray[4].ToString();
                myCommandCe.Parameters.Add("@PostType", SqlDbType.NVarChar).Value = UpdDataRow.ItemArray[5].ToString();
                myCommandCe.Parameters.Add("@LUpdateTime", SqlDbType.DateTime).Value = UpdDataRow.ItemArray[6];
                myCommandCe.Parameters.Add("@Curcy", SqlDbType.NVarChar).Value = UpdDataRow.ItemArray[7].ToString();
                myCommandCe.Parameters.Add("@BSType", SqlDbType.NVarChar).Value = UpdDataRow.ItemArray[8].ToString();
            }
            try
            {
                if (SQLType.Equals("SQL"))
                {
                    myConnection.Open();
                    ret1 = myCommand.ExecuteNonQuery();
                }
                else if (SQLType.Equals("CE"))
                {
                    myConnCe.Open();
                    ret1 = myCommandCe.ExecuteNonQuery();
                }
                // 1 means the statement ran, not that a row was found.
                ret1 = 1;
            }
            catch (SqlException e)
            {
                MessageBox.Show(e.Message);
            }
            catch (SqlCeException e)
            {
                MessageBox.Show(e.Message);
            }
            catch (IOException e)
            {
                MessageBox.Show(e.ToString());
            }
            finally
            {
                if (SQLType.Equals("SQL"))
                {
                    myConnection.Close();
                }
                else if (SQLType.Equals("CE"))
                {
                    myConnCe.Close();
                }
            }
            return ret1;
        }

        /// <summary>
        /// Deletes the account with the given AccNo and returns 1 even when no row matched, or 0
        /// after a caught error.
        /// </summary>
        public int DeleteDataCOAcc(String str_accno1)
        {
            SqlCommand myCommand = new SqlCommand();
            SqlCeCommand myCommandCe = new SqlCeCommand();
            int ret1 = 0;

            string strSQLCmd = "";
            strSQLCmd = "DELETE From COAcc Where AccNo = @AccNo ";
            if (SQLType.Equals("SQL"))
            {
                myCommand.CommandType = CommandType.Text;
                myCommand.Connection = myConnection;
                myCommand.CommandText = strSQLCmd;
                myCommand.Parameters.Add("@AccNo", SqlDbType.NVarChar).Value = str_accno1;
            }
            else if (SQLType.Equals("CE"))
            {
                myCommandCe.CommandType = CommandType.Text;
                myCommandCe.Connection = myConnCe;
                myCommandCe.CommandText = strSQLCmd;
                myCommandCe.Parameters.Add("@AccNo", SqlDbType.NVarChar).Value = str_accno1;
            }
            try
            {
                if (SQLType.Equals("SQL"))
                {
                    myConnection.Open();
                    ret1 = myCommand.ExecuteNonQuery();
                }
                else if (SQLType.Equals("CE"))
                {
                    myConnCe.Open();
                    ret1 = myCommandCe.ExecuteNonQuery();
                }
                // The affected-row count is overwritten here, as in the other delete methods.
                ret1 = 1;
            }
            catch (SqlException e)
            {
                MessageBox.Show(e.Message);
            }
            catch (SqlCeException e)
            {
                MessageBox.Show(e.Message);
            }
            catch (IOException e)
            {
                MessageBox.Show(e.ToString());
            }
            finally
            {
                if (SQLType.Equals("SQL"))
                {
                    myConnection.Close();
                }
                else if (SQLType.Equals("CE"))
                {
                    myConnCe.Close();
                }
            }
            return ret1;
        }

        /// <summary>
        /// Deletes every COAcc row; returns 1 once the statement ran.
        /// </summary>
        public int ZipCOAcc()
        {
            SqlCommand myCommand = new SqlCommand();
            SqlCeCommand myCommandCe = new SqlCeCommand();
            int ret1 = 0;

            string strSQLCmd = "";
            strSQLCmd = "DELETE From COAcc ";
            if (SQLType.Equals("SQL"))
            {
                myCommand.CommandType = CommandType.Text;
                myCommand.Connection = myConnection;
                myCommand.CommandText = strSQLCmd;
            }
            else if (SQLType.Equals("CE"))
            {
                myCommandCe.CommandType = CommandType.Text;
                myCommandCe.Connection = myConnCe;
                myCommandCe.CommandText = strSQLCmd;
            }
            try
            {
                if (SQLType.Equals("SQL"))
                {
                    myConnection.Open();
                    ret1 = myCommand.ExecuteNonQuery();
                }
                else if (SQLType.Equals("CE"))
                {
                    myConnCe.Open();
                    ret1 = myCommandCe.ExecuteNonQuery();
                }
                // Success is reported as 1 even for a table that was already empty.
                ret1 = 1;
            }
            catch (SqlException e)
            {
                MessageBox.Show(e.Message);
            }
            catch (SqlCeException e)
            {
                MessageBox.Show(e.Message);
            }
            catch (IOException e)
            {
                MessageBox.Show(e.ToString());
            }
            finally
            {
                if (SQLType.Equals("SQL"))
                {
                    myConnection.Close();
                }
                else if (SQLType.Equals("CE"))
                {
                    myConnCe.Close();
                }
            }
            return ret1;
        }

        /// <summary>
        /// Loads all PLBal rows, ordered by account and then period, into a new DataSet and returns
        /// 1 if there is at least one row, 0 for an empty table. A failing query propagates to the
        /// caller.
        /// </summary>
        public int ReadDataPLBal(ref DataSet myDataSetPLBal)
        {

            int ret1 = 0;


            String SQLStr = "";
            SQLStr = "SELECT AccNo, AccDesc1, PeriodMonth, AccBal, LUpdateTime   FROM PLBal  ORDER BY AccNo, PeriodMonth ";

            if (SQLType.Equals("SQL"))
            {
                myConnection.Open();
                try
                {
                    myDataSetPLBal = new DataSet();
                    myTableAdapterPLBal = new SqlDataAdapter(SQLStr, myConnection);
                    // The connection is already open, so Fill leaves it open and the finally block
                    // closes it.
                    myTableAdapterPLBal.Fill(myDataSetPLBal);
                }
                finally { myConnection.Close(); }
            }
            else if (SQLType.Equals("CE"))
            {
                myConnCe.Open();
                try
                {
                    myDataSetPLBal = new DataSet();
                    myTableAdapterCePLBal = new SqlCeDataAdapter(SQLStr, myConnCe);
                    myTableAdapterCePLBal.Fill(myDataSetPLBal);
                }
                finally { myConnCe.Close(); }
            }

            // Tables[0] is present even with no rows, so the row count alone decides between 1 and
            // 0.
            if (myDataSetPLBal.Tables[0].Rows.Count > 0)
            {
                ret1 = 1;
            }
            else
            {
                ret1 = 0;
            }

            return ret1;
        }

        /// <summary>
        /// Loads the PLBal rows of one period, ordered by AccNo, and returns 1 if any came back.
        /// Null is treated as an empty period, which matches only rows stored with an empty
        /// PeriodMonth.
        /// </summary>
        public int ReadDataPLBal2(string PeriodMonth, ref DataSet myDataSetPLBal)
        {

            int ret1 = 0;


            String SQLStr = "";
            SQLStr = "SELECT AccNo, AccDesc1, PeriodMonth, AccBal, LUpdateTime   FROM PLBal WHERE PeriodMonth = @PeriodMonth ORDER BY AccNo ";

            if (SQLType.Equals("SQL"))
            {
                myConnection.Open();
                try
                {
                    myDataSetPLBal = new DataSet();
                    myTableAdapterPLBal = new SqlDataAdapter(SQLStr, myConnection);
                    // The period is bound as an NVarChar parameter on the adapter's select
                    // command.
                    myTableAdapterPLBal.SelectCommand.Parameters.Add("@PeriodMonth", SqlDbType.NVarChar).Value = PeriodMonth ?? "";
                    myTableAdapterPLBal.Fill(myDataSetPLBal);
                }
                finally { myConnection.Close(); }
            }
            else if (SQLType.Equals("CE"))
            {
                myConnCe.Open();
                try
                {
                    myDataSetPLBal = new DataSet();
                    myTableAdapterCePLBal = new SqlCeDataAdapter(SQLStr, myConnCe);
                    myTableAdapterCePLBal.SelectCommand.Parameters.Add("@PeriodMonth", SqlDbType.NVarChar).Value = PeriodMonth ?? "";
                    myTableAdapterCePLBal.Fill(myDataSetPLBal);
                }
                finally { myConnCe.Close(); }
            }

            if (myDataSetPLBal.Tables[0].Rows.Count > 0)
            {
                ret1 = 1;
            }
            else
            {
                ret1 = 0;
            }

            return ret1;
        }

        /// <summary>
        /// Loads one account's PLBal rows for periods from periodFm through periodTo inclusive,
        /// ordered by period; null arguments become empty strings. A periodFm greater than periodTo
        /// selects nothing and returns 0.
        /// </summary>
        public int ReadDataPLBal3(String AccNo, String periodFm, String periodTo, ref DataSet myDataSetPLBal)
        {

            int ret1 = 0;


            String SQLStr = "";
            // PeriodMonth is NVARCHAR, so both bounds compare as text: "202401" through "202403"
            // takes in "202402", but in text order "10" comes before "9", so periods fall in the
            // range only when written with equal width.
            SQLStr = "SELECT AccNo, AccDesc1, PeriodMonth, AccBal, LUpdateTime   FROM PLBal WHERE AccNo = @AccNo and PeriodMonth >= @periodFm and PeriodMonth <= @periodTo ORDER BY PeriodMonth ";

            if (SQLType.Equals("SQL"))
            {
                myConnection.Open();
                try
                {
                    myDataSetPLBal = new DataSet();
                    myTableAdapterPLBal = new SqlDataAdapter(SQLStr, myConnection);
                    myTableAdapterPLBal.SelectCommand.Parameters.Add("@AccNo", SqlDbType.NVarChar).Value = AccNo ?? "";
                    myTableAdapterPLBal.SelectCommand.Parameters.Add("@periodFm", SqlDbType.NVarChar).Value = periodFm ?? "";
                    myTableAdapterPLBal.SelectCommand.Parameters.Add("@periodTo", SqlDbType.NVarChar).Value = periodTo ?? "";
                    myTableAdapterPLBal.Fill(myDataSetPLBal);
                }
                finally { myConnection.Close(); }
            }
            else if (SQLType.Equals("CE"))
            {
                myConnCe.Open();
                try
                {
                    myDataSetPLBal = new DataSet();
                    myTableAdapterCePLBal = new SqlCeDataAdapter(SQLStr, myConnCe);
                    myTableAdapterCePLBal.SelectCommand.Parameters.Add("@AccNo", SqlDbType.NVarChar).Value = AccNo ?? "";
                    myTableAdapterCePLBal.SelectCommand.Parameters.Add("@periodFm", SqlDbType.NVarChar).Value = periodFm ?? "";
                    myTableAdapterCePLBal.SelectCommand.Parameters.Add("@periodTo", SqlDbType.NVarChar).Value = periodTo ?? "";
                    myTableAdapterCePLBal.Fill(myDataSetPLBal);
                }
                finally { myConnCe.Close(); }
            }

            // 1 when at least one period in the range exists for the account, otherwise 0.
            if (myDataSetPLBal.Tables[0].Rows.Count > 0)
            {
                ret1 = 1;
            }
            else
            {
                ret1 = 0;
            }

            return ret1;
        }

        /// <summary>
        /// Inserts or updates one PLBal balance identified by AccNo and PeriodMonth, taking values
        /// by position, indexes 0 to 4 in ReadDataPLBal's column order. Returns 1 when the
        /// statement ran and 0 after a caught error.
        /// </summary>
        public int UpdateDataPLBal(bool new_item, DataRow UpdDataRow)
        {
            SqlCommand myCommand = new SqlCommand();
            SqlCeCommand myCommandCe = new SqlCeCommand();
            int ret1 = 0;


            string strSQLCmd = "";

            // Both key columns are also SET from their own parameters, so neither changes, and a
            // balance with no matching pair is not added.
            strSQLCmd = "UPDATE PLBal SET AccNo = @AccNo, AccDesc1 = @AccDesc1, PeriodMonth = @PeriodMonth, AccBal = @AccBal, LUpdateTime = @LUpdateTime  WHERE AccNo = @AccNo and PeriodMonth = @PeriodMonth";
            if (new_item == true)
            {
                strSQLCmd = "INSERT INTO PLBal ( AccNo, AccDesc1, PeriodMonth, AccBal, LUpdateTime ) ";
                strSQLCmd += " VALUES (@AccNo, @AccDesc1, @PeriodMonth, @AccBal, @LUpdateTime ) ";
            }

            if (SQLType.Equals("SQL"))
            {

                myCommand.CommandType = CommandType.Text;
                myCommand.Connection = myConnection;
                myCommand.CommandText = strSQLCmd;

                myCommand.Parameters.Add("@AccNo", SqlDbType.NVarChar).Value = UpdDataRow.ItemArray[0].ToString();
                myCommand.Parameters.Add("@AccDesc1", SqlDbType.NVarChar).Value = UpdDataRow.ItemArray[1].ToString();
                myCommand.Parameters.Add("@PeriodMonth", SqlDbType.NVarChar).Value = UpdDataRow.ItemArray[2].ToString();
                // AccBal goes in unconverted as Money, so ItemArray[3] must hold a numeric value
                // or DBNull.
                myCommand.Parameters.Add("@AccBal", SqlDbType.Money).Value = UpdDataRow.ItemArray[3];
                myCommand.Parameters.Add("@LUpdateTime", SqlDbType.DateTime).Value = UpdDataRow.ItemArray[4];
            }
            else if (SQLType.Equals("CE"))
            {
                myCommandCe.CommandType = CommandType.Text;
                myCommandCe.Connection = myConnCe;
                myCommandCe.CommandText = strSQLCmd;

                myCommandCe.Parameters.Add("@AccNo", SqlDbType.NVarChar).Value = UpdDataRow.ItemArray[0].ToString();
                myCommandCe.Parameters.Add("@AccDesc1", SqlDbType.NVarChar).Value = UpdDataRow.ItemArray[1].ToString();
                myCommandCe.Parameters.Add("@PeriodMonth", SqlDbType.NVarChar).Value = UpdDataRow.ItemArray[2].ToString();
                myCommandCe.Parameters.Add("@AccBal", SqlDbType.Money).Value = UpdDataRow.ItemArray[3];
                myCommandCe.Parameters.Add("@LUpdateTime", SqlDbType.DateTime).Value = UpdDataRow.ItemArray[4];
            }
            try
            {
                if (SQLType.Equals("SQL"))
                {
                    myConnection.Open();
                    ret1 = myCommand.ExecuteNonQuery();
                }
                else if (SQLType.Equals("CE"))
                {
                    myConnCe.Open();
                    ret1 = myCommandCe.ExecuteNonQuery();
                }
                // Success is 1 even when the UPDATE matched no balance.
                ret1 = 1;
            }
            catch (SqlException e)
            {
                MessageBox.Show(e.Message);
            }
            catch (SqlCeException e)
            {
                MessageBox.Show(e.Message);
            }
            catch (IOException e)
            {
                MessageBox.Show(e.ToString());
            }
            finally
            {
                if (SQLType.Equals("SQL"))
                {
                    myConnection.Close();
                }
                else if (SQLType.Equals("CE"))
                {
                    myConnCe.Close();
                }
            }
            return ret1;
        }

        /// <summary>
        /// Deletes the PLBal rows of one period for every account at once; returns 1 when the
        /// statement ran, however many rows were removed.
        /// </summary>
        public int DeleteDataPLBal(String PeriodMonth)
        {
            SqlCommand myCommand = new SqlCommand();
            SqlCeCommand myCommandCe = new SqlCeCommand();
            int ret1 = 0;

            string strSQLCmd = "";
            strSQLCmd = "DELETE From PLBal Where PeriodMonth = @PeriodMonth ";
            if (SQLType.Equals("SQL"))
            {
                myCommand.CommandType = CommandType.Text;
                myCommand.Connection = myConnection;
                myCommand.CommandText = strSQLCmd;
                // PeriodMonth is passed as given, without the null-to-empty substitution that the
                // PLBal readers use.
                myCommand.Parameters.Add("@PeriodMonth", SqlDbType.NVarChar).Value = PeriodMonth;
            }
            else if (SQLType.Equals("CE"))
            {
                myCommandCe.CommandType = CommandType.Text;
                myCommandCe.Connection = myConnCe;
                myCommandCe.CommandText = strSQLCmd;
                myCommandCe.Parameters.Add("@PeriodMonth", SqlDbType.NVarChar).Value = PeriodMonth;
            }
            try
            {
                if (SQLType.Equals("SQL"))
                {
                    myConnection.Open();
                    ret1 = myCommand.ExecuteNonQuery();
                }
                else if (SQLType.Equals("CE"))
                {
                    myConnCe.Open();
                    ret1 = myCommandCe.ExecuteNonQuery();
                }
                // The number of deleted rows is dropped; only success or a caught error is
                // reported.
                ret1 = 1;
            }
            catch (SqlException e)
            {
                MessageBox.Show(e.Message);
            }
            catch (SqlCeException e)
            {
                MessageBox.Show(e.Message);
            }
            catch (IOException e)
            {
                MessageBox.Show(e.ToString());
            }
            finally
            {
                if (SQLType.Equals("SQL"))
                {
                    myConnection.Close();
                }
                else if (SQLType.Equals("CE"))
                {
                    myConnCe.Close();
                }
            }
            return ret1;
        }

        /// <summary>
        /// Deletes every PLBal row for all accounts and periods; returns 1 once the statement ran.
        /// </summary>
        public int ZipPLBal()
        {
            SqlCommand myCommand = new SqlCommand();
            SqlCeCommand myCommandCe = new SqlCeCommand();
            int ret1 = 0;

            string strSQLCmd = "";
            strSQLCmd = "DELETE From PLBal ";
            if (SQLType.Equals("SQL"))
            {
                myCommand.CommandType = CommandType.Text;
                myCommand.Connection = myConnection;
                myCommand.CommandText = strSQLCmd;
            }
            else if (SQLType.Equals("CE"))
            {
                myCommandCe.CommandType = CommandType.Text;
                myCommandCe.Connection = myConnCe;
                myCommandCe.CommandText = strSQLCmd;
            }
            try
            {
                if (SQLType.Equals("SQL"))
                {
                    myConnection.Open();
                    ret1 = myCommand.ExecuteNonQuery();
                }
                else if (SQLType.Equals("CE"))
                {
                    myConnCe.Open();
                    ret1 = myCommandCe.ExecuteNonQuery();
                }
                ret1 = 1;
            }
            catch (SqlException e)
            {
                MessageBox.Show(e.Message);
            }
            catch (SqlCeException e)
            {
                MessageBox.Show(e.Message);
            }
            catch (IOException e)
            {
                MessageBox.Show(e.ToString());
            }
            finally
            {
                if (SQLType.Equals("SQL"))
                {
                    myConnection.Close();
                }
                else if (SQLType.Equals("CE"))
                {
                    myConnCe.Close();
                }
            }
            return ret1;
        }


        /// <summary>
        /// BSBal counterpart of ReadDataPLBal: loads all rows by AccNo and then PeriodMonth,
        /// returning 1 if any row came back and 0 otherwise.
        /// </summary>
        public int ReadDataBSBal(ref DataSet myDataSetBSBal)
        {

            int ret1 = 0;


            String SQLStr = "";
            SQLStr = "SELECT AccNo, AccDesc1, PeriodMonth, AccBal, LUpdateTime   FROM BSBal  ORDER BY AccNo, PeriodMonth ";

            if (SQLType.Equals("SQL"))
            {
                myConnection.Open();
                try
                {
                    myDataSetBSBal = new DataSet();
                    myTableAdapterBSBal = new SqlDataAdapter(SQLStr, myConnection);
                    myTableAdapterBSBal.Fill(myDataSetBSBal);
                }
                finally { myConnection.Close(); }
            }
            else if (SQLType.Equals("CE"))
            {
                myConnCe.Open();
                try
                {
                    myDataSetBSBal = new DataSet();
                    myTableAdapterCeBSBal = new SqlCeDataAdapter(SQLStr, myConnCe);
                    myTableAdapterCeBSBal.Fill(myDataSetBSBal);
                }
                finally { myConnCe.Close(); }
            }

            if (myDataSetBSBal.Tables[0].Rows.Count > 0)
            {
                ret1 = 1;
            }
            else
            {
                ret1 = 0;
            }

            return ret1;
        }

        /// <summary>
        /// Loads the BSBal rows of one period, ordered by account; null becomes an empty period,
        /// and the result is 1 when any row matched.
        /// </summary>
        public int ReadDataBSBal2(string PeriodMonth, ref DataSet myDataSetBSBal)
        {

            int ret1 = 0;


            String SQLStr = "";
            SQLStr = "SELECT AccNo, AccDesc1, PeriodMonth, AccBal, LUpdateTime   FROM BSBal WHERE PeriodMonth = @PeriodMonth ORDER BY AccNo ";

            if (SQLType.Equals("SQL"))
            {
                myConnection.Open();
                try
                {
                    myDataSetBSBal = new DataSet();
                    myTableAdapterBSBal = new SqlDataAdapter(SQLStr, myConnection);
                    myTableAdapterBSBal.SelectCommand.Parameters.Add("@PeriodMonth", SqlDbType.NVarChar).Value = PeriodMonth ?? "";
                    myTableAdapterBSBal.Fill(myDataSetBSBal);
                }
                finally { myConnection.Close(); }
            }
            else if (SQLType.Equals("CE"))
            {
                myConnCe.Open();
                try
                {
                    myDataSetBSBal = new DataSet();
                    myTableAdapterCeBSBal = new SqlCeDataAdapter(SQLStr, myConnCe);
                    myTableAdapterCeBSBal.SelectCommand.Parameters.Add("@PeriodMonth", SqlDbType.NVarChar).Value = PeriodMonth ?? "";
                    myTableAdapterCeBSBal.Fill(myDataSetBSBal);
                }
                finally { myConnCe.Close(); }
            }

            if (myDataSetBSBal.Tables[0].Rows.Count > 0)
            {
                ret1 = 1;
            }
            else
            {
                ret1 = 0;
            }

            return ret1;
        }

        /// <summary>
        /// Loads one account's BSBal rows between two periods inclusive; the bounds compare as text
        /// exactly as in ReadDataPLBal3, so periods need equal width to fall in order.
        /// </summary>
        public int ReadDataBSBal3(String AccNo, String periodFm, String periodTo, ref DataSet myDataSetBSBal)
        {

            int ret1 = 0;


            String SQLStr = "";
            SQLStr = "SELECT AccNo, AccDesc1, PeriodMonth, AccBal, LUpdateTime   FROM BSBal WHERE AccNo = @AccNo and PeriodMonth >= @periodFm and PeriodMonth <= @periodTo ORDER BY PeriodMonth ";

            if (SQLType.Equals("SQL"))
            {
                myConnection.Open();
                try
                {
                    myDataSetBSBal = new DataSet();
                    myTableAdapterBSBal = new SqlDataAdapter(SQLStr, myConnection);
                    myTableAdapterBSBal.SelectCommand.Parameters.Add("@AccNo", SqlDbType.NVarChar).Value = AccNo ?? "";
                    myTableAdapterBSBal.SelectCommand.Parameters.Add("@periodFm", SqlDbType.NVarChar).Value = periodFm ?? "";
                    myTableAdapterBSBal.SelectCommand.Parameters.Add("@periodTo", SqlDbType.NVarChar).Value = periodTo ?? "";
                    myTableAdapterBSBal.Fill(myDataSetBSBal);
                }
                finally { myConnection.Close(); }
            }
            else if (SQLType.Equals("CE"))
            {
                myConnCe.Open();
                try
                {
                    myDataSetBSBal = new DataSet();
                    myTableAdapterCeBSBal = new SqlCeDataAdapter(SQLStr, myConnCe);
                    myTableAdapterCeBSBal.SelectCommand.Parameters.Add("@AccNo", SqlDbType.NVarChar).Value = AccNo ?? "";
                    myTableAdapterCeBSBal.SelectCommand.Parameters.Add("@periodFm", SqlDbType.NVarChar).Value = periodFm ?? "";
                    myTableAdapterCeBSBal.SelectCommand.Parameters.Add("@periodTo", SqlDbType.NVarChar).Value = periodTo ?? "";
                    myTableAdapterCeBSBal.Fill(myDataSetBSBal);
                }
                finally { myConnCe.Close(); }
            }

            if (myDataSetBSBal.Tables[0].Rows.Count > 0)
            {
                ret1 = 1;
            }
            else
            {
                ret1 = 0;
            }

            return ret1;
        }

        /// <summary>
        /// Writes one BSBal balance keyed on AccNo and PeriodMonth, with the same value positions 0
        /// to 4 and the same 1 or 0 result as UpdateDataPLBal.
        /// </summary>
        public int UpdateDataBSBal(bool new_item, DataRow UpdDataRow)
        {
            SqlCommand myCommand = new SqlCommand();
            SqlCeCommand myCommandCe = new SqlCeCommand();
            int ret1 = 0;


            string strSQLCmd = "";

            // The key pair is also SET from its own parameters, so an UPDATE only changes
            // AccDesc1, AccBal and LUpdateTime.
            strSQLCmd = "UPDATE BSBal SET AccNo = @AccNo, AccDesc1 = @AccDesc1, PeriodMonth = @PeriodMonth, AccBal = @AccBal, LUpdateTime = @LUpdateTime  WHERE AccNo = @AccNo and PeriodMonth = @PeriodMonth";
            if (new_item == true)
            {
                strSQLCmd = "INSERT INTO BSBal ( AccNo, AccDesc1, PeriodMonth, AccBal, LUpdateTime ) ";
                strSQLCmd += " VALUES (@AccNo, @AccDesc1, @PeriodMonth, @AccBal, @LUpdateTime ) ";
            }

            if (SQLType.Equals("SQL"))
            {

                myCommand.CommandType = CommandType.Text;
                myCommand.Connection = myConnection;
                myCommand.CommandText = strSQLCmd;

                myCommand.Parameters.Add("@AccNo", SqlDbType.NVarChar).Value = UpdDataRow.ItemArray[0].ToString();
                myCommand.Parameters.Add("@AccDesc1", SqlDbType.NVarChar).Value = UpdDataRow.ItemArray[1].ToString();
                myCommand.Parameters.Add("@PeriodMonth", SqlDbType.NVarChar).Value = UpdDataRow.ItemArray[2].ToString();
                // AccBal is passed unconverted as Money and must be numeric or DBNull.
                myCommand.Parameters.Add("@AccBal", SqlDbType.Money).Value = UpdDataRow.ItemArray[3];
                myCommand.Parameters.Add("@LUpdateTime", SqlDbType.DateTime).Value = UpdDataRow.ItemArray[4];
            }
            else if (SQLType.Equals("CE"))
            {
                myCommandCe.CommandType = CommandType.Text;
                myCommandCe.Connection = myConnCe;
                myCommandCe.CommandText = strSQLCmd;

                myCommandCe.Parameters.Add("@AccNo", SqlDbType.NVarChar).Value = UpdDataRow.ItemArray[0].ToString();
                myCommandCe.Parameters.Add("@AccDesc1", SqlDbType.NVarChar).Value = UpdDataRow.ItemArray[1].ToString();
                myCommandCe.Parameters.Add("@PeriodMonth", SqlDbType.NVarChar).Value = UpdDataRow.ItemArray[2].ToString();
                myCommandCe.Parameters.Add("@AccBal", SqlDbType.Money).Value = UpdDataRow.ItemArray[3];
                myCommandCe.Parameters.Add("@LUpdateTime", SqlDbType.DateTime).Value = UpdDataRow.ItemArray[4];
            }
            try
            {
                if (SQLType.Equals("SQL"))
                {
                    myConnection.Open();
                    ret1 = myCommand.ExecuteNonQuery();
                }
                else if (SQLType.Equals("CE"))
                {
                    myConnCe.Open();
                    ret1 = myCommandCe.ExecuteNonQuery();
                }
                ret1 = 1;
            }
            catch (SqlException e)
            {
                MessageBox.Show(e.Message);
            }
            catch (SqlCeException e)
            {
                MessageBox.Show(e.Message);
            }
            catch (IOException e)
            {
                MessageBox.Show(e.ToString());
            }
            finally
            {
                if (SQLType.Equals("SQL"))
                {
                    myConnection.Close();
                }
                else if (SQLType.Equals("CE"))
                {
                    myConnCe.Close();
                }
            }
            return ret1;
        }

        /// <summary>
        /// Deletes one period's BSBal rows across all accounts; the period is passed as given, and
        /// 1 is returned whenever the statement ran.
        /// </summary>
        public int DeleteDataBSBal(String PeriodMonth)
        {
            SqlCommand myCommand = new SqlCommand();
            SqlCeCommand myCommandCe = new SqlCeCommand();
            int ret1 = 0;

            string strSQLCmd = "";
            strSQLCmd = "DELETE From BSBal Where PeriodMonth = @PeriodMonth ";
            if (SQLType.Equals("SQL"))
            {
                myCommand.CommandType = CommandType.Text;
                myCommand.Connection = myConnection;
                myCommand.CommandText = strSQLCmd;
                myCommand.Parameters.Add("@PeriodMonth", SqlDbType.NVarChar).Value = PeriodMonth;
            }
            else if (SQLType.Equals("CE"))
            {
                myCommandCe.CommandType = CommandType.Text;
                myCommandCe.Connection = myConnCe;
                myCommandCe.CommandText = strSQLCmd;
                myCommandCe.Parameters.Add("@PeriodMonth", SqlDbType.NVarChar).Value = PeriodMonth;
            }
            try
            {
                if (SQLType.Equals("SQL"))
                {
                    myConnection.Open();
                    ret1 = myCommand.ExecuteNonQuery();
                }
                else if (SQLType.Equals("CE"))
                {
                    myConnCe.Open();
                    ret1 = myCommandCe.ExecuteNonQuery();
                }
                ret1 = 1;
            }
            catch (SqlException e)
            {
                MessageBox.Show(e.Message);
            }
            catch (SqlCeException e)
            {
                MessageBox.Show(e.Message);
            }
            catch (IOException e)
            {
                MessageBox.Show(e.ToString());
            }
            finally
            {
                if (SQLType.Equals("SQL"))
                {
                    myConnection.Close();
                }
                else if (SQLType.Equals("CE"))
                {
                    myConnCe.Close();
                }
            }
            return ret1;
        }

        /// <summary>
        /// Deletes every BSBal row; returns 1 once the statement ran and 0 after a caught error.
        /// </summary>
        public int ZipBSBal()
        {
            SqlCommand myCommand = new SqlCommand();
            SqlCeCommand myCommandCe = new SqlCeCommand();
            int ret1 = 0;

            string strSQLCmd = "";
            strSQLCmd = "DELETE From BSBal ";
            if (SQLType.Equals("SQL"))
            {
                myCommand.CommandType = CommandType.Text;
                myCommand.Connection = myConnection;
                myCommand.CommandText = strSQLCmd;
            }
            else if (SQLType.Equals("CE"))
            {
                myCommandCe.CommandType = CommandType.Text;
                myCommandCe.Connection = myConnCe;
                myCommandCe.CommandText = strSQLCmd;
            }
            try
            {
                if (SQLType.Equals("SQL"))
                {
                    myConnection.Open();
                    ret1 = myCommand.ExecuteNonQuery();
                }
                else if (SQLType.Equals("CE"))
                {
                    myConnCe.Open();
                    ret1 = myCommandCe.ExecuteNonQuery();
                }
                ret1 = 1;
            }
            catch (SqlException e)
            {
                MessageBox.Show(e.Message);
            }
            catch (SqlCeException e)
            {
                MessageBox.Show(e.Message);
            }
            catch (IOException e)
            {
                MessageBox.Show(e.ToString());
            }
            finally
            {
                if (SQLType.Equals("SQL"))
                {
                    myConnection.Close();
                }
                else if (SQLType.Equals("CE"))
                {
                    myConnCe.Close();
                }
            }
            return ret1;
        }
    }
}
