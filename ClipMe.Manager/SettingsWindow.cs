/*
 * Shows and edits the application's preferences, reading and writing the shared
 * UserSettings.Instance object and registering global hotkeys through Program.HotKeysHook. The
 * constructor builds the controls, copies stored settings into them, swaps captions for localized
 * strings and then fills the hotkey boxes from the stored keys. Check box handlers write each
 * change straight into the settings. Some handlers are wired in InitializeComponent and some only
 * after the initial values are set, which decides whether loading the window fires them. Each
 * hotkey is three slots, two modifiers and one letter or digit; each accepted keystroke
 * unregisters the old combination, stores the new slot and registers the new combination.
 */
namespace ClipMe.Manager {
    using System;
    using System.Windows.Forms;
    using ClipMe.Common;
    using ClipMe.Localization;
    using ClipMe.WinForms.UI;
    using System.Drawing;

    /// <summary>
    /// The settings window.
    /// </summary>
    public class SettingsWindow : Form, ILocalizableForm {
        /// <summary>
        /// Initializes a new instance of the <see cref="SettingsWindow"/> class.
        /// </summary> 
        public SettingsWindow() {
            // Must run first: it creates every control the later steps touch and wires the
            // designer-attached CheckedChanged and KeyUp handlers.
            this.InitializeComponent();
            // The check boxes start unchecked, so the designer-wired handlers for start-up,
            // version check, fixed clipboard and save-history fire here whenever their stored
            // value is true.
            this.InitializeFormControls();

            // Overwrites the designer's English captions for the title, both tab pages and four
            // check boxes with the current Strings values.
            this.ApplyCurrentLocalization();

            // Replaces the designer defaults Ctrl, Shift, O and E with the stored hotkeys.
            this.InitializeHotkeys();
        }

        /// <summary>
        /// Implements the <see cref="ILocalizableForm"/> interface.
        /// </summary>
        public void ApplyCurrentLocalization() {
            // The product name comes from the assembly attributes; a product name P and a
            // localized title T give the caption "P - T".
            this.Text = string.Format("{0} - {1}", Application.ProductName, Strings.PreferencesWindowTitle);

            this.tabPageGeneral.Text = Strings.General;
            this.tabPageHotKeys.Text = Strings.HotKeys;
            this.checkBoxStartWithWindows.Text = Strings.StartupWithWindows;
            this.checkBoxCheckForNewVersionOnStartup.Text = Strings.CheckForNewVersionOnStartup;
            this.checkBoxUseAudioNotification.Text = Strings.NotifyBySoundWhenClipboardChanged;
            this.checkBoxFixedClipboardHistory.Text = Strings.FixedClipboard;
        }

        /// <summary>
        /// Called when <see cref="checkBoxStartWithWindows"/> checked been changed.
        /// </summary>
        private void OnStartWithWindowsCheckedChanged(object sender, EventArgs e)
        {
            var control = (CheckBox) sender;
            bool isChecked = control.Checked;
            // ApplicationManager.StartWithWindows applies the choice and returns a success flag;
            // the setting is written only when it returns true, otherwise UserSettings keeps its
            // previous value.
            if (ApplicationManager.StartWithWindows(isChecked)) {
                UserSettings.Instance.StartWithWindows = isChecked;
            }
        }

        /// <summary>
        /// Called when check for new version checkbox checked changed.
        /// </summary>
        private void OnCheckForNewVersionOnStartupCheckedChanged(object sender, EventArgs e) {
            var checkBox = (CheckBox) sender;
            // Written through on every toggle, including the one fired from InitializeFormControls
            // when the stored value is true.
            UserSettings.Instance.CheckForNewVersionOnStartup = checkBox.Checked;
        }

        /// <summary>
        /// Called when <see cref="checkBoxIgnoreSavingText"/> check status been changed.
        /// </summary>
        private void OnIgnoreSavingTextCheckedChanged(object sender, EventArgs e) {
            // The three ignore handlers share ModifyIgnoreEntryTypesCollection and differ only in
            // the EntryType they pass.
            this.ModifyIgnoreEntryTypesCollection(sender, EntryType.Text);
        }

        /// <summary>
        /// Called when <see cref="checkBoxIgnoreSavingImage"/> check status been changed.
        /// </summary>
        private void OnIgnoreSavingImageCheckedChanged(object sender, EventArgs e) {
            this.ModifyIgnoreEntryTypesCollection(sender, EntryType.Image);
        }

        /// <summary>
        /// Called when <see cref="checkBoxIgnoreSavingFile"/> check status been changed.
        /// </summary>
        private void OnIgnoreSavingFileCheckedChanged(object sender, EventArgs e) {
            this.ModifyIgnoreEntryTypesCollection(sender, EntryType.File);
        }

        /// <summary>
        /// Called when <see cref="checkBoxUseAudioNotification"/> check status been changed.
        /// </summary>
        private void OnUseAudioNotificationCheckedChanged(object sender, EventArgs e) {
            // This handler is attached only in InitializeFormControls, after the initial Checked
            // value is set, so opening the window never plays a sound.
            UserSettings.Instance.UseAudioNotification = this.checkBoxUseAudioNotification.Checked;

            if (UserSettings.Instance.UseAudioNotification) {
                // Plays the notification once when the option is switched on so the user hears it;
                // switching it off stays silent.
                ClipboardManager.NotifyClipboardChangedBySound();
            }
        }

        /// <summary>
        /// Called when fixed clipboard checkbox check status been changed.
        /// </summary>
        private void OnFixedClipboardCheckedChanged(object sender, EventArgs e) {
            var checkBox = (CheckBox) sender;
            // Stored directly, with no other action taken here.
            UserSettings.Instance.FixedClipboard = checkBox.Checked;
        }

