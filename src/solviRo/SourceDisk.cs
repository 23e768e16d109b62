/*
 * Holds a source disk's device path and object name, fixed at construction, plus a Preffered flag
 * that stays changeable afterwards.
 */
namespace solviRo
{
    public class SourceDisk
    {
        public readonly string DevicePath;
        public readonly string ObjectName;
        public bool Preffered;
        public SourceDisk(string devicePath, string objectName, bool preffered)
        {
            DevicePath = devicePath;
            ObjectName = objectName;
            Preffered = preffered;
        }
    }
}
