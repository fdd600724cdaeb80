/*
 * A description attribute that builds its text on each read by passing the stored key and default
 * to Localization.GetString, then wrapping the result in a prefix and postfix.
 */
using Ac.Mui;
using System.ComponentModel;

namespace JalvoFen.SplitExtentions.HelperClasses
{
    public class LocalizedAttributeSplitExtensions : DescriptionAttribute
    {
        public LocalizedAttributeSplitExtensions(string displayNameKey, string defaultValue, string prefix, string postfix) : 
            base(displayNameKey)
        {
            _defaultValue = defaultValue;
            _prefix = prefix;
            _postfix = postfix;
        }

        /// <summary>
        /// Empty prefix and postfix leave the returned text unwrapped.
        /// </summary>
        public LocalizedAttributeSplitExtensions(string displayNameKey, string defaultValue) : this(displayNameKey, defaultValue, "", "")
        {
        }

        public override string Description
        {
            get
            {
                // DescriptionValue holds the key given to the base constructor, so with prefix "("
                // and postfix ")" the result reads "(text)".
                return _prefix + Localization.GetString(DescriptionValue, _defaultValue) + _postfix;
            }   
        }

        private string _defaultValue;
        private string _postfix;
        private string _prefix;
    }
}
