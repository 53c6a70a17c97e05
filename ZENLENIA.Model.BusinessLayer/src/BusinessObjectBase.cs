using System;
using System.Collections.Generic;
using System.Reflection;
using ZENLENIA.Model.BusinessLayer.Validation;

namespace ZENLENIA.Model.BusinessLayer
{
    /// <summary>
    /// Base of every business object: holds its validation rules and broken rules, and tracks
    /// whether a property has changed. The rules are added once, by the constructor.
    /// </summary>
    public abstract class BusinessObjectBase
    {
        #region Member Variable
        private ValidationRules _validationRules;
        private BrokenRulesList _brokenRulesList = new BrokenRulesList();
        private bool _isModified = false;
        #endregion

        #region Constructors
        public BusinessObjectBase()
        {
            _validationRules = new ValidationRules(this);
            AddValidationRules();
        }
        #endregion

        #region Properties
        internal ValidationRules ValidationRules
        {
            get { return _validationRules; }
        }

        /// <summary>
        /// Runs every rule; true when none is broken.
        /// </summary>
        public bool IsValid
        {
            get
            {
                _validationRules.ValidateRules();
                return _brokenRulesList.Count == 0;
            }
        }

        public BrokenRulesList BrokenRulesList
        {
            get { return _brokenRulesList; }
        }

        public bool IsModified
        {
            get { return _isModified; }
            set { _isModified = value; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Adds the object's rules; called once by the constructor.
        /// </summary>
        internal abstract void AddValidationRules();

        /// <summary>
        /// Marks the object modified and re-checks the rules of the named property.
        /// </summary>
        protected void PropertyHasChanged(string name)
        {
            _isModified = true;
            _validationRules.ValidateRules(name);
        }
        #endregion
    }

    /// <summary>
    /// The rules of one business object. A rule reads its property's value by reflection; a failing
    /// rule goes into the object's BrokenRulesList, a passing one is removed from it.
    /// </summary>
    internal class ValidationRules
    {
        private BusinessObjectBase _businessObject;
        private List<ValidateRuleBase> _rules = new List<ValidateRuleBase>();

        public ValidationRules(BusinessObjectBase businessObject)
        {
            _businessObject = businessObject;
        }

        public void AddRules(ValidateRuleBase rule)
        {
            _rules.Add(rule);
        }

        /// <summary>
        /// Checks every rule.
        /// </summary>
        public void ValidateRules()
        {
            foreach (ValidateRuleBase rule in _rules)
                ValidateRule(rule);
        }

        /// <summary>
        /// Checks the rules of one property.
        /// </summary>
        public void ValidateRules(string propertyName)
        {
            foreach (ValidateRuleBase rule in _rules)
                if (rule.PropertyName == propertyName)
                    ValidateRule(rule);
        }

        private void ValidateRule(ValidateRuleBase rule)
        {
            PropertyInfo property = _businessObject.GetType().GetProperty(rule.PropertyName, BindingFlags.Public | BindingFlags.Instance);
            object value = (property == null) ? null : property.GetValue(_businessObject, null);
            if (rule.Validate(value))
                _businessObject.BrokenRulesList.Remove(rule);
            else
                _businessObject.BrokenRulesList.Add(rule);
        }
    }
}
