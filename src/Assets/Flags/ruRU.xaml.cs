using System.Windows.Controls;
using Lorvalor.Client.Setup.Interfaces;

namespace Lorvalor.Client.Setup.Assets.Flags {
    /// <summary>
    /// Логика взаимодействия для ruRU.xaml
    /// </summary>
    public partial class ruRU : UserControl {
        /// <summary>
        /// Builds the flag shapes declared in ruRU.xaml; nothing else happens here.
        /// </summary>
        public ruRU() {
            InitializeComponent();
        }
    }
}
