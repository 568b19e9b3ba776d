/*
 * Maps BasicSettings to and from an xml file whose ClientSettings root holds Language and
 * ServerUrl elements. Load turns a missing file into defaults, and logs a parse, culture or URI
 * error before also returning defaults. Save builds the element tree in memory and returns
 * whatever XmlHelper.SaveMerged reports when writing it into the file.
 */
namespace Lorvalor.Client.Setup.Model.Settings
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Xml.Linq;
    using Lorvalor.Client.Common.Interfaces;
    using Lorvalor.Client.Common.Types.Modern;

    /// <summary>
    /// Reads and writes basic settings as the xml file of the player!
    /// </summary>
    internal class BasicSettingsSerializer
    {
        private const string ROOT = "ClientSettings";

        private const string LANGUAGE = "Language";

        private const string SERVER_URL = "ServerUrl";

        private readonly INiceLogger _logger;

        public BasicSettingsSerializer(INiceLogger logger)
        {
            _logger = logger;
        }

        /// <summary>
        /// Loads basic settings; a missing or unreadable file gives defaults!
        /// </summary>
        public BasicSettings Load(FilePath path)
        {
            var settings = new BasicSettings();
            // A null FilePath converts to a null string, for which File.Exists returns false, so
            // defaults come back.
            if (!File.Exists((string)path))
            {
                return settings;
            }

            try
            {
                XElement root = XDocument.Load((string)path).Root;
                // A missing root or element gives null here, which keeps the default language or
                // leaves the URL null.
                string language = root?.Element(LANGUAGE)?.Value;
                string serverUrl = root?.Element(SERVER_URL)?.Value;
                // Values are trimmed, so " de-DE " becomes de-DE. An unknown culture name or a
                // relative URL throws and lands in the catch.
                return new BasicSettings
                       {
                           Language = string.IsNullOrWhiteSpace(language) ? settings.Language : new CultureInfo(language.Trim()),
                           ServerUrl = string.IsNullOrWhiteSpace(serverUrl) ? null : new Uri(serverUrl.Trim())
                       };
            }
            catch (Exception ex)
            {
                // With no logger, the error is dropped without a trace.
                _logger?.Error(typeof(BasicSettingsSerializer), ex);
                return settings;
            }
        }

        /// <summary>
        /// Saves basic settings, keeping the other elements of the file!
        /// </summary>
        /// <returns>True if saving was successful!</returns>
        public bool Save(BasicSettings settings, FilePath path)
        {
            // The culture's Name is written, for example en-GB. A null ServerUrl gets no element,
            // which Load reads back as null.
            var root = new XElement(ROOT, new XElement(LANGUAGE, settings.Language.Name));
            if (settings.ServerUrl != null)
            {
                root.Add(new XElement(SERVER_URL, settings.ServerUrl));
            }

            return XmlHelper.SaveMerged(root.ToString(), path, _logger);
        }
    }
}
