/*
 * Outcomes that a hotkey registration reports to its caller.
 */
namespace ClipMe.WinForms.UI
{
    public enum RegisterHotKeyResult
    {
        Ok,
        Fail,
        HotkeyAlreadyRegistered
    }
}
