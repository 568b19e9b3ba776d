/*
 * Tests the setup wizard's view models directly, with null screen managers. It covers terms-of-use
 * validation, completion of the dependency check, the login refusing a server text that isn't a
 * URL, and the activation screen's organization list, empty-name refusal and already-registered
 * shortcut. ValidateAsync turns callback-style validation into a bool that can be awaited.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Lorvalor.Client.Setup.Enums;
using Lorvalor.Client.Setup.Model.ApplicationArguments;
using Lorvalor.Client.Setup.Model.Api.Verify;
using Lorvalor.Client.Setup.Model.State;
using Lorvalor.Client.Setup.Properties;
using Lorvalor.Client.Setup.ViewModel.Setup;
using Xunit;

namespace Lorvalor.Client.Setup.Tests
{
    public class SetupWizardTests
    {
        private static async Task<bool> ValidateAsync(ViewModel.ScreenViewModelBase viewModel)
        {
            bool? valid = null;
            await viewModel.ValidateFormAsync(result => valid = result);
            // Value throws if the callback never ran, so a view model that returns without calling
            // back fails the test instead of passing.
            return valid.Value;
        }

        private static Organization Organization(int id, params Organization[] children)
        {
            // Children come from the params array, so nested calls build a tree: Organization(1,
            // Organization(2)) gives 1 with child 2.
            return new Organization { Id = id, Name = "Org" + id, Children = children.ToList() };
        }

        [Fact]
        public async Task TermsOfUseRefuseUntilAgreedAndPassWithAgreeOption()
        {
            // Default arguments leave AgreeTermsOfUse false, so the first validation has to be
            // refused.
            var viewModel = new TermsOfUseScreenViewModel(new ApplicationArguments(), null);

            Assert.False(await ValidateAsync(viewModel));
            Assert.Equal(Resources.TermsOfUse_MustAgree, viewModel.ValidationMessage);
            viewModel.Agreed = true;
            Assert.True(await ValidateAsync(viewModel));
            Assert.True(await ValidateAsync(new TermsOfUseScreenViewModel(new ApplicationArguments { AgreeTermsOfUse = true }, null)));
        }

        [Fact]
        public async Task DependencyCheckEndsWithNoRowLoading()
        {
            // The real checks run on the test machine. The assertions expect the viewer folder to
            // be absent there.
            var viewModel = new DependencyCheckScreenViewModel(null);

            // Awaiting CheckAsync waits for all six rows, so none may still be loading.
            await viewModel.CheckAsync();

            Assert.Equal(6, viewModel.Requirements.Count);
            Assert.DoesNotContain(viewModel.Requirements, requirement => requirement.Status == DeviceRequirementStatus.Loading);
            // Index 4 is the slide viewer row and index 5 the video player row; both fail with a
            // warning.
            Assert.Equal(Resources.Requirement_PptViewer_NotFound, viewModel.Requirements[4].Text);
            Assert.Equal(DeviceRequirementStatus.Warning, viewModel.Requirements[5].Status);
        }

        [Fact]
        public async Task LoginRefusesServerTextThatIsNoAbsoluteUrl()
        {
            // Starting with no saved server URL lets the final assertion detect any save.
            TestSettings.Manager.BasicSettings.ServerUrl = null;
            var appState = new AppState();
            // Server is assigned after construction, which replaces the value read from the
            // settings. "not a url" fails the absolute-URL parse before any request is made.
            var viewModel = new LoginScreenViewModel(appState, null) { Server = "not a url", Username = "admin", Password = "secret" };

            Assert.False(await ValidateAsync(viewModel));
            Assert.Null(appState.LoginInfo);
            // A refused login must leave both AppState and the settings untouched.
            Assert.Null(TestSettings.Manager.BasicSettings.ServerUrl);
        }

        [Fact]
        public void ActivationListsTheOrganizationTreeWithLevelsAndSelectsTheRoot()
        {
            // The tree is 1 with children 2 and 4, and 2 has child 3.
            var appState = new AppState { DeviceInfo = new DeviceInfo(null, null, Organization(1, Organization(2, Organization(3)), Organization(4))) };
            var viewModel = new ActivationScreenViewModel(appState, null);

            viewModel.BeforeAppearence(NavigationDirection.Forward);

            Assert.False(viewModel.AlreadyRegistered);
            // The flat list is in depth-first preorder, each level one more than its parent's:
            // Org1:0, Org2:1, Org3:2, Org4:1.
            Assert.Equal(new[] { "Org1:0", "Org2:1", "Org3:2", "Org4:1" }, viewModel.Organizations.Select(item => item.Organization.Name + ":" + item.Level));
            // The root, the first item, is selected.
            Assert.Same(viewModel.Organizations[0], viewModel.SelectedOrganization);
        }

        [Fact]
        public async Task ActivationRefusesAnEmptyDeviceNameWithoutARequest()
        {
            var viewModel = new ActivationScreenViewModel(new AppState { DeviceInfo = new DeviceInfo(null, null, Organization(1)) }, null);
            var changed = new List<string>();
            // Every change notification is recorded; the test takes the absence of an IsProcessing
            // change as proof that no request began.
            viewModel.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);
            viewModel.BeforeAppearence(NavigationDirection.Forward);
            // A single space must count as an empty name.
            viewModel.DeviceName = " ";

            Assert.False(await ValidateAsync(viewModel));
            Assert.Equal(Resources.Activation_EmptyDeviceName, viewModel.ValidationMessage);
            Assert.DoesNotContain("IsProcessing", changed);
        }

        [Fact]
        public async Task ActivationOfARegisteredDevicePassesAtOnce()
        {
            // A non-null device id marks the device as already registered, even with no
            // organization.
            var viewModel = new ActivationScreenViewModel(new AppState { DeviceInfo = new DeviceInfo("device-1", "Lobby", null) }, null);
            viewModel.BeforeAppearence(NavigationDirection.Forward);
            // An empty name is still accepted, because a registered device passes validation at
            // once.
            viewModel.DeviceName = string.Empty;

            Assert.True(viewModel.AlreadyRegistered);
            // The resource text is formatted with the device name, here "Lobby".
            Assert.Equal(string.Format(Resources.Activation_AlreadyRegistered3, "Lobby"), viewModel.AlreadyRegisteredText);
            Assert.True(await ValidateAsync(viewModel));
        }
    }
}
