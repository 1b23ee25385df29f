using System;
using System.IO;

namespace DataParser.Tests
{
    // A component folder as the host lays it out: the shipped ParserMetaData of a source, and RawData/in/<file>.
    public sealed class ComponentFolder : IDisposable
    {
        public string Path { get; }

        public ComponentFolder(string source)
        {
            // A fresh GUID per instance keeps tests running in parallel out of each other's files.
            Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "dataparser-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(System.IO.Path.Combine(Path, "RawData", "in"));
            Directory.CreateDirectory(System.IO.Path.Combine(Path, "ParserMetaData"));
            // Mapping.xml must be deployed under metadata/<source> beside the test binaries, or
            // File.Copy throws here.
            string shipped = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "metadata", source, "ParserMetaData", "Mapping.xml");
            File.Copy(shipped, MetaData("Mapping.xml"));
        }

        public string MetaData(string name)
        {
            return System.IO.Path.Combine(Path, "ParserMetaData", name);
        }

        // Writes a file of the component folder and returns its path.
        public string Write(string relativePath, string text)
        {
            string file = System.IO.Path.Combine(Path, relativePath);
            File.WriteAllText(file, text);
            return file;
        }

        /// <summary>
        /// Input files go under RawData/in, as the host lays them out.
        /// </summary>
        public string RawData(string name, string text)
        {
            return Write(System.IO.Path.Combine("RawData", "in", name), text);
        }

        public void Dispose()
        {
            // Recursive, so raw data and any rule files a test wrote go with the folder.
            Directory.Delete(Path, true);
        }
    }
}
