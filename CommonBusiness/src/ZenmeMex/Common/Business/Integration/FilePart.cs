/*
 * Holds the parts of a file path: the full path, a prefix, an extension and a number.
 */
namespace ZenmeMex.Common.Business.Integration
{
    public struct FilePart
    {
        public string FullPath;
        public string FilePrefix;
        public string FileExtension;
        public int FileNumber;
    }    
}
