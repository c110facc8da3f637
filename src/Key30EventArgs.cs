/*
 * Event data holding a captured modifier set and key, plus a Handled flag that starts false and
 * that handlers may set.
 */
using System;
using System.Windows.Input;

namespace NLarge
{
    public class Key30EventArgs : EventArgs
    {
        public Key30EventArgs(ModifierKeys modifierKeys, Key key)
        {
            this.Key = key;
            this.Handled = false;
            this.ModifierKeys = modifierKeys;
        }

        public Key Key { get; private set; }

        public ModifierKeys ModifierKeys { get; private set; }

        public bool Handled { get; set; }
    } 
}
