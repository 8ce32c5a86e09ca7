using System;

namespace Torritix.Tuning.Common.Business
{
    /// <summary>
    /// 用于存储 TErrHandler中XML字串<Param>的内容，注意，为了避免过多的冗余，我们不提供get和set方法。
    /// 参数的顺序对于Param非常重要，所以不能采用集合的方式来存储，这里采用1，2，3，...或者param1,param2,param3,...类似的方式来命名Param相关的xmlNode，理论上过个数是没有限制的。
    /// </summary>
    public class TArgMsg
    {
        /// <summary>
        /// xml中param的属性：parameterCode。
        /// </summary>
        public String ArgMsgCode;

        /// <summary>
        /// 如果 属性 ArgMsgCode 有值，那么该属性为错误码所包含信息常量表中定义的信息，比如 message，help。否则，该属性就是message本身。
        /// </summary>
        public String ArgMsgStr;

        /// <summary>
        /// 其他无关的参数，其实它是 InnerErrorMessageLevel,......。
        /// </summary>
        public String ArgPara;
    }
}
