/*
 * Console helpers used by setup steps to print headings and paragraphs, ask option and yes/no
 * questions, and draw a closing rule. RunningConsoleMode works out once, on the UI dispatcher,
 * whether the application has no main window, and caches the answer. WriteOptions keeps prompting
 * until its callback accepts the lower-cased input. WriteYesNo builds on it with localized yes and
 * no words.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows;
using Lorvalor.Client.Setup.Properties;

namespace Lorvalor.Client.Setup
{
    public static class ConsoleUtils
    {
        #region Nested Types

        public enum MessageType
        {
            Success,
            Information,
            Error
        }

        #endregion

        #region Fields

        /// <summary>
        /// Null until RunningConsoleMode is first read; after that the cached answer never changes,
        /// even if a window is shown later.
        /// </summary>
        private static bool? _runningConsoleMode;

        #endregion

        #region Properties

        public static bool RunningConsoleMode { get
        {
            // Application.MainWindow must be read on its dispatcher thread, so the check is
            // marshalled there with Invoke.
            if (!_runningConsoleMode.HasValue)
                Application.Current.Dispatcher.Invoke(() => { _runningConsoleMode = Application.Current.MainWindow == null; });
            
            return _runningConsoleMode.Value;
        } }

        #endregion

        #region Public

        public static void WriteHeading(string text)
        {
            Console.WriteLine(text);
            // The underline has one '=' per character, so "Setup" gets "=====".
            Console.WriteLine(text.Select(c => '=').ToArray());
        }

        public static void WriteParagraph(string text)
        {
            Console.WriteLine(text);
            Console.WriteLine();
        }

        public static void WriteOptions(string description, System.Collections.Generic.IEnumerable<string> options,
            Func<string, bool> callback, string defaultValue = null)
        {
            while (true)
            {
                // The default option is shown in upper case and the others in lower case, so
                // options yes, no with default no display as "yes/NO".
                var optionsText = string.Join("/",
                    options.Select(value => defaultValue == null || value != defaultValue ? value.ToLowerInvariant() : value.ToUpperInvariant()));

                Console.Write(description.Trim() + " (" + optionsText + "): ");

                try
                {
                    var readValue = Console.ReadLine();
                    // Blank input selects the default; with no default, the callback receives
                    // null.
                    if (string.IsNullOrWhiteSpace(readValue))
                        readValue = defaultValue;

                    // A null callback makes the comparison true, so any input is accepted; a false
                    // result prints InvalidSelection and prompts again. Exceptions from reading or
                    // from the callback are swallowed and the prompt repeats.
                    if (callback?.Invoke(readValue?.ToLowerInvariant()) != false)
                        break;
                    else
                        Console.WriteLine(Resources.InvalidSelection);
                }
                catch
                {
                }
            }
        }

        public static MessageBoxResult WriteYesNo(string description, bool isYesDefault = false)
        {
            var no = Resources.ConfirmNo.ToLowerInvariant();
            var yes = Resources.ConfirmYes.ToLowerInvariant();

            var defaultValue = isYesDefault ? yes : no;

            var result = MessageBoxResult.None;

            WriteOptions(description, new[] { yes, no },
                (answer) =>
                {
                    // Either the full word or its first letter is accepted; if both words start
                    // with the same letter, the yes check wins.
                    if (answer == yes || answer == yes.Substring(0, 1))
                    {
                        result = MessageBoxResult.Yes;
                        return true;
                    }
                    if (answer == no || answer == no.Substring(0, 1))
                    {
                        result = MessageBoxResult.No;
                        return true;
                    }

                    return false;
                },
                defaultValue);

            // The loop ends only after the callback has accepted an answer, so result is Yes or No
            // by this point.
            return result;
        }

        public static void WriteScreenEnd()
        {
            Console.WriteLine();
            // Dashes are written in pairs with a 10 ms pause for a drawn-out effect; an odd width
            // such as 79 gives 40 pairs, which is 80 characters.
            for (var x = 0; x < Console.BufferWidth; x = x + 2)
            {
                Console.Write("--");
                Thread.Sleep(10);
            }
            Console.WriteLine();
        }

        #endregion
    }
}
