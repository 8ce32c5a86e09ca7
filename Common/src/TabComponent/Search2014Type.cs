/*
 * Search categories, backed explicitly by int so each member casts to the number beside it.
 */
namespace ZenmeMex.Common.TabComponent
{
    public enum Search2014Type : int {
        None,//0
        Space, //1
        Help,  //2
        Help_KB, //3
        Help_Help, //4
        ToadWorld, //5
        ToadWorld_Category, //6
        Web //7
    }  
}
