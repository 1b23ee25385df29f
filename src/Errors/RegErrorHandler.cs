using Microsoft.Win32;

namespace Errors
{
    /// <summary>
    /// Writes a value under HKLM\Software\Wow6432Node\keyPath, in the value named after keyPath's last segment.
    /// </summary>
    public class RegErrorHandler
    {
        private string keyPath;

        public RegErrorHandler(string keyPath)
        {
            this.keyPath = keyPath;
        }

        public void HandleError(string value)
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey("Software\\Wow6432Node\\" + keyPath))
            {
                key.SetValue(keyPath.Substring(keyPath.LastIndexOf('\\') + 1), value);
            }
        }
    }
}
