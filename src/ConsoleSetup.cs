/*
 * Runs setup steps as text prompts in a console instead of a window. Run first prepares the
 * console: it attaches to the parent process's console or allocates a new one, then sends standard
 * output through an auto-flushing writer. It then calls ConsoleInstall on the welcome step and the
 * terms-of-use step in that order. A step that returns false stops the run, and the console is
 * freed only when both steps succeed.
 */
using System.IO;
using System.Text;
using Lorvalor.Client.Common;
using Lorvalor.Client.Setup.Interfaces;
using Lorvalor.Client.Setup.Model.ApplicationArguments;
using Lorvalor.Client.Setup.ViewModel.Setup;

namespace Lorvalor.Client.Setup
{
    internal class ConsoleSetup
    {
        private readonly ApplicationArguments _args;

        public ConsoleSetup(ApplicationArguments args)
        {
            _args = args;
        }

        public void Run()
        {
            PrepareConsole();

            // The step view models are built with null in place of their other collaborators; only
            // ConsoleInstall is called on them here.
            ISetupStep[] setupSteps =
                {
                    new WelcomeScreenViewModel(null),
                    new TermsOfUseScreenViewModel(_args, null)
                };

            // A false result returns at once, skipping FreeConsole.
            foreach (ISetupStep currentStep in setupSteps)
                if (!currentStep.ConsoleInstall())
                    return;

            FreeConsole();
        }

        private void FreeConsole()
        {
            NativeMethods.FreeConsole();
        }
    
        private void PrepareConsole()
        {
            // Attaching to the parent lets output appear in the console that launched the program;
            // if that fails, a new console is allocated.
            if (!NativeMethods.AttachConsole((int) NativeMethods.EFlags.ATTACH_PARENT))
                NativeMethods.AllocConsole();

            var inMemoryConsole = new System.IntPtr(7);
            if (NativeMethods.GetStdHandle(NativeMethods.StdHandle.Output) != inMemoryConsole)
                NativeMethods.SetStdHandle(NativeMethods.StdHandle.Output, inMemoryConsole);

            // AutoFlush sends each prompt out immediately, so the text is visible before ReadLine
            // blocks for input.
            var standardOutput = new StreamWriter(System.Console.OpenStandardOutput(), Encoding.GetEncoding(437))
            {
                AutoFlush = true
            };

            System.Console.SetOut(standardOutput);
        }
    }
}
