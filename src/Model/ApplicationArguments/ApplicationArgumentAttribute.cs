namespace Lorvalor.Client.Setup.Model.ApplicationArguments
{
    using System;

    /// <summary>
    /// Represents argument from commandline!
    /// </summary>
    internal class ApplicationArgumentAttribute : Attribute
    {
        /// <summary>
        /// Option that is expected to be received from commandline
        /// (e.g. "-s" or "--agree-tou").
        /// </summary>
        public string Option
        {
            get;
        }

        /// <summary>
        /// Constructor!
        /// </summary>
        /// <param name="option">Option as string.</param>
        public ApplicationArgumentAttribute(string option)
        {
            this.Option = option;
        }
    }
}
