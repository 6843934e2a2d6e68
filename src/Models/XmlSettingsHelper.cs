using System;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using Microsoft.Win32;


namespace WindowsFormsApplication5.Models
{

    public class XmlSettingsHelper
    {
        public string[,] DacMsgTxt = new string[21, 4];
        public string CrLf = "\r\n";

        /// <summary>
        /// Only the first matching node is returned. Only IOException is caught, so malformed XML
        /// or a bad XPath in pstrValueToRead reaches the caller.
        /// </summary>
        public string ReadValueFromXML(string xmlname, string pstrValueToRead)
        {
            try
            {
                System.Xml.XPath.XPathDocument doc;
                using (XmlReader xmlReader = XmlReader.Create(xmlname, new XmlReaderSettings { XmlResolver = null, DtdProcessing = DtdProcessing.Parse }))
                {
                    doc = new System.Xml.XPath.XPathDocument(xmlReader);
                }
                System.Xml.XPath.XPathNavigator nav;
                nav = doc.CreateNavigator();
                System.Xml.XPath.XPathExpression expr;
                expr = nav.Compile("/settings/" + pstrValueToRead);
                System.Xml.XPath.XPathNodeIterator it = nav.Select(expr);


                while (it.MoveNext())
                {
                    return it.Current.Value;
                }
                // if not exist Node of XML File, restore default values.
                reWriteXML(xmlname, pstrValueToRead);
                return string.Empty;
            }
            catch (IOException)
            {
                // if XML File can't be read, return with empty
                return string.Empty;
            }
        }   // end of XML reading function



        public bool WriteValueTOXML(string xmlname, string pstrValueToRead, string pstrValueToWrite)
        {
            try
            {
                // The reader is closed before doc.Save so the same file can be overwritten.
                XmlTextReader reader = new XmlTextReader(xmlname);
                reader.XmlResolver = null;
                XmlDocument doc = new XmlDocument();
                try { doc.Load(reader); }
                finally { reader.Close(); }

                // A setting missing from the file is added with the value written.
                XmlNode node = doc.DocumentElement.SelectSingleNode("/settings/" + pstrValueToRead);
                if (node == null) node = doc.DocumentElement.AppendChild(doc.CreateElement(pstrValueToRead));
                node.InnerText = pstrValueToWrite;
                doc.Save(xmlname);
                return true;
            }
            catch (IOException t)
            {
                MessageBox.Show(t.ToString());
                return false;
            }
        }   // end of XML writing function



        public static string charXor(string input)
        {   // xor encoder part 1
            //  'Sometime use when login password is encoded
            string key = "ENCRYPTED_PASSWORD";
            // input has to be at least 20 characters long
            // or the output will be wrong
            input = input.PadRight(20);
            StringBuilder result = new StringBuilder();
            // The loop starts at 1, so the output is one character shorter than the padded input:
            // a 5-character input padded to 20 gives 19 characters. Each input[i - 1] pairs with
            // key[i % key.Length], so the key is used one position ahead.
            for (int i = 1; i < input.Length; i++)
            {
                result.Append((char)(input[i - 1] ^ key[i % key.Length]));
            }
            string encriptado = result.ToString();
            // The code below is needed if encrypted string includes NULL characters.
            int Clen = encriptado.Length;    // some string including empty, get length
            // Trailing whitespace is left out of the high-bit flip and restored as plain spaces at
            // line 113, so the output length stays Clen.
            int tmplen = encriptado.Trim().Length;
            int tmpi = 0;

            string returnstr = "";
            char ch = ' ';
            for (tmpi = 0; tmpi <= tmplen - 1; tmpi++)
            {
                ch = encriptado.ToCharArray(tmpi, 1)[0];
                // This flips the high bit: 'A' (65) becomes 193, and 193 becomes 65 again.
                if (ch <= 127)
                {
                    returnstr = returnstr + Convert.ToChar(ch + 128);
                }
                else
                {
                    returnstr = returnstr + Convert.ToChar(ch - 128);
                }
            }
            string tstr = new string(' ', (Clen - tmplen));
            encriptado = returnstr + tstr;
            return encriptado;
        }

        public bool IsNumeric(String Expression)
        {
            // Variable to collect the Return value of the TryParse method.
            double retNum;

            // Define the out param variable. 
            // The TryParse method converts a string in a specified style and 
            // culture-specific format to its double-precision floating point number equivalent.
            // The TryParse method does not generate an exception if the conversion fails. 
            // If the conversion passes, True is returned. If it does not, False is returned.
            bool isNum = Double.TryParse(Expression,
                       NumberStyles.Any,
                       NumberFormatInfo.InvariantInfo,
                       out retNum);
            return isNum;
        }


