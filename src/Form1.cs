/*
 * Runs a one-click sequence. button1_Click first encrypts a counting byte pattern with RSAData,
 * then enumerates, opens and logs in to an ET199 token and reads its reset reply. Each outcome is
 * written to richTextBox1 as hex. A nonzero status stops the sequence, and the token stays open
 * from ETOpen until ETClose.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Security.Cryptography;

namespace WindowsApplication1
{
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Appends two uppercase hex characters per byte for the first len bytes, so { 0x0A, 0xFF }
        /// with len 2 gives "0AFF". A len of 0 gives an empty string, and a len larger than the
        /// array throws IndexOutOfRangeException.
        /// </summary>
        unsafe public string byteToHexString(byte[] byTemp, Int32 len)
        {
            string ReStr = "";

            for (int i = 0; i < len; i++)
            {
                ReStr += byTemp[i].ToString("X2");
            }

            return ReStr;
        }

        unsafe private void button1_Click(object sender, EventArgs e)
        {
            uint bytesReturned = 0;
            uint n = 0;

            // 1024-bit public key modulus; supply the real key here
            byte[] pubkey = new byte[128];
            byte[] data = new byte[128];

            for (int i = 0; i < 128;i++)
                data[i]=(byte)i;

            // The second argument is the key size in bits: 128 bytes × 8 = 1024. On a zero result,
            // the success branch prints data as the output.
            long result = RSAData(pubkey, 128 * 8, data, 128);

            if (result != 0)
            {
                // Assigning SelectedText inserts at the caret, so successive messages accumulate
                // in the box instead of replacing it.
                richTextBox1.SelectedText = ("pubkey encrypt fail:" + result + "\r\n\r\n");
            }
            else
            {
                richTextBox1.SelectedText = "软件中使用公钥加密数据sucess:" + byteToHexString(data,128) + "\r\n\r\n";
            }

            // This first call passes no buffer and only learns the device count in n. Besides
            // zero, it also accepts status 0xF0000004.
            result = ETEnum(null,ref n);        //获取所有ET199设备
            if (result != 0xF0000004 && result != 0)
            {
                richTextBox1.SelectedText = "ETEnum 1 fail:" + result.ToString("X") + "\r\n\r\n";
                return;                
            }

            // Each device takes 56 bytes of context, so two devices need a 112-byte buffer.
            byte[] AllInfo = new byte[56 * n];
            result = ETEnum(AllInfo, ref n);
            if (result != 0)
            {
                richTextBox1.SelectedText =  "ETEnum 2 fail:" + result.ToString("X") + "\r\n\r\n";
                return;
            }

            result = ETOpen(AllInfo);
            if (result != 0)
            {
                richTextBox1.SelectedText = ("ETOpen:" + result.ToString("X") + "\r\n\r\n");
                return;
            }

            byte[] pin = Encoding.ASCII.GetBytes("YOUR_PIN");

            // The length argument must equal pin.Length, which is 8 bytes here.
            result = ETVerifyPin(AllInfo, pin, 8, 0);
            if (result != 0)
            {
                richTextBox1.SelectedText = ("ETVerifyPin:" + result.ToString("X") + "\r\n\r\n");
                // From here on the token is open, so each failure closes it before returning.
                ETClose(AllInfo);
                return;
            }

            byte[] ATR = new byte[16];
            // Control code 20 returns the reset reply into ATR; bytesReturned receives the byte
            // count, and only those bytes are printed.
            result = ETControl(AllInfo, 20, null, 0, ATR, 16, ref bytesReturned);
            if (result != 0)
            {
                richTextBox1.SelectedText = ("ETExecute:" + result.ToString("X") + "\r\n\r\n");
                ETClose(AllInfo);
                return;
            }
            richTextBox1.SelectedText = "ATR sucess:" + byteToHexString(ATR, (Int32)bytesReturned) + "\r\n\r\n";

            // Reached when every step succeeded; the failing steps after ETOpen close the token themselves.
            ETClose(AllInfo);

        }
    }
}
