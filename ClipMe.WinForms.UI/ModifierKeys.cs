namespace ClipMe.WinForms.UI
{
    using System;


    /// <summary>
    /// The fsModifiers values that RegisterHotKey takes and WM_HOTKEY reports in its lParam.
    /// </summary>
    [Flags]
    public enum ModifierKeys
    {
        None    = 0,
        Alt     = 1,
        Control = 2,
        Shift   = 4
    }
}
