/*
 * Registers system-wide hotkeys against a hidden native window and turns the WM_HOTKEY messages it
 * receives into KeyPressed events. Each registration attempt takes a fresh integer id from a
 * counter. Successful ones are kept in a dictionary from id to modifier and key, which lets
 * UnregisterHotKey find an id by combination and lets Dispose release them all. The inner Window
 * decodes each message and raises its own event, which the constructor forwards with the hook as
 * sender. The latest native registration result is left in Win32ErrorCode.
 */
namespace ClipMe.WinForms.UI
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Windows.Forms;


    public sealed class KeyboardHook : IDisposable
    {
        private const   int                                _minIdValue = 0;
        /// <summary>
        /// Created with the hook, so its handle already exists before the first RegisterHotKey
        /// call.
        /// </summary>
        private readonly Window                            _window = new Window();
        /// <summary>
        /// Overwritten by every registration attempt, including availability probes, so it only
        /// describes the most recent one.
        /// </summary>
        public           uint                              Win32ErrorCode;
        /// <summary>
        /// Pre-incremented before each attempt, so the first id is 1; a failed attempt still uses
        /// up its id.
        /// </summary>
        private          int                               _currentId;
        /// <summary>
        /// Holds only hotkeys Windows accepted, keyed by the id they were registered under.
        /// </summary>
        private readonly Dictionary<int, Hotkey>           _registeredHotkeys = new Dictionary<int, Hotkey>();
        private          EventHandler<KeyPressedEventArgs> _keyPressed;

        public KeyboardHook()
        {
            // Re-raises the window's event with the hook as sender, so subscribers never see the
            // private Window.
            _window.KeyPressed += (sender, args) =>
                {
                    if (_keyPressed != null)
                    {
                        _keyPressed.Invoke(this, args);
                    }
                };
        }


        /// <summary>
        /// SetLastError makes the runtime keep the call's error code for Marshal.GetLastWin32Error.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool RegisterHotKey(IntPtr hWnd, int id, uint fsModifiers, uint vk);


        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool UnregisterHotKey(IntPtr hWnd, int id);


        [DllImport("kernel32.dll", SetLastError = false)]
        public static extern uint GetLastError();


        /// <summary>
        /// Passes modifier and key straight through as fsModifiers and vk. It maps error 1409 to
        /// HotkeyAlreadyRegistered and any other failure to Fail. The combination is recorded only
        /// on success.
        /// </summary>
        public RegisterHotKeyResult RegisterHotKey(ModifierKeys modifier, Keys key)
        {
            _currentId++;

            bool hotkeyRegistered = RegisterHotKey(_window.Handle, _currentId, (uint) modifier, (uint) key);
            // The runtime saves the thread's last error straight after the call, before its own
            // calls can overwrite it.
            Win32ErrorCode = (uint) Marshal.GetLastWin32Error();

            if (!hotkeyRegistered)
            {
                const uint ERROR_HOTKEY_ALREADY_REGISTERED = 1409;
                if (Win32ErrorCode == ERROR_HOTKEY_ALREADY_REGISTERED)
                {
                    return RegisterHotKeyResult.HotkeyAlreadyRegistered;
                }

                return RegisterHotKeyResult.Fail;
            }

            // Ids only grow or are rolled back by a successful probe, so Add never meets an
            // existing id here.
            _registeredHotkeys.Add(_currentId, new Hotkey(modifier, key));
            return RegisterHotKeyResult.Ok;
        }


        /// <summary>
        /// Probes by registering the combination under a fresh id and releasing it at once. It
        /// reports false only for error 1409; any other failure still counts as available.
        /// </summary>
        public bool CheckHotKeyAvailability(ModifierKeys modifier, Keys key)
        {
            bool available = true;
            _currentId++;

            bool hotkeyRegistered = RegisterHotKey(_window.Handle, _currentId, (uint) modifier, (uint) key);
            Win32ErrorCode = (uint) Marshal.GetLastWin32Error();

            if (!hotkeyRegistered)
            {
                const uint ERROR_HOTKEY_ALREADY_REGISTERED = 1409;
                if (Win32ErrorCode == ERROR_HOTKEY_ALREADY_REGISTERED)
                {
                    available = false;
                }
            }
            else
            {
                // Postfix decrement unregisters the probe id, then rolls the counter back so the
                // next registration reuses that id. Example: counter 3 goes to 4, id 4 is
                // released, and the counter returns to 3.
                UnregisterHotKey(_window.Handle, _currentId--);
            }
            
            return available;
        }


        /// <summary>
        /// Finds the id by matching modifier and key in the recorded entries; SingleOrDefault
        /// throws InvalidOperationException if more than one entry matches.
        /// </summary>
        public void UnregisterHotKey(ModifierKeys modifier, Keys key)
        {
            KeyValuePair<int, Hotkey> hotkey = _registeredHotkeys.SingleOrDefault(keyValuePair =>
                keyValuePair.Value.Modifier == modifier && keyValuePair.Value.Key == key);

            // The default pair has id 0 and a null Hotkey, and a recorded entry always has a
            // non-null value, so equality here means no match and nothing is done.
            if (hotkey.Equals(default(KeyValuePair<int, Hotkey>)))
            {
                return;
            }

            // The native release uses the id while it is still known, and the entry is dropped
            // afterwards whatever the call returns.
            UnregisterHotKey(_window.Handle, hotkey.Key);
            _registeredHotkeys.Remove(hotkey.Key);
        }


        /// <summary>
        ///     Fires when a registered hotkey is pressed.
        /// </summary>
        public event EventHandler<KeyPressedEventArgs> KeyPressed
        {
            // Lock-free subscribe: combine with a snapshot and publish only if the field still
            // holds that snapshot, otherwise retry with the newer value, so concurrent subscribers
            // are never lost.
            add
            {
                EventHandler<KeyPressedEventArgs> current = _keyPressed;
                EventHandler<KeyPressedEventArgs> expected;
                do
                {
                    expected = current;
                    EventHandler<KeyPressedEventArgs> combined = (EventHandler<KeyPressedEventArgs>) Delegate.Combine(expected, value);
                    current = Interlocked.CompareExchange(ref _keyPressed, combined, expected);
                }
                while (current != expected);
            }

            // Same compare-and-swap loop as add, removing the handler instead of combining it.
            remove
            {
                EventHandler<KeyPressedEventArgs> current = _keyPressed;
                EventHandler<KeyPressedEventArgs> expected;
                do
                {
                    expected = current;
                    EventHandler<KeyPressedEventArgs> remaining = (EventHandler<KeyPressedEventArgs>) Delegate.Remove(expected, value);
                    current = Interlocked.CompareExchange(ref _keyPressed, remaining, expected);
                }
                while (current != expected);
            }
        }


        /// <summary>
        ///     Storage for the hotkey that should be registered.
        /// </summary>
        public class Hotkey
        {
            /// <summary>
            /// Mutable fields: changing them after registration does not change what Windows holds,
            /// but UnregisterHotKey matches on their current values.
            /// </summary>
            public ModifierKeys Modifier;

            public Keys Key;


            public Hotkey(ModifierKeys modifierKeys, Keys key)
            {
                Modifier = modifierKeys;
                Key      = key;
            }
        }


        /// <summary>
        ///     Represents the window that is used internally to capture the Windows messages.
        /// </summary>
        private class Window : NativeWindow, IDisposable
        {
            /// <summary>
            /// The message a registered hotkey posts to its window.
            /// </summary>
            private const  int                WM_HOTKEY = 0x0312;
            /// <summary>
            /// Single subscriber in practice is the hook's constructor, which forwards to the
            /// hook's own handlers.
            /// </summary>
            private        EventHandler<KeyPressedEventArgs> _keyPressed;

            /// <summary>
            /// The handle is created up front so Handle is valid for RegisterHotKey right after
            /// construction. Mono's X11 backend needs a non-null caption.
            /// </summary>
            public Window() => this.CreateHandle(new CreateParams { Caption = string.Empty });


            /// <summary>
            /// For WM_HOTKEY, lParam carries the modifier bits in its low word and the virtual key
            /// in its high word. Example: Ctrl+V arrives as 0x00560002, giving key 0x56 (Keys.V)
            /// and modifier bits 0x0002.
            /// </summary>
            protected override void WndProc(ref Message m)
            {
                // Default processing runs first for every message; hotkey handling is added on
                // top.
                base.WndProc(ref m);

                // Check if we got a hot key pressed.
                if (m.Msg == WM_HOTKEY)
                {
                    // Get the keyboard key.
                    var key = (Keys) (((int) m.LParam >> 16) & 0xFFFF);

                    // Get the modifier.
                    ModifierKeys modifier = (ModifierKeys) ((int) m.LParam & 0xFFFF);

                    // Invoke the event to notify the parent.
                    if (_keyPressed != null)
                    {
                        // Sender here is the Window, which the hook's forwarding lambda replaces
                        // with itself.
                        _keyPressed(this, new KeyPressedEventArgs(modifier, key));
                    }
                }
            }


            /// <summary>
            /// Same lock-free add and remove pattern as the hook's public event.
            /// </summary>
            public event EventHandler<KeyPressedEventArgs> KeyPressed
            {
                add
                {
                    EventHandler<KeyPressedEventArgs> current = _keyPressed;
                    EventHandler<KeyPressedEventArgs> expected;
                    do
                    {
                        expected = current;
                        EventHandler<KeyPressedEventArgs> combined = (EventHandler<KeyPressedEventArgs>) Delegate.Combine(expected, value);
                        current = Interlocked.CompareExchange(ref _keyPressed, combined, expected);
                    }
                    while (current != expected);
                }

                remove
                {
                    EventHandler<KeyPressedEventArgs> current = _keyPressed;
                    EventHandler<KeyPressedEventArgs> expected;
                    do
                    {
                        expected = current;
                        EventHandler<KeyPressedEventArgs> remaining = (EventHandler<KeyPressedEventArgs>) Delegate.Remove(expected, value);
                        current = Interlocked.CompareExchange(ref _keyPressed, remaining, expected);
                    }
                    while (current != expected);
                }
            }


            /// <summary>
            /// Mono's X11 backend destroys only the windows of controls, so there the handle is
            /// released instead and its window ends with the process.
            /// </summary>
            public void Dispose()
            {
                // Mono's presence is detected by whether its runtime type can be loaded.
                if (Type.GetType("Mono.Runtime") != null)
                {
                    this.ReleaseHandle();
                }
                else
                {
                    this.DestroyHandle();
                }
            }
        }


        /// <summary>
        /// Unregisters every recorded id before the window is disposed, because each release needs
        /// the window's handle.
        /// </summary>
        public void Dispose()
        {
            // Unregister all the registered hot keys.
            foreach (KeyValuePair<int, Hotkey> kvp in _registeredHotkeys)
            {
                // The return value is ignored, so a failed release still leaves the entry to be
                // cleared below.
                UnregisterHotKey(_window.Handle, kvp.Key);
            }

            // Clear the collection of hotkeys.
            _registeredHotkeys.Clear();

            // Dispose the message window.
            _window.Dispose();
        }
    }
}
