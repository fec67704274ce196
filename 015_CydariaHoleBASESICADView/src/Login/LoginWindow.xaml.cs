using System.Windows;
using Cydaria.HolebaseSI.Manager.IOC;
using Telerik.Windows.Controls;

namespace Cydaria.HoleBASESI_CAD.View.Login
{
    /// <summary>
    /// Interaction logic for LoginWindow.xaml: starts the session (ServiceLocator) on the default
    /// database connection with the user's log-in; it closes once the session is initialised.
    /// </summary>
    public partial class LoginWindow : RadWindow
    {
        public LoginWindow()
        {
            InitializeComponent();
        }

        private void LogIn_Click(object sender, RoutedEventArgs e)
        {
            var status = ServiceLocator.Initialise(new IOCInitialiseData(null, _username.Text, _password.Password,
                _windowsAuthentication.IsChecked == true, IOCInitialiseOptions.None, null));
            if (ServiceLocator.IsInitalised)
            {
                Close();
            }
            else
            {
                _status.Text = status.ToString();
            }
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
