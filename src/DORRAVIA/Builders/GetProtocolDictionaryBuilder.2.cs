/*
 * Builds a dictionary that maps each key to a list of values, fitting the Dn, San, Eku and issuer
 * slots of GetProtocolBodyDataBuilder.
 */
using System.Collections.Generic;

namespace RAConnection.DORRAVIA.Builders
{
    public class GetProtocolDictionaryBuilder
    {
        private readonly Dictionary<string, List<string>> _dict;

        public GetProtocolDictionaryBuilder()
        {
            _dict = new Dictionary<string, List<string>>();
        }
        
        public Dictionary<string, List<string>> Build()
        {
            return _dict;
        }
        
        /// <summary>
        /// Blank keys are skipped, and blank values are skipped too unless addKeyWithEmptyValue is
        /// true. A repeated key appends: AddItem("OU","A").AddItem("OU","B") gives OU -&gt; [A, B].
        /// Build returns the live dictionary, so later AddItem calls change it.
        /// </summary>
        public GetProtocolDictionaryBuilder AddItem(string key, string value, bool addKeyWithEmptyValue = false)
        {
            if (string.IsNullOrWhiteSpace(key) || (string.IsNullOrWhiteSpace(value) && !addKeyWithEmptyValue))
            {
                return this;
            }

            if (_dict.ContainsKey(key))
            {
                _dict[key].Add(value);
            }
            else
            {
                _dict.Add(key, new List<string> {value});
            }
            
            return this;
        }
    }
}
