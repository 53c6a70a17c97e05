/*
 * Routes calls to an E9SenderAccountsEmailSql data object that the constructor creates and every
 * method delegates to. Insert and Update first require IsValid, and otherwise throw
 * InvalidBusinessObjectException carrying BrokenRulesList.ToString(), so invalid objects never
 * reach the data object. Reads, deletes and field queries pass straight through, and
 * ConvertToDataTable flattens a list of accounts into a DataTable.
 */
using ZENLENIA.Model.BusinessLayer.DataLayer;
using System.Collections.Generic;
using System.Data;

namespace ZENLENIA.Model.BusinessLayer
{
    public class E9SenderAccountsEmailFactory
    {
        #region Attributes
        /// <summary>
        /// Created once in the constructor, so the null initializer never reaches a method call.
        /// </summary>
        private E9SenderAccountsEmailSql _dataObject = null; 
        #endregion
      
        #region Constructors
        public E9SenderAccountsEmailFactory()
        {
            _dataObject = new E9SenderAccountsEmailSql();
        }
        #endregion
      
        #region Methods
        #region Insert
        public bool Insert(E9SenderAccountsEmail businessObject)
        {
            // Validation runs before the insert, so a broken rule stops the call with an exception
            // instead of returning false; a false return comes only from the data object.
            if (!businessObject.IsValid)
            {
                throw (new InvalidBusinessObjectException(businessObject.BrokenRulesList.ToString()));
            }

            return _dataObject.Insert(businessObject);
        }
        #endregion

        #region Update
        public bool Update(E9SenderAccountsEmail businessObject)
        {
            if (!businessObject.IsValid)
            {
                throw (new InvalidBusinessObjectException(businessObject.BrokenRulesList.ToString()));
            }

            return _dataObject.Update(businessObject);
        }
        #endregion
      
        #region GetByPrimaryKey
        public E9SenderAccountsEmail GetByPrimaryKey(E9SenderAccountsEmailKeys keys)
        {
            return _dataObject.SelectByPrimaryKey(keys);
        }
        #endregion

        #region GetAll
        public List<E9SenderAccountsEmail> GetAll()
        {
            return _dataObject.SelectAll();
        }
        #endregion

        #region ConvertToDataTable
        /// <summary>
        /// An empty list yields a table named E9SenderAccountsEmail with no columns and no rows,
        /// while a non-empty one gets twenty columns and one row per account. A null list throws at
        /// list.Count.
        /// </summary>
        public DataTable ConvertToDataTable(List<E9SenderAccountsEmail> list)
        {
            DataTable dt = new DataTable("E9SenderAccountsEmail");

            if (list.Count > 0)
            {
    					dt.Columns.Add("ID", typeof(long));
					dt.Columns.Add("GroupID", typeof(long));
					dt.Columns.Add("Name", typeof(string));
					dt.Columns.Add("Email", typeof(string));
					dt.Columns.Add("ApiID", typeof(string));
					dt.Columns.Add("ComPort", typeof(string));
					dt.Columns.Add("SMSAccountType", typeof(byte));
					dt.Columns.Add("UserID", typeof(string));
					dt.Columns.Add("Password", typeof(string));
					dt.Columns.Add("AccountType", typeof(byte));
					dt.Columns.Add("SMTP", typeof(string));
					dt.Columns.Add("POP3", typeof(string));
					dt.Columns.Add("Inbox", typeof(double));
					dt.Columns.Add("Sent", typeof(double));
					dt.Columns.Add("Processed", typeof(double));
					dt.Columns.Add("Bad", typeof(double));
					dt.Columns.Add("Good", typeof(double));
					dt.Columns.Add("Read", typeof(double));
					dt.Columns.Add("NotReadDeleted", typeof(double));
					dt.Columns.Add("Browsed", typeof(double));

                foreach (E9SenderAccountsEmail businessObject in list)
                {
                    // The values are listed in the same order as the columns above, twenty of
                    // each. Adding, removing or reordering a column needs the same change here, or
                    // values land in the wrong column.
                    dt.Rows.Add(new object[] {
    						businessObject.ID, 
						businessObject.GroupID, 
						businessObject.Name, 
						businessObject.Email, 
						businessObject.ApiID, 
						businessObject.ComPort, 
						businessObject.SMSAccountType, 
						businessObject.UserID, 
						businessObject.Password, 
						businessObject.AccountType, 
						businessObject.SMTP, 
						businessObject.POP3, 
						businessObject.Inbox, 
						businessObject.Sent, 
						businessObject.Processed, 
						businessObject.Bad, 
						businessObject.Good, 
						businessObject.Read, 
						businessObject.NotReadDeleted, 
						businessObject.Browsed });
                }
            }

            return dt;
        }
        #endregion

        #region GetAllByField
        /// <summary>
        /// The field reaches SelectByField as its member name, since ToString() on an enum value
        /// returns the name.
        /// </summary>
        public List<E9SenderAccountsEmail> GetAllBy (E9SenderAccountsEmail.E9SenderAccountsEmailFields fieldName, object value)
        {
            return _dataObject.SelectByField(fieldName.ToString(),value);
        }
        #endregion

        #region Delete
        public bool Delete (E9SenderAccountsEmailKeys keys)
        {
            return _dataObject.Delete(keys);
        }

        /// <summary>
        /// This Delete overload, like GetAllBy, sends the enum member name and a value to the data
        /// object instead of a key object.
        /// </summary>
        public bool Delete (E9SenderAccountsEmail.E9SenderAccountsEmailFields fieldName, object value)
        {
            return _dataObject.DeleteByField(fieldName.ToString(),value);
        }
        #endregion

        #endregion
    }
}
