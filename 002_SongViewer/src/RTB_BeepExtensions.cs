/*
 * Turns the beep that a RichTextBox plays when typing runs past its maximum length on or off. It
 * sends the control a window message that hands back a COM text-services object, then changes that
 * object's allow-beep property bit. Both public extensions only pass a flag to the shared helper,
 * which fetches the object, changes the bit and releases it on every call.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SongViewer
{
    public static class RTB_BeepExtensions
    {
        #region interop

        [Guid("8d33f740-cf58-11ce-a89d-00aa006cadc5"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
        private interface ITextServices
        {
            // Vtable slots preceding OnTxPropertyBitsChange; they are not called.
            [PreserveSig]
            int TxSendMessage(
                int msg,
                IntPtr wparam,
                IntPtr lparam,
                out IntPtr plresult);

            void TxDraw();
            void TxGetHScroll();
            void TxGetVScroll();
            void OnTxSetCursor();
            void TxQueryHitPoint();
            void OnTxInPlaceActivate();
            void OnTxInPlaceDeactivate();
            void OnTxUIActivate();
            void OnTxUIDeactivate();
            void TxGetText();
            void TxSetText();
            void TxGetCurTargetX();
            void TxGetBaseLinePos();
            void TxGetNaturalSize();
            void TxGetDropTarget();

            /// <summary>
            /// PreserveSig hands back the HRESULT as the int result instead of throwing when the
            /// call fails.
            /// </summary>
            [PreserveSig]
            int OnTxPropertyBitsChange(
                [MarshalAs(UnmanagedType.U4)]TXTBIT dwMask,
                int dwBits);
        }

        private enum TXTBIT : uint
        {
            /// <summary>
            /// The same value serves as the mask, and the bits argument sets its on or off state.
            /// </summary>
            ALLOWBEEP = 2048,
        }

        /// <summary>
        /// Declaring lParam as a ref interface lets the marshaller wrap the pointer that the
        /// control writes back as a managed object.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
        static extern IntPtr SendMessage(
            HandleRef hWnd,
            int msg,
            IntPtr wParam,
            ref ITextServices lParam);

        #endregion

        /// <summary>
        /// Enables playing a beep sound while typing when the maximum text length has been reached.
        /// </summary>
        public static void EnableBeep(this RichTextBox rtb)
        {
            SetBeepInternal(rtb, true);
        }

        /// <summary>
        /// Disables playing a beep sound while typing when the maximum text length has been reached.
        /// </summary>
        public static void DisableBeep(this RichTextBox rtb)
        {
            SetBeepInternal(rtb, false);
        }

        public static void SetBeepInternal(RichTextBox rtb, bool beepOn)
        {
            const int EM_GETOLEINTERFACE = 1084;

            ITextServices i = null;
            // Reading Handle creates the control's window if it does not exist yet.
            SendMessage(new HandleRef(rtb, rtb.Handle), EM_GETOLEINTERFACE, IntPtr.Zero, ref i);
            // The mask limits the change to ALLOWBEEP, so -1 (all bits set) turns the beep on and
            // 0 turns it off.
            i.OnTxPropertyBitsChange(TXTBIT.ALLOWBEEP, beepOn ? -1 : 0);

            // Drops the wrapper's COM reference now rather than at finalization.
            Marshal.ReleaseComObject(i);
        }

    }
}
