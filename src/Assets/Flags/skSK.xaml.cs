using System.Windows.Controls;
using Lorvalor.Client.Setup.Interfaces;

namespace Lorvalor.Client.Setup.Assets.Flags {
    /// <summary>
    /// Логика взаимодействия для skSK.xaml
    /// </summary>
    public partial class skSK : UserControl {
        /// <summary>
        /// Builds the flag shapes declared in skSK.xaml; nothing else happens here.
        /// </summary>
        public skSK() {
            InitializeComponent();
        }
    }
}
