namespace ZENLENIA.Model.BusinessLayer
{
	using System.Collections.Generic;
	using ZENLENIA.Model.BusinessLayer;
	using ZENLENIA.Model.BusinessLayer.DataLayer;
#if !Framework2_0
#endif
	using Common;

	public class E9ComposeBodyAttachmentsFactory
	{
        private ZENLENIA.Model.BusinessLayer.DataLayer.E9ComposeBodyAttachmentsSql _dataObject = null;

        public E9ComposeBodyAttachmentsFactory()
        {
            _dataObject = new ZENLENIA.Model.BusinessLayer.DataLayer.E9ComposeBodyAttachmentsSql();
        }

		// Insert the business object into database.
		// This does perform a validation check
		public bool Insert(E9ComposeBodyAttachments businessObject)
		{
			if (!businessObject.IsValid)
			{
				throw new InvalidBusinessObjectException(businessObject.BrokenRulesList.ToString());
			}
			return _dataObject.Insert(businessObject);
		}
		// Update the business object into database
		// This does perform a validation check
		public bool Update(E9ComposeBodyAttachments businessObject)
		{
			if (!businessObject.IsValid)
			{
				throw new InvalidBusinessObjectException(businessObject.BrokenRulesList.ToString());
			}
			return _dataObject.Update(businessObject);
		}
        // Get the instance of E9ComposeBodyAttachments class that bind with the primary key.
        public E9ComposeBodyAttachments GetByPrimaryKey(E9ComposeBodyAttachmentsKeys keys)
        {
            return _dataObject.SelectByPrimaryKey(keys);
        }
        // Get all E9ComposeBodyAttachments object from database without any condition
        public System.Collections.Generic.List<E9ComposeBodyAttachments> GetAll()
        {
            return _dataObject.SelectAll();
        }
        // Get all E9ComposeBodyAttachments object from database with conditions
        public System.Collections.Generic.List<E9ComposeBodyAttachments> GetAllBy(E9ComposeBodyAttachments.E9ComposeBodyAttachmentsFields fieldName, object value)
        {
            return _dataObject.SelectByField(fieldName.ToString(), value);
        }
		// Delete the instance of E9ComposeBodyAttachments class that bind with the primary key.
		public bool Delete(E9ComposeBodyAttachmentsKeys keys)
		{
			return _dataObject.Delete(keys);
		}
        public bool Delete(E9ComposeBodyAttachments.E9ComposeBodyAttachmentsFields fieldName, object value)
        {
            return _dataObject.DeleteByField(fieldName.ToString(), value);
        }
	}
}
