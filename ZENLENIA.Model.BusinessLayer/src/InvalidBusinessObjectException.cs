using System;

namespace ZENLENIA.Model.BusinessLayer
{
    /// <summary>
    /// Thrown by the factories when a business object fails validation; the message carries the
    /// object's broken rules list.
    /// </summary>
    public class InvalidBusinessObjectException : Exception
    {
        /// <summary>
        /// Starts empty and stays so unless a caller sets MethodName.
        /// </summary>
        private string _methodName = string.Empty;
        /// <summary>
        /// Initializes a new instance of the InvalidBusinessObjectException class
        /// with a specified error message.
        /// </summary>
        public InvalidBusinessObjectException(string message)
            : base(message)
        {
        }
        public string MethodName
        {
            get { return _methodName; }
            set { _methodName = value; }
        }
    }
}
