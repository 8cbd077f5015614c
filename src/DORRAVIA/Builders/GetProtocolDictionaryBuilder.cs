/*
 * Builds key-to-list dictionaries for GetProtocolBodyDataBuilder, gathering repeated keys into one
 * list.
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
			// Returns the live dictionary, not a copy.
			return _dict;
		}
		public GetProtocolDictionaryBuilder AddItem(string key, string value, bool addKeyWithEmptyValue = false)
		{
			// Blank keys are skipped, as are blank values unless addKeyWithEmptyValue is true; a
			// repeated key appends to its list in call order.
			if (string.IsNullOrWhiteSpace(key) || (string.IsNullOrWhiteSpace(value) && !addKeyWithEmptyValue)) return this;
			if (_dict.ContainsKey(key))
			{
				_dict[key].Add(value);
			}
			else
			{
				_dict.Add(key, new List<string>() { value});
			}
			return  this;
		}
	}
}