        /// <summary>
        /// Called when <see cref="textBoxOpenManagerHotkey1"/> key been up.
        /// </summary>
        private void OnOpenManagerHotkey1KeyUp(object sender, KeyEventArgs e) {
            // Maps the released key to Alt, Control or Shift; any other key becomes None and is
            // rejected below.
            ModifierKeys modifierKey = this.GetModifierKeyFromKeyValue(e.KeyValue);
            // Releasing the modifier already stored in this slot is a no-op and leaves the current
            // registration untouched.
            if (UserSettings.Instance.OpenManagerHotkey.Key1 == (int)modifierKey) {
                return;
            }

            if (modifierKey == ClipMe.WinForms.UI.ModifierKeys.None) {
                // Puts the stored modifier back into the box so it does not keep what the rejected
                // keystroke left there.
                this.textBoxOpenManagerHotkey1.Text = ((ModifierKeys)UserSettings.Instance.OpenManagerHotkey.Key1).ToString();
                MessageBox.Show(Strings.IncorrectModifierKeyWarning);
                return;
            }
            
            // A modifier may appear only once in the combination, so Control plus Control cannot
            // be stored; Key3 is compared as well.
            if (UserSettings.Instance.OpenManagerHotkey.Key2 == (int)modifierKey || UserSettings.Instance.OpenManagerHotkey.Key3 == (int)modifierKey) {
                this.textBoxOpenManagerHotkey1.Text = ((ModifierKeys)UserSettings.Instance.OpenManagerHotkey.Key1).ToString();
                MessageBox.Show(Strings.IncorrectKeyAlreadyPresentedInCombination);
                return;
            }

            // Tests the proposed combination, the new modifier ORed with the stored Key2 plus
            // Key3, before the current registration is touched, so a refusal leaves the old hotkey
            // working.
            if (!Program.HotKeysHook.CheckHotKeyAvailability(modifierKey | (ModifierKeys) UserSettings.Instance.OpenManagerHotkey.Key2, (Keys) UserSettings.Instance.OpenManagerHotkey.Key3)) {
                this.textBoxOpenManagerHotkey1.Text = ((ModifierKeys)UserSettings.Instance.OpenManagerHotkey.Key1).ToString();
                MessageBox.Show(Strings.HotkeyAlreadyTaken);
                return;
            }

            // Must use the old Key1, so it runs before Key1 is overwritten. Example: with Control,
            // Shift, O stored and Alt pressed, Control|Shift+O is unregistered, Key1 becomes Alt,
            // and Alt|Shift+O is registered.
            Program.HotKeysHook.UnregisterHotKey((ModifierKeys)(UserSettings.Instance.OpenManagerHotkey.Key1 | UserSettings.Instance.OpenManagerHotkey.Key2), (Keys) UserSettings.Instance.OpenManagerHotkey.Key3);

            this.textBoxOpenManagerHotkey1.Text = modifierKey.ToString();
            UserSettings.Instance.OpenManagerHotkey.Key1 = (int) modifierKey;

            // Runs after Key1 is assigned so the new combination is the one registered.
            Program.HotKeysHook.RegisterHotKey((ModifierKeys)(UserSettings.Instance.OpenManagerHotkey.Key1 | UserSettings.Instance.OpenManagerHotkey.Key2), (Keys) UserSettings.Instance.OpenManagerHotkey.Key3);
        }

        /// <summary>
        /// Called when <see cref="textBoxOpenManagerHotkey2"/> key been up.
        /// </summary>
        private void OnOpenManagerHotkey2KeyUp(object sender, KeyEventArgs e) {
            // Same steps as the first slot with the roles of Key1 and Key2 swapped.
            ModifierKeys modifierKey = this.GetModifierKeyFromKeyValue(e.KeyValue);
            if (UserSettings.Instance.OpenManagerHotkey.Key2 == (int)modifierKey) {
                return;
            }

            if (modifierKey == ClipMe.WinForms.UI.ModifierKeys.None) {
                this.textBoxOpenManagerHotkey2.Text = ((ModifierKeys)UserSettings.Instance.OpenManagerHotkey.Key2).ToString();
                MessageBox.Show(Strings.IncorrectModifierKeyWarning);
                return;
            }

            // Rejects a modifier already held by Key1, or equal to Key3.
            if (UserSettings.Instance.OpenManagerHotkey.Key1 == (int)modifierKey || UserSettings.Instance.OpenManagerHotkey.Key3 == (int)modifierKey) {
                this.textBoxOpenManagerHotkey2.Text = ((ModifierKeys)UserSettings.Instance.OpenManagerHotkey.Key2).ToString();
                MessageBox.Show(Strings.IncorrectKeyAlreadyPresentedInCombination);
                return;
            }

            // Here the stored Key1 is ORed with the new modifier; Control with Alt gives
            // Control|Alt plus Key3.
            if (!Program.HotKeysHook.CheckHotKeyAvailability((ModifierKeys)UserSettings.Instance.OpenManagerHotkey.Key1 | modifierKey, (Keys) UserSettings.Instance.OpenManagerHotkey.Key3)) {
                this.textBoxOpenManagerHotkey2.Text = ((ModifierKeys)UserSettings.Instance.OpenManagerHotkey.Key2).ToString();
                MessageBox.Show(Strings.HotkeyAlreadyTaken);
                return;
            }

            // Key2 still holds its old value here, so the combination removed is the one currently
            // registered.
            Program.HotKeysHook.UnregisterHotKey((ModifierKeys)(UserSettings.Instance.OpenManagerHotkey.Key1 | UserSettings.Instance.OpenManagerHotkey.Key2), (Keys) UserSettings.Instance.OpenManagerHotkey.Key3);

            this.textBoxOpenManagerHotkey2.Text = modifierKey.ToString();
            UserSettings.Instance.OpenManagerHotkey.Key2 = (int) modifierKey;

            Program.HotKeysHook.RegisterHotKey((ModifierKeys)(UserSettings.Instance.OpenManagerHotkey.Key1 | UserSettings.Instance.OpenManagerHotkey.Key2), (Keys) UserSettings.Instance.OpenManagerHotkey.Key3);
        }

