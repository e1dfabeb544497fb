/*
 * Extends ListView to keep its focus rectangle hidden and to send raw list-view messages. On
 * selection change and on entering, it sends WM_CHANGEUISTATE with the hide-focus flag. It exposes
 * helpers that set a subitem's image through LVM_SETITEM and apply extended styles. LVITEM and the
 * message ids are chosen to match the platform's default character size.
 */
namespace ClipMe.WinForms.UI
{
    using System;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    public class ListViewEx : ListView
    {
        /// <summary>
        /// Pass as both mask and value to SetExtendedListViewStyle so subitems can show images.
        /// </summary>
        public const int                                         LVS_EX_SUBITEMIMAGES = 2;
        internal const  int                                      LVM_FIRST = 0x1000;
        /// <summary>
        /// The ANSI or the wide message, chosen to match how LVITEM's string is marshalled.
        /// </summary>
        internal static readonly int                             LVM_GETITEM = Marshal.SystemDefaultCharSize == 1 ? LVM_GETITEMA : LVM_GETITEMW;
        /// <summary>
        /// Picks the set-item message the same way LVM_GETITEM does.
        /// </summary>
        internal static readonly int                             LVM_SETITEM = Marshal.SystemDefaultCharSize == 1 ? LVM_SETITEMA : LVM_SETITEMW;
        internal const           int                             LVM_GETITEMA = (LVM_FIRST + 5);
        internal const           int                             LVM_GETITEMW = (LVM_FIRST + 75);
        internal const           int                             LVM_SETITEMA = (LVM_FIRST + 6);
        internal const           int                             LVM_SETITEMW = (LVM_FIRST + 76);
        internal const           int                             LVM_SETEXTENDEDLISTVIEWSTYLE = (LVM_FIRST + 54);
        /// <summary>
        /// With only this mask bit, the native control applies iImage and leaves the item's other
        /// fields alone.
        /// </summary>
        internal const           int                             LVIF_IMAGE = 0x2;
        private const            int                             WM_CHANGEUISTATE = 0x127;
        private const            int                             UIS_SET = 1;
        private const            int                             UISF_HIDEFOCUS = 0x1;


        /// <summary>
        /// Integer overload used for UI state changes and extended styles.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);

        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        internal static extern int SendMessage(IntPtr hwnd, int msg, IntPtr wParam, ref LVITEM lParam);


        /// <summary>
        /// Field order and sizes follow the native LVITEM; CharSet.Auto makes lpszText marshal in
        /// the same width as the chosen A or W message.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        internal struct LVITEM
        {
            internal   int    mask;
            internal   int    iItem;
            internal   int    subItem;
            internal   int    state;
            internal   int    stateMask;
            [MarshalAs(UnmanagedType.LPTStr)] internal string lpszText;
            internal                                   int    cchTextMax;
            internal                                   int    iImage;
            internal                                   IntPtr lParam;
            internal                                   int    iIndent;
        }


        /// <summary>
        /// Puts wLow in the low 16 bits and wHigh in the high 16 bits. Example: MakeLong(1, 1) is 1
        /// | 0x10000 = 0x10001.
        /// </summary>
        private int MakeLong(int wLow, int wHigh)
        {
            int    low     = IntLoWord(wLow);
            short  high    = IntLoWord(wHigh);
            return low | (0x10000 * high);
        }


        /// <summary>
        /// Masks with 0x7FFF, so only the low 15 bits survive; for example, 0x8001 becomes 1.
        /// </summary>
        private short IntLoWord(int word) => (short) (word & short.MaxValue);


        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            // wParam is 0x10001: UIS_SET in the low word, UISF_HIDEFOCUS in the high word. It is
            // resent after every selection change.
            SendMessage(Handle, WM_CHANGEUISTATE, MakeLong(UIS_SET, UISF_HIDEFOCUS), 0);
        }


        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            // Sent again whenever the control is entered, after the base handling.
            SendMessage(Handle, WM_CHANGEUISTATE, MakeLong(UIS_SET, UISF_HIDEFOCUS), 0);
        }


        /// <summary>
        /// Sets the image of one cell by row and subitem index. The image appears in subitems only
        /// once LVS_EX_SUBITEMIMAGES is on.
        /// </summary>
        public void ChangeColumnTypeToImage(int rowIndex, int subItemIndex, int imageIndex)
        {
            LVITEM lvi = new LVITEM
                         {
                             iItem    = rowIndex,
                             subItem  = subItemIndex,
                             iImage   = imageIndex, // index of the image list
                             mask     = LVIF_IMAGE,
                             iIndent = 2
                         };

            // The return value is ignored, so an out-of-range row or subitem passes silently.
            SendMessage(Handle, LVM_SETITEM, IntPtr.Zero, ref lvi);
        }


        /// <summary>
        /// wParam selects which extended styles change and lParam gives their new values; for
        /// example, (LVS_EX_SUBITEMIMAGES, LVS_EX_SUBITEMIMAGES) turns subitem images on.
        /// </summary>
        public void SetExtendedListViewStyle(int wParam, int lParam)
        {
            SendMessage(Handle, LVM_SETEXTENDEDLISTVIEWSTYLE, wParam, lParam);
        }
    }
}
