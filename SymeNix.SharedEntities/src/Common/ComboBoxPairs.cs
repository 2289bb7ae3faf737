/*
 * Holds a string key and value, both given to the constructor and still writable afterwards. The
 * class has no parameterless constructor.
 */
namespace SymeNix.SharedEntities.Common
{
    public class ComboBoxPairs
    {
        #region Public Constructors

        public ComboBoxPairs(string _key, string _value)
        {
            this._Key = _key;
            this._Value = _value;
        }

        #endregion Public Constructors

        #region Public Properties

        public string _Key { get; set; }

        public string _Value { get; set; }

        #endregion Public Properties
    }
}