        public bool CreateXML(string xmlname)
        {
            FileStream FStream = new FileStream(xmlname, FileMode.Create);
            XmlWriter Wtr = XmlWriter.Create(FStream);

            // Only "DDR.bk" gets a settings body. Any other name leaves an empty file that cannot
            // be parsed as XML.
            if (xmlname == "DDR.bk")
            {     /// Here create new XML with default values.

                Wtr.WriteStartDocument();
                Wtr.WriteStartElement("settings");
                Wtr.WriteElementString("lang", "1");
                Wtr.WriteElementString("ChartChkSel", "0");
                Wtr.WriteEndDocument();

            }
            Wtr.Flush();
            FStream.Close();
            return true;
        }


        public bool reWriteXML(string xmlname, string pstrValueToRead)
        {
            DacMsgTxt[1, 1] = "System Upgrade, Please Restart again !!!";
            DacMsgTxt[1, 2] = "系統更改, 請重新開始 !!!";
            DacMsgTxt[1, 3] = "系统更改，请重新开始 !!!";

            // The current lang, and ChartChkSel taken from alert.xml, are copied into DDR.bk
            // before DDR.bk replaces DDR.xml. The setting being restored is skipped, because
            // reading it again would recurse.
            if ((xmlname == "DDR.xml") && (!(pstrValueToRead == "lang")))
            {
                WriteValueTOXML("DDR.bk", "lang", ReadValueFromXML("DDR.xml", "lang"));

                if (!(pstrValueToRead == "ChartChkSel"))
                {
                    WriteValueTOXML("DDR.bk", "ChartChkSel", ReadValueFromXML("alert.xml", "ChartChkSel"));
                }
            }

            string vFile = "";
            if (xmlname == "DDR.xml")   //  DDR.xml
            {
                string oFile = "DDR.bk";
                vFile = "DDR.xml";
                File.Copy(oFile, vFile, true);
            }   // copy DDR.bk to DDR.xml
            else return false;   // only DDR.xml has a template to restore, so nothing asks for a restart


            // lang must be 1, 2 or 3 to pick a message column. Column 0 is never filled.
            int i = Convert.ToInt32(ReadValueFromXML("DDR.xml", "lang"));
            MessageBox.Show(DacMsgTxt[1, i], "DDR");

            // The process ends here, so the return below is never reached.
            System.Environment.Exit(System.Environment.ExitCode);

            return true;
        }



        public string Get45or451FromRegistry()
        {
            // The 32-bit registry view is read even in a 64-bit process.
            using (RegistryKey ndpKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32).OpenSubKey("SOFTWARE\\Microsoft\\NET Framework Setup\\NDP\\v4\\Full\\"))
            {
                // A missing Release value converts to 0 and falls through to the "not detected"
                // text. The checks run from the highest threshold down, so the first match is the
                // newest.
                int releaseKey = Convert.ToInt32(ndpKey.GetValue("Release"));
                if (releaseKey >= 393273)
                {
                    return "4.6 RC or later";
                }
                if ((releaseKey >= 379893))
                {
                    return "4.5.2 or later";
                }
                if ((releaseKey >= 378675))
                {
                    return "4.5.1 or later";
                }
                if ((releaseKey >= 378389))
                {
                    return "4.5 or later";
                }
                return "No 4.5 or later version detected";
            }
        }

        /// <summary>
        /// Characters taking two bytes in code page 950 count as two columns. For "ab中" with 6,
        /// dcount is 1, so the string is padded to 5 characters: 2 spaces plus 3 characters fill 6
        /// byte columns. A string already wider than the target is returned unchanged.
        /// </summary>
        public string PadLeftEx(string str, int totalByteCount)
        {
            Encoding coding = Encoding.GetEncoding(950);
            int dcount = 0;
            foreach (char ch in str.ToCharArray())
            {
                if (coding.GetByteCount(ch.ToString()) == 2)
                    dcount++;
            }
            return str.PadLeft(Math.Max(0, totalByteCount - dcount));
        }

        public string PadRightEx(string str, int totalByteCount)
        {
            Encoding coding = Encoding.GetEncoding(950);
            int dcount = 0;
            foreach (char ch in str.ToCharArray())
            {
                if (coding.GetByteCount(ch.ToString()) == 2)
                    dcount++;
            }
            return str.PadRight(Math.Max(0, totalByteCount - dcount));
        }

    }

}
