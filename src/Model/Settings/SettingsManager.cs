namespace Lorvalor.Client.Setup.Model.Settings
{
    using System;
    using Lorvalor.Client.Common.Interfaces;
    using Lorvalor.Client.Common.Types.Modern;
    using Lorvalor.Client.Setup.Annotations;

    /// <summary>
    /// Singleton way to manage settings!
    /// </summary>
    internal class SettingsManager
    {
        /// <summary>
        /// Singleton instance!
        /// </summary>
        private static SettingsManager _instance;

        /// <summary>
        /// Lock object for singleton instance!
        /// </summary>
        private static readonly object INSTANCE_LOCK = new object();

        /// <summary>
        /// Path to basic settings file!
        /// </summary>
        private FilePath _basicSettingsFile;

        /// <summary>
        /// Path to complete settings file!
        /// </summary>
        private FilePath _completeSettingsFile;

        /// <summary>
        /// Logger instance!
        /// </summary>
        private INiceLogger _logger;

        /// <summary>
        /// Basic lorvalor settings!
        /// </summary>
        public BasicSettings BasicSettings
        {
            get;
            private set;
        }

        /// <summary>
        /// Complete lorvalor settings!
        /// </summary>
        public CompleteSettings CompleteSettings
        {
            get;
            set;
        }

        /// <summary>
        /// Singleton instance of settings!
        /// </summary>
        public static SettingsManager Instance
        {
            get
            {
                // The null check happens under the lock, but the return reads the field after the
                // lock is released. This is only consistent because Initialize never resets the
                // instance once it is set.
                lock (INSTANCE_LOCK)
                {
                    if (_instance == null)
                    {
                        throw new InvalidOperationException("SettingsManager must be initialized first!");
                    }
                }

                return _instance;
            }
        }

        /// <summary>
        /// Creates the single instance and may be called only once; a second call throws. Nothing
        /// is loaded here, so call LoadBasicSettings or LoadCompleteSettings before reading either
        /// property.
        /// </summary>
        public static SettingsManager Initialize(
            [NotNull] FilePath basicSettingsPath,
            [NotNull] FilePath completeSettingsPath,
            [CanBeNull] INiceLogger logger)
        {
            // Only the basic path is checked for null here. A null complete path is stored as it
            // is.
            if (basicSettingsPath == null)
            {
                throw new ArgumentNullException("basicSettingsPath");
            }

            lock (INSTANCE_LOCK)
            {
                if (_instance != null)
                {
                    throw new InvalidOperationException("SettingsManager is already initialized!");
                }

                _instance = new SettingsManager
                                {
                                    _logger = logger, 
                                    _basicSettingsFile = basicSettingsPath,
                                    _completeSettingsFile = completeSettingsPath
                                };

                return _instance;
            }
        }

        /// <summary>
        /// Loads basic settings from json file!
        /// </summary>
        /// <returns>Loaded basic settings (or defalt instance if error occurred)!</returns>
        public BasicSettings LoadBasicSettings()
        {
            var serializer = new BasicSettingsSerializer(this._logger);
            // Replaces the BasicSettings property with whatever the serializer returns, so earlier
            // unsaved changes are lost.
            this.BasicSettings = serializer.Load(this._basicSettingsFile);
            return this.BasicSettings;
        }

        /// <summary>
        /// Loads complete settings from xml file!
        /// </summary>
        /// <returns>Loaded complete settings (or defalt instance if error occurred or file does not exist)!</returns>
        public CompleteSettings LoadCompleteSettings()
        {
            var serializer = new CompleteSettingsSerializer(this._logger);
            this.CompleteSettings = serializer.Load(this._completeSettingsFile);
            return this.CompleteSettings;
        }

        /// <summary>
        /// Saves basic settings into json file!
        /// </summary>
        /// <returns>True if saving was successful!</returns>
        public bool SaveBasicSettings()
        {
            var serializer = new BasicSettingsSerializer(this._logger);
            // Saves the BasicSettings property as it currently is. If LoadBasicSettings was never
            // called, that value is null.
            return serializer.Save(this.BasicSettings, _basicSettingsFile);
        }
    }
}
