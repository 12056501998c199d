/*
 * Registers system-wide keyboard hot keys for a window through user32 RegisterHotKey, so Windows
 * posts WM_HOTKEY messages carrying the given id to that window's handle. RegistKey binds F1–F12
 * and Page Up/Page Down with no modifiers. RegistKeyCtrl and UnRegistKeyCtrl add and remove a
 * separate id 100 on F6, so the caller must pass the same handle to both.
 */
using System;
using System.Windows.Forms;

namespace QUADATIA.TalsaTec.SounderCollection
{
    public class HotKey
    {
        /// <summary>
        /// Flag values match the Win32 MOD_ constants, so members combine by OR; CtrlAndShift is 2
        /// | 4 = 6.
        /// </summary>
        [Flags]
        public enum KeyModifiers
        {
            None = 0,
            Alt = 1,
            Ctrl = 2,
            Shift = 4,
            WindowsKey = 8,
            CtrlAndShift = Ctrl | Shift,
        }

        [System.Runtime.InteropServices.DllImport("user32.dll", SetLastError = true)]
        public static extern bool RegisterHotKey(IntPtr hWnd, int id, KeyModifiers fsModifiers, Keys vk);
        [System.Runtime.InteropServices.DllImport("user32.dll", SetLastError = true)]
        public static extern bool UnregisterHotKey(IntPtr hWnd, int id);

        /// <summary>
        /// Ids 101–112 follow the F-key number (F5 gets 105), and Page Up and Page Down take 117
        /// and 118. Returns true whatever each call reports.
        /// </summary>
        public static bool RegistKey(IntPtr whandle)
        {
            RegisterHotKey(whandle, 101, KeyModifiers.None, Keys.F1);
            RegisterHotKey(whandle, 102, KeyModifiers.None, Keys.F2);
            RegisterHotKey(whandle, 103, KeyModifiers.None, Keys.F3);
            RegisterHotKey(whandle, 104, KeyModifiers.None, Keys.F4);
            RegisterHotKey(whandle, 105, KeyModifiers.None, Keys.F5);
            RegisterHotKey(whandle, 106, KeyModifiers.None, Keys.F6);
            RegisterHotKey(whandle, 107, KeyModifiers.None, Keys.F7);
            RegisterHotKey(whandle, 108, KeyModifiers.None, Keys.F8);
            RegisterHotKey(whandle, 109, KeyModifiers.None, Keys.F9);
            RegisterHotKey(whandle, 110, KeyModifiers.None, Keys.F10);
            RegisterHotKey(whandle, 111, KeyModifiers.None, Keys.F11);
            RegisterHotKey(whandle, 112, KeyModifiers.None, Keys.F12);
            RegisterHotKey(whandle, 117, KeyModifiers.None, Keys.Prior);
            RegisterHotKey(whandle, 118, KeyModifiers.None, Keys.Next);
            return true;
        }

        public static bool RegistKeyCtrl(IntPtr whandle)
        {
            RegisterHotKey(whandle, 100, KeyModifiers.None, Keys.F6);
            return true;
        }

        public static bool UnRegistKeyCtrl(IntPtr whandle)
        {
            UnregisterHotKey(whandle, 100);
            return true;
        }

        public static bool UnRegistKey(IntPtr whandle)
        {
            return false;
        }
    }
}