        /// <summary>
        /// Called when <see cref="textBoxOpenManagerHotkey3"/> key been up.
        /// </summary>
        private void OnOpenManagerHotkey3KeyUp(object sender, KeyEventArgs e) {
            // Key3 stores a key value, so an equal KeyValue means the same letter or digit was
            // pressed again and nothing is re-registered.
            if (UserSettings.Instance.OpenManagerHotkey.Key3 == e.KeyValue) {
                return;
            }

            // Only A to Z and the top-row digits D0 to D9 are accepted. Numpad digits and all other
            // keys go to the warning branch.
            bool isLetterOrDigit = (e.KeyCode >= Keys.A && e.KeyCode <= Keys.Z) || (e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9);
            if (isLetterOrDigit) {
                // Availability is tested with the stored modifiers and the new KeyCode before
                // anything is unregistered.
                if (!Program.HotKeysHook.CheckHotKeyAvailability((ModifierKeys) (UserSettings.Instance.OpenManagerHotkey.Key1 | UserSettings.Instance.OpenManagerHotkey.Key2), e.KeyCode)) {
                    this.textBoxOpenManagerHotkey3.Text = ((char)UserSettings.Instance.OpenManagerHotkey.Key3).ToString(System.Globalization.CultureInfo.InvariantCulture);
                    MessageBox.Show(Strings.HotkeyAlreadyTaken);
                    return;
                }

                // Key3 still holds the previous key, so the old registration is the one removed.
                Program.HotKeysHook.UnregisterHotKey((ModifierKeys) (UserSettings.Instance.OpenManagerHotkey.Key1 | UserSettings.Instance.OpenManagerHotkey.Key2), (Keys) UserSettings.Instance.OpenManagerHotkey.Key3);

                // For these keys the Keys value equals the character code, so KeyCode A (65)
                // prints "A" and D7 (55) prints "7".
                this.textBoxOpenManagerHotkey3.Text = ((char)e.KeyCode).ToString(System.Globalization.CultureInfo.InvariantCulture);
                // KeyValue is stored; for A to Z and D0 to D9 it matches KeyCode, and it is what
                // RegisterHotKey receives next.
                UserSettings.Instance.OpenManagerHotkey.Key3 = e.KeyValue;

                Program.HotKeysHook.RegisterHotKey((ModifierKeys) (UserSettings.Instance.OpenManagerHotkey.Key1 | UserSettings.Instance.OpenManagerHotkey.Key2), (Keys) UserSettings.Instance.OpenManagerHotkey.Key3);
            } else {
                // Any other key, such as F5 or an arrow, restores the stored character and warns
                // without changing the registration.
                this.textBoxOpenManagerHotkey3.Text = ((char)UserSettings.Instance.OpenManagerHotkey.Key3).ToString(System.Globalization.CultureInfo.InvariantCulture);
                MessageBox.Show(Strings.IncorrectKeyWarning);
            }
        }

        /// <summary>
        /// Called when <see cref="textBoxEnabledHotkey1"/> key been up.
        /// </summary>
        private void OnEnabledHotkey1KeyUp(object sender, KeyEventArgs e) {
            // Same checks as the open-manager first slot, applied to EnabledHotkey.
            ModifierKeys modifierKey = this.GetModifierKeyFromKeyValue(e.KeyValue);
            if (UserSettings.Instance.EnabledHotkey.Key1 == (int)modifierKey) {
                return;
            }

            if (modifierKey == ClipMe.WinForms.UI.ModifierKeys.None) {
                this.textBoxEnabledHotkey1.Text = ((ModifierKeys)UserSettings.Instance.EnabledHotkey.Key1).ToString();
                MessageBox.Show(Strings.IncorrectModifierKeyWarning);
                return;
            }

            if (UserSettings.Instance.EnabledHotkey.Key2 == (int)modifierKey || UserSettings.Instance.EnabledHotkey.Key3 == (int)modifierKey) {
                this.textBoxEnabledHotkey1.Text = ((ModifierKeys)UserSettings.Instance.EnabledHotkey.Key1).ToString();
                MessageBox.Show(Strings.IncorrectKeyAlreadyPresentedInCombination);
                return;
            }

            // Proposed combination: the new modifier ORed with the stored Key2, plus Key3.
            if (!Program.HotKeysHook.CheckHotKeyAvailability(modifierKey | (ModifierKeys)UserSettings.Instance.EnabledHotkey.Key2, (Keys)UserSettings.Instance.EnabledHotkey.Key3)) {
                this.textBoxEnabledHotkey1.Text = ((ModifierKeys)UserSettings.Instance.EnabledHotkey.Key1).ToString();
                MessageBox.Show(Strings.HotkeyAlreadyTaken);
                return;
            }

            // Unregister comes before Key1 is assigned and register after; assigning first would
            // make this call target the new combination and leave the old one registered.
            Program.HotKeysHook.UnregisterHotKey((ModifierKeys)(UserSettings.Instance.EnabledHotkey.Key1 | UserSettings.Instance.EnabledHotkey.Key2), (Keys)UserSettings.Instance.EnabledHotkey.Key3);

            this.textBoxEnabledHotkey1.Text = modifierKey.ToString();
            UserSettings.Instance.EnabledHotkey.Key1 = (int)modifierKey;

            Program.HotKeysHook.RegisterHotKey((ModifierKeys)(UserSettings.Instance.EnabledHotkey.Key1 | UserSettings.Instance.EnabledHotkey.Key2), (Keys)UserSettings.Instance.EnabledHotkey.Key3);
        }

        /// <summary>
        /// Called when <see cref="textBoxEnabledHotkey2"/> key been up.
        /// </summary>
        private void OnEnabledHotkey2KeyUp(object sender, KeyEventArgs e) {
            ModifierKeys modifierKey = this.GetModifierKeyFromKeyValue(e.KeyValue);
            // Re-pressing the stored second modifier changes nothing.
            if (UserSettings.Instance.EnabledHotkey.Key2 == (int)modifierKey) {
                return;
            }

            if (modifierKey == ClipMe.WinForms.UI.ModifierKeys.None) {
                this.textBoxEnabledHotkey2.Text = ((ModifierKeys)UserSettings.Instance.EnabledHotkey.Key2).ToString();
                MessageBox.Show(Strings.IncorrectModifierKeyWarning);
                return;
            }

            // Rejects a modifier equal to Key1 or to Key3.
            if (UserSettings.Instance.EnabledHotkey.Key1 == (int)modifierKey || UserSettings.Instance.EnabledHotkey.Key3 == (int)modifierKey) {
                this.textBoxEnabledHotkey2.Text = ((ModifierKeys)UserSettings.Instance.EnabledHotkey.Key2).ToString();
                MessageBox.Show(Strings.IncorrectKeyAlreadyPresentedInCombination);
                return;
            }

            // Stored Key1 ORed with the new second modifier, plus Key3.
            if (!Program.HotKeysHook.CheckHotKeyAvailability((ModifierKeys)UserSettings.Instance.EnabledHotkey.Key1 | modifierKey, (Keys)UserSettings.Instance.EnabledHotkey.Key3)) {
                this.textBoxEnabledHotkey2.Text = ((ModifierKeys)UserSettings.Instance.EnabledHotkey.Key2).ToString();
                MessageBox.Show(Strings.HotkeyAlreadyTaken);
                return;
            }

            // Removes the combination registered with the old Key2 before it is replaced.
            Program.HotKeysHook.UnregisterHotKey((ModifierKeys)(UserSettings.Instance.EnabledHotkey.Key1 | UserSettings.Instance.EnabledHotkey.Key2), (Keys)UserSettings.Instance.EnabledHotkey.Key3);

            this.textBoxEnabledHotkey2.Text = modifierKey.ToString();
            UserSettings.Instance.EnabledHotkey.Key2 = (int)modifierKey;

            Program.HotKeysHook.RegisterHotKey((ModifierKeys)(UserSettings.Instance.EnabledHotkey.Key1 | UserSettings.Instance.EnabledHotkey.Key2), (Keys)UserSettings.Instance.EnabledHotkey.Key3);
        }

