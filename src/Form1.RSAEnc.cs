/*
 * Imports RSAData from RSAEnc.dll. Form1 passes the key length in bits and reads the result back
 * from pbData after a zero return.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
namespace WindowsApplication1
{
    public partial class Form1 : Form
    {
        [DllImport("RSAEnc.dll", EntryPoint = "RSAData")]
        public static extern uint RSAData(byte[] pbPubKey, UInt32 ulPubKeyLen, byte[] pbData, UInt32 ulDataLen);
    }
}
