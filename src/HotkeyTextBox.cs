/*
 * A TextBox that captures a key combination instead of typed text. PreviewKeyDown stores the
 * modifiers and the non-modifier key in two dependency properties and marks the event handled, so
 * no character is inserted. UpdateTextInBox rebuilds Text from those two properties. It runs when
 * either property changes, on key-up and on any text change, so Text always reflects the stored
 * combination.
 */
using System;
using System.Windows.Input;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Collections.Generic;

namespace NLarge
{    
    public class HotkeyTextBox : TextBox 
    {
        /// <summary>
        /// Keys that never become Key by themselves; pressing only these sets Key to None, so the
        /// box shows just the modifiers.
        /// </summary>
        private List<Key> ModifierKeyList = new List<Key> { Key.LeftCtrl, Key.LeftAlt, Key.LeftShift, Key.RightCtrl, Key.RightAlt, Key.RightShift, Key.System, Key.LWin, Key.RWin };

        public HotkeyTextBox()
        {
            this.PreviewKeyDown += new KeyEventHandler(HotkeyTextBox_PreviewKeyDown);
            this.PreviewKeyUp += new KeyEventHandler(HotkeyTextBox_PreviewKeyUp);
            this.TextChanged += new TextChangedEventHandler(HotkeyTextBox_TextChanged);
            this.AcceptsReturn = true;
            this.AcceptsTab = true;
        }

        private void HotkeyTextBox_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            // Any other edit to the text is overwritten at once with the stored combination.
            UpdateTextInBox();
        }

        private void HotkeyTextBox_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            // The properties are not changed on release, so the last combination stays shown after
            // the keys are let go.
            UpdateTextInBox();
        }

        private void HotkeyTextBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {            
            Key key = e.Key;
            // While Alt is held WPF reports Key.System and puts the real key in SystemKey; for
            // Alt+F this turns System into F.
            if (key == Key.System)
                key = e.SystemKey;

            // Modifiers come from the keyboard's current state, not from the pressed key, so
            // Ctrl+Shift+S records both Control and Shift.
            this.ModifierKeys = e.KeyboardDevice.Modifiers;

            if (!ModifierKeyList.Contains(key))
                this.Key = key;
            else this.Key = Key.None;

            // Handling the preview event keeps the TextBox from inserting the typed character;
            // Text comes only from UpdateTextInBox.
            e.Handled = true;
        }

        [Description("ModifierKeys")]
        [Category("Hotkey")]
        [DisplayName("ModifierKeys")]
        public ModifierKeys ModifierKeys
        {
            get
            {
                return (ModifierKeys)GetValue(ModifierKeysProperty);
            }
            set
            {
                SetValue(ModifierKeysProperty, value);                
            }
        }
        public static readonly DependencyProperty ModifierKeysProperty =
             DependencyProperty.Register("ModifierKeys", typeof(ModifierKeys), typeof(HotkeyTextBox),
             new FrameworkPropertyMetadata(ModifierKeys.None, new PropertyChangedCallback(OnModifierKeysChanged)),
             new ValidateValueCallback(IsModifierKeysValid));

        private static void OnModifierKeysChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            HotkeyTextBox hotkeyTB = sender as HotkeyTextBox;

            if (hotkeyTB != null)
                hotkeyTB.UpdateTextInBox();
        }

        private static bool IsModifierKeysValid(object value)
        {
            return true;
        }

        [Category("Hotkey")]
        [DisplayName("Key")]
        [Description("Key")]
        public Key Key
        {
            get
            {
                return (Key)GetValue(KeyProperty);
            }
            set
            {
                SetValue(KeyProperty, value);                
            }
        }

        public static readonly DependencyProperty KeyProperty =
               DependencyProperty.Register("Key", typeof(Key), typeof(HotkeyTextBox),
               new FrameworkPropertyMetadata(Key.None, new PropertyChangedCallback(OnKeyChanged)),
               new ValidateValueCallback(IsKeyValid));

        private static void OnKeyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            HotkeyTextBox hotkeyTB = sender as HotkeyTextBox;

            if (hotkeyTB != null)
                hotkeyTB.UpdateTextInBox();
        }

        private static bool IsKeyValid(object value)
        {
            return true;
        }

        private void UpdateTextInBox()
        {   
            String key = this.Key.ToString();
            // Top-row digits print as "D5" and similar; a length of two, a leading D and a digit
            // reduce this to "5". NumPad5 does not match and is shown unchanged.
            if (key.Length == 2 && key[0] == 'D' && Char.IsNumber(key[1]))
                key = "" + key[1];

            // Ctrl+Shift+S gives "Control, Shift + S". With no modifiers this becomes "S", with
            // Key None it becomes "Control, Shift", and with both empty it becomes "None".
            String result = this.ModifierKeys.ToString() + " + " + key;
            if (this.ModifierKeys == System.Windows.Input.ModifierKeys.None)
                result = key;
            if (this.Key == System.Windows.Input.Key.None)
                result = this.ModifierKeys.ToString();

            this.Text = result;
        }
    }
}
