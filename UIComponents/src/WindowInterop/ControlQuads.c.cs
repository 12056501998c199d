using System;
using System.Runtime.InteropServices;

namespace WindowInterop
{
    using i = Int32;
    using pL = System.IntPtr;
    using s = String;
    internal partial class NativeMethods
    {
        /// <summary>
        /// Left at its default value, this is the zero handle that native calls read as no window.
        /// </summary>
        public static readonly pL NullHandle;

        /// <summary>
        /// A handle with the value 1, kept apart from the zero handle for calls that tell those two
        /// values apart.
        /// </summary>
        public static readonly pL OneHandle = new pL(1);

        [DllImport("user32.dll")]
        public static extern bool GetComboBoxInfo(pL hWnd, ref ComboBoxInfo pcbi);

        [DllImport("user32.dll")]
        public static extern int GetWindowRect(pL hWnd, ref NativeRect lpRect);

        /// <summary>
        /// Every BeginPaint must be paired with EndPaint on the same window and the same
        /// PaintStruct, or the update region stays invalid.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern pL BeginPaint(pL hwnd, ref PaintStruct lpPaint);

        [DllImport("user32.dll")]
        public static extern bool EndPaint(pL hWnd, ref PaintStruct lpPaint);

        [DllImport("User32.dll")]
        public static extern i SendMessage(pL hWnd, i Msg, i wParam, i lParam);

        /// <summary>
        /// These overloads differ only in how lParam is marshaled, and the native side writes back
        /// through the ref argument.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern pL SendMessage(pL hWnd, i Msg, i wParam, ref NativeListViewItem lParam);

        [DllImport("user32.dll")]
        public static extern pL SendMessage(pL hWnd, i Msg, i wParam, ref NativeRect lParam);

        [DllImport("user32.dll", CharSet = CharSet.Auto, ExactSpelling = true)]
        public static extern bool GetClientRect(pL hWnd, ref NativeRect lpRect);

        [DllImport("user32.dll", CharSet = CharSet.Auto, ExactSpelling = true)]
        public static extern bool AdjustWindowRectEx(ref NativeRect lpRect, i dwStyle, bool bMenu, i dwExStyle);

        /// <summary>
        /// A DC from GetDC or GetWindowDC must be handed back through ReleaseDC with the same
        /// window handle.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern pL GetDC(pL hWnd);

        [DllImport("user32.dll", CharSet = CharSet.Ansi, SetLastError = true, ExactSpelling = true)]
        public static extern pL GetWindowDC(pL hWnd);

        /// <summary>
        /// The ReleaseDC function releases a device context (DC), freeing it for use by other
        /// applications. The effect of the ReleaseDC function depends on the type of DC. It frees
        /// only common and window DCs. It has no effect on class or private DCs.
        /// </summary>
        /// <param name="hWnd">Handle to the window whose DC is to be released.</param>
        /// <param name="hDC">Handle to the DC to be released.</param>
        /// <returns>
        /// The return value indicates whether the DC was released. If the DC was released, the return
        /// value is 1. If the DC was not released, the return value is zero.
        /// </returns>
        [DllImport("user32.dll")]
        public static extern i ReleaseDC(pL hWnd, pL hDC);

        [DllImport("user32.dll")]
        public static extern i OffsetRect(ref NativeRect lpRect, i x, i y);

        [DllImport("user32.dll")]
        public static extern bool ValidateRect(pL hWnd, ref NativeRect lpRect);

        /// <summary>
        /// The returned icon belongs to the caller and must be freed with DestroyIcon.
        /// </summary>
        [DllImport("comctl32.dll", SetLastError = true)]
        public static extern pL ImageList_GetIcon(pL himl, i i, i flags);

        [DllImport("comctl32.dll", SetLastError = true)]
        public static extern bool ImageList_DrawEx(pL himl, i i, pL hdcDst, i x, i y, i dx, i dy, uint rgbBk, uint rgbFg, i fStyle);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool DestroyIcon(pL hIcon);