        /// <summary>
        /// Called when <see cref="textBoxEnabledHotkey3"/> key been up.
        /// </summary>
        private void OnEnabledHotkey3KeyUp(object sender, KeyEventArgs e) {
            // Same key pressed again: no change, no re-registration.
            if (UserSettings.Instance.EnabledHotkey.Key3 == e.KeyValue) {
                return;
            }

            // Keys.A to Keys.Z are codes 65 to 90 and Keys.D0 to Keys.D9 are 48 to 57, which is
            // why the char casts below print the matching letter or digit.
            bool isLetterOrDigit = (e.KeyCode >= Keys.A && e.KeyCode <= Keys.Z) || (e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9);
            if (isLetterOrDigit) {
                // Checked with the stored modifiers before the old registration is dropped.
                if (!Program.HotKeysHook.CheckHotKeyAvailability((ModifierKeys)(UserSettings.Instance.EnabledHotkey.Key1 | UserSettings.Instance.EnabledHotkey.Key2), e.KeyCode)) {
                    this.textBoxEnabledHotkey3.Text = ((char)UserSettings.Instance.EnabledHotkey.Key3).ToString(System.Globalization.CultureInfo.InvariantCulture);
                    MessageBox.Show(Strings.HotkeyAlreadyTaken);
                    return;
                }

                // Uses the previous Key3, so the active combination is the one removed.
                Program.HotKeysHook.UnregisterHotKey((ModifierKeys)(UserSettings.Instance.EnabledHotkey.Key1 | UserSettings.Instance.EnabledHotkey.Key2), (Keys)UserSettings.Instance.EnabledHotkey.Key3);

                this.textBoxEnabledHotkey3.Text = ((char)e.KeyCode).ToString(System.Globalization.CultureInfo.InvariantCulture);
                UserSettings.Instance.EnabledHotkey.Key3 = e.KeyValue;

                Program.HotKeysHook.RegisterHotKey((ModifierKeys)(UserSettings.Instance.EnabledHotkey.Key1 | UserSettings.Instance.EnabledHotkey.Key2), (Keys)UserSettings.Instance.EnabledHotkey.Key3);
            } else {
                // Rejected key: the box goes back to the stored character and the registration
                // stays as it was.
                this.textBoxEnabledHotkey3.Text = ((char)UserSettings.Instance.EnabledHotkey.Key3).ToString(System.Globalization.CultureInfo.InvariantCulture);
                MessageBox.Show(Strings.IncorrectKeyWarning);
            }
        }

        /// <summary>
        /// Draws text in horizontal aligment.
        /// </summary>
        private void OnTabControlDrawItem(object sender, DrawItemEventArgs e) {
            Graphics g = e.Graphics;
            // The tab control is owner-drawn with tabs on the left, so each caption is drawn here,
            // centred in the rectangle GetTabRect returns for e.Index.
            TabPage t = this.tabControl.TabPages[e.Index];
            Rectangle r = this.tabControl.GetTabRect(e.Index);
            // The selected tab is bold and the others regular, both 9 pt; the font is disposed
            // after each draw, while Brushes.Black is a shared brush and is not disposed.
            using (Font f = this.tabControl.SelectedIndex == e.Index ? new Font("Microsoft Sans Serif", 9, FontStyle.Bold) : new Font("Microsoft Sans Serif", 9, FontStyle.Regular))
            using (StringFormat sf = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center }) {
                g.DrawString(t.Text, f, Brushes.Black, r, sf);
            }
        }

        /// <summary>
        /// Wired in InitializeComponent; it also runs during InitializeFormControls when
        /// SaveHistory is stored as true, writing the same value back.
        /// </summary>
        private void OnSaveHistoryCheckedChanged(object sender, EventArgs e) {
            UserSettings.Instance.SaveHistory = this.checkBoxSaveHistory.Checked;
        }
        
        /// <summary>
        /// Initializes controls of window.
        /// </summary>
        private void InitializeFormControls() {
            this.checkBoxCheckForNewVersionOnStartup.Checked = UserSettings.Instance.CheckForNewVersionOnStartup;
            this.checkBoxUseAudioNotification.Checked = UserSettings.Instance.UseAudioNotification;
            this.checkBoxFixedClipboardHistory.Checked = UserSettings.Instance.FixedClipboard;
            // With StartWithWindows stored as true this fires OnStartWithWindowsCheckedChanged,
            // which calls ApplicationManager.StartWithWindows(true) each time the window is built.
            this.checkBoxStartWithWindows.Checked = UserSettings.Instance.StartWithWindows;
            this.checkBoxSaveHistory.Checked = UserSettings.Instance.SaveHistory;

            // Ticks the ignore boxes and only afterwards attaches their handlers.
            this.InitializeIgnoreEntryTypesCheckBoxes();

            // Attached after the initial value so loading does not trigger the sound in
            // OnUseAudioNotificationCheckedChanged.
            this.checkBoxUseAudioNotification.CheckedChanged += this.OnUseAudioNotificationCheckedChanged;
        }
        
        /// <summary>
        /// Initializes "ignore entry types" group
        /// </summary>
        private void InitializeIgnoreEntryTypesCheckBoxes() {
            // The boxes start unchecked, so only types found in the collection get ticked; values
            // other than Text, Image and File are passed over by the switch.
            foreach (EntryType entryType in UserSettings.Instance.IgnoreEntryTypes) {
                switch (entryType) {
                    case EntryType.Text:
                        this.checkBoxIgnoreSavingText.Checked = true;
                        break;
                    case EntryType.Image:
                        this.checkBoxIgnoreSavingImage.Checked = true;
                        break;
                    case EntryType.File:
                        this.checkBoxIgnoreSavingFile.Checked = true;
                        break;
                }
            }

            // Attached only after the initial ticks; attached earlier, each tick would call Add
            // for a type the collection already contains.
            this.checkBoxIgnoreSavingText.CheckedChanged += this.OnIgnoreSavingTextCheckedChanged;
            this.checkBoxIgnoreSavingImage.CheckedChanged += this.OnIgnoreSavingImageCheckedChanged;
            this.checkBoxIgnoreSavingFile.CheckedChanged += this.OnIgnoreSavingFileCheckedChanged;
        }

