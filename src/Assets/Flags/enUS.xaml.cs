using System.Windows.Controls;
using Lorvalor.Client.Setup.Interfaces;

namespace Lorvalor.Client.Setup.Assets.Flags {
    /// <summary>
    /// Логика взаимодействия для enUS.xaml
    /// </summary>
    public partial class enUS : UserControl {
        /// <summary>
        /// Builds the flag shapes declared in enUS.xaml; nothing else happens here.
        /// </summary>
        public enUS() {
            InitializeComponent();
        }
    }
}
