/*
 * Bundles a sender-account object, an E9DataSourceCollection, an oResent counter and two flags;
 * the constructor starts each with a new empty object, zero or false.
 */
namespace ZENLENIA.Model.Application
{
    public class Message
    {
        public BusinessLayer.E9SenderAccountsEmail objSenderEmail;
        public BusinessLayer.E9DataSourceCollection oEmailAddress;
        public int oResent;
        public bool oStatus;
        public bool isDuplicate;

        public Message()
        {
            objSenderEmail = new BusinessLayer.E9SenderAccountsEmail();
            oEmailAddress = new BusinessLayer.E9DataSourceCollection();
            oResent = 0;
            oStatus = false;
            isDuplicate = false;
        }
    }
}
