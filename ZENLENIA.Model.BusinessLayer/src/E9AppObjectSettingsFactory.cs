/*
 * Front end over E9AppObjectSettingsSql that validates objects before writing and forwards reads
 * and deletes unchanged. Insert and Update refuse invalid objects with
 * InvalidBusinessObjectException, and the query and delete overloads that take a field enum turn
 * it into a column name with ToString. SetContextMenuStripCommands enables or disables items of a
 * WinForms ContextMenuStrip whose text contains any command from a ';'-separated list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Common.Enums;
using ZENLENIA.Model.BusinessLayer.DataLayer;

namespace ZENLENIA.Model.BusinessLayer
{
    public class E9AppObjectSettingsFactory
    {
        /// <summary>
        /// One data-layer instance per factory, created in the constructor and reused by every
        /// call.
        /// </summary>
        ZENLENIA.Model.BusinessLayer.DataLayer.E9AppObjectSettingsSql _dataObject = null;
        public E9AppObjectSettingsFactory()
        {
            _dataObject = new E9AppObjectSettingsSql();
        }
        //------------------------------------------------------------------------------------
        public bool Insert(E9AppObjectSettings businessObject)
        {
            // The check runs before any database work, so an object with broken rules never
            // reaches the SQL layer; the exception message is BrokenRulesList.ToString().
            if (!businessObject.IsValid)
            {
                throw new InvalidBusinessObjectException(businessObject.BrokenRulesList.ToString());
            }
            return _dataObject.Insert(businessObject);
        }
        //------------------------------------------------------------------------------------
        public bool Update(E9AppObjectSettings businessObject)
        {
            if (!businessObject.IsValid)
            {
                throw new InvalidBusinessObjectException(businessObject.BrokenRulesList.ToString());
            }
            return _dataObject.Update(businessObject);
        }
        //------------------------------------------------------------------------------------
        public E9AppObjectSettings GetByPrimaryKey(E9AppObjectSettingsKeys keys)
        {
            return _dataObject.SelectByPrimaryKey(keys);
        }
        //------------------------------------------------------------------------------------
        public List<E9AppObjectSettings> GetAll()
        {
            return _dataObject.SelectAll();
        }
        //------------------------------------------------------------------------------------
        public List<E9AppObjectSettings> GetAllBy(E9AppObjectSettings.E9AppObjectSettingsFields fieldName, object value)
        {
            return _dataObject.SelectByField(fieldName.ToString(), value);
        }
        //------------------------------------------------------------------------------------
        public bool Delete(E9AppObjectSettingsKeys keys)
        {
            return _dataObject.Delete(keys);
        }
        //------------------------------------------------------------------------------------
        public bool Delete(E9AppObjectSettings.E9AppObjectSettingsFields fieldName, object value)
        {
            return _dataObject.DeleteByField(fieldName.ToString(), value);
        }
        //------------------------------------------------------------------------------------
        public void SetContextMenuStripCommands(ref System.Windows.Forms.ContextMenuStrip objMenuStrip, string commandList, bool show)
        {
            // An empty list leaves the menu untouched; a null list passes this test and then
            // throws NullReferenceException at Split.
            if (commandList != System.String.Empty)
            {
                // Empty entries are dropped, so "Edit;;Delete;" yields two commands; spaces are
                // kept, so " Edit" matches only text that contains the space.
                string[] arrCommand = commandList.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                for (int recordIndex = 0; recordIndex < objMenuStrip.Items.Count; recordIndex++)
                {
                    for (int subRecordIndex = 0; subRecordIndex < arrCommand.Length; subRecordIndex++)
                    {
                        // Substring and case-sensitive match: with commands "Edit" and "Delete",
                        // an item "Edit Record" matches, while "Export" does not and keeps its
                        // current Enabled state. The break stops at the first match, since further
                        // matches would set the same value.
                        if (objMenuStrip.Items[recordIndex].Text.Contains(arrCommand[subRecordIndex]))
                        {
                            objMenuStrip.Items[recordIndex].Enabled = show;
                            break;
                        }
                    }
                }
            }
        }
    }
}
