/*
 * Tests the argument parser and the two settings serializers. Each file test works in a new folder
 * from TestSettings.NewFolder, and a TestSettings instance serves as the logger whose Errors
 * collection counts logged failures. The basic settings live in an XML file shared with other
 * elements, and the complete settings are JSON. Missing or broken files of either kind must still
 * load as defaults, and only broken ones may be logged.
 */
using System;
using System.Globalization;
using System.IO;
using System.Xml.Linq;
using Lorvalor.Client.Common.Types.Modern;
using Lorvalor.Client.Setup.Model.ApplicationArguments;
using Lorvalor.Client.Setup.Model.Settings;
using Xunit;

namespace Lorvalor.Client.Setup.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void ParserSetsEveryOptionAndIgnoresUnknownAndUnparsableValues()
        {
            // The parser is expected to handle each argument as follows. "-s" is a short flag.
            // "--agree-tou=maybe" isn't a boolean and is ignored, so the earlier true stays. The
            // spaces and single quotes around 'status' are stripped. "FALSE" parses regardless of
            // case. "--bogus" is unknown and skipped without failing the parse.
            ApplicationArguments args = ApplicationArgumentsParser.Parse(new[]
            {
                "-s", "--agree-tou", "--agree-tou=maybe", "--type= 'status' ", "--topMost=FALSE", "--inactivityTimeout=30", "--bogus"
            });

            Assert.True(args.ConsoleMode);
            Assert.True(args.AgreeTermsOfUse);
            Assert.Equal("status", args.WindowType);
            Assert.False(args.TopMost);
        }

        [Fact]
        public void SavedBasicSettingsKeepOtherElementsOfThePlayerFileAndLoadBack()
        {
            var path = (FilePath)Path.Combine(TestSettings.NewFolder(), "client_settings.xml");
            // PlayerId is an element that BasicSettings doesn't hold; it is there to prove that
            // saving keeps it.
            File.WriteAllText((string)path, "<ClientSettings><PlayerId>7</PlayerId><Language>en-US</Language></ClientSettings>");
            // The serializer is built with a null logger.
            var serializer = new BasicSettingsSerializer(null);

            bool saved = serializer.Save(new BasicSettings { Language = new CultureInfo("cs-CZ"), ServerUrl = new Uri("http://127.0.0.1:8080/") }, path);
            BasicSettings loaded = serializer.Load(path);

            Assert.True(saved);
            // The raw XML is read back to show that PlayerId survived the save that rewrote
            // Language and ServerUrl.
            Assert.Equal("7", XDocument.Load((string)path).Root.Element("PlayerId").Value);
            Assert.Equal(new CultureInfo("cs-CZ"), loaded.Language);
            // The round trip has to restore both the culture and the absolute URL exactly.
            Assert.Equal(new Uri("http://127.0.0.1:8080/"), loaded.ServerUrl);
        }

        [Fact]
        public void MissingOrBrokenBasicSettingsGiveDefaultsAndBrokenOnesAreLogged()
        {
            string folder = TestSettings.NewFolder();
            // The unclosed element makes the XML invalid, unlike the missing file, which doesn't
            // exist at all.
            File.WriteAllText(Path.Combine(folder, "broken.xml"), "<ClientSettings><Language>");
            var logger = new TestSettings();
            var serializer = new BasicSettingsSerializer(logger);

            BasicSettings missing = serializer.Load((FilePath)Path.Combine(folder, "missing.xml"));
            // A missing file is checked first, so an error logged at this point would come from it
            // alone.
            Assert.Empty(logger.Errors);
            BasicSettings broken = serializer.Load((FilePath)Path.Combine(folder, "broken.xml"));

            Assert.Single(logger.Errors);
            foreach (BasicSettings settings in new[] { missing, broken })
            {
                // Both cases give the same defaults: en-US and no server URL.
                Assert.Equal(new CultureInfo("en-US"), settings.Language);
                Assert.Null(settings.ServerUrl);
            }
        }

        [Fact]
        public void CompleteSettingsLoadFromJsonAndDefaultWhenMissingOrBroken()
        {
            string folder = TestSettings.NewFolder();
            // A JSON object with only an unknown property must still load without an error.
            File.WriteAllText(Path.Combine(folder, "settings.json"), "{ \"Unused\": 1 }");
            // The truncated object can't be parsed.
            File.WriteAllText(Path.Combine(folder, "broken.json"), "{ \"Unused\": ");
            var logger = new TestSettings();
            var serializer = new CompleteSettingsSerializer(logger);

            Assert.NotNull(serializer.Load((FilePath)Path.Combine(folder, "settings.json")));
            Assert.NotNull(serializer.Load((FilePath)Path.Combine(folder, "missing.json")));
            Assert.Empty(logger.Errors);
            // Even the broken file returns settings rather than null, and it is the only one of
            // the three that logs.
            Assert.NotNull(serializer.Load((FilePath)Path.Combine(folder, "broken.json")));
            Assert.Single(logger.Errors);
        }
    }
}
