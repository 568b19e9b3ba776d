namespace Lorvalor.Client.Setup.ViewModel.Status
{
    using System.Diagnostics;
    using System.Windows.Input;
    using Lorvalor.Client.Setup.Model;
    using Lorvalor.Client.Setup.Properties;
    using Lorvalor.Client.Setup.ViewModel.Commands;
    using Lorvalor.Client.Setup.ViewModel.Commands.Enums;

    /// <summary>
    /// Actions on this device: restart or shut down the operating system once the user confirms.
    /// </summary>
    internal class ActionScreenViewModel : ScreenViewModelBase
    {
        public ActionScreenViewModel(ScreenManager owner)
            : base(owner)
        {
            OsCommand = new RelayCommand(parameter => ConfirmOsTask((TaskType)parameter));
        }

        /// <summary>
        /// Takes the TaskType to run as its parameter.
        /// </summary>
        public ICommand OsCommand { get; }

        private void ConfirmOsTask(TaskType taskType)
        {
            if (taskType == TaskType.Restart)
            {
                Owner.Confirm(Resources.RestartOsConfirm_Title, Resources.RestartOsConfirm_Description, () => Process.Start("shutdown", "/r /t 0"));
            }
            else
            {
                Owner.Confirm(Resources.ShutdownOsConfirm_Title, Resources.ShutdownOsConfirm_Description, () => Process.Start("shutdown", "/s /t 0"));
            }
        }
    }
}
