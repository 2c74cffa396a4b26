/*
 * Builds and decodes registration codes tied to this machine. GetSerial reads a hardware serial
 * through WMI or the Win32 volume API. GetCntrlNum turns that serial plus today's date into a
 * control code, and GetRegistrationKey decodes a control code and builds a registration key from
 * it. Every code is a bit string written five bits per character through codes and read back
 * through keyCodes, and all mixing is XOR done on '0'/'1' characters. GetOriginal and
 * GetOriginalFromReg fill the shared fields that the properties, CheckRegistration and
 * CheckRegistrationDate read, so a decode must run first.
 */
using System;
using System.Management;
using System.Text;
using System.Collections;
using System.Runtime.InteropServices;

namespace Zalnodor.Interest.Registration
{
    public class Registration
    {
        /// <summary>
        /// These three fields are set only by GetOriginal or GetOriginalFromReg and stay null until
        /// one of them runs.
        /// </summary>
        private string _dateregistered;
        private string _regmethod;
        private string _clientcode;
        /// <summary>
        /// GetOriginal sets StartRegDate and GetOriginalFromReg sets EndRegTime, and
        /// CheckRegistrationDate compares the two.
        /// </summary>
        public string StartRegDate;
        public string EndRegTime;

        /// <summary>
        /// Win32 volume query used when the WMI lookup of the Windows drive throws. Only the serial
        /// number output is read afterwards.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        static extern bool GetVolumeInformation(
            string Volume, StringBuilder VolumeName, uint VolumeNameSize,
            out uint SerialNumber, out uint SerialNumberLength,
            out uint flags, StringBuilder fs , uint fs_size);            

        /// <summary>
        /// Read-only views of the decoded registration date, method and client key.
        /// </summary>
        public string DatumRegistracije
        {
            get{return _dateregistered;}
        }

        public string MetodRegistracije
        {
            get{return _regmethod;}
        }

        public string KlijentskiKljuc
        {
            get{return _clientcode;}
        }

        /// <summary>
        /// codes maps every one of the 32 five-bit strings to a character, and keyCodes maps back.
        /// The two tables must stay exact inverses, or a decoded code will not match what was
        /// encoded.
        /// </summary>
        Hashtable codes = new Hashtable();
        Hashtable keyCodes = new Hashtable();

        /// <summary>
        /// Hashtable.Add throws on a duplicate key, so a repeated entry in either table makes the
        /// constructor fail.
        /// </summary>
        public Registration()
        {
            codes.Add("00000", 'X');
            codes.Add("00001", 'B');
            codes.Add("00010", 'C');
            codes.Add("00011", 'D');
            codes.Add("00100", 'E');
            codes.Add("00101", 'T');
            codes.Add("00110", 'V');
            codes.Add("00111", 'G');
            codes.Add("01000", 'A');
            codes.Add("01001", 'I');
            codes.Add("01010", 'J');
            codes.Add("01011", 'K');
            codes.Add("01100", 'L');
            codes.Add("01101", 'M');
            codes.Add("01110", 'N');
            codes.Add("01111", 'R');
            codes.Add("11000", 'Q');
            codes.Add("10000", 'W');
            codes.Add("10001", 'F');
            codes.Add("10010", 'Z');
            codes.Add("10011", 'U');
            codes.Add("10100", 'P');
            codes.Add("10101", 'S');
            codes.Add("10110", 'H');
            codes.Add("10111", 'Y');
            codes.Add("11001", '1');
            codes.Add("11010", '2');
            codes.Add("11011", '3');
            codes.Add("11100", '4');
            codes.Add("11101", '5');
            codes.Add("11110", '6');
            codes.Add("11111", '7');

            keyCodes.Add('X', "00000");
            keyCodes.Add('B', "00001");
            keyCodes.Add('C', "00010");
            keyCodes.Add('D', "00011");
            keyCodes.Add('E', "00100");
            keyCodes.Add('T', "00101");
            keyCodes.Add('V', "00110");
            keyCodes.Add('G', "00111");
            keyCodes.Add('A', "01000");
            keyCodes.Add('I', "01001");
            keyCodes.Add('J', "01010");
            keyCodes.Add('K', "01011");
            keyCodes.Add('L', "01100");
            keyCodes.Add('M', "01101");
            keyCodes.Add('N', "01110");
            keyCodes.Add('R', "01111");
            keyCodes.Add('Q', "11000");
            keyCodes.Add('W', "10000");
            keyCodes.Add('F', "10001");
            keyCodes.Add('Z', "10010");
            keyCodes.Add('U', "10011");
            keyCodes.Add('P', "10100");
            keyCodes.Add('S', "10101");
            keyCodes.Add('H', "10110");
            keyCodes.Add('Y', "10111");
            keyCodes.Add('1', "11001");
            keyCodes.Add('2', "11010");
            keyCodes.Add('3', "11011");
            keyCodes.Add('4', "11100");
            keyCodes.Add('5', "11101");
            keyCodes.Add('6', "11110");
            keyCodes.Add('7', "11111");
        }

