/*
 * Modal dialog that asks whether to enable edit mode. Each of the three accept handlers stores a
 * fixed pair of hours and tokens in ResultHours and resultTokens, then closes the dialog with
 * DialogResult true; the cancel handler closes it with false. The caller reads both properties
 * after ShowDialog returns true, and after a cancel they keep their default of 0.
 */
using System.Windows;
using System.Windows.Controls;


namespace DranoZa.Gui.Tokens
{
    /// <summary>
    /// Interaction logic for EnableEditMode.xaml
    /// View Window for EditModeDialog
    /// </summary>    
    public partial class EnableEditMode : Window
    {
        public int ResultHours
        {
            get { return _resultHours; }
            set { _resultHours = value; }
        }

        public int resultTokens
        {
            get { return _resultTokens; }
            set { _resultTokens = value; }
        }

        private int _resultHours;
        private int _resultTokens;

        public EnableEditMode()
        {
            InitializeComponent();
            Ueberschrift.Content = L10n.L("Do you wish to enable edit mode?");
            Btn1.Content = L10n.L("Accept");
            Btn2.Content = L10n.L("Accept");
            Btn3.Content = L10n.L("Accept");
            CancelBtn.Content = L10n.L("No. Readonly mode");
            myWindow.Title = L10n.L("Enable edit mode");
        }

        private void Token1btn(object sender, RoutedEventArgs e) // accept 1h
        {
            ResultHours = 1;
            resultTokens = 1;
            // Setting DialogResult on a window opened with ShowDialog closes it and makes
            // ShowDialog return this value.
            this.DialogResult = true;
        }

        private void Token2btn(object sender, RoutedEventArgs e) // accept 2h
        {
            ResultHours = 2;
            resultTokens = 2;
            this.DialogResult = true;
        }

        /// <summary>
        /// This is the only option where hours and tokens differ: 8 hours cost 5 tokens, against 1
        /// and 2 tokens for 1 and 2 hours.
        /// </summary>
        private void Token3btn(object sender, RoutedEventArgs e) // accept 1 day (8 hours)
        {
            ResultHours = 8;
            resultTokens = 5;
            this.DialogResult = true;
        }

        private void Cancelbtn(object sender, RoutedEventArgs e) // Cancel
        {
            this.DialogResult = false;
        }
    }
}
