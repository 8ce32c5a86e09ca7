// Stand-in for Actipro Shared (not served by any registry): the three-state boolean of ActiproSoftware.ComponentModel.
namespace ActiproSoftware.ComponentModel
{
    public enum DefaultableBoolean { Default, True, False }
}