        /// <summary>
        /// Returns a machine identifier string. On the Windows 5.1 route it returns the Windows
        /// drive's volume serial as read. Otherwise it takes the first disk's serial, falls back to
        /// the first processor id when that is empty or shorter than eight characters, and trims a
        /// result of eight or more to its last eight characters. It can return an empty string,
        /// which GetCntrlNum treats as having no serial.
        /// </summary>
        public string GetSerial()
        {
            ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_DiskDrive");
            string drive = "";
            uint serNum, serNumLength, flags;
            StringBuilder volname = new StringBuilder(256);
            StringBuilder fsname = new StringBuilder(256);
            
            bool cool = false;


            try
            {
                OperatingSystem os = Environment.OSVersion;
                // Win32NT with major 5 and minor 1 takes the logical-disk route; every other
                // version goes through Win32_DiskDrive below.
                if (os.Platform == PlatformID.Win32NT && os.Version.Major == 5 && os.Version.Minor == 1)
                {
                    // The first letter of WINDIR is the system drive letter. For example, C gives
                    // the WMI path win32_logicaldisk.deviceid="C:".
                    string win_drive = Environment.GetEnvironmentVariable("WINDIR").Substring(0, 1);
                    try
                    {
                        ManagementObject disk = new ManagementObject(@"win32_logicaldisk.deviceid=""" + win_drive + @":""");

                        if (disk["VolumeSerialNumber"] == null)
                        {
                            drive = "";
                        }
                        else
                        {
                            drive = disk["VolumeSerialNumber"].ToString();
                        }
                        // This branch returns before the eight-character trimming applied further
                        // down.
                        return drive;
                    }
                    catch (Exception e)
                    {                       
                        // The fallback reads the second entry of GetLogicalDrives and returns its
                        // serial as a decimal number string.
                        cool = GetVolumeInformation(Environment.GetLogicalDrives()[1], volname, (uint)volname.Capacity - 1, out serNum, out serNumLength, out flags, fsname, (uint)fsname.Capacity - 1);
                        return drive = serNum.ToString();
                    }
                }

                // Only the first disk is examined, since both branches break. A null SerialNumber
                // makes identifier query the class again and take the first instance whose value
                // can be read.
                foreach (ManagementObject wmi_HD in searcher.Get())
                {
                    if (wmi_HD["SerialNumber"] == null)
                    {
                        drive = identifier("Win32_DiskDrive", "SerialNumber");
                        break;
                    }
                    else
                    {
                        drive = wmi_HD["SerialNumber"].ToString();
                        break;
                    }
                }

                // Serials shorter than eight characters fall back to the processor id, which is
                // used as is even if it is also shorter.
                if (String.IsNullOrEmpty(drive) || drive.Length < 8) drive = identifier("Win32_Processor", "ProcessorId");
                if (drive.Length >= 8)
                {
                    // Spaces and NUL characters are trimmed from both ends, then only the last
                    // eight characters are kept. For example, " WD-12AB34CD" becomes "12AB34CD".
                    drive = drive.Trim(new char[] { ' ', Convert.ToChar(0) });
                    drive = drive.Substring(drive.Length - 8, 8);
                }

                return drive;            
            }
            catch (Exception e)
            {
                // Where WMI can't be queried at all, the serial stays empty and so does the control key.
                try { if (String.IsNullOrEmpty(drive)) drive = identifier("Win32_Processor", "ProcessorId"); } catch { }
                return drive;               
            }
        }

