using System;
using System.Text;
using System.Collections.Generic;

namespace ZENLENIA.Model.BusinessLayer.Validation
{
    /// <summary>
    /// List of rule violations of a business object.
    /// </summary>
    public class BrokenRulesList : List<BrokenRule>
    {
        #region Methods

        /// <summary>
        /// Adds a rule to the collection.
        /// </summary>
        /// <param name="rule">Rule.</param>
        internal void Add(ValidateRuleBase rule)
        {
            // Removing first keeps at most one entry per rule name, so re-breaking a rule replaces
            // its old entry instead of adding a duplicate.
            Remove(rule);
            base.Add(new BrokenRule(rule));
        }

        /// <summary>
        /// Removes the specified rule.
        /// </summary>
        /// <param name="rule">Rule.</param>
        internal void Remove(ValidateRuleBase rule)
        {
            // Walks backwards so RemoveAt does not shift entries not yet visited; stops after the
            // first match because Add keeps names unique.
            for (int i = this.Count - 1; i >= 0; i--)
            {
                if (this[i].RuleName == rule.RuleName)
                {
                    this.RemoveAt(i);
                    break;
                }
            }
        }

        /// <summary>        
        /// Gets a string describing all broken rules for the object.
        /// </summary>
        /// <example>Write all broken rules as string.
        /// <code>
        ///     if (!myObj.IsValid)
        ///     {
        ///         Console.WriteLine(myObj.BrokenRulesList.GetBrokenRulesDescription());
        ///     }
        /// </code>
        /// </example>
        /// <returns></returns>
        public string GetBrokenRulesDescription()
        {
            return GetBrokenRulesDescription(null);
        }

        /// <summary>        
        /// Gets a string describing all broken rules for the object.
        /// </summary>
        /// <example>Write all broken rules for property MyProperty.
        /// <code>
        ///     if (!myObj.IsValid)
        ///     {
        ///         Console.WriteLine(myObj.BrokenRulesList.GetBrokenRulesDescription("MyProperty"));
        ///     }
        /// </code>
        /// </example>
        /// <returns></returns>
        public string GetBrokenRulesDescription(string propertyName)
        {
            StringBuilder result = new StringBuilder();
            foreach (BrokenRule rule in this)
            {
                // A null or empty property name selects every rule; otherwise PropertyName must
                // match exactly and case-sensitively.
                if (string.IsNullOrEmpty(propertyName) || rule.PropertyName.Equals(propertyName))
                {
                    // The newline goes only between descriptions, so two broken rules give "A" +
                    // NewLine + "B" with no trailing newline, and an empty list gives an empty
                    // string.
                    if (result.Length > 0) { result.Append(Environment.NewLine); }
                    result.Append(rule.Description);
                }               
            }
            return result.ToString();
        }

        /// <summary>        
        /// Gets a string describing all broken rules.
        /// </summary>
        public override string ToString()
        {
            return this.GetBrokenRulesDescription();
        }

        #endregion
    }

    /// <summary>
    /// Defines a broken rule.
    /// </summary>
    public class BrokenRule
    {
        /// <summary>
        /// Fields start empty, but the constructor copies whatever the rule holds, which may be
        /// null.
        /// </summary>
        private string _ruleName = string.Empty;
        private string _description = string.Empty;
        private string _propertyName = string.Empty;

        /// <summary>
        /// Creates a new instance of this object type.
        /// </summary>
        /// <param name="rule"></param>
        public BrokenRule(ValidateRuleBase rule)
        {
            // Values are copied once, so later changes to the rule's properties do not change this
            // entry.
            _ruleName = rule.RuleName;
            _description = rule.Description;
            _propertyName = rule.PropertyName;
        }

        /// <summary>
        /// Gets the name of the broken rule.
        /// </summary>
        public string RuleName
        {
            get { return _ruleName; }
        }

        /// <summary>
        /// Gets the description of the broken rule.
        /// </summary>
        public string Description
        {
            get { return _description; }
        }

        /// <summary>
        /// Gets the name of the property, in which the rule is broken.
        /// </summary>
        public string PropertyName
        {
            get { return _propertyName; }
        }
    }
}