        /// <summary>
        /// The field order Left, Top, Right, Bottom must match the Win32 RECT layout because this
        /// struct is passed by reference to native calls.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct NativeRect
        {
            public i Left;
            public i Top;
            public i Right;
            public i Bottom;

            /// <summary>
            /// Arguments are taken in Win32 RECT order, which is left, top, right and bottom, not
            /// x, y, width and height.
            /// </summary>
            public NativeRect(i e, i g, i m, i o)
            {
                Left = e;
                Top = g;
                Right = m;
                Bottom = o;
            }

            public NativeRect(System.Drawing.Rectangle e)
            {
                Left = e.Left;
                Top = e.Top;
                Right = e.Right;
                Bottom = e.Bottom;
            }

            public System.Drawing.Rectangle ToRectangle()
            {
                // Converts from edge form to origin plus size, for example Left 10, Top 20, Right
                // 110, Bottom 70 gives a Rectangle of 10, 20, 100, 50.
                return new System.Drawing.Rectangle(Left, Top, Right - Left, Bottom - Top);
            }

            public System.Drawing.Size Size
            {
                // Width and height come out negative if Right is less than Left or Bottom is less
                // than Top, because no normalizing is done.
                get { return new System.Drawing.Size(Right - Left, Bottom - Top); }
            }

            /// <summary>
            /// Builds edges from origin plus size, for example 10, 20, 100, 50 gives Right 110 and
            /// Bottom 70, and the additions can overflow Int32 with large inputs.
            /// </summary>
            public static NativeRect FromXYWH(i e, i g, i m, i o)
            {
                return new NativeRect(e, g, e + m, g + o);
            }

            public static NativeRect FromRectangle(System.Drawing.Rectangle e)
            {
                return new NativeRect(e.Left, e.Top, e.Right, e.Bottom);
            }
        }

        /// <summary>
        /// Fields are laid out in declaration order to match what the native list view expects in
        /// lParam, so reordering or removing one shifts every later field.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct NativeListViewItem
        {
            public i Mask;

            public i ItemIndex;

            /// <summary>
            /// Text is marshaled as a string pointer, so the native side reads it but cannot write
            /// back into it.
            /// </summary>
            public s Text;

            public pL TextHandle;

            public i SubItem;

            public i State;

            public pL ParamHandle;

            public i ImageIndex;

            public i Param;

            public uint Flags;

            public pL ExtraHandle;
        }

        /// <summary>
        /// Size must be set to the marshaled size of this struct before calling GetComboBoxInfo,
        /// and the field order must stay as declared because the native side fills it by position.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct ComboBoxInfo
        {
            /// <summary>System.Int32->DWORD->unsigned int</summary>
            public i Size;

            /// <summary>RECT</summary>
            public NativeRect ItemRect;

            /// <summary>RECT</summary>
            public NativeRect ButtonRect;

            ///STATE_SYSTEM_->DWORD->unsigned int
            public ComboBoxButton ButtonState;

            /// <summary>HWND</summary>
            public pL ComboHandle;

            /// <summary>HWND</summary>
            public pL ItemHandle;

            /// <summary>HWND</summary>
            public pL ListHandle;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct PaintStruct
        {
            /// <summary>
            /// HDC->HDC__*
            /// <para>
            /// Pointer to the display device context to be used for painting.
            /// </para>
            /// </summary>
            public pL DeviceContext;

            /// <summary>
            /// BOOL->int
            /// <para>
            /// Indicates whether the background must be erased. This value is nonzero if
            /// the application should erase the background. The application is responsible
            /// for erasing the background if a window class is created without a background
            /// brush. For more information, see the hbrBackground member of the WNDCLASS
            /// structure. If the fErase member is zero, the application should not erase
            /// the background.
            /// </para>
            /// </summary>
            public i EraseBackground;

            /// <summary>
            /// It specifies a RECT structure that specifies the upper left and lower right
            /// corners of the rectangle in which the painting is requested.
            /// </summary>
            public NativeRect PaintRect;

            /// <summary>BOOL->int</summary>
            public i Restore;

            /// <summary>BOOL->int</summary>
            public i IncUpdate;

            /// <summary>BOOL->int</summary>
            public i Reserved1;

            /// <summary>BOOL->int</summary>
            public i Reserved2;

            /// <summary>int</summary>
            public i Reserved3;

            /// <summary>int</summary>
            public i Reserved4;

            /// <summary>int</summary>
            public i Reserved5;
            /// <summary>
            /// Reserved6 to Reserved8 fill out the 32-byte reserved block that ends PAINTSTRUCT, so
            /// the struct size the native call writes into matches this layout.
            /// </summary>
            public i Reserved6;
            public i Reserved7;
            public i Reserved8;
        }
    }
}
