/*
 * Groups the message-option enumerations as nested types of one class, so code names them as
 * MessageOptions.Importance and so on. The class holds no data; its constructor does nothing.
 */
namespace ZENLENIA.Model.Application
{
    public class MessageOptions
    {
        #region Constructor

        public MessageOptions()
        {
        }
        #endregion

        #region Enumerated Types
        /// <summary>
        /// Like every enum here, members are numbered from 0 in declared order (To is 0), so
        /// reordering or inserting members changes the number behind any value stored or cast as an
        /// integer.
        /// </summary>
        public enum AddressField { To, Cc, Bcc };

        public enum DeliveryReciepts
        {
            Delay,
            Never,
            None,
            OnFailure,
            OnSuccess
        }
        public enum Encodings
        {
            ASCII,
            BigEndianUnicode,
            Default,
            Unicode,
            UTF32,
            UTF7,
            UTF8
        }

        public enum FromAddressOptions
        {
            Sender,
            Reciever,
            Other
        }

        public enum Importance
        {
            Low,
            Normal,
            High
        }

        /// <summary>
        /// Six body kinds; the last three name RSS, poll and event HTML variants.
        /// </summary>
        public enum MessageBodyType
        {
            HTML,
            PlainText,
            HTMLPlainText,
            RSSHTML,
            PollHTML,
            EventHTML
        }

        public enum NotificationMessageType
        {
            Rejection,
            Success,
            Read,
            DeletedNotRead,
            Never
        }

        public enum RSSDisplayStyle
        {
            ColumnWise,
            RowWise
        }

        public enum RecieptAddressOptions
        {
            Sender,
            Other
        }

        public enum ReplyAddressOptions
        {
            None,
            Sender,
            Other
        }

        public enum SenderAddressOptions
        {
            None,
            Sender,
            Reciever,
            Other
        }

        public enum Sensitivity
        {
            Normal,
            Personal,
            Private,
            Confidential
        }


        #endregion
    } // End of Class

}
