/*
 * Gives protocol builders one way to wrap text in HTML-like bold, italic and underline tags.
 */
namespace RAConnection.DORRAVIA.Builders
{
	public abstract class ProtocolBaseBuilder
	{
		protected string ApplyStylesOnText(string text, FontStyles styles)
		{
			// Null or whitespace text comes back unchanged, so no empty tags are produced; bold
			// sits innermost and underline outermost.
			if (string.IsNullOrWhiteSpace(text)) return text;
			
			var outText = text;
			if (styles.HasFlag(FontStyles.Bold))
			{
				outText = $"<b>{outText}</b>";
			}
			if (styles.HasFlag(FontStyles.Italic))
			{
				outText = $"<i>{outText}</i>";
			}
			if (styles.HasFlag(FontStyles.Underline))
			{
				outText = $"<u>{outText}</u>";
			}
			
			return outText;
		}
	}
}
