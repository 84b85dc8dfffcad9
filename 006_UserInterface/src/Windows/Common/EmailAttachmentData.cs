/*
 * Plain holder for one mail attachment's class id, item type, count and quality value.
 */
namespace UserInterface.Windows.Common
{
    class EmailAttachmentData
    {
        public int class_id_;
        public int item_type_;
        public int count_;
        public int qulity_;
    }
}
