/*
 * Plain data holders for a mail message summary and one of its attachments, with public fields and
 * no behaviour beyond the empty constructors.
 */
using System;
using System.Linq;

namespace ZenmeMex.Common
{
    public class MailEnvelop
    {
        public string id;
        public DateTime date;
        public string from;
        public string subject;
        public bool unread;
        public int atts;
        public MailEnvelop() { }
    }

    public class MailAttach
    {
        public int position;
        public string path;
        public string name;
        public MailAttach() { }
    }
}
