/*
 * Declares the platform-invoke entry points of ET199_32.dll as static members of Form1, so the
 * form's handlers call the token functions directly. Each function takes the context buffer filled
 * by ETEnum as its first argument and returns a uint status, where zero means success. Counts that
 * the library writes back are passed as ref UInt32.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
namespace WindowsApplication1
{
    public partial class Form1 : Form
    {
        // Function Prototypes in ET199_32.dll
        [DllImport("ET199_32.dll", EntryPoint = "ETEnum")]
        public static extern uint ETEnum(byte[] pETContextList, ref UInt32 dwET199Count);
        [DllImport("ET199_32.dll", EntryPoint = "ETOpen")]
        public static extern uint ETOpen(byte[] pETContextList);
        [DllImport("ET199_32.dll", EntryPoint = "ETClose")]
        public static extern uint ETClose(byte[] pETContextList);
        /// <summary>
        /// Pin lengths are passed separately from the byte arrays, so each length argument must
        /// match the bytes actually supplied.
        /// </summary>
        [DllImport("ET199_32.dll", EntryPoint = "ETVerifyPin")]
        public static extern uint ETVerifyPin(byte[] pETContextList, byte[] pbPin, UInt32 dwPinLen, UInt32 dwPinType);
        [DllImport("ET199_32.dll", EntryPoint = "ETChangePin")]
        public static extern uint ETChangePin(byte[] pETContextList, byte[] pbOldPin, UInt32 dwOldPinLen, byte[] pbNewPin, UInt32 dwNewPinLen, UInt32 dwPinType, byte byPinTryCount);
        [DllImport("ET199_32.dll", EntryPoint = "ETExecute")]
        public static extern uint ETExecute(byte[] pETContextList, byte[] lpszFileID, byte[] pInBuffer, UInt32 dwInbufferSize, byte[] pOutBuffer, UInt32 dwOutBufferSize, ref UInt32 pdwBytesReturned);
        /// <summary>
        /// The caller allocates the output buffer and gives its size in dwOutBufferSize;
        /// pdwBytesReturned receives how many bytes were written into it.
        /// </summary>
        [DllImport("ET199_32.dll", EntryPoint = "ETControl")]
        public static extern uint ETControl(byte[] pETContextList, UInt32 dwCtlCode, byte[] pInBuffer, UInt32 dwInbufferSize, byte[] pOutBuffer, UInt32 dwOutBufferSize, ref UInt32 pdwBytesReturned);

    }
}
