/*
 * Carries the modifier and key of a pressed hotkey to KeyPressed handlers; only this assembly can
 * create it, and both values are read-only.
 */
namespace ClipMe.WinForms.UI
{
    using System;
    using System.Windows.Forms;


    public class KeyPressedEventArgs : EventArgs
    {
        private readonly ModifierKeys _modifier;
        private readonly Keys         _key;

        internal KeyPressedEventArgs(ModifierKeys modifier, Keys key)
        {
            _modifier = modifier;
            _key      = key;
        }


        public ModifierKeys Modifier => _modifier;


        public Keys Key => _key;
    }
}
