/*
 * Builds the dashboard and first settings view models without a constructor argument and checks
 * what they show. The dashboard rows are checked after its appearance call, and the settings
 * screen is checked against the shared settings manager of the test run.
 */
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Lorvalor.Client.Setup.Enums;
using Lorvalor.Client.Setup.Properties;
using Lorvalor.Client.Setup.ViewModel.Setup;
using Lorvalor.Client.Setup.ViewModel.Status;
using Xunit;

namespace Lorvalor.Client.Setup.Tests
{
    public class StatusWindowTests
    {
        [Fact]
        public void DashboardFillsItsRowsWhenItAppears()
        {
            var viewModel = new DashboardMenuScreenViewModel(null);
            viewModel.BeforeAppearence(NavigationDirection.None);

            Assert.All(new[] { viewModel.DeviceId, viewModel.OperatingSystem, viewModel.IpAddress }, value => Assert.False(string.IsNullOrEmpty(value)));
            // Size rows join digits and a unit with a non-breaking space; only the disk row may
            // also read in bytes or show the unknown text.
            Assert.Matches(new Regex("^[0-9]+\u00A0(KB|MB|GB|TB)$"), viewModel.AvailableRam);
            Assert.True(viewModel.AvailableHdd == Resources.Unknown || Regex.IsMatch(viewModel.AvailableHdd, "^[0-9]+\u00A0(B|KB|MB|GB|TB)$"));
        }

        [Fact]
        public void SettingsListTheFlaggedLanguagesWithTheCurrentOneSelected()
        {
            // Set before the view model is built so it reads German as the current language; the
            // manager is shared, so the change stays for later tests.
            TestSettings.Manager.BasicSettings.Language = new CultureInfo("de-DE");

            var viewModel = new FirstSettingsScreenViewModel(null);

            Assert.Equal(new[] { "cs-CZ", "de-DE", "en-GB", "en-US", "ru-RU", "sk-SK" }, viewModel.Languages.Select(language => language.Name));
            Assert.Equal(new CultureInfo("de-DE"), viewModel.SelectedLanguage);
        }
    }
}
