using System.IO;

namespace TalveVel
{
    /// <summary>
    /// Checks a licence file before FrmRegister hands it to the controller (Functions.Authorization);
    /// the controller itself accepts or refuses it.
    /// A .lic file holds 96 bytes: the PCB block, then the processor block, 48 bytes each. A block
    /// carries 12 licence bytes, each spread over four file bytes that hold two bits apiece, high
    /// bits first. The 12 licence bytes have the layout the controller reports at detection:
    /// bytes 0-7 name the controller, bytes 8-10 the expiry date (year - 2000, month, day) and byte
    /// 11 is the byte sum of bytes 0-10 minus one, the checksum rule of the serial frames.
    /// </summary>
    public class License
    {
        public static bool Parse_FileLicense(string FileName, ref byte[] Lic_PCB, ref byte[] Lic_Processor)
        {
            if (!File.Exists(FileName))
            {
                return false;
            }
            byte[] File_Bytes = File.ReadAllBytes(FileName);
            if (File_Bytes.Length != 96)
            {
                return false;
            }
            Lic_PCB = new byte[48];
            Lic_Processor = new byte[48];
            System.Array.Copy(File_Bytes, 0, Lic_PCB, 0, 48);
            System.Array.Copy(File_Bytes, 48, Lic_Processor, 0, 48);
            return true;
        }

        /// <summary>
        /// Gathers the 12 licence bytes of a 48-byte block: file bytes 4i to 4i+3 give two bits each
        /// to licence byte i.
        /// </summary>
        public static byte[] CompressLicFile_License(byte[] Lic_Block)
        {
            byte[] License_Bytes = new byte[12];
            for (int i = 0; i < 12; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    License_Bytes[i] = (byte)((License_Bytes[i] << 2) | (Lic_Block[4 * i + j] & 0x03));
                }
            }
            return License_Bytes;
        }

        public static bool Verify_License(byte[] License_Bytes)
        {
            if (License_Bytes == null || License_Bytes.Length != 12)
            {
                return false;
            }
            byte Sum = 0;
            for (int i = 0; i < 11; i++)
            {
                Sum += License_Bytes[i];
            }
            return (byte)(Sum - 1) == License_Bytes[11];
        }

        /// <summary>
        /// A licence counts only while it has days left.
        /// </summary>
        public static bool Verify_LicCnt(byte[] License_Bytes)
        {
            return FrmMain.Key(License_Bytes) > 0;
        }
    }
}
