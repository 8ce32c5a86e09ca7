/*
 * Where a layout is loaded from: a file, a common file or a resource.
 */
namespace ZenmeMex.Common
{
    public enum TLoadLayoutType { File, CommonFile, ResourceFile }
}
