/*
 * Tests the console install path by redirecting Console input and output to strings. It covers the
 * welcome step's heading, underline and text, and how ConsoleUtils.WriteOptions handles an empty
 * answer and a refused one.
 */
using System;
using System.IO;
using Lorvalor.Client.Setup.Properties;
using Lorvalor.Client.Setup.ViewModel.Setup;
using Xunit;

namespace Lorvalor.Client.Setup.Tests
{
    /// <summary>
    /// The console setup; one class, since the console is shared.
    /// </summary>
    public class ConsoleSetupTests
    {
        private static string Run(string input, Action action)
        {
            var output = new StringWriter();
            // Both streams stay redirected after the test returns, so each test installs its own
            // pair before acting.
            Console.SetIn(new StringReader(input));
            Console.SetOut(output);
            action();
            return output.ToString();
        }

        [Fact]
        public void WelcomeStepWritesHeadingUnderlineAndText()
        {
            bool result = false;
            // Splitting on Environment.NewLine puts each written line in its own array entry. The
            // null owner shows that the welcome step's console install needs no screen manager.
            string[] lines = Run(string.Empty, () => result = new WelcomeScreenViewModel(null).ConsoleInstall())
                .Split(new[] { Environment.NewLine }, StringSplitOptions.None);

            Assert.True(result);
            Assert.Equal(Resources.WelcomeHeading, lines[0]);
            // The underline is '=' repeated for the heading's length, so a 7-character heading
            // gets "=======".
            Assert.Equal(new string('=', Resources.WelcomeHeading.Length), lines[1]);
            Assert.Equal(Resources.WelcomeText, lines[2]);
        }

        [Fact]
        public void EmptyAnswerTakesTheDefault()
        {
            string answer = null;
            // The prompt lists the options in lower case with the default in upper case,
            // "one/TWO", and ends without a newline. An empty line selects the default, which
            // reaches the validator as "two".
            string output = Run(Environment.NewLine, () => ConsoleUtils.WriteOptions("Pick", new[] { "One", "Two" }, value => (answer = value) != null, "Two"));

            Assert.Equal("two", answer);
            Assert.Equal("Pick (one/TWO): ", output);
        }

        [Fact]
        public void RefusedAnswerWritesInvalidSelectionAndAsksAgain()
        {
            string output = Run("three" + Environment.NewLine + "one" + Environment.NewLine, () => ConsoleUtils.WriteOptions("Pick", new[] { "one", "two" }, value => value == "one"));

            // "three" is refused, so the invalid-selection line is written and the prompt repeats.
            // "one" is accepted and adds nothing more to the output.
            Assert.Equal("Pick (one/two): " + Resources.InvalidSelection + Environment.NewLine + "Pick (one/two): ", output);
        }
    }
}