        /// <summary>
        /// Makes provided [sender] checked/unchecked
        /// </summary>
        /// <param name="sender">Sender control</param>
        /// <param name="entryType">Entry type</param>
        private void ModifyIgnoreEntryTypesCollection(object sender, EntryType entryType) {
            var control = (CheckBox)sender;

            // Ticking adds the type and unticking removes it, so the collection follows the three
            // boxes.
            if (control.Checked) {
                UserSettings.Instance.IgnoreEntryTypes.Add(entryType);
            } else {
                UserSettings.Instance.IgnoreEntryTypes.Remove(entryType);
            }
        }

        /// <summary>
        /// Initializes hotkeys
        /// </summary>
        private void InitializeHotkeys() {
            // Modifier slots print the enum name, such as Control; the key slots print the stored
            // key value as a character.
            this.textBoxOpenManagerHotkey1.Text = ((ModifierKeys)UserSettings.Instance.OpenManagerHotkey.Key1).ToString();
            this.textBoxOpenManagerHotkey2.Text = ((ModifierKeys)UserSettings.Instance.OpenManagerHotkey.Key2).ToString();
            this.textBoxOpenManagerHotkey3.Text = ((char)UserSettings.Instance.OpenManagerHotkey.Key3).ToString(System.Globalization.CultureInfo.InvariantCulture);
            this.textBoxEnabledHotkey1.Text = ((ModifierKeys)UserSettings.Instance.EnabledHotkey.Key1).ToString();
            this.textBoxEnabledHotkey2.Text = ((ModifierKeys)UserSettings.Instance.EnabledHotkey.Key2).ToString();
            this.textBoxEnabledHotkey3.Text = ((char)UserSettings.Instance.EnabledHotkey.Key3).ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Returns <see cref="ModifierKeys"/> enumeration by provided key value.
        /// </summary>
        /// <returns>Modifier key</returns>
        private ModifierKeys GetModifierKeyFromKeyValue(int keyValue) {
            // Keys.Menu, ControlKey and ShiftKey are the codes WinForms reports for Alt, Ctrl and
            // Shift pressed alone. Returns are fully qualified because Form inherits a
            // Control.ModifierKeys property of the same name.
            switch (keyValue) {
                case (int)Keys.Menu:
                    return ClipMe.WinForms.UI.ModifierKeys.Alt;
                case (int)Keys.ControlKey:
                    return ClipMe.WinForms.UI.ModifierKeys.Control;
                case (int)Keys.ShiftKey:
                    return ClipMe.WinForms.UI.ModifierKeys.Shift;
                default:
                    return ClipMe.WinForms.UI.ModifierKeys.None;
            }
        }

        /// <summary>
        /// Dispose resources
        /// </summary>
        /// <param name="disposing">Dispose resource if <c>true</c></param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent does not assign components, so the null check is needed before
            // disposing it.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            // Always called so the base Form releases its own handle and child controls.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsWindow));
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPageGeneral = new System.Windows.Forms.TabPage();
            this.groupBoxClipboard = new System.Windows.Forms.GroupBox();
            this.checkBoxSaveHistory = new System.Windows.Forms.CheckBox();
            this.checkBoxFixedClipboardHistory = new System.Windows.Forms.CheckBox();
            this.checkBoxUseAudioNotification = new System.Windows.Forms.CheckBox();
            this.groupBoxEntryTypes = new System.Windows.Forms.GroupBox();
            this.checkBoxIgnoreSavingFile = new System.Windows.Forms.CheckBox();
            this.checkBoxIgnoreSavingImage = new System.Windows.Forms.CheckBox();
            this.checkBoxIgnoreSavingText = new System.Windows.Forms.CheckBox();
            this.groupBoxApplication = new System.Windows.Forms.GroupBox();
            this.checkBoxCheckForNewVersionOnStartup = new System.Windows.Forms.CheckBox();
            this.checkBoxStartWithWindows = new System.Windows.Forms.CheckBox();
            this.tabPageHotKeys = new System.Windows.Forms.TabPage();
            this.groupBoxLocalHotkeys = new System.Windows.Forms.GroupBox();
            this.labelUnderDevelopment = new System.Windows.Forms.Label();
            this.groupBoxGlobalHotkeys = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxEnabledHotkey3 = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxEnabledHotkey2 = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textBoxEnabledHotkey1 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxOpenManagerHotkey3 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxOpenManagerHotkey2 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxOpenManagerHotkey1 = new System.Windows.Forms.TextBox();
            this.tabControl.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
            this.groupBoxClipboard.SuspendLayout();
            this.groupBoxEntryTypes.SuspendLayout();
            this.groupBoxApplication.SuspendLayout();
            this.tabPageHotKeys.SuspendLayout();
            this.groupBoxLocalHotkeys.SuspendLayout();
            this.groupBoxGlobalHotkeys.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Alignment = System.Windows.Forms.TabAlignment.Left;
            this.tabControl.Controls.Add(this.tabPageGeneral);
            this.tabControl.Controls.Add(this.tabPageHotKeys);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.tabControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tabControl.ItemSize = new System.Drawing.Size(27, 100);
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Multiline = true;
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(514, 343);
            this.tabControl.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabControl.TabIndex = 0;
            this.tabControl.DrawItem += this.OnTabControlDrawItem;
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.BackColor = System.Drawing.Color.Transparent;
            this.tabPageGeneral.Controls.Add(this.groupBoxClipboard);
            this.tabPageGeneral.Controls.Add(this.groupBoxEntryTypes);
            this.tabPageGeneral.Controls.Add(this.groupBoxApplication);
            this.tabPageGeneral.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tabPageGeneral.Location = new System.Drawing.Point(104, 4);
            this.tabPageGeneral.Name = "tabPageGeneral";
            this.tabPageGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageGeneral.Size = new System.Drawing.Size(406, 335);
            this.tabPageGeneral.TabIndex = 0;
            this.tabPageGeneral.Text = "General";
            // 
            // groupBoxClipboard
            // 
            this.groupBoxClipboard.Controls.Add(this.checkBoxSaveHistory);
            this.groupBoxClipboard.Controls.Add(this.checkBoxFixedClipboardHistory);
            this.groupBoxClipboard.Controls.Add(this.checkBoxUseAudioNotification);
            this.groupBoxClipboard.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.groupBoxClipboard.Location = new System.Drawing.Point(6, 81);
            this.groupBoxClipboard.Name = "groupBoxClipboard";
            this.groupBoxClipboard.Size = new System.Drawing.Size(392, 98);
            this.groupBoxClipboard.TabIndex = 4;
            this.groupBoxClipboard.TabStop = false;
            this.groupBoxClipboard.Text = "Clipboard";
            // 
            // checkBoxSaveHistory
            // 
            this.checkBoxSaveHistory.AutoSize = true;
            this.checkBoxSaveHistory.Location = new System.Drawing.Point(6, 71);
            this.checkBoxSaveHistory.Name = "checkBoxSaveHistory";
            this.checkBoxSaveHistory.Size = new System.Drawing.Size(171, 19);
            this.checkBoxSaveHistory.TabIndex = 22;
            this.checkBoxSaveHistory.Text = "Save clips across sessions";
            this.checkBoxSaveHistory.UseVisualStyleBackColor = true;
            this.checkBoxSaveHistory.CheckedChanged += this.OnSaveHistoryCheckedChanged;
            // 
            // checkBoxFixedClipboardHistory
            // 
            this.checkBoxFixedClipboardHistory.AutoSize = true;
            this.checkBoxFixedClipboardHistory.Location = new System.Drawing.Point(6, 45);
            this.checkBoxFixedClipboardHistory.Name = "checkBoxFixedClipboardHistory";
            this.checkBoxFixedClipboardHistory.Size = new System.Drawing.Size(148, 19);
            this.checkBoxFixedClipboardHistory.TabIndex = 21;
            this.checkBoxFixedClipboardHistory.Text = "Fixed clipboard history";
            this.checkBoxFixedClipboardHistory.UseVisualStyleBackColor = true;
            this.checkBoxFixedClipboardHistory.CheckedChanged += this.OnFixedClipboardCheckedChanged;
            // 
            // checkBoxUseAudioNotification
            // 
            this.checkBoxUseAudioNotification.AutoSize = true;
            this.checkBoxUseAudioNotification.Location = new System.Drawing.Point(6, 20);
            this.checkBoxUseAudioNotification.Name = "checkBoxUseAudioNotification";
            this.checkBoxUseAudioNotification.Size = new System.Drawing.Size(111, 19);
            this.checkBoxUseAudioNotification.TabIndex = 20;
            this.checkBoxUseAudioNotification.Text = "Audio message";
            this.checkBoxUseAudioNotification.UseVisualStyleBackColor = true;
            // 
            // groupBoxEntryTypes
            // 
            this.groupBoxEntryTypes.Controls.Add(this.checkBoxIgnoreSavingFile);
            this.groupBoxEntryTypes.Controls.Add(this.checkBoxIgnoreSavingImage);
            this.groupBoxEntryTypes.Controls.Add(this.checkBoxIgnoreSavingText);
            this.groupBoxEntryTypes.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.groupBoxEntryTypes.Location = new System.Drawing.Point(6, 185);
            this.groupBoxEntryTypes.Name = "groupBoxEntryTypes";
            this.groupBoxEntryTypes.Size = new System.Drawing.Size(392, 97);
            this.groupBoxEntryTypes.TabIndex = 3;
            this.groupBoxEntryTypes.TabStop = false;
            this.groupBoxEntryTypes.Text = "Entry types";
            // 
            // checkBoxIgnoreSavingFile
            // 
            this.checkBoxIgnoreSavingFile.AutoSize = true;
            this.checkBoxIgnoreSavingFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.checkBoxIgnoreSavingFile.Location = new System.Drawing.Point(6, 72);
            this.checkBoxIgnoreSavingFile.Name = "checkBoxIgnoreSavingFile";
            this.checkBoxIgnoreSavingFile.Size = new System.Drawing.Size(187, 17);
            this.checkBoxIgnoreSavingFile.TabIndex = 14;
            this.checkBoxIgnoreSavingFile.Text = "Ignore saving files to the clipboard";
            this.checkBoxIgnoreSavingFile.UseVisualStyleBackColor = true;
            // 
            // checkBoxIgnoreSavingImage
            // 
            this.checkBoxIgnoreSavingImage.AutoSize = true;
            this.checkBoxIgnoreSavingImage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.checkBoxIgnoreSavingImage.Location = new System.Drawing.Point(6, 47);
            this.checkBoxIgnoreSavingImage.Name = "checkBoxIgnoreSavingImage";
            this.checkBoxIgnoreSavingImage.Size = new System.Drawing.Size(202, 17);
            this.checkBoxIgnoreSavingImage.TabIndex = 13;
            this.checkBoxIgnoreSavingImage.Text = "Ignore saving images to the clipboard";
            this.checkBoxIgnoreSavingImage.UseVisualStyleBackColor = true;
            // 
            // checkBoxIgnoreSavingText
            // 
            this.checkBoxIgnoreSavingText.AutoSize = true;
            this.checkBoxIgnoreSavingText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.checkBoxIgnoreSavingText.Location = new System.Drawing.Point(6, 22);
            this.checkBoxIgnoreSavingText.Name = "checkBoxIgnoreSavingText";
            this.checkBoxIgnoreSavingText.Size = new System.Drawing.Size(191, 17);
            this.checkBoxIgnoreSavingText.TabIndex = 12;
            this.checkBoxIgnoreSavingText.Tag = "";
            this.checkBoxIgnoreSavingText.Text = "Ignore saving texts to the clipboard";
            this.checkBoxIgnoreSavingText.UseVisualStyleBackColor = true;
            // 
            // groupBoxApplication
            // 
            this.groupBoxApplication.Controls.Add(this.checkBoxCheckForNewVersionOnStartup);
            this.groupBoxApplication.Controls.Add(this.checkBoxStartWithWindows);
            this.groupBoxApplication.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.groupBoxApplication.Location = new System.Drawing.Point(6, 6);
            this.groupBoxApplication.Name = "groupBoxApplication";
            this.groupBoxApplication.Size = new System.Drawing.Size(392, 69);
            this.groupBoxApplication.TabIndex = 0;
            this.groupBoxApplication.TabStop = false;
            this.groupBoxApplication.Text = "Application";
            // 
            // checkBoxCheckForNewVersionOnStartup
            // 
            this.checkBoxCheckForNewVersionOnStartup.AutoSize = true;
            this.checkBoxCheckForNewVersionOnStartup.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.checkBoxCheckForNewVersionOnStartup.Location = new System.Drawing.Point(6, 45);
            this.checkBoxCheckForNewVersionOnStartup.Name = "checkBoxCheckForNewVersionOnStartup";
            this.checkBoxCheckForNewVersionOnStartup.Size = new System.Drawing.Size(182, 17);
            this.checkBoxCheckForNewVersionOnStartup.TabIndex = 26;
            this.checkBoxCheckForNewVersionOnStartup.Text = "Check for new version on startup";
            this.checkBoxCheckForNewVersionOnStartup.UseVisualStyleBackColor = true;
            this.checkBoxCheckForNewVersionOnStartup.CheckedChanged += this.OnCheckForNewVersionOnStartupCheckedChanged;
            // 
            // checkBoxStartWithWindows
            // 
            this.checkBoxStartWithWindows.AutoSize = true;
            this.checkBoxStartWithWindows.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.checkBoxStartWithWindows.Location = new System.Drawing.Point(6, 20);
            this.checkBoxStartWithWindows.Name = "checkBoxStartWithWindows";
            this.checkBoxStartWithWindows.Size = new System.Drawing.Size(129, 17);
            this.checkBoxStartWithWindows.TabIndex = 1;
            this.checkBoxStartWithWindows.Text = "Startup with Windows";
            this.checkBoxStartWithWindows.UseVisualStyleBackColor = true;
            this.checkBoxStartWithWindows.CheckedChanged += this.OnStartWithWindowsCheckedChanged;
            // 
            // tabPageHotKeys
            // 
            this.tabPageHotKeys.BackColor = System.Drawing.Color.Transparent;
            this.tabPageHotKeys.Controls.Add(this.groupBoxLocalHotkeys);
            this.tabPageHotKeys.Controls.Add(this.groupBoxGlobalHotkeys);
            this.tabPageHotKeys.Location = new System.Drawing.Point(104, 4);
            this.tabPageHotKeys.Name = "tabPageHotKeys";
            this.tabPageHotKeys.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageHotKeys.Size = new System.Drawing.Size(406, 335);
            this.tabPageHotKeys.TabIndex = 1;
            this.tabPageHotKeys.Text = "Hot keys";
            // 
            // groupBoxLocalHotkeys
            // 
            this.groupBoxLocalHotkeys.Controls.Add(this.labelUnderDevelopment);
            this.groupBoxLocalHotkeys.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.groupBoxLocalHotkeys.Location = new System.Drawing.Point(6, 96);
            this.groupBoxLocalHotkeys.Name = "groupBoxLocalHotkeys";
            this.groupBoxLocalHotkeys.Size = new System.Drawing.Size(392, 100);
            this.groupBoxLocalHotkeys.TabIndex = 1;
            this.groupBoxLocalHotkeys.TabStop = false;
            this.groupBoxLocalHotkeys.Text = "Local hotkeys";
            // 
            // labelUnderDevelopment
            // 
            this.labelUnderDevelopment.AutoSize = true;
            this.labelUnderDevelopment.Location = new System.Drawing.Point(128, 48);
            this.labelUnderDevelopment.Name = "labelUnderDevelopment";
            this.labelUnderDevelopment.Size = new System.Drawing.Size(115, 15);
            this.labelUnderDevelopment.TabIndex = 0;
            this.labelUnderDevelopment.Text = "Under development";
            // 
            // groupBoxGlobalHotkeys
            // 
            this.groupBoxGlobalHotkeys.Controls.Add(this.label4);
            this.groupBoxGlobalHotkeys.Controls.Add(this.textBoxEnabledHotkey3);
            this.groupBoxGlobalHotkeys.Controls.Add(this.label5);
            this.groupBoxGlobalHotkeys.Controls.Add(this.textBoxEnabledHotkey2);
            this.groupBoxGlobalHotkeys.Controls.Add(this.label6);
            this.groupBoxGlobalHotkeys.Controls.Add(this.textBoxEnabledHotkey1);
            this.groupBoxGlobalHotkeys.Controls.Add(this.label3);
            this.groupBoxGlobalHotkeys.Controls.Add(this.textBoxOpenManagerHotkey3);
            this.groupBoxGlobalHotkeys.Controls.Add(this.label2);
            this.groupBoxGlobalHotkeys.Controls.Add(this.textBoxOpenManagerHotkey2);
            this.groupBoxGlobalHotkeys.Controls.Add(this.label1);
            this.groupBoxGlobalHotkeys.Controls.Add(this.textBoxOpenManagerHotkey1);
            this.groupBoxGlobalHotkeys.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.groupBoxGlobalHotkeys.Location = new System.Drawing.Point(6, 8);
            this.groupBoxGlobalHotkeys.Name = "groupBoxGlobalHotkeys";
            this.groupBoxGlobalHotkeys.Size = new System.Drawing.Size(392, 82);
            this.groupBoxGlobalHotkeys.TabIndex = 0;
            this.groupBoxGlobalHotkeys.TabStop = false;
            this.groupBoxGlobalHotkeys.Text = "Global hotkeys";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label4.Location = new System.Drawing.Point(198, 50);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(165, 13);
            this.label4.TabIndex = 11;
            this.label4.Text = "Enable/disable clipboard tracking";
            // 
            // textBoxEnabledHotkey3
            // 
            this.textBoxEnabledHotkey3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.textBoxEnabledHotkey3.Location = new System.Drawing.Point(147, 47);
            this.textBoxEnabledHotkey3.Name = "textBoxEnabledHotkey3";
            this.textBoxEnabledHotkey3.Size = new System.Drawing.Size(45, 20);
            this.textBoxEnabledHotkey3.TabIndex = 10;
            this.textBoxEnabledHotkey3.Text = "E";
            this.textBoxEnabledHotkey3.KeyUp += this.OnEnabledHotkey3KeyUp;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label5.Location = new System.Drawing.Point(128, 50);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(13, 13);
            this.label5.TabIndex = 9;
            this.label5.Text = "+";
            // 
            // textBoxEnabledHotkey2
            // 
            this.textBoxEnabledHotkey2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.textBoxEnabledHotkey2.Location = new System.Drawing.Point(77, 47);
            this.textBoxEnabledHotkey2.Name = "textBoxEnabledHotkey2";
            this.textBoxEnabledHotkey2.Size = new System.Drawing.Size(45, 20);
            this.textBoxEnabledHotkey2.TabIndex = 8;
            this.textBoxEnabledHotkey2.Text = "Shift";
            this.textBoxEnabledHotkey2.KeyUp += this.OnEnabledHotkey2KeyUp;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label6.Location = new System.Drawing.Point(58, 50);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(13, 13);
            this.label6.TabIndex = 7;
            this.label6.Text = "+";
            // 
            // textBoxEnabledHotkey1
            // 
            this.textBoxEnabledHotkey1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.textBoxEnabledHotkey1.Location = new System.Drawing.Point(7, 47);
            this.textBoxEnabledHotkey1.Name = "textBoxEnabledHotkey1";
            this.textBoxEnabledHotkey1.Size = new System.Drawing.Size(45, 20);
            this.textBoxEnabledHotkey1.TabIndex = 6;
            this.textBoxEnabledHotkey1.Text = "Ctrl";
            this.textBoxEnabledHotkey1.KeyUp += this.OnEnabledHotkey1KeyUp;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label3.Location = new System.Drawing.Point(198, 24);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(116, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Open manager window";
            // 
            // textBoxOpenManagerHotkey3
            // 
            this.textBoxOpenManagerHotkey3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.textBoxOpenManagerHotkey3.Location = new System.Drawing.Point(147, 21);
            this.textBoxOpenManagerHotkey3.Name = "textBoxOpenManagerHotkey3";
            this.textBoxOpenManagerHotkey3.Size = new System.Drawing.Size(45, 20);
            this.textBoxOpenManagerHotkey3.TabIndex = 4;
            this.textBoxOpenManagerHotkey3.Text = "O";
            this.textBoxOpenManagerHotkey3.KeyUp += this.OnOpenManagerHotkey3KeyUp;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label2.Location = new System.Drawing.Point(128, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(13, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "+";
            // 
            // textBoxOpenManagerHotkey2
            // 
            this.textBoxOpenManagerHotkey2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.textBoxOpenManagerHotkey2.Location = new System.Drawing.Point(77, 21);
            this.textBoxOpenManagerHotkey2.Name = "textBoxOpenManagerHotkey2";
            this.textBoxOpenManagerHotkey2.Size = new System.Drawing.Size(45, 20);
            this.textBoxOpenManagerHotkey2.TabIndex = 2;
            this.textBoxOpenManagerHotkey2.Text = "Shift";
            this.textBoxOpenManagerHotkey2.KeyUp += this.OnOpenManagerHotkey2KeyUp;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label1.Location = new System.Drawing.Point(58, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(13, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "+";
            // 
            // textBoxOpenManagerHotkey1
            // 
            this.textBoxOpenManagerHotkey1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.textBoxOpenManagerHotkey1.Location = new System.Drawing.Point(7, 21);
            this.textBoxOpenManagerHotkey1.Name = "textBoxOpenManagerHotkey1";
            this.textBoxOpenManagerHotkey1.Size = new System.Drawing.Size(45, 20);
            this.textBoxOpenManagerHotkey1.TabIndex = 0;
            this.textBoxOpenManagerHotkey1.Text = "Ctrl";
            this.textBoxOpenManagerHotkey1.KeyUp += this.OnOpenManagerHotkey1KeyUp;
            // 
            // SettingsWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(514, 343);
            this.Controls.Add(this.tabControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingsWindow";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SettingsWindow";
            this.tabControl.ResumeLayout(false);
            this.tabPageGeneral.ResumeLayout(false);
            this.groupBoxClipboard.ResumeLayout(false);
            this.groupBoxClipboard.PerformLayout();
            this.groupBoxEntryTypes.ResumeLayout(false);
            this.groupBoxEntryTypes.PerformLayout();
            this.groupBoxApplication.ResumeLayout(false);
            this.groupBoxApplication.PerformLayout();
            this.tabPageHotKeys.ResumeLayout(false);
            this.groupBoxLocalHotkeys.ResumeLayout(false);
            this.groupBoxLocalHotkeys.PerformLayout();
            this.groupBoxGlobalHotkeys.ResumeLayout(false);
            this.groupBoxGlobalHotkeys.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Checked for null in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Owner-drawn; its captions come from OnTabControlDrawItem.
        /// </summary>
        private TabControl tabControl;
        private TabPage tabPageGeneral;
        private TabPage tabPageHotKeys;
        private GroupBox groupBoxApplication;
        private GroupBox groupBoxEntryTypes;
        private CheckBox checkBoxStartWithWindows;
        private CheckBox checkBoxCheckForNewVersionOnStartup;
        private CheckBox checkBoxIgnoreSavingFile;
        private CheckBox checkBoxIgnoreSavingImage;
        private CheckBox checkBoxIgnoreSavingText;
        private GroupBox groupBoxClipboard;
        private CheckBox checkBoxFixedClipboardHistory;
        private CheckBox checkBoxUseAudioNotification;
        private GroupBox groupBoxLocalHotkeys;
        private GroupBox groupBoxGlobalHotkeys;
        /// <summary>
        /// The three open-manager boxes mirror OpenManagerHotkey Key1 to Key3 and are kept in step
        /// with the settings by their KeyUp handlers.
        /// </summary>
        private TextBox textBoxOpenManagerHotkey1;
        private TextBox textBoxOpenManagerHotkey3;
        private Label label2;
        private TextBox textBoxOpenManagerHotkey2;
        private Label label1;
        private Label label3;
        private Label label4;
        private TextBox textBoxEnabledHotkey3;
        private Label label5;
        private TextBox textBoxEnabledHotkey2;
        private Label label6;
        /// <summary>
        /// The three enabled boxes mirror EnabledHotkey Key1 to Key3 in the same way.
        /// </summary>
        private TextBox textBoxEnabledHotkey1;
        private Label labelUnderDevelopment;
        /// <summary>
        /// Bound to UserSettings.Instance.SaveHistory through OnSaveHistoryCheckedChanged.
        /// </summary>
        private CheckBox checkBoxSaveHistory;
    }
}
