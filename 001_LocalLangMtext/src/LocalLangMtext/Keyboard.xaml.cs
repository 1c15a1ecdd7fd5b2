/*
 * A WPF dialog that collects a text string, a font name and a text height for local-language
 * MText, and switches the keyboard input language while the user types. The constructor fills the
 * font and language combo boxes and reads the last saved language and font from the current user's
 * registry. Choosing another language saves the choice back and switches the input language. OK
 * copies the text, font and height into public fields, which the caller reads after ShowDialog
 * returns. Every exit path restores the input language captured at construction.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace LocalLangMtext
{
    public partial class LocalLangTextEditor : Window
    {
        
        /// <summary>
        /// Input language in effect when the dialog was built; OK, Cancel and leaving the editor
        /// all switch back to it, and editmmtxt uses it to restore the keyboard when its selection
        /// prompt is cancelled.
        /// </summary>
        public System.Globalization.CultureInfo original;
        /// <summary>
        /// Txt and TxtHt are filled only by the OK handler.
        /// </summary>
        public string Txt;
        public double TxtHt;
        public string LocalLang;
        /// <summary>
        /// Loaded from the registry in the constructor and replaced by the OK handler when a font
        /// is selected in the combo box.
        /// </summary>
        public string LocalLangFont;
        
        public LocalLangTextEditor()
        {
            InitializeComponent();
            original = InputLanguageManager.Current.CurrentInputLanguage;

            // Populate the Local Language Font inputs
            try
            {
                // Fonts
                using (System.Drawing.Text.InstalledFontCollection fontsCollection = new System.Drawing.Text.InstalledFontCollection())
                {
                    foreach (var item in fontsCollection.Families)
                        { CB_CurrFont.Items.Add(item.Name); }
                }

                // Languages
                int i = 0;
                foreach (var lang in InputLanguageManager.Current.AvailableInputLanguages.OfType<System.Globalization.CultureInfo>())
                    { CB_CurrLang.Items.Add(lang.Name); i = i + 1; }
                // With fewer than two input languages the constructor stops here, skipping the
                // registry read and the initial focus; the lists stay filled.
                if (i < 2) { MessageBox.Show("Multiple Languages not installed. \nPlease install your preferred Local Languages"); return; }

                // Recent Usage
                Microsoft.Win32.RegistryKey rk, rksub;
                rk = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.CurrentUser, Microsoft.Win32.RegistryView.Default);
                rksub = rk.OpenSubKey("SOFTWARE\\ActCAD\\LocalLanguage\\", true);
                // A missing subkey or value makes OpenSubKey or GetValue return null, so ToString
                // throws and the catch below shows the setup message.
                LocalLang = rksub.GetValue("LocalLanguage").ToString();
                CB_CurrLang.SelectedValue = rksub.GetValue("LocalLanguage").ToString();
                LocalLangFont = rksub.GetValue("LocalLanguageFont").ToString();
                CB_CurrFont.SelectedValue = rksub.GetValue("LocalLanguageFont").ToString();
                TB_editor.Focus();
            }
            catch (Exception)
            { MessageBox.Show("No Regional Language set. \nPlease set your preferred Local Language in FirstTime Use"); }
        }

        // Local Language Keyboard Enter
        private void TextBox_Enter(object sender, System.EventArgs e)
        {
            // Puts the caret at the end of the existing text.
            TB_editor.Select(TB_editor.Text.Length, 0);

            try
            {
                // Finds the installed input language whose Name equals the selected item; an empty
                // match makes ElementAt(0) throw and a null selection throws on ToString, and both
                // cases only show the message.
                var d1 = from l in InputLanguageManager.Current.AvailableInputLanguages.OfType<System.Globalization.CultureInfo>()
                         where l.Name.Equals(CB_CurrLang.SelectedValue.ToString())
                         select l;
                System.Globalization.CultureInfo dd = d1.ElementAt(0);
                InputLanguageManager.Current.CurrentInputLanguage = dd;
            }
            catch (Exception)
            { MessageBox.Show("unable to change keyboard"); }
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            Txt = TB_editor.Text;
            if (CB_CurrFont.SelectedValue != null)
                { LocalLangFont = CB_CurrFont.SelectedValue.ToString(); }
            // A height that does not parse leaves TxtHt at 0.
            double.TryParse(TB_TxtHt.Text, out TxtHt);
            InputLanguageManager.Current.CurrentInputLanguage = original;
            // Close the dialog and return 'true'
            this.DialogResult = true;
        }

        private void CurrLang_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // Picking the language that was active at startup neither saves nor switches
                // anything.
                if (!CB_CurrLang.SelectedValue.ToString().Equals(original.Name))
                {
                    Microsoft.Win32.RegistryKey rk, rksub;
                    rk = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.CurrentUser, Microsoft.Win32.RegistryView.Default);
                    rksub = rk.OpenSubKey("SOFTWARE\\ActCAD", true);
                    // CreateSubKey makes sure the LocalLanguage subkey exists before it is
                    // reopened writable. The language is written before the font, so a null font
                    // selection throws after the language is stored, and the empty catch hides the
                    // error.
                    rksub.CreateSubKey("LocalLanguage");
                    rksub = rksub.OpenSubKey("LocalLanguage", true);
                    if (CB_CurrLang.SelectedValue.ToString().Length > 0)
                        { rksub.SetValue("LocalLanguage", CB_CurrLang.SelectedValue.ToString()); }
                    if (CB_CurrFont.SelectedValue.ToString().Length > 0)
                        { rksub.SetValue("LocalLanguageFont", CB_CurrFont.SelectedValue.ToString()); }

                    var d1 = from l in InputLanguageManager.Current.AvailableInputLanguages.OfType<System.Globalization.CultureInfo>()
                                     where l.Name.Equals(CB_CurrLang.SelectedValue)
                                     select l;
                    System.Globalization.CultureInfo dd = d1.ElementAt(0);
                    InputLanguageManager.Current.CurrentInputLanguage = dd;
                    // Shows the English name of the newly active language, for example "Hindi
                    // (India)" for hi-IN.
                    TBL_CurrLang.Text = dd.EnglishName;

                    TB_editor.Focus();
                }
            }
            catch (Exception)
            { }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Cancel restores the keyboard before closing, the same as OK.
            InputLanguageManager.Current.CurrentInputLanguage = original;
            // Close the dialog and return 'false'
            this.DialogResult = false;
        }
        
        // Local Language Keyboard Leave
        private void TextBox_Leave(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                // Leaving the text box always gives the user back their own keyboard.
                InputLanguageManager.Current.CurrentInputLanguage = original;
            }
            catch (Exception)
            { }
        }
    }
}