        /// <summary>
        /// Returns the given property of the first instance of a WMI class whose value can be read,
        /// or an empty string if none can. A null property throws inside the try on ToString, so
        /// that instance is skipped.
        /// </summary>
        private static string identifier(string wmiClass, string wmiProperty)
        {
            string result = "";
            ManagementClass mc = new ManagementClass(wmiClass);
            ManagementObjectCollection moc = mc.GetInstances();
            foreach (ManagementObject mo in moc)
            {
                if (result == "")
                {
                    try
                    {
                        result = mo[wmiProperty].ToString();
                        break;
                    }
                    catch
                    {
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Builds the control code from 100 bits. They are a four-bit prefix, today's date as 32
        /// bits, and the serial's 64 bits with their first 32 XORed with the date. The bits are
        /// then written as 20 characters.
        /// </summary>
        public string GetCntrlNum()
        {
            string serial = GetSerial();
            // An empty serial yields an empty control code.
            if (serial.Length == 0) return "";
             
            string safetyStr, binaryStr, binaryKey;
            
            string safety = serial.Length > 0 ? "0001" : "0010";

            serial = serial.Trim(new char[] { ' ', Convert.ToChar(0) });
            // Keeps the last eight characters, so the binary form below is 64 bits, eight per
            // character.
            serial = serial.Substring(serial.Length - 8, 8);

            binaryStr = GetBinaryString(serial);

            binaryKey = GetKey();

            // Bit layout: 0-3 prefix, 4-35 date, 36-67 serial bits XORed with the date, 68-99
            // serial bits unchanged.
            safetyStr = safety + binaryKey + Calculate(binaryKey, binaryStr);

            // GetKey(string) emits one character per five bits, so 100 bits become 20 characters.
            string ascii = GetKey(safetyStr);
            
            return ascii;
        }

        /// <summary>
        /// Returns the machine serial after trimming spaces and NULs and keeping its last eight
        /// characters.
        /// </summary>
        public string HDDUnique()
        {
            string serial = GetSerial();
            serial = serial.Trim(new char[] { ' ', Convert.ToChar(0) });
            serial = serial.Substring(serial.Length - 8, 8);
            return serial;
        }

        /// <summary>
        /// Decodes a control code, then builds the registration key from '11', the two method bits,
        /// the registration date as 32 bits, and the client key's 64 bits mixed with that date by
        /// CalculateReg. The 100 bits are then written as 20 characters.
        /// </summary>
        public string GetRegistrationKey(string cntrlkey)
        {
            // Called for its side effects: it sets MetodRegistracije, DatumRegistracije and
            // KlijentskiKljuc, which the next lines read.
            GetOriginal(cntrlkey);                
            string serialAscii = GetBinaryString(KlijentskiKljuc);


            string regDate = DatumRegistracije;


            // regDate holds eight digits in day, month, year order, and GetSimpleKey turns each
            // digit pair into one byte, giving 32 bits.
            string safetyStr = "11" + MetodRegistracije + GetSimpleKey(regDate) + CalculateReg(GetSimpleKey(regDate), GetBinaryString(KlijentskiKljuc));

            Console.WriteLine(safetyStr);

            return GetKey(safetyStr);
        }

        /// <summary>
        /// Reverses GetCntrlNum. Each character is mapped back to five bits. The date bits are
        /// XORed onto the serial bits again, which restores them because x XOR k XOR k equals x.
        /// The date and the eight serial characters are then read out, and the method, date and
        /// client key are stored.
        /// </summary>
        public string GetOriginal(string ascii)
        {
            string origString, safetyStr, dateString, dateString2, orgKey , clientKey;
            string dateAscii = "";

            safetyStr = "";
            dateString = "";
            dateString2 = "";
            dateAscii = "";
            orgKey = "";
            clientKey = "";

            // A character missing from keyCodes yields null, which concatenates as nothing and
            // shifts every later bit.
            foreach (char c in ascii)
            {
                safetyStr = safetyStr + keyCodes[c];
            }

            origString = safetyStr;
            safetyStr = safetyStr.Substring(0, 4);

            // The last two of the four prefix bits carry the registration method.
            _regmethod = safetyStr.Substring(2, 2);

            orgKey = origString.Substring(4, 32);
            // Applies the same 32 date bits to the serial half a second time, restoring the
            // serial's original bits.
            origString = safetyStr + orgKey + Calculate(orgKey, origString.Substring(36, 64));

            for (int i = 0; i < 4; ++i)
            {
                // Each date byte prints as two digits. Because GetKey stored the pairs as day,
                // century, year within century, and month, this yields DD YYYY MM.
                dateString2 += Convert.ToInt32(origString.Substring(4 + i * 8, 8), 2).ToString("D2");
            }

            // Reorders DD YYYY MM into DD MM YYYY.
            StartRegDate = dateString2.Substring(0, 2) + dateString2.Substring(6, 2) + dateString2.Substring(2, 4);
            _dateregistered = dateString2.Substring(0, 2) + dateString2.Substring(6, 2) + dateString2.Substring(2, 4);

            for (int i = 0; i < 8; ++i)
            {
                // Each serial byte is appended as unpadded decimal text. The next loop reads it
                // back two digits at a time, which holds for byte values 10 to 99, such as ASCII
                // digits and capital letters.
                dateAscii += Convert.ToInt32(origString.Substring(36 + i * 8, 8), 2).ToString() ;
                int d = Convert.ToInt32(origString.Substring(36 + i * 8, 8), 2);
            }

            for (int i = 0; i < 8; ++i)
            {
                // Turns each two-digit value back into its character, rebuilding the
                // eight-character serial that GetCntrlNum encoded.
                clientKey += Convert.ToChar(int.Parse(dateAscii.Substring(i * 2, 2), System.Globalization.NumberStyles.Integer)).ToString();
            }

            _clientcode = clientKey;

            return clientKey;
        }

        /// <summary>
        /// Reverses GetRegistrationKey. It decodes the 100 bits and peels off CalculateReg's two
        /// XOR stages in reverse order. It then stores the method, the date and the client key.
        /// </summary>
        public string GetOriginalFromReg(string ascii)
        {
            string origString, safetyStr, dateString, dateString2, orgKey, clientKey;
            string dateAscii = "";

            safetyStr = "";
            dateString = "";
            dateString2 = "";
            dateAscii = "";
            orgKey = "";
            clientKey = "";

            foreach (char c in ascii)
            {
                safetyStr += keyCodes[c].ToString();
            }

            origString = safetyStr;
            safetyStr = safetyStr.Substring(2, 2);           

            _regmethod = safetyStr;

            // Bits 36-67 hold the first XOR stage, the date XORed with the key's first half.
            orgKey = origString.Substring(36, 32);


            Console.WriteLine(origString);
            // XORing the two stored halves together recovers the client key's second half, which
            // goes into bits 68-99.
            origString = origString.Substring(0, 4) + origString.Substring(4, 64) + CalculateKeyPair(orgKey, origString.Substring(68, 32));
            orgKey = origString.Substring(4, 32);
            // XORing the date with bits 36-67 recovers the client key's first half, so the string
            // becomes prefix, date, key.
            origString = origString.Substring(0, 36) + CalculateKeyPair(orgKey, origString.Substring(36, 32)) + origString.Substring(68, 32);
            
            // Generate real date
            for (int i = 0; i < 4; ++i)
            {
                // The date was stored already in day, month, year order, so the pairs are used
                // without reordering.
                dateString2 += Convert.ToInt32(origString.Substring(4 + i * 8, 8), 2).ToString("D2");
            }
            _dateregistered = dateString2;
            for (int i = 0; i < 8; ++i)
            {
                // The "0#" format pads values below 10 to two digits, so the two-digit read below
                // lines up for byte values up to 99.
                dateAscii += Convert.ToInt32(origString.Substring(36 + i * 8, 8), 2).ToString("0#");
                int d = Convert.ToInt32(origString.Substring(36 + i * 8, 8), 2);
            }

            for (int i = 0; i < 8; ++i)
            {
                clientKey = clientKey + Convert.ToChar(int.Parse(dateAscii.Substring(i * 2, 2), System.Globalization.NumberStyles.Integer));
            }
            // The date from the registration key goes to EndRegTime, for comparison with
            // StartRegDate from GetOriginal.
            EndRegTime = dateString2;
            _clientcode = clientKey;

            return clientKey;
        }

        /// <summary>
        /// True when the current machine serial equals the client key from the last decode, so
        /// GetOriginal or GetOriginalFromReg must run first. Before that, KlijentskiKljuc is null
        /// and the comparison is false.
        /// </summary>
        public bool CheckRegistration(string savedKey)
        {
            string serial = GetSerial();

            return serial == KlijentskiKljuc;
        }

        /// <summary>
        /// StartRegDate and EndRegTime are set only by GetOriginal and GetOriginalFromReg
        /// respectively, so both should have run before this comparison.
        /// </summary>
        public bool CheckRegistrationDate()
        {            
            return StartRegDate == EndRegTime;
        }

        #region Hash Algorithms

        /// <summary>
        /// Today's date as 32 bits. The text day (two digits), year (four) and month (two) is split
        /// into four two-digit pairs of one byte each.
        /// </summary>
        private string GetKey()
        {
            string day;
            string binaryKey = "";

            DateTime now = DateTime.Today;
            day = now.Day.ToString("D2");
            day += now.Year.ToString();
            day += now.Month.ToString("D2");
           
            for (int i = 0; i < 4; ++i)
            {
                binaryKey = binaryKey + ToBinary(int.Parse(day.Substring(i * 2, 2), System.Globalization.NumberStyles.Integer));
            }
            return binaryKey;
        }

        /// <summary>
        /// Same pairing as GetKey, but for a given string of at least eight digits. Each pair from
        /// 00 to 99 fits in one byte.
        /// </summary>
        private string GetSimpleKey(string basekey)
        {
            string binaryKey = "";
            for (int i = 0; i < 4; ++i)
            {
                binaryKey = binaryKey + ToBinary(int.Parse(basekey.Substring(i * 2, 2), System.Globalization.NumberStyles.Integer));
            }           

            return binaryKey;
        }

        /// <summary>
        /// Binary text of a number, padded with leading zeros to eight digits; for example, 5 gives
        /// 00000101. Zero or a negative value gives 00000000, and values over 255 come out longer
        /// than eight digits.
        /// </summary>
        private string ToBinary(int Decimal)
        {
            Int32 BinaryHolder;

            char[] BinaryArray;

            string BinaryResult = "";

            while (Decimal > 0)
            {
                BinaryHolder = (Decimal % 2);
                BinaryResult = BinaryResult + BinaryHolder;
                Decimal = Decimal / 2;
            }
            BinaryArray = BinaryResult.ToCharArray();
            Array.Reverse(BinaryArray);
            BinaryResult = new string(BinaryArray);
            var len = BinaryResult.Length;
            if (len < 8)
            {
                for (int i = 1; i <= 8 - len; ++i)
                    BinaryResult = '0' + BinaryResult;
            }
            return BinaryResult;
        }

        /// <summary>
        /// Concatenates the eight-bit form of each character's code, so eight characters below 256
        /// make 64 bits.
        /// </summary>
        private string GetBinaryString(string cntkey)
        {
            string binkey = "";
            foreach (char c in cntkey)
            {
                binkey = binkey + ToBinary(Convert.ToInt32(c));
            }
            return binkey;
        }

        /// <summary>
        /// Reads five bits at a time and appends each group's decimal value; for example, 00011
        /// appends 3. Bits beyond the last full group of five are dropped.
        /// </summary>
        private string GetBinToAscii(string bin)
        {
            string asciistr = "";

            int len = bin.Length;
            for (int i = 0; i < (len) / 5; ++i)
            {
                asciistr = asciistr + Convert.ToInt32(bin.Substring(i * 5, 5) ,2).ToString();
            }

            return asciistr;
        }

        /// <summary>
        /// Turns each five-bit group into its character from codes. Bits beyond the last full group
        /// are ignored, so the 100-bit inputs used here give 20 characters.
        /// </summary>
        private string GetKey(string bin)
        {
            string cntrlnum = "";

            int len = bin.Length;
            for (int i = 0; i < (len) / 5; ++i)
            {
                cntrlnum = cntrlnum + codes[bin.Substring(i * 5, 5)].ToString();
            }

            return cntrlnum;
        }

        /// <summary>
        /// XORs the first key-length bits of org with key, since two '0'/'1' digits sum to exactly
        /// 1 when they differ. It then appends key-length bits of org starting at orgl - keyl. With
        /// a 32-bit key and a 64-bit org, that is 32 mixed bits followed by org's second half
        /// unchanged.
        /// </summary>
        private string Calculate(string key , string org)
        {
            string result = "";
            int keyl = key.Length;
            int orgl = org.Length;
            int dif = orgl - keyl;

            int key1, org1;
            
            for (int i = 0; i < keyl; ++i)
            {
                key1 = int.Parse(key.Substring(i, 1), System.Globalization.NumberStyles.Integer);
                org1 = int.Parse(org.Substring(i, 1), System.Globalization.NumberStyles.Integer);
                result = result + Convert.ToString(((key1 + org1) == 1 ? 1 : 0));
            }
            result = result + org.Substring(dif, orgl - dif);

            return result;
        }

        /// <summary>
        /// Two XOR stages. The first 32 output bits are key XOR org's first half, and the next 32
        /// are those bits XOR org's second half. For example, key bit 1 with org bits 0 and 1 gives
        /// 1, then 0. org must hold at least 32 plus key-length bits.
        /// </summary>
        private string CalculateReg(string key, string org)
        {
            string result = "";
            string initresult = "";
            int keyl = key.Length;
            int orgl = org.Length;
            int dif = orgl - keyl;

            int key1, org1;

            for (int i = 0; i < keyl; ++i)
            {
                key1 = int.Parse(key.Substring(i, 1), System.Globalization.NumberStyles.Integer);
                org1 = int.Parse(org.Substring(i, 1), System.Globalization.NumberStyles.Integer);
                result = result + Convert.ToString(((key1 + org1) == 1 ? 1 : 0));
            }

            initresult = result;
            for (int i = 0; i < keyl; ++i)
            {
                key1 = int.Parse(initresult.Substring(i, 1), System.Globalization.NumberStyles.Integer);
                org1 = int.Parse(org.Substring(i + 32, 1), System.Globalization.NumberStyles.Integer);
                result = result + Convert.ToString(((key1 + org1) == 1 ? 1 : 0));
            }

            return result;
        }

        /// <summary>
        /// Plain XOR of key with org's first key-length bits. GetOriginalFromReg uses it twice to
        /// undo CalculateReg's two stages.
        /// </summary>
        private string CalculateKeyPair(string key, string org)
        {
            string result = "";
            int keyl = key.Length;
            int orgl = org.Length;
            int dif = orgl - keyl;

            int key1, org1;

            for (int i = 0; i < keyl; ++i)
            {
                key1 = int.Parse(key.Substring(i, 1), System.Globalization.NumberStyles.Integer);
                org1 = int.Parse(org.Substring(i, 1), System.Globalization.NumberStyles.Integer);
                result = result + Convert.ToString(((key1 + org1) == 1 ? 1 : 0));
            }
            return result;
        }
        #endregion
    }
}
