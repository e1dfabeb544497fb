/*
 * Checks the Hot keys tab and KeyboardHook against the registration state. Registered asks a fresh
 * hook whether a combination is free, so a true result means some hook holds it. The tests use it
 * to watch the program's registrations change as keys are released in the boxes. Each theory runs
 * once for every row in Rows, with that row's default key. The facts cover registering across two
 * hooks, availability checks, Dispose, and the WM_HOTKEY decoding that raises KeyPressed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ClipMe.Common;
using ClipMe.Localization;
using ClipMe.WinForms.UI;
using Xunit;
using ModifierKeys = ClipMe.WinForms.UI.ModifierKeys;

namespace ClipMe.Tests
{
    public class HotKeysTests
    {
        /// <summary>
        /// Value 6, the modifiers that Program.Main builds from the default Key1 and Key2.
        /// </summary>
        private const ModifierKeys ControlShift = ModifierKeys.Control | ModifierKeys.Shift;

        public HotKeysTests()
        {
            Ui.FirstStart();
        }

        /// <summary>
        /// The rows of the Hot keys tab: the names of their boxes and their default key.
        /// </summary>
        public static IEnumerable<object[]> Rows
        {
            get
            {
                return new[] { new object[] { "OpenManager", Keys.O }, new object[] { "Enabled", Keys.E } };
            }
        }

        /// <summary>
        /// Boxes 1 and 2 hold the modifiers and box 3 holds the key. Single in Ui.Find fails when a
        /// name is missing or repeated.
        /// </summary>
        private static TextBox[] Boxes(Form window, string row)
        {
            return Enumerable.Range(1, 3).Select(box => Ui.Find<TextBox>(window, "textBox" + row + "Hotkey" + box)).ToArray();
        }

        private static int[] StoredKeys(UserSettings settings, string row)
        {
            UserSettings.Hotkey hotkey = row == "OpenManager" ? settings.OpenManagerHotkey : settings.EnabledHotkey;
            return new[] { hotkey.Key1, hotkey.Key2, hotkey.Key3 };
        }

        /// <summary>
        /// Uses a throwaway hook whose check registers nothing, as
        /// CheckingAvailabilityLeavesNothingRegistered shows, and disposes it afterwards.
        /// </summary>
        private static bool Registered(ModifierKeys modifiers, Keys key)
        {
            using (KeyboardHook probe = new KeyboardHook())
            {
                return !probe.CheckHotKeyAvailability(modifiers, key);
            }
        }

        [Theory]
        [MemberData(nameof(Rows))]
        public void KeysPressedInTheBoxesChangeTheRegisteredCombination(string row, Keys key)
        {
            ModifierKeys alt = ModifierKeys.Alt;
            // Each step releases one key in one box and gives the combination expected after it.
            // Alt in box 0 turns Control+Shift into Alt+Shift, Control in box 1 gives Alt+Control,
            // and 7 in box 2 replaces the key, ending at Alt+Control+D7.
            var steps = new[]
            {
                (Box: 0, Pressed: Keys.Menu, Text: "Alt", Modifiers: alt | ModifierKeys.Shift, Key: key),
                (Box: 1, Pressed: Keys.ControlKey, Text: "Control", Modifiers: alt | ModifierKeys.Control, Key: key),
                (Box: 2, Pressed: Keys.D7, Text: "7", Modifiers: alt | ModifierKeys.Control, Key: Keys.D7)
            };

            Ui.RunProgram(window =>
            {
                TextBox[] boxes = Boxes(window, row);
                Assert.Equal(new[] { "Control", "Shift", key.ToString() }, boxes.Select(box => box.Text));
                (ModifierKeys Modifiers, Keys Key) old = (ControlShift, key);
                foreach (var step in steps)
                {
                    Assert.True(Registered(old.Modifiers, old.Key));
                    Ui.KeyUp(boxes[step.Box], step.Pressed);

                    Assert.Equal(step.Text, boxes[step.Box].Text);
                    // The previous combination must be free again, so each change releases what
                    // the window held before registering the new one.
                    Assert.False(Registered(old.Modifiers, old.Key));
                    old = (step.Modifiers, step.Key);
                }

                Assert.True(Registered(old.Modifiers, old.Key));
            });

            // Stored as Alt 1, Control 2 and the key code of D7. Registered being false afterwards
            // shows that Main's Dispose released the combination.
            Assert.Equal(new[] { 1, 2, (int) Keys.D7 }, StoredKeys(UserSettings.Load(), row));
            Assert.False(Registered(alt | ModifierKeys.Control, Keys.D7));
        }

        [Theory]
        [MemberData(nameof(Rows))]
        public void RejectedKeysWarnAndLeaveTheCombination(string row, Keys key)
        {
            // Each press must give exactly one warning. The cases are a non-modifier in a modifier
            // box, a modifier already in the other box, and Alt, which gives a combination held
            // below. Then come F5 in the key box and P, which makes Control+Shift+P, also held
            // below.
            var presses = new[]
            {
                (Box: 0, Pressed: Keys.A, Warning: Strings.IncorrectModifierKeyWarning),
                (Box: 0, Pressed: Keys.ShiftKey, Warning: Strings.IncorrectKeyAlreadyPresentedInCombination),
                (Box: 0, Pressed: Keys.Menu, Warning: Strings.HotkeyAlreadyTaken),
                (Box: 1, Pressed: Keys.A, Warning: Strings.IncorrectModifierKeyWarning),
                (Box: 1, Pressed: Keys.ControlKey, Warning: Strings.IncorrectKeyAlreadyPresentedInCombination),
                (Box: 1, Pressed: Keys.Menu, Warning: Strings.HotkeyAlreadyTaken),
                (Box: 2, Pressed: Keys.F5, Warning: Strings.IncorrectKeyWarning),
                (Box: 2, Pressed: Keys.P, Warning: Strings.HotkeyAlreadyTaken)
            };

            // This second hook holds these combinations while the program runs, so the window
            // finds them taken.
            using (KeyboardHook elsewhere = new KeyboardHook())
            {
                elsewhere.RegisterHotKey(ModifierKeys.Alt | ModifierKeys.Shift, key);
                elsewhere.RegisterHotKey(ModifierKeys.Control | ModifierKeys.Alt, key);
                elsewhere.RegisterHotKey(ControlShift, Keys.P);

                Ui.RunProgram(window =>
                {
                    TextBox[] boxes = Boxes(window, row);
                    string[] shown = boxes.Select(box => box.Text).ToArray();
                    foreach (var press in presses)
                    {
                        // The text is spoiled first, so the check below shows that a rejection
                        // restores the shown text.
                        boxes[press.Box].Text = "typed";
                        Assert.Equal(new[] { press.Warning }, Ui.MessageBoxesDuring(() => Ui.KeyUp(boxes[press.Box], press.Pressed)));
                        Assert.Equal(shown, boxes.Select(box => box.Text));
                    }

                    // Reads Instance, so the object in memory must also be unchanged, and the
                    // default combination must still be registered.
                    Assert.Equal(new[] { 2, 4, (int) key }, StoredKeys(UserSettings.Instance, row));
                    Assert.True(Registered(ControlShift, key));
                });
            }
        }

        [Fact]
        public void CombinationIsRegisteredOnceAcrossHooksUntilUnregistered()
        {
            using (KeyboardHook first = new KeyboardHook())
            using (KeyboardHook second = new KeyboardHook())
            {
                // A second hook gets HotkeyAlreadyRegistered while the first holds the
                // combination, and gets Ok once the first unregisters it.
                Assert.Equal(RegisterHotKeyResult.Ok, first.RegisterHotKey(ModifierKeys.Alt, Keys.K));
                Assert.Equal(RegisterHotKeyResult.HotkeyAlreadyRegistered, second.RegisterHotKey(ModifierKeys.Alt, Keys.K));

                first.UnregisterHotKey(ModifierKeys.Alt, Keys.K);
                Assert.Equal(RegisterHotKeyResult.Ok, second.RegisterHotKey(ModifierKeys.Alt, Keys.K));
            }
        }

        [Fact]
        public void CheckingAvailabilityLeavesNothingRegistered()
        {
            using (KeyboardHook hook = new KeyboardHook())
            using (KeyboardHook other = new KeyboardHook())
            {
                // The check must not keep the combination, or other's registration below would
                // fail.
                Assert.True(hook.CheckHotKeyAvailability(ModifierKeys.Alt, Keys.K));
                Assert.Equal(RegisterHotKeyResult.Ok, other.RegisterHotKey(ModifierKeys.Alt, Keys.K));
                Assert.False(hook.CheckHotKeyAvailability(ModifierKeys.Alt, Keys.K));
            }
        }

        [Fact]
        public void DisposeReleasesEveryCombination()
        {
            KeyboardHook hook = new KeyboardHook();
            hook.RegisterHotKey(ModifierKeys.Alt, Keys.K);
            hook.RegisterHotKey(ModifierKeys.Shift, Keys.L);

            hook.Dispose();

            // Registered probes with new hooks, so both combinations must be free after Dispose.
            Assert.False(Registered(ModifierKeys.Alt, Keys.K) || Registered(ModifierKeys.Shift, Keys.L));
        }

        [Fact]
        public void HotkeyMessageRaisesKeyPressedWithTheDecodedKeys()
        {
            using (KeyboardHook hook = new KeyboardHook())
            {
                object sender = null;
                KeyPressedEventArgs pressed = null;
                hook.KeyPressed += (from, e) =>
                {
                    sender = from;
                    pressed = e;
                };

                // Windows posts WM_HOTKEY to the hook's window with the key in lParam's high word and
                // the modifiers in its low word.
                NativeWindow window = (NativeWindow) typeof(KeyboardHook).GetField("_window", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(hook);
                // Mono's XplatUI.PostMessage is internal and is reached by reflection. 0x0312 is
                // WM_HOTKEY.
                Type xplat = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUI");
                object hotkeyMessage = Enum.ToObject(typeof(Form).Assembly.GetType("System.Windows.Forms.Msg"), 0x0312);
                // lParam 0x00430006 has 0x43, the code of Keys.C, in its high word and 6,
                // Control|Shift, in its low word.
                xplat.GetMethod("PostMessage", BindingFlags.NonPublic | BindingFlags.Static, null, new[] { typeof(IntPtr), hotkeyMessage.GetType(), typeof(IntPtr), typeof(IntPtr) }, null)
                     .Invoke(null, new[] { window.Handle, hotkeyMessage, (object) new IntPtr(1), new IntPtr(0x00430006) });
                // Pumps the posted message so that the handler runs before the asserts.
                Application.DoEvents();

                Assert.Same(hook, sender);
                Assert.Equal(ControlShift, pressed.Modifier);
                Assert.Equal(Keys.C, pressed.Key);
            }
        }
    }
}
