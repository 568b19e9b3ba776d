namespace Lorvalor.Client.Setup.Model.ApplicationArguments
{
    /// <summary>
    /// Represents arguments passed into application
    /// from commandline!
    /// </summary>
    public class ApplicationArguments
    {
        /// <summary>
        /// True if console mode should be used.
        /// </summary>
        [ApplicationArgument("-s")]
        public bool ConsoleMode
        {
            get;
            set;
        }

        /// <summary>
        /// True if terms of use has been already accepted!
        /// </summary>
        [ApplicationArgument("--agree-tou")]
        public bool AgreeTermsOfUse
        {
            get;
            set;
        }

        /// <summary>
        /// Window type to open, full configuration wizard if null.
        /// </summary>
        [ApplicationArgument("--type")]
        public string WindowType
        {
            get;
            set;
        }

        /// <summary>
        /// Display settings window on top of all other windows?
        /// used in conjunction with WindowType!
        /// </summary>
        [ApplicationArgument("--topMost")]
        public bool TopMost
        {
            get;
            set;
        }
    }
}
