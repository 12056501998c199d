/*
 * Wraps Win32 GDI and user32 drawing calls so that one managed call works on desktop Windows and
 * on Windows CE. Most public wrappers check Environment.OSVersion.Platform on each call. They then
 * forward to one of two private P/Invoke declarations: one bound to coredll.dll for WinCE, the
 * other bound to gdi32.dll, user32.dll or Msimg32.dll. A few wrappers change their input on the
 * way: dotted pens become dashed on CE, fonts get NONANTIALIASED_QUALITY ORed in, bitmap sizes are
 * clamped to at least 1, and desktop compatible bitmaps become 24-bit DIB sections. Gradient
 * helpers fill TRIVERTEX arrays for GradientFill, and on CE Arc is emulated by tracing a Bresenham
 * circle and drawing the chosen slice with Polyline.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using SystemColor = System.Drawing.Color;

namespace WindowsAPI
{
    /// <summary>
    /// All members are static and the class keeps no fields, so calls share nothing but the DCs and
    /// GDI handles the caller passes in. Handles other than DCs travel as Int32: the value a Create
    /// or GetStockObject call returns is the same value later given to SelectObject, FillRect or
    /// DeleteObject.
    /// </summary>
    public class GDI
    {
        // gdi constant
        #region GDI 상수

        public const Int32 DC_BRUSH = 18;
        /// <summary>
        /// DC_BRUSH above and DC_PEN are GetStockObject indexes for the device-context brush and
        /// pen. Once one is selected, SetDCBrushColor or SetDCPenColor recolours it in place, so no
        /// new brush or pen has to be created and deleted for each colour.
        /// </summary>
        public const Int32 DC_PEN = 19;
        /// <summary>
        /// BLACK_PEN, BLACK_BRUSH, WHITE_BRUSH and the NULL_ values further down are also
        /// GetStockObject indexes. Stock objects belong to the system, so their handles are
        /// selected into a DC but are not passed to DeleteObject.
        /// </summary>
        public const Int32 BLACK_PEN = 7;
        public const Int32 BLACK_BRUSH = 4;
        public const Int32 WHITE_BRUSH = 0;
        public const Int32 PS_USERSTYLE = 7;
        public const Int32 BS_PATTERN = 3;
        /// <summary>
        /// DIB_PAL_COLORS and DIB_RGB_COLORS tell CreateDIBSection and SetDIBitsToDevice how to
        /// read a BITMAPINFO colour table: as palette indexes or as literal RGB entries.
        /// CreateCompatibleBitmap passes DIB_RGB_COLORS.
        /// </summary>
        public const Int32 DIB_PAL_COLORS = 1;
        /// <summary>
        /// VERTSIZE, VERTRES, HORZRES, HORZSIZE and LOGPIXELSX are GetDeviceCaps indexes. The SIZE
        /// pair reports the display in millimetres and the RES pair in pixels, so HORZRES /
        /// HORZSIZE gives pixels per millimetre: 1280 pixels over 320 mm is 4.
        /// </summary>
        public const Int32 VERTSIZE = 6;
        public const Int32 VERTRES = 10;
        public const Int32 HORZRES = 8;
        public const Int32 HORZSIZE = 4;
        /// <summary>
        /// PS_ENDCAP_ values are bit flags ORed with PS_GEOMETRIC and a base style. PS_ENDCAP_ROUND
        /// is 0, so a geometric pen gets round ends unless FLAT or SQUARE is added; for example,
        /// PS_GEOMETRIC | PS_ENDCAP_FLAT | PS_SOLID is 0x00010200.
        /// </summary>
        public const Int32 PS_ENDCAP_FLAT = 0x00000200;
        public const Int32 PS_ENDCAP_ROUND = 0x00000000;
        public const Int32 PS_ENDCAP_SQUARE = 0x00000100;
        public const Int32 PS_GEOMETRIC = 0x00010000;
        public const Int32 BS_SOLID = 0;
        /// <summary>
        /// R2_ values are mix modes for SetROP2. With R2_NOTXORPEN each pixel becomes NOT(dest XOR
        /// pen), and applying that twice gives back the original dest, so drawing the same shape a
        /// second time erases it.
        /// </summary>
        public const Int32 R2_NOTXORPEN = 10;	/* DPxn */
        public const Int32 R2_MASKPENNOT = 5;	/* PDna */
        /// <summary>
        /// NULL_BRUSH and NULL_PEN are stock objects that paint nothing: selecting NULL_BRUSH makes
        /// Rectangle or Ellipse draw only an outline, and NULL_PEN makes them draw only the fill.
        /// NULL is a plain zero for handle arguments.
        /// </summary>
        public const Int32 NULL_BRUSH = 5;
        public const Int32 NULL_PEN = 8;
        public const Int32 NULL = 0;
        public const Int32 PS_SOLID = 0;
        public const Int32 PS_DASH = 1;
        public const Int32 PS_DOT = 2;
        /// <summary>
        /// TRANSPARENT is the SetBkMode value that leaves the background behind text, hatches and
        /// styled lines unpainted instead of filling it with the SetBkColor colour.
        /// </summary>
        public const Int32 TRANSPARENT = 1;
        /// <summary>
        /// FW_ weights go into LOGFONT.lfWeight on a 0 to 1000 scale. FW_HEAVY and FW_BLACK share
        /// 900, so a weight read back cannot tell which name was used.
        /// </summary>
        public const Int32 FW_LIGHT = 300;	//300
        public const Int32 FW_NORMAL = 400;	//400
        public const Int32 FW_MEDIUM = 500;	//500
        public const Int32 FW_BOLD = 700;	//700
        public const Int32 FW_HEAVY = 900;	//900
        public const Int32 FW_BLACK = 900;	//900
        /// <summary>
        /// These values fill the remaining LOGFONT fields in the short CreateFont overload. All are
        /// 0 except FF_SWISS, which is 32 and so sets the family bits in the high nibble of
        /// lfPitchAndFamily while leaving the pitch bits at default.
        /// </summary>
        public const Int32 ANSI_CHARSET = 0;
        public const Int32 OUT_DEFAULT_PRECIS = 0;
        public const Int32 CLIP_DEFAULT_PRECIS = 0;
        public const Int32 DEFAULT_QUALITY = 0;
        public const Int32 DEFAULT_PITCH = 0;
        public const Int32 FF_SWISS = 32;
        /// <summary>
        /// DT_ flags for DrawText are combined with |. DT_LEFT and DT_TOP are 0, so they are the
        /// defaults and cannot be tested with &amp;. TextOut passes DT_SINGLELINE | DT_NOCLIP,
        /// which is 32 + 256 = 288.
        /// </summary>
        public const Int32 DT_LEFT = 0;
        public const Int32 DT_TOP = 0;
        public const Int32 DT_CENTER = 1;
        public const Int32 DT_RIGHT = 2;
        public const Int32 DT_VCENTER = 4;
        public const Int32 DT_BOTTOM = 8;
        public const Int32 DT_SINGLELINE = 32;
        public const Int32 DT_NOCLIP = 256;
        public const Int32 LOGPIXELSX = 88;
        /// <summary>
        /// SRCCOPY, MERGECOPY, SRCINVERT and SRCAND are raster operation codes for BitBlt,
        /// StretchBlt and MaskBlt. MAKEROP4 packs two such codes into the single value that MaskBlt
        /// expects.
        /// </summary>
        public const Int32 SRCCOPY = 13369376;
        public const Int32 MERGECOPY = 12583114;
        /// <summary>
        /// DT_CALCRECT makes DrawText only measure. It grows the RECT passed by ref to fit the text
        /// and draws nothing, so a caller can size a box before the real drawing call.
        /// </summary>
        public const Int32 DT_CALCRECT = 1024;
        /// <summary>
        /// BI_RGB marks an uncompressed BITMAPINFOHEADER. CreateCompatibleBitmap sets it and passes
        /// DIB_RGB_COLORS, so the section has no palette lookup.
        /// </summary>
        public const Int32 BI_RGB = 0;
        public const Int32 DIB_RGB_COLORS = 0;
        /// <summary>
        /// COLORONCOLOR is a SetStretchBltMode value: when StretchBlt shrinks an image, it drops
        /// whole rows and columns instead of merging them.
        /// </summary>
        public const Int32 COLORONCOLOR = 3;
        /// <summary>
        /// TA_ flags for SetTextAlign pick one horizontal value (TA_LEFT 0, TA_RIGHT 2, TA_CENTER
        /// 6) and one vertical value (TA_TOP 0, TA_BOTTOM 8, TA_BASELINE 24) and OR them, so
        /// TA_CENTER | TA_BASELINE is 30. CreateCompatibleBitmap also reads TA_BASELINE as the
        /// number 24.
        /// </summary>
        public const Int32 TA_LEFT = 0;
        public const Int32 TA_CENTER = 6;
        public const Int32 TA_TOP = 0;
        public const Int32 TA_BOTTOM = 8;
        public const Int32 TA_BASELINE = 24;
        public const Int32 TA_RIGHT = 2;
        /// <summary>
        /// MM_ values are mapping modes. Under MM_HIMETRIC one logical unit is 0.01 mm, and under
        /// MM_LOENGLISH it is 0.01 inch; both make y grow upward, unlike the default pixel mode.
        /// </summary>
        public const Int32 MM_HIMETRIC = 3;
        public const Int32 MM_LOENGLISH = 4;
        /// <summary>
        /// RGN_ modes tell CombineRgn how to merge its two source regions into the destination.
        /// RGN_COPY reads only the first source, and RGN_DIFF keeps the parts of the first that are
        /// not in the second.
        /// </summary>
        public const Int32 RGN_AND = 1;
        public const Int32 RGN_COPY = 5;
        public const Int32 RGN_DIFF = 4;
        public const Int32 RGN_OR = 2;
        public const Int32 RGN_XOR = 3;
        /// <summary>
        /// ALTERNATE and WINDING are polygon fill modes. They differ only for outlines that cross
        /// themselves: there WINDING can fill inner areas that ALTERNATE leaves empty.
        /// </summary>
        public const Int32 ALTERNATE = 1;
        public const Int32 WINDING = 2;
        public const Int32 SRCINVERT = 6684742;
        public const Int32 SRCAND = 8913094;
        /// <summary>
        /// GRADIENT_FILL_ modes for GradientFill: RECT_H blends colour left to right, RECT_V top to
        /// bottom, and TRIANGLE blends three vertices. The rectangle overload takes the first two;
        /// the triangle overload always sends TRIANGLE.
        /// </summary>
        public const Int32 GRADIENT_FILL_RECT_H = 0x00000000;
        public const Int32 GRADIENT_FILL_RECT_V = 0x00000001;
        public const Int32 GRADIENT_FILL_TRIANGLE = 0x00000002;
        /// <summary>
        /// GRADIENT_FILL_OP_FLAG is a mask covering the low byte, where the three mode values above
        /// live.
        /// </summary>
        public const Int32 GRADIENT_FILL_OP_FLAG = 0x000000ff;
        /// <summary>
        /// NONANTIALIASED_QUALITY is ORed into the lfQuality of every LOGFONT that passes through
        /// CreateFontIndirect, including those built by both CreateFont overloads.
        /// </summary>
        public const Int32 NONANTIALIASED_QUALITY = 3;
        // enum HatchBrushStyle
        public const Int32 HS_HORIZONTAL = 0;       /* ----- */
        /// <summary>
        /// HS_HORIZONTAL above and the following HS_ values are hatch styles for CreateHatchBrush,
        /// with the trailing comments sketching each pattern. On WinCE that wrapper returns 0
        /// whatever style is given.
        /// </summary>
        public const Int32 HS_VERTICAL = 1;         /* ||||| */
        public const Int32 HS_FDIAGONAL = 2;        /* \\\\\ */
        public const Int32 HS_BDIAGONAL = 3;        /* ///// */
        public const Int32 HS_CROSS = 4;            /* +++++ */
        public const Int32 HS_DIAGCROSS = 5;        /* xxxxx */

        #endregion

        #region GDI 함수 선언
        
        // 참고 : Ce에 아직 구현이 안된 함수가 있다.
        //-----------------------------------------------------------------------------
        [DllImport("gdi32.dll")]
        public static extern Int32 SetDCPenColor(IntPtr hdc, Int32 color);

        //-----------------------------------------------------------------------------
        [DllImport("gdi32.dll")]
        public static extern Int32 SetDCBrushColor(IntPtr hdc, Int32 color);
        //-----------------------------------------------------------------------------
        [DllImport("gdi32.dll")]
        public static extern Int32 AngleArc(IntPtr hdc, Int32 X, Int32 Y, Int32 dwRadius, float eStartAngle, float eSweepAngle);
        //-----------------------------------------------------------------------------
        [DllImport("gdi32.dll")]
        public static extern Int32 PolyBezier(IntPtr hdc, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)]System.Drawing.Point[] lppt, Int32 cPoints);
        //-----------------------------------------------------------------------------
        [DllImport("gdi32.dll")]
        public static extern Int32 PolyBezierTo(IntPtr hdc, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)]System.Drawing.Point[] lppt, Int32 cPoints);
        //-----------------------------------------------------------------------------
        [DllImport("gdi32.dll")]
        public static extern Int32 PolyPolyline(IntPtr hdc, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)]System.Drawing.Point[] lppt, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)]Int32[] lpdwPolyPoints, Int32 cCount);

        /// <summary>
        /// From here most Win32 functions are imported twice under private names: a FULL form bound
        /// to a desktop DLL and a CE form bound to coredll.dll, with EntryPoint holding the real
        /// export name. A public wrapper of the plain name later chooses between them.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetDC")]
        extern private static IntPtr GetDCFULL(IntPtr hwnd);

        /// <summary>
        /// P/Invoke resolves a DLL and entry point only when a method is first called. As long as
        /// the WinCE branch of a wrapper is never taken, its coredll.dll import is never bound, and
        /// the reverse holds for the desktop imports on CE.
        /// </summary>
        [DllImport("coredll.dll", EntryPoint = "GetDC")]
        extern private static IntPtr GetDCCE(IntPtr hwnd);

        /// <summary>
        /// A DC from GetDC goes back through ReleaseDC with the same window handle. Unlike a DC
        /// from CreateCompatibleDC, it is never passed to DeleteDC.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "ReleaseDC")]
        extern private static int ReleaseDCFULL(IntPtr hwnd, IntPtr hdc);
        [DllImport("coredll.dll", EntryPoint = "ReleaseDC")]
        extern private static int ReleaseDCCE(IntPtr hwnd, IntPtr hdc);
        /// <summary>
        /// MaskBlt takes a monochrome mask bitmap, carried here as an Int32 handle. Where a mask
        /// bit is 1 the foreground raster operation applies, and where it is 0 the background one
        /// does, which is why dwRop is built with MAKEROP4.
        /// </summary>
        [DllImport("coredll.dll", EntryPoint = "MaskBlt")]
        extern private static int MaskBltCE(IntPtr hdcDest, Int32 nXDest, Int32 nYDest, Int32 nWidth, Int32 nHeight, IntPtr hdcSrc, Int32 nXSrc, Int32 nYSrc, Int32 hbmMask, Int32 xMask, Int32 yMask, Int32 dwRop);

        [DllImport("gdi32.dll", EntryPoint = "MaskBlt")]
        extern private static int MaskBltFULL(IntPtr hdcDest, Int32 nXDest, Int32 nYDest, Int32 nWidth, Int32 nHeight, IntPtr hdcSrc, Int32 nXSrc, Int32 nYSrc, Int32 hbmMask, Int32 xMask, Int32 yMask, Int32 dwRop);


        /// <summary>
        /// GetPixel returns the colour as a COLORREF in the same layout RGB builds: red in the low
        /// byte, blue in the third byte.
        /// </summary>
        [DllImport("coredll.dll", EntryPoint = "GetPixel")]
        extern private static int GetPixelCE(IntPtr hdc, Int32 x, Int32 y);

        [DllImport("gdi32.dll", EntryPoint = "GetPixel")]
        extern private static int GetPixelFULL(IntPtr hdc, Int32 x, Int32 y);
        /// <summary>
        /// Rectangle outlines with the selected pen and fills with the selected brush. The filled
        /// area stops one unit short of X2 and Y2.
        /// </summary>
        [DllImport("coredll.dll", EntryPoint = "Rectangle")]
        extern private static int RectangleCE(IntPtr hdc, Int32 X1, Int32 Y1, Int32 X2, Int32 Y2);

        [DllImport("gdi32.dll", EntryPoint = "Rectangle")]
        extern private static int RectangleFULL(IntPtr hdc, Int32 X1, Int32 Y1, Int32 X2, Int32 Y2);

        /// <summary>
        /// SetROP2 returns the mix mode it replaced, which callers can pass back later to restore
        /// the DC.
        /// </summary>
        [DllImport("coredll.dll", EntryPoint = "SetROP2")]
        extern private static int SetROP2CE(IntPtr hdc, Int32 nDrawMode);
        [DllImport("gdi32.dll", EntryPoint = "SetROP2")]
        extern private static int SetROP2FULL(IntPtr hdc, Int32 nDrawMode);
        /// <summary>
        /// GetStockObject hands back a system-owned handle as an int. It is meant for SelectObject
        /// or FillRect and is not deleted.
        /// </summary>
        [DllImport("coredll.dll", EntryPoint = "GetStockObject")]
        extern private static int GetStockObjectCE(Int32 nIndex);

        [DllImport("gdi32.dll", EntryPoint = "GetStockObject")]
        extern private static int GetStockObjectFULL(Int32 nIndex);
        /// <summary>
        /// SelectObject returns the handle that was selected before, or 0 on failure. The type of
        /// hObject (pen, brush, font, bitmap, region) decides which slot of the DC it replaces.
        /// </summary>
        [DllImport("coredll.dll", EntryPoint = "SelectObject")]
        extern private static int SelectObjectCE(IntPtr hdc, Int32 hObject);

        [DllImport("gdi32.dll", EntryPoint = "SelectObject")]
        extern private static int SelectObjectFULL(IntPtr hdc, Int32 hObject);
        /// <summary>
        /// CreatePen builds a cosmetic pen from a PS_ style, a width in logical units and a
        /// COLORREF. The pen belongs to the caller until DeleteObject.
        /// </summary>
        [DllImport("coredll.dll", EntryPoint = "CreatePen")]
        extern private static int CreatePenCE(Int32 nPenStyle, Int32 nWidth, Int32 crColor);

        [DllImport("gdi32.dll", EntryPoint = "CreatePen")]
        extern private static int CreatePenFULL(Int32 nPenStyle, Int32 nWidth, Int32 crColor);
        /// <summary>
        /// CreateSolidBrush takes a COLORREF such as RGB produces and returns a brush the caller
        /// must delete.
        /// </summary>
        [DllImport("coredll.dll", EntryPoint = "CreateSolidBrush")]
        extern private static int CreateSolidBrushCE(Int32 crColor);

        [DllImport("gdi32.dll", EntryPoint = "CreateSolidBrush")]
        extern private static int CreateSolidBrushFULL(Int32 crColor);
        /// <summary>
        /// CreatePatternBrush takes a bitmap handle and tiles that bitmap as the fill pattern.
        /// </summary>
        [DllImport("coredll.dll", EntryPoint = "CreatePatternBrush")]
        extern private static int CreatePatternBrushCE(Int32 hbmp);

        [DllImport("gdi32.dll", EntryPoint = "CreatePatternBrush")]
        extern private static int CreatePatternBrushFULL(Int32 hbmp);

        /// <summary>
        /// CreateHatchBrush has only a desktop import; the public wrapper returns 0 on WinCE
        /// instead of calling anything.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "CreateHatchBrush")]
        extern private static int CreateHatchBrushFULL(Int32 fnStyle, Int32 crColor);
        [DllImport("coredll.dll", EntryPoint = "CreateFontIndirect")]
        extern private static Int32 CreateFontIndirectCE(ref LOGFONT lpLogFont);

        /// <summary>
        /// Both CreateFontIndirect imports take the LOGFONT by ref, so the native side reads the
        /// very struct the wrapper has just patched with the quality bits.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "CreateFontIndirect")]
        extern private static Int32 CreateFontIndirectFULL(ref LOGFONT lpLogFont);
        /// <summary>
        /// DeleteObject frees a pen, brush, font, bitmap or region the caller created. It fails
        /// while that object is still selected into a DC.
        /// </summary>
        [DllImport("coredll.dll", EntryPoint = "DeleteObject")]
        extern private static int DeleteObjectCE(Int32 hObject);
        [DllImport("gdi32.dll", EntryPoint = "DeleteObject")]
        extern private static int DeleteObjectFULL(Int32 hObject);
        /// <summary>
        /// FillRect is exported by coredll.dll on WinCE but by user32.dll, not gdi32.dll, on the
        /// desktop.
        /// </summary>
        [DllImport("coredll.dll", EntryPoint = "FillRect")]
        extern private static int FillRectCE(IntPtr hdc, ref RECT lpRect, Int32 hBrush);

        [DllImport("user32.dll", EntryPoint = "FillRect")]
        extern private static int FillRectFULL(IntPtr hdc, ref RECT lpRect, Int32 hBrush);
        /// <summary>
        /// SetBkMode switches between TRANSPARENT and opaque background painting for text and
        /// hatches, and returns the previous mode.
        /// </summary>
        [DllImport("coredll.dll", EntryPoint = "SetBkMode")]
        extern private static int SetBkModeCE(IntPtr hdc, Int32 nBkMode);

        [DllImport("gdi32.dll", EntryPoint = "SetBkMode")]
        extern private static int SetBkModeFULL(IntPtr hdc, Int32 nBkMode);
        //-----------------------------------------------------------------------------
        [DllImport("coredll.dll", EntryPoint = "SetBkColor")]
        extern private static int SetBkColorCE(IntPtr hdc, Int32 crColor);

        /// <summary>
        /// SetBkColor sets the colour used behind text when the background mode is opaque, and
        /// returns the previous COLORREF.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "SetBkColor")]
        extern private static int SetBkColorFULL(IntPtr hdc, Int32 crColor);
        /// <summary>
        /// SetTextAlign takes the TA_ flags declared above and returns the previous alignment
        /// flags.
        /// </summary>
        [DllImport("coredll.dll", EntryPoint = "SetTextAlign")]
        extern private static int SetTextAlignCE(IntPtr hdc, Int32 wFlags);

        [DllImport("gdi32.dll", EntryPoint = "SetTextAlign")]
        extern private static int SetTextAlignFULL(IntPtr hdc, Int32 wFlags);

        /// <summary>
        /// SetTextColor sets the foreground colour for text output and returns the previous
        /// COLORREF.
        /// </summary>
        [DllImport("coredll.dll", EntryPoint = "SetTextColor")]
        extern private static int SetTextColorCE(IntPtr hdc, Int32 crColor);

        [DllImport("gdi32.dll", EntryPoint = "SetTextColor")]
        extern private static int SetTextColorFULL(IntPtr hdc, Int32 crColor);

        /// <summary>
        /// MoveToEx moves the DC's current position and writes the old position into lpPoint, which
        /// is why a POINTAPI must be passed by ref.
        /// </summary>
        [DllImport("coredll.dll", EntryPoint = "MoveToEx")]
        extern private static int MoveToExCE(IntPtr hdc, Int32 x, Int32 y, ref POINTAPI lpPoint);
        [DllImport("gdi32.dll", EntryPoint = "MoveToEx")]
        extern private static int MoveToExFULL(IntPtr hdc, Int32 x, Int32 y, ref POINTAPI lpPoint);
        /// <summary>
        /// DrawText receives lpStr as a managed string. An nCount of -1 makes DrawText find the
        /// string length itself.
        /// </summary>
        [DllImport("coredll.dll", EntryPoint = "DrawText")]
        extern private static Int32 DrawTextCE(IntPtr hdc, string lpStr, Int32 nCount, ref RECT lpRect, Int32 wFormat);

        [DllImport("user32.dll", EntryPoint = "DrawText")]
        extern private static Int32 DrawTextFULL(IntPtr hdc, string lpStr, Int32 nCount, ref RECT lpRect, Int32 wFormat);
        /// <summary>
        /// LineTo draws from the current position up to but not including (x, y), then makes (x, y)
        /// the new current position.
        /// </summary>
        [DllImport("coredll.dll", EntryPoint = "LineTo")]
        extern private static int LineToCE(IntPtr hdc, Int32 x, Int32 y);
        [DllImport("gdi32.dll", EntryPoint = "LineTo")]
        extern private static int LineToFULL(IntPtr hdc, Int32 x, Int32 y);
        /// <summary>
        /// SetPixel returns the colour actually written, which on a low-colour device may be the
        /// nearest match to crColor.
        /// </summary>
        [DllImport("coredll.dll", EntryPoint = "SetPixel")]
        extern private static int SetPixelCE(IntPtr hdc, Int32 x, Int32 y, Int32 crColor);
        [DllImport("gdi32.dll", EntryPoint = "SetPixel")]
        extern private static int SetPixelFULL(IntPtr hdc, Int32 x, Int32 y, Int32 crColor);

        /// <summary>
        /// Ellipse fits the ellipse inside the box from (X1, Y1) to (X2, Y2), outlined with the
        /// current pen and filled with the current brush.
        /// </summary>
        [DllImport("coredll.dll", EntryPoint = "Ellipse")]
        extern private static int EllipseCE(IntPtr hdc, Int32 X1, Int32 Y1, Int32 X2, Int32 Y2);
        [DllImport("gdi32.dll", EntryPoint = "Ellipse")]
        extern private static int EllipseFULL(IntPtr hdc, Int32 X1, Int32 Y1, Int32 X2, Int32 Y2);

        /// <summary>
        /// GetDeviceCaps returns the value for one index such as HORZRES or LOGPIXELSX.
        /// </summary>
        [DllImport("coredll.dll", EntryPoint = "GetDeviceCaps")]
        extern private static Int32 GetDeviceCapsCE(IntPtr hdc, Int32 nIndex);
        [DllImport("gdi32.dll", EntryPoint = "GetDeviceCaps")]
        extern private static Int32 GetDeviceCapsFULL(IntPtr hdc, Int32 nIndex);
        /// <summary>
        /// CreateCompatibleDC makes a memory DC that holds a 1x1 monochrome bitmap until a real
        /// bitmap is selected into it.
        /// </summary>
        [DllImport("coredll.dll", EntryPoint = "CreateCompatibleDC")]
        extern private static IntPtr CreateCompatibleDCCE(IntPtr hdc);

        [DllImport("gdi32.dll", EntryPoint = "CreateCompatibleDC")]
        extern private static IntPtr CreateCompatibleDCFULL(IntPtr hdc);

        /// <summary>
        /// CreateDIBSection is exposed directly with a gdi32 binding only. Inside this class it is
        /// reached only from the desktop branch of CreateCompatibleBitmap; ppvBits receives the
        /// address of the pixel memory.
        /// </summary>
        [DllImport("gdi32", EntryPoint = "CreateDIBSection")]
        public static extern Int32 CreateDIBSection(IntPtr hdc, ref BITMAPINFO bmi, Int32 iUsage, ref Int32 ppvBits, IntPtr hSection, Int32 dwOffset);

        /// <summary>
        /// The CE import of CreateCompatibleBitmap is used only on WinCE; the desktop path builds a
        /// DIB section instead.
        /// </summary>
        [DllImport("coredll.dll", EntryPoint = "CreateCompatibleBitmap")]
        extern private static Int32 CreateCompatibleBitmapCE(IntPtr hdc, Int32 nWidth, Int32 nHeight);

        [DllImport("gdi32.dll", EntryPoint = "CreateCompatibleBitmap")]
        extern private static Int32 CreateCompatibleBitmapFULL(IntPtr hdc, Int32 nWidth, Int32 nHeight);

        /// <summary>
        /// CreateBitmap copies lpBits as rows of nBitCount-bit pixels, each row padded to an even
        /// number of bytes.
        /// </summary>
        [DllImport("coredll.dll", EntryPoint = "CreateBitmap")]
        extern private static Int32 CreateBitmapCE(Int32 nWidth, Int32 nHeight, Int32 nPlanes, Int32 nBitCount, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)]Byte[] lpBits);

        [DllImport("gdi32.dll", EntryPoint = "CreateBitmap")]
        extern private static Int32 CreateBitmapFULL(Int32 nWidth, Int32 nHeight, Int32 nPlanes, Int32 nBitCount, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)]Byte[] lpBits);
        /// <summary>
        /// DeleteDC frees a DC from CreateCompatibleDC. Bitmaps selected into it are not freed with
        /// it.
        /// </summary>
        [DllImport("coredll.dll", EntryPoint = "DeleteDC")]
        extern private static Int32 DeleteDCCE(IntPtr hdc);
        [DllImport("gdi32.dll", EntryPoint = "DeleteDC")]
        extern private static Int32 DeleteDCFULL(IntPtr hdc);
        /// <summary>
        /// BitBlt copies an nWidth by nHeight block from hSrcDC at (xSrc, ySrc) to hDestDC at (x,
        /// y), combining pixels by dwRop.
        /// </summary>
        [DllImport("coredll.dll", EntryPoint = "BitBlt")]
        extern private static Int32 BitBltCE(IntPtr hDestDC, Int32 x, Int32 y, Int32 nWidth, Int32 nHeight, IntPtr hSrcDC, Int32 xSrc, Int32 ySrc, Int32 dwRop);

        [DllImport("gdi32.dll", EntryPoint = "BitBlt")]
        extern private static Int32 BitBltFULL(IntPtr hDestDC, Int32 x, Int32 y, Int32 nWidth, Int32 nHeight, IntPtr hSrcDC, Int32 xSrc, Int32 ySrc, Int32 dwRop);
        /// <summary>
        /// GetObject fills lpBitmap with the size and format of hBitmap. nCount is the byte size of
        /// that buffer, as returned by Marshal.SizeOf(typeof(BITMAP)).
        /// </summary>
        [DllImport("coredll.dll", EntryPoint = "GetObject")]
        extern private static Int32 GetObjectCE(Int32 hBitmap, Int32 nCount, ref BITMAP lpBitmap);

        [DllImport("gdi32.dll", EntryPoint = "GetObject")]
        extern private static Int32 GetObjectFULL(Int32 hBitmap, Int32 nCount, ref BITMAP lpBitmap);
        /// <summary>
        /// StretchBlt scales the source block to the destination size. Opposite signs on a width or
        /// height pair mirror the image on that axis.
        /// </summary>
        [DllImport("coredll.dll", EntryPoint = "StretchBlt")]
        extern private static Int32 StretchBltCE(IntPtr hdc, Int32 x, Int32 y, Int32 nWidth, Int32 nHeight, IntPtr hSrcDC, Int32 xSrc, Int32 ySrc, Int32 nSrcWidth, Int32 nSrcHeight, Int32 dwRop);

        [DllImport("gdi32.dll", EntryPoint = "StretchBlt")]
        extern private static Int32 StretchBltFULL(IntPtr hdc, Int32 x, Int32 y, Int32 nWidth, Int32 nHeight, IntPtr hSrcDC, Int32 xSrc, Int32 ySrc, Int32 nSrcWidth, Int32 nSrcHeight, Int32 dwRop);
        /// <summary>
        /// SetStretchBltMode selects how StretchBlt drops or merges pixels, for example
        /// COLORONCOLOR, and returns the previous mode.
        /// </summary>
        [DllImport("coredll.dll", EntryPoint = "SetStretchBltMode")]
        extern private static Int32 SetStretchBltModeCE(IntPtr hdc, Int32 nStretchMode);

        [DllImport("gdi32.dll", EntryPoint = "SetStretchBltMode")]
        extern private static Int32 SetStretchBltModeFULL(IntPtr hdc, Int32 nStretchMode);
        /// <summary>
        /// SetDIBitsToDevice writes NumScans rows of lpBits, starting at row Scan, straight to the
        /// device using the layout in BitsInfo, with no StretchBlt-style scaling.
        /// </summary>
        [DllImport("coredll.dll", EntryPoint = "SetDIBitsToDevice")]
        extern private static Int32 SetDIBitsToDeviceCE(IntPtr hdc, Int32 x, Int32 y, Int32 dx, Int32 dy, Int32 SrcX, Int32 SrcY, Int32 Scan, Int32 NumScans, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)]Byte[] lpBits, ref BITMAPINFO BitsInfo, Int32 wUsage);

        [DllImport("gdi32.dll", EntryPoint = "SetDIBitsToDevice")]
        extern private static Int32 SetDIBitsToDeviceFULL(IntPtr hdc, Int32 x, Int32 y, Int32 dx, Int32 dy, Int32 SrcX, Int32 SrcY, Int32 Scan, Int32 NumScans, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)]Byte[] lpBits, ref BITMAPINFO BitsInfo, Int32 wUsage);
        /// <summary>
        /// AlphaBlend is exported by coredll.dll on WinCE and by Msimg32.dll on the desktop. The
        /// BLENDFUNCTION struct travels by value, as the native signature takes it.
        /// </summary>
        [DllImport("coredll.dll", EntryPoint = "AlphaBlend")]
        extern private static Int32 AlphaBlendCE(IntPtr hdc, Int32 x, Int32 y, Int32 nWidth, Int32 nHeight, IntPtr hSrcDC, Int32 xSrc, Int32 ySrc, Int32 nSrcWidth, Int32 nSrcHeight, BLENDFUNCTION blendFunction);

        [DllImport("Msimg32.dll", EntryPoint = "AlphaBlend")]
        extern private static Int32 AlphaBlendFULL(IntPtr hdc, Int32 x, Int32 y, Int32 nWidth, Int32 nHeight, IntPtr hSrcDC, Int32 xSrc, Int32 ySrc, Int32 nSrcWidth, Int32 nSrcHeight, BLENDFUNCTION blendFunction);


        /// <summary>
        /// SetViewportOrgEx moves the device origin, so later logical coordinates are shifted by
        /// (nX, nY). The previous origin comes back in lpPoint.
        /// </summary>
        [DllImport("coredll.dll", EntryPoint = "SetViewportOrgEx")]
        extern private static Int32 SetViewportOrgExCE(IntPtr hdc, Int32 nX, Int32 nY, ref POINTAPI lpPoint);

        [DllImport("gdi32.dll", EntryPoint = "SetViewportOrgEx")]
        extern private static Int32 SetViewportOrgExFULL(IntPtr hdc, Int32 nX, Int32 nY, ref POINTAPI lpPoint);


        /// <summary>
        /// Polygon joins the last point back to the first and fills the shape with the current
        /// brush.
        /// </summary>
        [DllImport("coredll.dll", EntryPoint = "Polygon")]
        extern private static Int32 PolygonCE(IntPtr hdc, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)]System.Drawing.Point[] lpPoint, Int32 nCount);

        [DllImport("gdi32.dll", EntryPoint = "Polygon")]
        extern private static Int32 PolygonFULL(IntPtr hdc, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)]System.Drawing.Point[] lpPoint, Int32 nCount);
        //-----------------------------------------------------------------------------
        [DllImport("coredll.dll", EntryPoint = "CombineRgn")]
        extern private static Int32 CombineRgnCE(Int32 hDestRgn, Int32 hSrcRgn1, Int32 hSrcRgn2, Int32 nCombineMode);

        /// <summary>
        /// CombineRgn writes into hDestRgn, which must already be an existing region, for example
        /// one from CreateRectRgn. It returns the kind of region produced, or 0 on error.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "CombineRgn")]
        extern private static Int32 CombineRgnFULL(Int32 hDestRgn, Int32 hSrcRgn1, Int32 hSrcRgn2, Int32 nCombineMode);
        //-----------------------------------------------------------------------------
        [DllImport("coredll.dll", EntryPoint = "FillRgn")]
        extern private static Int32 FillRgnCE(IntPtr hdc, Int32 hRgn, Int32 hBrush);

        /// <summary>
        /// FillRgn paints the region with hBrush without selecting it.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "FillRgn")]
        extern private static Int32 FillRgnFULL(IntPtr hdc, Int32 hRgn, Int32 hBrush);
        //-----------------------------------------------------------------------------
        [DllImport("coredll.dll", EntryPoint = "CreateRectRgn")]
        extern private static Int32 CreateRectRgnCE(Int32 left, Int32 top, Int32 right, Int32 bottom);

        /// <summary>
        /// CreateRectRgn excludes the right and bottom edges. The region belongs to the caller
        /// until DeleteObject.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "CreateRectRgn")]
        extern private static Int32 CreateRectRgnFULL(Int32 left, Int32 top, Int32 right, Int32 bottom);
        //-----------------------------------------------------------------------------
        [DllImport("coredll.dll", EntryPoint = "SelectClipRgn")]
        extern private static Int32 SelectClipRgnCE(IntPtr hdc, Int32 hRgn);

        /// <summary>
        /// SelectClipRgn copies the region into the DC, so hRgn may be deleted right after. Passing
        /// 0 removes clipping.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "SelectClipRgn")]
        extern private static Int32 SelectClipRgnFULL(IntPtr hdc, Int32 hRgn);
        //-----------------------------------------------------------------------------
        [DllImport("coredll.dll", EntryPoint = "Polyline")]
        extern private static Int32 PolylineCE(IntPtr hdc, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)]System.Drawing.Point[] lpPoint, Int32 nCount);
        /// <summary>
        /// Polyline draws connected segments through the points. It neither uses nor moves the
        /// current position, so custom_arc can call it without a MoveTo.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "Polyline")]
        extern private static Int32 PolylineFULL(IntPtr hdc, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)]System.Drawing.Point[] lpPoint, Int32 nCount);
        //-----------------------------------------------------------------------------
        [DllImport("gdi32.dll", EntryPoint = "PolylineTo")]
        public static extern Int32 PolylineTo(IntPtr hdc, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)]System.Drawing.Point[] lpPoint, Int32 nCount);
        //-----------------------------------------------------------------------------
        [DllImport("coredll.dll", EntryPoint = "TransparentImage")]
        extern private static Int32 TransparentImageCE(IntPtr hdcDest, Int32 nXOriginDest, Int32 nYOriginDest, Int32 nWidthDest, Int32 hHeightDest, IntPtr hdcSrc, Int32 nXOriginSrc, Int32 nYOriginSrc, Int32 nWidthSrc, Int32 nHeightSrc, Int32 crTransparent);

        /// <summary>
        /// The desktop TransparentImage import maps to Msimg32's TransparentBlt, which has the same
        /// parameter list. Source pixels equal to crTransparent are left out of the copy.
        /// </summary>
        [DllImport("Msimg32.dll", EntryPoint = "TransparentBlt")]
        extern private static Int32 TransparentImageFULL(IntPtr hdcDest, Int32 nXOriginDest, Int32 nYOriginDest, Int32 nWidthDest, Int32 hHeightDest, IntPtr hdcSrc, Int32 nXOriginSrc, Int32 nYOriginSrc, Int32 nWidthSrc, Int32 nHeightSrc, Int32 crTransparent);
        //-----------------------------------------------------------------------------
        [DllImport("coredll.dll", EntryPoint = "GradientFill")]
        extern private static Int32 GradientFillCE(IntPtr hdc, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)]TRIVERTEX[] pVertex, Int32 nVertex, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)]GRADIENT_RECT[] pMesh, Int32 nCount, Int32 ulMode);

        /// <summary>
        /// GradientFill is imported twice per platform, differing only in the mesh array type.
        /// Overload resolution on GRADIENT_RECT[] or GRADIENT_TRIANGLE[] picks the declaration;
        /// nVertex counts TRIVERTEX entries and nCount counts mesh elements.
        /// </summary>
        [DllImport("Msimg32.dll", EntryPoint = "GradientFill")]
        extern private static Int32 GradientFillFULL(IntPtr hdc, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)]TRIVERTEX[] pVertex, Int32 nVertex, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)]GRADIENT_RECT[] pMesh, Int32 nCount, Int32 ulMode);
        //-----------------------------------------------------------------------------
        [DllImport("coredll.dll", EntryPoint = "GradientFill")]
        extern private static Int32 GradientFillCE(IntPtr hdc, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)]TRIVERTEX[] pVertex, Int32 nVertex, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)]GRADIENT_TRIANGLE[] pMesh, Int32 nCount, Int32 ulMode);

        [DllImport("Msimg32.dll", EntryPoint = "GradientFill")]
        extern private static Int32 GradientFillFULL(IntPtr hdc, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)]TRIVERTEX[] pVertex, Int32 nVertex, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)]GRADIENT_TRIANGLE[] pMesh, Int32 nCount, Int32 ulMode);

        /// <summary>
        /// Arc has only a desktop import; on WinCE the public Arc goes to custom_arc instead.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "Arc")]
        extern private static Int32 ArcFULL(IntPtr hdc, Int32 x1, Int32 y1, Int32 x2, Int32 y2, Int32 x3, Int32 y3, Int32 x4, Int32 y4);

        #endregion
        #region GDI 함수
        // gdi function
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int RGB(byte r, byte g, byte b)
        {
            // COLORREF packing: red in the low byte, green in the next, blue in the third, and the
            // top byte 0. Example: RGB(255, 128, 0) is 255 | 32768 | 0, which is 33023
            // (0x000080FF).
            return r | g << 8 | b << 16;
        }

        /// <summary>
        /// MAKEROP4 builds a MaskBlt code from two raster operations: the foreground code for mask
        /// bits of 1 and the background code for mask bits of 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int MAKEROP4(int fore, int back)
        {
            // back shifted left 8 and masked keeps only its third byte, now moved into the top
            // byte; fore is ORed in unmasked. Example: back 0x00BB0000 and fore 0x00110000 give
            // 0xBB110000.
            return (int)(((back << 8) & 0xFF000000) | (uint)fore);
        }

        /// <summary>
        /// GetDC returns a DC for the window's client area, or for the screen when hwnd is
        /// IntPtr.Zero. Each DC must later go to ReleaseDC.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static IntPtr GetDC(IntPtr hwnd)
        {
            // The platform is tested on every call. Only the branch taken binds its DLL, so the
            // other platform's library need not be present.
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                return GetDCCE(hwnd);
            }
            else
            {
                return GetDCFULL(hwnd);
            }
        }

        /// <summary>
        /// ReleaseDC returns 1 when the DC was released and 0 when it was not.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int ReleaseDC(IntPtr hwnd, IntPtr hdc)
        {
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                return ReleaseDCCE(hwnd, hdc);
            }
            else
            {
                return ReleaseDCFULL(hwnd, hdc);
            }
        }

        /// <summary>
        /// MaskBlt passes all twelve arguments through unchanged. dwRop is normally a MAKEROP4
        /// value and hbmMask a monochrome bitmap handle.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int MaskBlt(IntPtr hdcDest, Int32 nXDest, Int32 nYDest, Int32 nWidth, Int32 nHeight, IntPtr hdcSrc, Int32 nXSrc, Int32 nYSrc, Int32 hbmMask, Int32 xMask, Int32 yMask, Int32 dwRop)
        {
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                return MaskBltCE(hdcDest, nXDest, nYDest, nWidth, nHeight, hdcSrc, nXSrc, nYSrc, hbmMask, xMask, yMask, dwRop);
            }
            else
            {
                return MaskBltFULL(hdcDest, nXDest, nYDest, nWidth, nHeight, hdcSrc, nXSrc, nYSrc, hbmMask, xMask, yMask, dwRop);
            }
        }

        /// <summary>
        /// GetPixel returns the COLORREF at (x, y). A point outside the clipping region yields
        /// CLR_INVALID, which is -1 as an int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int GetPixel(IntPtr hdc, int x, int y)
        {
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                return GetPixelCE(hdc, x, y);
            }
            else
            {
                return GetPixelFULL(hdc, x, y);
            }
        }

        /// <summary>
        /// Rectangle returns nonzero on success. The outline and fill come from whatever pen and
        /// brush are selected into hdc at that moment.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int Rectangle(IntPtr hdc, Int32 X1, Int32 Y1, Int32 X2, Int32 Y2)
        {
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                return RectangleCE(hdc, X1, Y1, X2, Y2);
            }
            else
            {
                return RectangleFULL(hdc, X1, Y1, X2, Y2);
            }
        }

        /// <summary>
        /// Callers can keep the returned mode and pass it back after R2_NOTXORPEN drawing, so later
        /// drawing on the DC uses the previous mix mode again.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int SetROP2(IntPtr hdc, int nDrawMode)
        {
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                return SetROP2CE(hdc, nDrawMode);
            }
            else
            {
                return SetROP2FULL(hdc, nDrawMode);
            }
        }

        /// <summary>
        /// Stock handles need no DeleteObject; for example, GetStockObject(NULL_BRUSH) gives a
        /// brush that fills nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int GetStockObject(Int32 nIndex)
        {
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                return GetStockObjectCE(nIndex);
            }
            else
            {
                return GetStockObjectFULL(nIndex);
            }
        }

        /// <summary>
        /// The returned previous handle should be selected back before hObject is deleted, because
        /// DeleteObject does not free an object that is still selected.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Int32 SelectObject(IntPtr hdc, Int32 hObject)
        {
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                return SelectObjectCE(hdc, hObject);
            }
            else
            {
                return SelectObjectFULL(hdc, hObject);
            }
        }

        /// <summary>
        /// CreatePen returns a pen handle the caller selects, later deselects and then deletes. The
        /// style may be changed on WinCE.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int CreatePen(Int32 nPenStyle, Int32 nWidth, Int32 crColor)
        {
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                // On WinCE, PS_DOT (2) is replaced by PS_DASH (1), so dotted lines come out dashed
                // there; every other style passes through unchanged.
                if (nPenStyle == PS_DOT)
                {
                    nPenStyle = PS_DASH;
                }

                return CreatePenCE(nPenStyle, nWidth, crColor);
            }
            else
            {
                return CreatePenFULL(nPenStyle, nWidth, crColor);
            }
        }

        /// <summary>
        /// CreateSolidBrush takes a COLORREF such as RGB builds. The brush can go to FillRect or
        /// FillRgn without being selected.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int CreateSolidBrush(Int32 crColor)
        {
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                return CreateSolidBrushCE(crColor);
            }
            else
            {
                return CreateSolidBrushFULL(crColor);
            }
        }

        /// <summary>
        /// CreatePatternBrush takes a bitmap handle, for example one from CreateBitmap, and tiles
        /// it as a fill.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int CreatePatternBrush(Int32 hbmp)
        {
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                return CreatePatternBrushCE(hbmp);
            }
            else
            {
                return CreatePatternBrushFULL(hbmp);
            }
        }

        /// <summary>
        /// CreateHatchBrush returns a hatch brush for an HS_ style on the desktop. Callers must
        /// treat a result of 0 as no brush.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int CreateHatchBrush(Int32 fnStyle, Int32 crColor)
        {
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                // No hatch brush is created on WinCE; 0 comes back whatever fnStyle and crColor
                // are.
                return 0;
            }
            else
            {
                return CreateHatchBrushFULL(fnStyle, crColor);
            }
        }

        /// <summary>
        /// CreateFontIndirect creates a font from the caller's LOGFONT after adding
        /// NONANTIALIASED_QUALITY to its quality.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Int32 CreateFontIndirect(ref LOGFONT lpLogFont)
        {
            // The OR writes through ref into the caller's LOGFONT, so the struct keeps the added
            // bits after the call. Bits already set are kept; with DEFAULT_QUALITY the field goes
            // from 0 to 3.
            lpLogFont.lfQuality |= (byte)NONANTIALIASED_QUALITY;

            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                return CreateFontIndirectCE(ref lpLogFont);
            }
            else
            {
                return CreateFontIndirectFULL(ref lpLogFont);
            }
        }

        /// <summary>
        /// This overload copies each argument into a fresh LOGFONT and creates the font through
        /// CreateFontIndirect. The handle belongs to the caller until DeleteObject.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Int32 CreateFont(Int32 nHeight, Int32 nWidth, Int32 nEscapement, Int32 nOrientation, Int32 fnWeight, Int32 fdwItalic, Int32 fdwUnderline, Int32 fdwStrikeOut, Int32 fdwCharSet, Int32 fdwOutputPrecision, Int32 fdwClipPrecision, Int32 fdwQuality, Int32 fdwPitchAndFamily, string lpszFace)
        {
            LOGFONT lFont = new LOGFONT();

            lFont.lfHeight = nHeight;
            lFont.lfWidth = nWidth;
            lFont.lfEscapement = nEscapement;
            lFont.lfOrientation = nOrientation;
            lFont.lfWeight = fnWeight;

            // In C#'s default unchecked context these byte casts keep only the low 8 bits, so
            // passing 257 for fdwItalic stores 1.
            lFont.lfItalic = (byte)fdwItalic;
            lFont.lfUnderline = (byte)fdwUnderline;
            lFont.lfStrikeOut = (byte)fdwStrikeOut;
            lFont.lfCharSet = (byte)fdwCharSet;
            lFont.lfOutPrecision = (byte)fdwOutputPrecision;
            lFont.lfClipPrecision = (byte)fdwClipPrecision;

            lFont.lfQuality = (byte)fdwQuality;
            lFont.lfPitchAndFamily = (byte)fdwPitchAndFamily;
            lFont.lfFaceName = lpszFace;

            // Because this goes through CreateFontIndirect, the fdwQuality given here is ORed with
            // NONANTIALIASED_QUALITY before the font is made.
            return CreateFontIndirect(ref lFont);

        }

        /// <summary>
        /// The short CreateFont overload fills the rest of the LOGFONT with defaults: width 0,
        /// orientation 0, FW_NORMAL, no italic, underline or strikeout, ANSI_CHARSET, default
        /// precision and quality, and FF_SWISS.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Int32 CreateFont(Int32 nHeight, Int32 nEscapement, string lpszFace)
        {
            // nEscapement is in tenths of a degree and a negative nHeight requests that character
            // height. For example, CreateFont(-12, 900, faceName) asks for 12-unit glyphs rotated
            // 90 degrees.
            return CreateFont(nHeight, 0, nEscapement, 0, FW_NORMAL, 0, 0, 0, ANSI_CHARSET, OUT_DEFAULT_PRECIS, CLIP_DEFAULT_PRECIS, DEFAULT_QUALITY, FF_SWISS, lpszFace);
        }

        /// <summary>
        /// DeleteObject returns nonzero when the handle was freed and 0 when it was invalid or
        /// still selected into a DC.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Int32 DeleteObject(Int32 hObject)
        {
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                return DeleteObjectCE(hObject);
            }
            else
            {
                return DeleteObjectFULL(hObject);
            }
        }

        /// <summary>
        /// FillRect paints lpRect with hBrush without selecting it or using the current pen. The
        /// right and bottom edges are left unpainted.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int FillRect(IntPtr hdc, ref RECT lpRect, Int32 hBrush)
        {
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                return FillRectCE(hdc, ref lpRect, hBrush);
            }
            else
            {
                return FillRectFULL(hdc, ref lpRect, hBrush);
            }
        }

        /// <summary>
        /// SetBkMode returns the previous background mode. Pass TRANSPARENT to draw text over
        /// existing pixels.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int SetBkMode(IntPtr hdc, Int32 nBkMode)
        {
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                return SetBkModeCE(hdc, nBkMode);
            }
            else
            {
                return SetBkModeFULL(hdc, nBkMode);
            }
        }

        /// <summary>
        /// SetBkColor returns the previous background colour, which applies only while the
        /// background mode is opaque.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int SetBkColor(IntPtr hdc, Int32 crColor)
        {
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                return SetBkColorCE(hdc, crColor);
            }
            else
            {
                return SetBkColorFULL(hdc, crColor);
            }
        }

        /// <summary>
        /// SetTextAlign returns the previous alignment flags.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int SetTextAlign(IntPtr hdc, Int32 wFlags)
        {
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                return SetTextAlignCE(hdc, wFlags);
            }
            else
            {
                return SetTextAlignFULL(hdc, wFlags);
            }
        }

        /// <summary>
        /// SetTextColor returns the previous text colour as a COLORREF.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int SetTextColor(IntPtr hdc, Int32 crColor)
        {
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                return SetTextColorCE(hdc, crColor);
            }
            else
            {
                return SetTextColorFULL(hdc, crColor);
            }
        }

        /// <summary>
        /// MoveToEx sets the start point for the next LineTo and reports the old current position
        /// through lpPoint.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int MoveToEx(IntPtr hdc, Int32 x, Int32 y, ref POINTAPI lpPoint)
        {
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                return MoveToExCE(hdc, x, y, ref lpPoint);
            }
            else
            {
                return MoveToExFULL(hdc, x, y, ref lpPoint);
            }
        }

        /// <summary>
        /// MoveTo supplies a fresh POINTAPI only because the import takes it by ref; the previous
        /// position written there is discarded.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int MoveTo(IntPtr hdc, Int32 x, Int32 y)
        {
            POINTAPI p = new POINTAPI();
            return MoveToEx(hdc, x, y, ref p);
        }

        /// <summary>
        /// DrawText returns the height of the drawn text in logical units, or 0 on failure. With
        /// DT_CALCRECT it also resizes lpRect.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Int32 DrawText(IntPtr hdc, string lpStr, Int32 nCount, ref RECT lpRect, Int32 wFormat)
        {
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                return DrawTextCE(hdc, lpStr, nCount, ref lpRect, wFormat);
            }
            else
            {
                return DrawTextFULL(hdc, lpStr, nCount, ref lpRect, wFormat);
            }
        }

        /// <summary>
        /// TextOut is emulated with DrawText on a zero-size rectangle at (x, y). DT_NOCLIP lets the
        /// text spill out of that empty box, and DT_SINGLELINE keeps it on one line.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int TextOut(IntPtr hdc, Int32 x, Int32 y, string lpString, Int32 nCount)
        {
            RECT m_Rect = new RECT();
            // Example: TextOut(hdc, 10, 20, "abc", 3) draws into RECT 10,20,10,20. Since DT_LEFT
            // and DT_TOP are the 0 defaults, the text begins at (10, 20).
            m_Rect.Left = x; m_Rect.Top = y; m_Rect.Right = x; m_Rect.Bottom = y;
            // The result is DrawText's text height, so a nonzero value means something was drawn.
            return DrawText(hdc, lpString, nCount, ref m_Rect, DT_SINGLELINE | DT_NOCLIP);
        }

        /// <summary>
        /// LineTo returns nonzero on success and leaves the current position at (x, y) for the next
        /// segment.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Int32 LineTo(IntPtr hdc, Int32 x, Int32 y)
        {
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                return LineToCE(hdc, x, y);
            }
            else
            {
                return LineToFULL(hdc, x, y);
            }
        }

        /// <summary>
        /// SetPixel returns the colour actually set, which may differ from crColor on devices with
        /// few colours.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int SetPixel(IntPtr hdc, Int32 x, Int32 y, Int32 crColor)
        {
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                return SetPixelCE(hdc, x, y, crColor);
            }
            else
            {
                return SetPixelFULL(hdc, x, y, crColor);
            }
        }

        /// <summary>
        /// Ellipse uses the same bounding-box convention as Rectangle and returns nonzero on
        /// success.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int Ellipse(IntPtr hdc, Int32 X1, Int32 Y1, Int32 X2, Int32 Y2)
        {
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                return EllipseCE(hdc, X1, Y1, X2, Y2);
            }
            else
            {
                return EllipseFULL(hdc, X1, Y1, X2, Y2);
            }
        }

        /// <summary>
        /// GetDeviceCaps queries one capability of hdc, for example pixels per logical inch with
        /// LOGPIXELSX.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int GetDeviceCaps(IntPtr hdc, Int32 nIndex)
        {
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                return GetDeviceCapsCE(hdc, nIndex);
            }
            else
            {
                return GetDeviceCapsFULL(hdc, nIndex);
            }
        }

        /// <summary>
        /// CreateCompatibleDC returns a memory DC to pair with DeleteDC. A bitmap from
        /// CreateCompatibleBitmap must be selected into it before drawing there has a visible
        /// target.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static IntPtr CreateCompatibleDC(IntPtr hdc)
        {
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                return CreateCompatibleDCCE(hdc);
            }
            else
            {
                return CreateCompatibleDCFULL(hdc);
            }
        }

        /// <summary>
        /// CreateCompatibleBitmap returns a bitmap handle for hdc's surface. Sizes of 0 or less are
        /// raised to 1, and on the desktop the bitmap is a 24-bit DIB section rather than a
        /// device-format bitmap.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Int32 CreateCompatibleBitmap(IntPtr hdc, Int32 nWidth, Int32 nHeight)
        {
            // Sizes are clamped one axis at a time: CreateCompatibleBitmap(hdc, 0, -5) makes a 1x1
            // bitmap and (hdc, 40, 0) makes a 40x1 one.
            if (nWidth <= 0)
            {
                nWidth = 1;
            }
            if (nHeight <= 0)
            {
                nHeight = 1;
            }

            // On WinCE the bitmap takes the format of hdc through the native
            // CreateCompatibleBitmap.
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                return CreateCompatibleBitmapCE(hdc, nWidth, nHeight);
            }
            else
            {
                // On the desktop a DIB section is built: biSize comes from the marshalled struct
                // size, there is one plane, and the pixels are uncompressed.
                BITMAPINFOHEADER Header = new BITMAPINFOHEADER();
                Header.biSize = Marshal.SizeOf(typeof(BITMAPINFOHEADER));
                // biBitCount takes the value 24 from TA_BASELINE, so each pixel is three bytes and
                // each row is padded to a multiple of four. A 10-pixel row therefore takes 30
                // bytes padded to 32.
                Header.biBitCount = TA_BASELINE;
                Header.biCompression = BI_RGB;
                Header.biPlanes = 1;
                Header.biWidth = nWidth;
                // A positive biHeight makes the section bottom-up, with the first row in memory
                // being the bottom row of the image.
                Header.biHeight = nHeight;		// non-inverted

                BITMAPINFO Info = new BITMAPINFO();

                Info.bmiHeader = Header;

                // pBits receives the address of the section's pixel memory and is then dropped.
                // The bitmap is reached only through the returned handle, which DeleteObject
                // frees.
                Int32 pBits = 0;
                return CreateDIBSection(hdc, ref Info, DIB_RGB_COLORS, ref pBits, IntPtr.Zero, 0);
            }
        }

        /// <summary>
        /// CreateBitmap builds a device-dependent bitmap from raw bytes. nPlanes and nBitCount
        /// describe the layout of lpBits.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Int32 CreateBitmap(Int32 nWidth, Int32 nHeight, Int32 nPlanes, Int32 nBitCount, Byte[] lpBits)
        {
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                return CreateBitmapCE(nWidth, nHeight, nPlanes, nBitCount, lpBits);
            }
            else
            {
                return CreateBitmapFULL(nWidth, nHeight, nPlanes, nBitCount, lpBits);
            }
        }

        
        /// <summary>
        /// DeleteDC returns nonzero on success. Bitmaps, pens and brushes the caller selected into
        /// the DC stay alive and need their own DeleteObject.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Int32 DeleteDC(IntPtr hdc)
        {
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                return DeleteDCCE(hdc);
            }
            else
            {
                return DeleteDCFULL(hdc);
            }
        }

        
        /// <summary>
        /// BitBlt returns nonzero on success. dwRop is a raster code such as SRCCOPY, SRCAND or
        /// SRCINVERT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Int32 BitBlt(IntPtr hDestDC, Int32 x, Int32 y, Int32 nWidth, Int32 nHeight, IntPtr hSrcDC, Int32 xSrc, Int32 ySrc, Int32 dwRop)
        {
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                return BitBltCE(hDestDC, x, y, nWidth, nHeight, hSrcDC, xSrc, ySrc, dwRop);
            }
            else
            {
                return BitBltFULL(hDestDC, x, y, nWidth, nHeight, hSrcDC, xSrc, ySrc, dwRop);
            }
        }

        /// <summary>
        /// GetObject returns the number of bytes written into lpBitmap, or 0 if hBitmap is not a
        /// valid object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Int32 GetObject(Int32 hBitmap, Int32 nCount, ref BITMAP lpBitmap)
        {
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                return GetObjectCE(hBitmap, nCount, ref lpBitmap);
            }
            else
            {
                return GetObjectFULL(hBitmap, nCount, ref lpBitmap);
            }
        }

        
        /// <summary>
        /// StretchBlt maps an nSrcWidth by nSrcHeight source block onto an nWidth by nHeight
        /// destination. How shrinking drops pixels follows SetStretchBltMode.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Int32 StretchBlt(IntPtr hdc, Int32 x, Int32 y, Int32 nWidth, Int32 nHeight, IntPtr hSrcDC, Int32 xSrc, Int32 ySrc, Int32 nSrcWidth, Int32 nSrcHeight, Int32 dwRop)
        {
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                return StretchBltCE(hdc, x, y, nWidth, nHeight, hSrcDC, xSrc, ySrc, nSrcWidth, nSrcHeight, dwRop);
            }
            else
            {
                return StretchBltFULL(hdc, x, y, nWidth, nHeight, hSrcDC, xSrc, ySrc, nSrcWidth, nSrcHeight, dwRop);
            }
        }

        /// <summary>
        /// SetStretchBltMode returns the previous stretch mode, or 0 on failure.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Int32 SetStretchBltMode(IntPtr hdc, Int32 nStretchMode)
        {
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                return SetStretchBltModeCE(hdc, nStretchMode);
            }
            else
            {
                return SetStretchBltModeFULL(hdc, nStretchMode);
            }
        }

        /// <summary>
        /// SetDIBitsToDevice returns the number of scan lines set. BitsInfo is by ref because the
        /// native call reads the header and colour table from it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Int32 SetDIBitsToDevice(IntPtr hdc, Int32 x, Int32 y, Int32 dx, Int32 dy, Int32 SrcX, Int32 SrcY, Int32 Scan, Int32 NumScans, Byte[] lpBits, ref BITMAPINFO BitsInfo, Int32 wUsage)
        {
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                return SetDIBitsToDeviceCE(hdc, x, y, dx, dy, SrcX, SrcY, Scan, NumScans, lpBits, ref BitsInfo, wUsage);
            }
            else
            {
                return SetDIBitsToDeviceFULL(hdc, x, y, dx, dy, SrcX, SrcY, Scan, NumScans, lpBits, ref BitsInfo, wUsage);
            }
        }

        /// <summary>
        /// AlphaBlend returns nonzero on success. Both platforms receive the same BLENDFUNCTION
        /// value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Int32 AlphaBlend(IntPtr hdc, Int32 x, Int32 y, Int32 nWidth, Int32 nHeight, IntPtr hSrcDC, Int32 xSrc, Int32 ySrc, Int32 nSrcWidth, Int32 nSrcHeight, BLENDFUNCTION blendFunction)
        {
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                return AlphaBlendCE(hdc, x, y, nWidth, nHeight, hSrcDC, xSrc, ySrc, nSrcWidth, nSrcHeight, blendFunction);
            }
            else
            {
                return AlphaBlendFULL(hdc, x, y, nWidth, nHeight, hSrcDC, xSrc, ySrc, nSrcWidth, nSrcHeight, blendFunction);
            }
        }
        /// <summary>
        /// SetViewportOrgEx writes the previous origin into lpPoint; callers can pass it back later
        /// to undo the shift.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Int32 SetViewportOrgEx(IntPtr hdc, Int32 nX, Int32 nY, ref POINTAPI lpPoint)
        {
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                return SetViewportOrgExCE(hdc, nX, nY, ref lpPoint);
            }
            else
            {
                return SetViewportOrgExFULL(hdc, nX, nY, ref lpPoint);
            }
        }

        /// <summary>
        /// Polygon draws nCount points from lpPoint, so nCount must not exceed the array length.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Int32 Polygon(IntPtr hdc, System.Drawing.Point[] lpPoint, Int32 nCount)
        {
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                return PolygonCE(hdc, lpPoint, nCount);
            }
            else
            {
                return PolygonFULL(hdc, lpPoint, nCount);
            }
        }

        /// <summary>
        /// CombineRgn returns the kind of the combined region (empty, simple or complex) or 0 on
        /// error. hDestRgn may be the same handle as one of the sources.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Int32 CombineRgn(Int32 hDestRgn, Int32 hSrcRgn1, Int32 hSrcRgn2, Int32 nCombineMode)
        {
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                return CombineRgnCE(hDestRgn, hSrcRgn1, hSrcRgn2, nCombineMode);
            }
            else
            {
                return CombineRgnFULL(hDestRgn, hSrcRgn1, hSrcRgn2, nCombineMode);
            }
        }

        /// <summary>
        /// FillRgn returns nonzero on success. The brush is not selected, so the DC keeps its
        /// current brush.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Int32 FillRgn(IntPtr hdc, Int32 hRgn, Int32 hBrush)
        {
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                return FillRgnCE(hdc, hRgn, hBrush);
            }
            else
            {
                return FillRgnFULL(hdc, hRgn, hBrush);
            }
        }

        /// <summary>
        /// CreateRectRgn returns a region handle or 0. Regions can be combined with CombineRgn and
        /// applied with SelectClipRgn.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Int32 CreateRectRgn(Int32 left, Int32 top, Int32 right, Int32 bottom)
        {
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                return CreateRectRgnCE(left, top, right, bottom);
            }
            else
            {
                return CreateRectRgnFULL(left, top, right, bottom);
            }
        }

        /// <summary>
        /// SelectClipRgn returns the kind of the resulting clip region or 0 on error. Because the
        /// DC keeps its own copy, hRgn stays owned by the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Int32 SelectClipRgn(IntPtr hdc, Int32 hRgn)
        {
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                return SelectClipRgnCE(hdc, hRgn);
            }
            else
            {
                return SelectClipRgnFULL(hdc, hRgn);
            }
        }
        /// <summary>
        /// Polyline returns nonzero on success. custom_arc uses it to draw the arc points it
        /// collects on WinCE.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int Polyline(IntPtr hdc, System.Drawing.Point[] lpPoint, Int32 nCount)
        {
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                return PolylineCE(hdc, lpPoint, nCount);
            }
            else
            {
                return PolylineFULL(hdc, lpPoint, nCount);
            }
        }

        /// <summary>
        /// TransparentImage copies and, if the sizes differ, stretches the source block, skipping
        /// source pixels equal to crTransparent.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Int32 TransparentImage(IntPtr hdcDest, Int32 nXOriginDest, Int32 nYOriginDest, Int32 nWidthDest, Int32 hHeightDest, IntPtr hdcSrc, Int32 nXOriginSrc, Int32 nYOriginSrc, Int32 nWidthSrc, Int32 nHeightSrc, Int32 crTransparent)
        {
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                return TransparentImageCE(hdcDest, nXOriginDest, nYOriginDest, nWidthDest, hHeightDest, hdcSrc, nXOriginSrc, nYOriginSrc, nWidthSrc, nHeightSrc, crTransparent);
            }
            else
            {
                return TransparentImageFULL(hdcDest, nXOriginDest, nYOriginDest, nWidthDest, hHeightDest, hdcSrc, nXOriginSrc, nYOriginSrc, nWidthSrc, nHeightSrc, crTransparent);
            }
        }

        /// <summary>
        /// The rectangle GradientFill overload passes ulMode through, so callers choose
        /// GRADIENT_FILL_RECT_H or GRADIENT_FILL_RECT_V. Each GRADIENT_RECT names two TRIVERTEX
        /// indexes as opposite corners.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Int32 GradientFill(IntPtr hdc, TRIVERTEX[] pVertex, Int32 nVertex, GRADIENT_RECT[] pMesh, Int32 nCount, Int32 ulMode)
        {
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                return GradientFillCE(hdc, pVertex, nVertex, pMesh, nCount, ulMode);
            }
            else
            {
                return GradientFillFULL(hdc, pVertex, nVertex, pMesh, nCount, ulMode);
            }
        }

        /// <summary>
        /// The triangle GradientFill overload has no mode parameter and always sends
        /// GRADIENT_FILL_TRIANGLE; each GRADIENT_TRIANGLE names three vertex indexes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Int32 GradientFill(IntPtr hdc, TRIVERTEX[] pVertex, Int32 nVertex, GRADIENT_TRIANGLE[] pMesh, Int32 nCount)
        {
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                return GradientFillCE(hdc, pVertex, nVertex, pMesh, nCount, GRADIENT_FILL_TRIANGLE);
            }
            else
            {
                return GradientFillFULL(hdc, pVertex, nVertex, pMesh, nCount, GRADIENT_FILL_TRIANGLE);
            }
        }

        /// <summary>
        /// ShadeRect paints rect as two gradients that meet in the middle: backColor to foreColor
        /// over the first half, then foreColor back to backColor over the second. The split runs
        /// left/right when Vertical is false and top/bottom when it is true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ShadeRect(IntPtr hdc, RECT rect, SystemColor backColor, SystemColor foreColor, Boolean Vertical)
        {
            // The vertex array has four slots but each GradientFill call is given nVertex 2, so
            // only slots 0 and 1 are read.
            TRIVERTEX[] GradientPoint = new TRIVERTEX[4];
            GRADIENT_RECT[] gRect = new GRADIENT_RECT[1];

            // first half : backColor -> foreColor
            GradientPoint[0].x = rect.Left;
            GradientPoint[0].y = rect.Top;
            // TRIVERTEX channels are 16-bit, so each 8-bit colour is shifted into the high byte:
            // 255 becomes 0xFF00 and 128 becomes 0x8000.
            GradientPoint[0].Red = (ushort)(backColor.R << 8);
            GradientPoint[0].Green = (ushort)(backColor.G << 8);
            GradientPoint[0].Blue = (ushort)(backColor.B << 8);
            // Alpha is set to 0 on every vertex; only the colour channels vary across the fill.
            GradientPoint[0].Alpha = 0x0000;

            // For a horizontal split the first rectangle ends at the horizontal midpoint and full
            // height. For a vertical split it ends at full width and the vertical midpoint.
            if (Vertical == false)
            {
                // The midpoint uses integer division: Left 0 and Right 101 give 50, so the first
                // half spans 0 to 50 and the second 50 to 101.
                GradientPoint[1].x = (rect.Right + rect.Left) / 2;
                GradientPoint[1].y = rect.Bottom;
            }
            else
            {
                GradientPoint[1].x = rect.Right;
                GradientPoint[1].y = (rect.Bottom + rect.Top) / 2;
            }
            GradientPoint[1].Red = (ushort)(foreColor.R << 8);
            GradientPoint[1].Green = (ushort)(foreColor.G << 8);
            GradientPoint[1].Blue = (ushort)(foreColor.B << 8);
            GradientPoint[1].Alpha = 0x0000;

            // Mesh entries are indexes into GradientPoint, so this rectangle runs from vertex 0 to
            // vertex 1.
            gRect[0].UpperLeft = 0;
            gRect[0].LowerRight = 1;
            // RECT_H blends along x, matching the left/right split, and RECT_V blends along y,
            // matching the top/bottom split.
            if (Vertical == false)
            {
                GradientFill(hdc, GradientPoint, 2, gRect, 1, GDI.GRADIENT_FILL_RECT_H);
            }
            else
            {
                GradientFill(hdc, GradientPoint, 2, gRect, 1, GDI.GRADIENT_FILL_RECT_V);
            }

            // second half : foreColor -> backColor
            if (Vertical == false)
            {
                // The same two vertex slots are reused for the second half, whose upper-left
                // corner starts at the midpoint where the first half ended.
                GradientPoint[0].x = (rect.Right + rect.Left) / 2;
                GradientPoint[0].y = rect.Top;
            }
            else
            {
                GradientPoint[0].x = rect.Left;
                GradientPoint[0].y = (rect.Bottom + rect.Top) / 2;
            }
            // The colours swap ends here: foreColor sits at the midpoint and backColor at the far
            // edge, so the two halves mirror each other.
            GradientPoint[0].Red = (ushort)(foreColor.R << 8);
            GradientPoint[0].Green = (ushort)(foreColor.G << 8);
            GradientPoint[0].Blue = (ushort)(foreColor.B << 8);
            GradientPoint[0].Alpha = 0x0000;

            // The second half always ends at the bottom-right corner of rect, whichever way it is
            // split.
            GradientPoint[1].x = rect.Right;
            GradientPoint[1].y = rect.Bottom;
            GradientPoint[1].Red = (ushort)(backColor.R << 8);
            GradientPoint[1].Green = (ushort)(backColor.G << 8);
            GradientPoint[1].Blue = (ushort)(backColor.B << 8);
            GradientPoint[1].Alpha = 0x0000;

            gRect[0].UpperLeft = 0;
            gRect[0].LowerRight = 1;
            // The second fill uses the same mode choice as the first, so both halves blend along
            // the same axis.
            if (Vertical == false)
            {
                GradientFill(hdc, GradientPoint, 2, gRect, 1, GDI.GRADIENT_FILL_RECT_H);
            }
            else
            {
                GradientFill(hdc, GradientPoint, 2, gRect, 1, GDI.GRADIENT_FILL_RECT_V);
            }
        }

        /// <summary>
        /// ShadeRectEx fills rect with one gradient from fromColor at the top-left to toColor at
        /// the bottom-right, horizontal unless Vertical is true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ShadeRectEx(IntPtr hdc, RECT rect, SystemColor fromColor, SystemColor toColor, Boolean Vertical)
        {
            // Only the first two of the four vertex slots are filled and passed, since nVertex is
            // 2.
            TRIVERTEX[] GradientPoint = new TRIVERTEX[4];
            GradientPoint[0].x = rect.Left;
            GradientPoint[0].y = rect.Top;
            GradientPoint[0].Red = (ushort)(fromColor.R << 8);
            GradientPoint[0].Green = (ushort)(fromColor.G << 8);
            GradientPoint[0].Blue = (ushort)(fromColor.B << 8);
            GradientPoint[0].Alpha = 0x0000;

            GradientPoint[1].x = rect.Right;
            GradientPoint[1].y = rect.Bottom;
            GradientPoint[1].Red = (ushort)(toColor.R << 8);
            GradientPoint[1].Green = (ushort)(toColor.G << 8);
            GradientPoint[1].Blue = (ushort)(toColor.B << 8);
            GradientPoint[1].Alpha = 0x0000;

            GRADIENT_RECT[] gRect = new GRADIENT_RECT[1];
            gRect[0].UpperLeft = 0;
            gRect[0].LowerRight = 1;
            // Vertical false gives a left-to-right blend (RECT_H), and true gives top-to-bottom
            // (RECT_V).
            if (Vertical == false)
            {
                GradientFill(hdc, GradientPoint, 2, gRect, 1, GDI.GRADIENT_FILL_RECT_H);
            }
            else
            {
                GradientFill(hdc, GradientPoint, 2, gRect, 1, GDI.GRADIENT_FILL_RECT_V);
            }
        }

        /// <summary>
        /// Arc draws an arc of the circle or ellipse bounded by (x1, y1)-(x2, y2), from the point
        /// at (x3, y3) to the point at (x4, y4). The desktop uses the native call and WinCE uses
        /// custom_arc.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Int32 Arc(IntPtr hdc, Int32 x1, Int32 y1, Int32 x2, Int32 y2, Int32 x3, Int32 y3, Int32 x4, Int32 y4)
        {
            // On WinCE the arc is traced point by point and drawn with Polyline, using only the
            // box width as the diameter.
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                return custom_arc(hdc, x1, y1, x2, y2, x3, y3, x4, y4);
            }
            else
            {
                // The start and end points are passed swapped. With the DC's default
                // counterclockwise arc direction, going counterclockwise from (x4, y4) to (x3, y3)
                // covers the same arc as custom_arc, which walks clockwise on screen from (x3, y3)
                // to (x4, y4).
                return ArcFULL(hdc, x1, y1, x2, y2, x4, y4, x3, y3);
            }
        }

        /// <summary>
        /// Returns the points of a full circle as one ordered list that goes right, bottom, left,
        /// top and back to right, which is clockwise on screen. custom_arc can then cut an arc out
        /// of it with plain index ranges.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static List<Point> GetCirclePoints(int centerX, int centerY, int radius)
        {
            // One list per quadrant; the octant walk below fills all four at once by mirroring,
            // and they are joined in order at the end.
            List<Point>[] plGroup = new List<Point>[4];
            for (int iIndex = 0; iIndex < 4; iIndex++)
            {
                plGroup[iIndex] = new List<Point>();
            }
            //BresenHamAlgorithm      
            int y = radius;
            int x = 0;
            // In this Bresenham circle walk, d is the error of the diagonal step, (x+1)^2 +
            // (y-1)^2 - r^2, starting at 2(1 - r). For radius 1 it is 0, so the first step is
            // diagonal: x becomes 1, y becomes 0, and d becomes 4.
            int d = 2 * (1 - radius);
            byte nSelector = 0;

            //Set Start Point
            plGroup[0].Add(new Point(y + centerX, x + centerY));
            // The loop runs while y is not negative; its final pass steps y below zero and still
            // appends those points.
            while (y >= 0)
            {
                // d < 0 means the diagonal point lies inside the circle, so 2(d + y) - 1 decides
                // between a horizontal and a diagonal step. d > 0 means it lies outside, so 2(d -
                // x) - 1 decides between diagonal and vertical. d == 0 takes the diagonal.
                if (d < 0)
                {
                    if (2 * (d + y) - 1 <= 0)
                    {
                        nSelector = 1;
                    }
                    else
                    {
                        nSelector = 2;
                    }
                }
                else if (d > 0)
                {
                    if (2 * (d - x) - 1 <= 0)
                    {
                        nSelector = 2;
                    }
                    else
                    {
                        nSelector = 3;
                    }
                }
                else
                {
                    nSelector = 2;
                }

                // Selector 1 steps x only, 2 steps x and y together, and 3 steps y only. Each
                // updates d by the change in the error term so that no square is recomputed.
                switch (nSelector)
                {
                    case 1:
                        x++;
                        d += 2 * x + 1;
                        break;

                    case 2:
                        x++;
                        y--;
                        d += 2 * (x - y + 1);
                        break;

                    case 3:
                        y--;
                        d += -2 * y + 1;
                        break;
                }

                // Offsets (x, y) are mirrored into the four quadrants so that each list runs one
                // way around. Group 0 goes from (cx+r, cy) toward (cx, cy+r), group 1 from bottom
                // to left, group 2 from left to top, and group 3 from top back to right.
                plGroup[0].Add(new Point(y + centerX, x + centerY));
                plGroup[1].Add(new Point(centerX - x, centerY + y));
                plGroup[2].Add(new Point(centerX - y, centerY - x));
                plGroup[3].Add(new Point(x + centerX, centerY - y));
            }
            // Joining the lists in order 0 to 3 gives one continuous loop. Only group 0 holds the
            // seeded start point, so the joined list begins at the rightmost point.
            List<Point> plResult = new List<Point>();
            plResult.AddRange(plGroup[0]);
            plResult.AddRange(plGroup[1]);
            plResult.AddRange(plGroup[2]);
            plResult.AddRange(plGroup[3]);

            return plResult;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static int custom_arc(IntPtr hdc, int x1, int y1, int x2, int y2, int x3, int y3, int x4, int y4)
        {
            List<Point> plResult = new List<Point>();
            // The centre is the box midpoint and the radius is half the width, so the box height
            // is ignored. For box (10, 10)-(50, 30) the centre is (30, 20) and the radius 20, so
            // the circle reaches y = 0 and y = 40.
            List<Point> plCircle = GetCirclePoints((x1 + x2) / 2, (y1 + y2) / 2, (x2 - x1) / 2);
            // The start point goes first in the result list; it stays there only in the
            // wrap-around and equal-index cases below.
            plResult.Add(new Point(x3, y3));

            // (x3, y3) must lie within Manhattan distance 2 of a traced circle point; points
            // further off are not projected onto the circle.
            int nStart = FindPointIndex(0, x3, y3, plCircle.ToArray());
            // When the start point is not on the circle, only that single point is handed to
            // Polyline.
            if (nStart == -1)
            {
                return Polyline(hdc, plResult.ToArray(), plResult.Count);
            }
            // The end point is searched first from the start index onward, then from index 0. If
            // it is still not found, the end is set to the start, which leaves only the start
            // point to draw.
            int nEnd = FindPointIndex(nStart, x4, y4, plCircle.ToArray());
            if (nEnd == -1)
            {
                nEnd = FindPointIndex(0, x4, y4, plCircle.ToArray());
            }
            if (nEnd == -1)
            {
                nEnd = nStart;
            }

            // When the end comes after the start, the circle list is cut to the range from nStart
            // up to but not including nEnd and used directly as the result.
            if (nStart < nEnd)
            {
                plCircle.RemoveRange(nEnd, plCircle.Count - nEnd);
                plCircle.RemoveRange(0, nStart);
                plResult = plCircle;
            }
            else if (nStart > nEnd)
            {
                // When the end index is lower, the arc wraps past the rightmost point. Example
                // with 40 points, nStart 30 and nEnd 5: indexes 30 to 38 are added, then 0 to 4.
                plResult.AddRange(plCircle.GetRange(nStart, plCircle.Count - nStart - 1));
                plResult.AddRange(plCircle.GetRange(0, nEnd));
            }
            plCircle.Add(new Point(x4, y4));

            // Whatever list was built is drawn as connected segments; Polyline's return value
            // becomes Arc's result.
            return Polyline(hdc, plResult.ToArray(), plResult.Count);
        }

        //-----------------------------------------------------------------------------
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static int FindPointIndex(int startIndex, int x, int y, object ary)
        {
            // Returns the first index from startIndex whose point lies within Manhattan distance 2
            // of (x, y), or -1. ary is cast to Point[] on each use, so anything else passed in
            // throws InvalidCastException.
            int iIndex;
            // The upper bound is Length - startIndex, so the scanned range narrows as startIndex
            // grows. With 40 points and startIndex 10, indexes 10 to 29 are checked.
            for (iIndex = startIndex; iIndex < ((Point[])ary).Length - startIndex; iIndex++)
            {
                // The match test sums the x and y distances: a point 1 across and 1 down (total 2)
                // matches, while 2 across and 1 down (total 3) does not.
                if (Math.Abs(x - ((Point[])ary)[iIndex].X) + Math.Abs(y - ((Point[])ary)[iIndex].Y) < 3)
                {
                    return iIndex;
                }
            }

            // -1 means no circle point was close enough; custom_arc handles that for both the
            // start and the end search.
            return -1;
        }
        #endregion

        /// <summary>
        /// DestroyIcon has only a user32 import and no WinCE counterpart. It frees an icon handle
        /// that the caller created.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool DestroyIcon(IntPtr hIcon);
    }
}
