namespace Lorvalor.Client.Common.Types.Modern
{
    /// <summary>
    /// Path of a file, kept apart from other strings; converts explicitly to and from string.
    /// </summary>
    public class FilePath
    {
        private readonly string _path;

        public FilePath(string path)
        {
            _path = path;
        }

        public static explicit operator FilePath(string path)
        {
            return path == null ? null : new FilePath(path);
        }

        public static explicit operator string(FilePath filePath)
        {
            return filePath?._path;
        }

        public override string ToString()
        {
            return _path;
        }
    }
}
