/*
 * InvalidOperationException subtype, with a default constructor and one that takes a message.
 */
using System;

namespace ZenmeMex.Common.Foundation
{
    public class DuplicateMarkException : InvalidOperationException
    {
        public DuplicateMarkException()
        {
        }

        public DuplicateMarkException(string aMessage)
            : base(aMessage)
        {
        }
    }
}
