using System;
using System.IO;

namespace Parts.Tests
{
    /// <summary>
    /// A fresh folder under the system temp folder, deleted on Dispose.
    /// </summary>
    internal sealed class TempFolder : IDisposable
    {
        public readonly string Path = global::System.IO.Path.Combine(global::System.IO.Path.GetTempPath(), "parts-tests-" + Guid.NewGuid().ToString("N"));

        public TempFolder()
        {
            Directory.CreateDirectory(Path);
        }

        public string File(string name)
        {
            return global::System.IO.Path.Combine(Path, name);
        }

        public void Dispose()
        {
            try { Directory.Delete(Path, true); } catch (IOException) { }
        }
    }
}
