/*
 * Tracks the agreement for both the graphical wizard and the console install. In the wizard the
 * checkbox starts checked when the argument was given, and validation passes only while it is
 * checked. In the console the heading is written first; the argument then skips the question, and
 * otherwise a yes/no answer decides.
 */
namespace Lorvalor.Client.Setup.ViewModel.Setup
{
    using System;
    using System.Threading.Tasks;
    using System.Windows;
    using Lorvalor.Client.Setup.Interfaces;
    using Lorvalor.Client.Setup.Model;
    using Lorvalor.Client.Setup.Model.ApplicationArguments;
    using Lorvalor.Client.Setup.Properties;

    /// <summary>
    /// Agreement to the terms of use; --agree-tou gives it beforehand.
    /// </summary>
    internal class TermsOfUseScreenViewModel : ScreenViewModelBase, ISetupStep
    {
        private readonly ApplicationArguments _args;

        private bool _agreed;

        public TermsOfUseScreenViewModel(ApplicationArguments args, ScreenManager owner)
            : base(owner)
        {
            _args = args;
            // The field is set directly, so no change event fires while nothing is bound yet.
            _agreed = args.AgreeTermsOfUse;
        }

        public bool Agreed
        {
            get { return _agreed; }
            set { SetProperty(ref _agreed, value); }
        }

        public override Task ValidateFormAsync(Action<bool> callback)
        {
            // Passing validation clears the message, so an earlier refusal text disappears.
            ValidationMessage = Agreed ? null : Resources.TermsOfUse_MustAgree;
            callback(Agreed);
            return Task.CompletedTask;
        }

        public bool ConsoleInstall()
        {
            ConsoleUtils.WriteHeading(Resources.TermsOfUse_Heading);
            // This reads the argument, not Agreed, so the console path never looks at the checkbox
            // state.
            if (_args.AgreeTermsOfUse)
            {
                return true;
            }

            if (ConsoleUtils.WriteYesNo(Resources.TermsOfUse_AgreeCheckbox) == MessageBoxResult.Yes)
            {
                return true;
            }

            // Any answer other than Yes counts as a refusal: the reason is written and the step
            // returns false.
            ConsoleUtils.WriteParagraph(Resources.TermsOfUse_MustAgree);
            return false;
        }
    }
}
