/*
 * Build hands every caller the same static EmptyBody instance.
 */
using RAConnection.XML.CA;

namespace RAConnection.Common.Builders
{
	public class EmptyBodyBuilder
	{
		private static readonly EmptyBody _body = new EmptyBody();

		public static EmptyBody Build()
		{
			return _body;
		}
	}
}
