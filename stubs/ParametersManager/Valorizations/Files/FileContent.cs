// Stand-in for the missing framework's parameter model: FileContent, a file definition of a model (name, version, encoder, entries).
using System.Collections.Generic;

namespace ParametersManager.Valorizations.Files
{
    public class FileContent : IFileContent
    {
        private readonly List<FileContentElement> elements = new List<FileContentElement>();

        public FileContent(string name, string version, string encoderClass)
        {
            this.Name = name;
            this.Version = version ?? string.Empty;
            this.EncoderClass = encoderClass;
        }

        public string Name { get; private set; }

        public string Version { get; private set; }

        /// <summary>Full name of the FileEncoder subclass that turns the content into bytes.</summary>
        public string EncoderClass { get; private set; }

        public void Add(FileContentElement element)
        {
            this.elements.Add(element);
        }

        public string GetName()
        {
            return this.Name;
        }

        public string GetVersion()
        {
            return this.Version;
        }

        public IList<FileContentElement> GetContent()
        {
            return new List<FileContentElement>(this.elements);
        }
    }
}
