namespace Lorvalor.Client.Setup.Model.Settings
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Xml.Linq;
    using Lorvalor.Client.Common.Interfaces;
    using Lorvalor.Client.Common.Types.Modern;

    /// <summary>
    /// Helper class for xml files!
    /// </summary>
    internal static class XmlHelper
    {
        /// <summary>
        /// Merges contents of new xml file with the old one, using simple merge algorighm
        /// e.g. pick all elements from old file and add elements from new file to the beginning
        /// (simple, but it works - we don't need complex solution since we don't know e.g.
        /// the type of file. Do the best we can - overwrite file properly).
        /// </summary>
        /// <param name="newXml">New xml!</param>
        /// <param name="destination">Destination file!</param>
        /// <returns>True if merging was successful, false if something happened e.g. the fild could not be read!</returns>
        internal static bool SaveMerged(string newXml, FilePath destination, INiceLogger logger)
        {
            // Any failure while parsing, loading, creating the directory or saving is logged and
            // returns false. Nothing is thrown to the caller.
            try
            {
                XDocument oldDoc = null;
                XDocument newDoc = XDocument.Parse(newXml);

                // if old file exists - lets load it
                if (File.Exists((string)destination))
                {
                    // If the existing file can't be read, it is ignored and the new xml overwrites
                    // it without merging.
                    oldDoc = TryLoad(destination, logger);
                }

                // get elements to save!
                XElement finalRoot = newDoc.Root;
                if (oldDoc != null)
                {
                    finalRoot = MergeSimple(oldDoc.Root, newDoc.Root);
                }

                // save!
                string directory = Path.GetDirectoryName((string)destination) ?? string.Empty;
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }

                finalRoot?.Save((string)destination);
                return true;
            }
            catch (Exception ex)
            {
                if (logger != null)
                {
                    logger.Error(typeof(BasicSettingsSerializer), ex);
                }

                return false;
            }
        }

        private static XDocument TryLoad(FilePath destination, INiceLogger logger)
        {
            try
            {
                return XDocument.Load((string)destination);
            }
            catch (Exception ex)
            {
                logger?.Error(typeof(BasicSettingsSerializer), ex);
                return null;
            }
        }

        /// <summary>
        /// Keeps only the root name of the new document, and the old root's attributes are dropped.
        /// New children go first, in their own order, and each one replaces the first old child
        /// with the same name. For example, old (a, b) and new (b, c) give (b, c, a).
        /// </summary>
        private static XElement MergeSimple(XElement oldRoot, XElement newRoot)
        {
            var oldElements = oldRoot.Elements();
            var newElements = newRoot.Elements();

            var finalElements = oldElements.ToList();
            int insertNewIndex = 0;
            foreach (var newEle in newElements)
            {
                // Only the first old element with a matching name is removed. Any later duplicates
                // stay.
                var sameOldElement = finalElements.FirstOrDefault(oldEle => oldEle.Name == newEle.Name);
                if (sameOldElement != null)
                {
                    // there is already element with this name -> replace it
                    finalElements.Remove(sameOldElement);
                }

                finalElements.Insert(insertNewIndex++, newEle);
            }

            return new XElement(newRoot.Name, finalElements);
        }
    }
}
